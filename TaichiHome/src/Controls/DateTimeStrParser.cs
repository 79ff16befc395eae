/*
 * Turns a "days_hours_mins" string into three integers and a localized remaining-time label. The
 * constructor splits the text on underscores and parses each part. OutputStr then builds the label
 * from those fields and from unit words taken from App's string globals. It shows days alone, days
 * with hours, or hours with minutes, depending on the day count.
 */
using System;

namespace TaichiHome.Controls
{
    public class DateTimeStrParser
    {
        private int _days = 0;
        private int _hours = 0;
        private int _mins = 0;
        private string _dateTimeStr = "";

        public int Days
        {
            get{ return _days; }
        }

        public int Hours
        {
            get { return _hours; }
        }

        public int Mins
        {
            get { return _mins; }
        }

        public string DayStr
        {
            get {return App.g_strDay;}
        }

        public string DaysStr
        {
            get { return App.g_strDays; }
        }

        public string HoursStr
        {
            get { return App.g_strHrs; }
        }

        public string HourStr
        {
            get { return App.g_strHr; }
        }

        public string MinsStr
        {
            get { return App.g_strMins; }
        }

        public string MinStr
        {
            get { return App.g_strMin; }
        }

        public string OutputStr
        {
            get 
            {
                // Both checks compare the whole stored text, so "0_0_0" set by a failed parse also
                // returns here, while "00_0_0" would not.
                if (_dateTimeStr == "0_0_0")
                    return App.g_strNotAvailable;
                else if(_dateTimeStr == "9999_9999_9999")
                    return App.g_strNoBattery;


                // Three or more days shows only the day count, so "3_4_0" gives "3 " plus DaysStr
                // and the hours are dropped.
                if (_days >= 3)
                {
                    return _days.ToString() + " " + this.DaysStr;
                }
                else
                {
                    if (_days == 2)
                    {
                        //48hr ~ 72hr To xx Days xxHour
                        string strDayPart = _days.ToString() + DaysStr;
                        string strHourPart = _hours == 0 ? "" : " " + _hours.ToString() + HoursStr;
                        return strDayPart + strHourPart;
                    }
                    else if (_days == 1)
                    {
                        //24hr ~ 48hr to xx Hours xx min
                        var hoursValue = 24+_hours;
                        // One day is folded into the hours, so "1_5_30" gives 29 plus HoursStr,
                        // then " 30" plus MinsStr.
                        string strHourPart = hoursValue == 0 ? "" : hoursValue.ToString() + HoursStr;
                        string strMinPart = _mins == 0 ? "" : " " + _mins.ToString() + MinsStr;
                        return strHourPart + strMinPart;
                    }
                    else
                    {
                        //0hr ~ 24hr Hours xx min
                        string strHourPart = _hours == 0 ? "" : _hours.ToString() + HoursStr;
                        // A zero part is left out, so "0_0_15" yields " 15" plus MinsStr, with a
                        // leading space.
                        string strMinPart = _mins == 0 ? "" : " " + _mins.ToString() + MinsStr;
                        return strHourPart + strMinPart;
                    }
                }
            }
        }

        public DateTimeStrParser(string dateTimeStr)
        {
            _dateTimeStr = dateTimeStr;
            try
            {
                var strSplit = dateTimeStr.Split('_');
                // Any other part count leaves every field at zero and keeps the text, so "1_2"
                // produces an empty OutputStr.
                if (strSplit.Length == 3)
                {
                    _days = int.Parse(strSplit[0]);
                    _hours = int.Parse(strSplit[1]);
                    _mins = int.Parse(strSplit[2]);
                }
            }
            catch
            {
                // Any parse error, including a null argument or a non-numeric part, replaces the
                // text with the not-available sentinel. Fields parsed before the failure keep
                // their values, but OutputStr returns before it reads them.
                _dateTimeStr = "0_0_0";
            }
        }
    }
}
