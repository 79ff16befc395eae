/*
 * Holds one location's weather snapshot as display strings and maps condition text from the
 * weather feed to a localized label and an icon file name. Every property is a plain string
 * wrapper over a private field. Each field except the image path starts as "No Data", so a view
 * bound before any feed data arrives still shows text. TranslateYahooCondition is static and
 * independent of any instance: callers pass two ref strings and get both filled from one lookup,
 * then can store them in Condition and ConditionImagePath. The label comes from
 * StaticTools.m_lang.m_lan_str, so it follows whichever language table is loaded at call time.
 */
using System;
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Controls;
using System.Windows.Threading;

using System.Xml.Serialization;




namespace TaichiHome.Controls
{     
    /// <summary>
    /// A mutable record with no validation: setters accept any string, including null, and nothing
    /// here keeps TempF and TempC consistent with each other.
    /// </summary>
    public class Conditions 
    {
        /// <summary>
        /// Holds only what the caller assigns and stays null until set, unlike the other
        /// properties; TranslateYahooCondition yields a bare file name such as
        /// "briveria_ep_weather_rain_s.png", not a full path.
        /// </summary>
        public string ConditionImagePath
        {
            get { return _conditionImagePath; }
            set { _conditionImagePath = value; }
        }

        public string City
        {
            get { return _city; }
            set { _city = value; }
        }
        public string Condition
        {
            get { return _condition; }
            set { _condition = value; }
        }
        public string TempF
        {
            get { return _tempF; }
            set { _tempF = value; }

        }
        public string TempC
        {
            get { return _tempC; }
            set { _tempC = value; }
        }
        public string Humidity
        {
            get { return _humidity; }
            set { _humidity = value; }
        }
        public string Wind
        {
            get { return _wind; }
            set { _wind = value; }
        }
        public string DayOfWeek
        {
            get { return _dayOfWeek; }
            set { _dayOfWeek = value; }
        }
        public string High
        {
            get { return _high; }
            set { _high = value; }
        }
        public string Low
        {
            get { return _low; }
            set { _low = value; }
        }

        private string _conditionImagePath;
        private string _city = "No Data";
        /// <summary>
        /// Read once when the instance is created, so it keeps that day's name even if the object
        /// outlives midnight; Enum ToString gives the English name, for example "Tuesday", not a
        /// localized one.
        /// </summary>
        private string _dayOfWeek = DateTime.Now.DayOfWeek.ToString();
        private string _condition = "No Data";
        private string _tempF = "No Data";
        private string _tempC = "No Data";
        private string _humidity = "No Data";
        private string _wind = "No Data";
        private string _high = "No Data";
        private string _low = "No Data";
        /// <summary>
        /// Both ref arguments are assigned on every path, including default, so whatever the caller
        /// passed in is always overwritten. A null yahooCondition throws NullReferenceException at
        /// the ToLowerInvariant call.
        /// </summary>
        public static void TranslateYahooCondition(string yahooCondition, ref string result, ref string imageName)
        {
            // Matching ignores case but is otherwise exact: "Light Rain" becomes "light rain" and
            // hits the Rain case, while a spacing change such as "partly cloudy / windy" instead
            // of the listed "partly cloudy/ windy" falls through to default.
            switch (yahooCondition.ToLowerInvariant())
            {
                case "cloudy":
                case "cloudy / wind":
                case "clouds early / clearing late":
                case "partly cloudy/ windy":
                    result = StaticTools.m_lang.m_lan_str.Cloudy;
                    imageName = "briveria_ep_weather_cloudy_s.png";
                    break;

                case "dust":
                    result = StaticTools.m_lang.m_lan_str.Dreary;
                    imageName = "briveria_ep_weather_dreary_s.png";
                    break;

                // Drifting, few, and am/pm snow showers map to Flurries, while "scattered snow
                // showers" maps to Mostlycloudywithsnow further down.
                case "drifting snow":
                case "am snow showers":
                case "few snow showers":
                case "few snow showers / wind":
                case "pm snow showers":
                    result = StaticTools.m_lang.m_lan_str.Flurries;
                    imageName = "briveria_ep_weather_flurries_s.png";
                    break;

                case "fog":
                case "snow and fog":
                case "haze":
                case "mist":
                case "smoke":
                    result = StaticTools.m_lang.m_lan_str.Fog;
                    imageName = "briveria_ep_weather_fog_s.png";
                    break;

                case "rain / snow showers":
                case "rain / snow showers early":
                    result = StaticTools.m_lang.m_lan_str.Freezingrain;
                    imageName = "briveria_ep_weather_freezingrain_s.png";
                    break;

                // Only the exact text "partly cloudy" lands here; the variant with "/ windy" is
                // grouped with Cloudy above, so the two get different labels and icons.
                case "partly cloudy":
                    result = StaticTools.m_lang.m_lan_str.Hazysunshine;
                    imageName = "briveria_ep_weather_hazysunshine_s.png";
                    break;

                // Both phrases use the ice icon even though the label is Hail.
                case "hail":
                case "heavy rain icy":
                    result = StaticTools.m_lang.m_lan_str.Hail;
                    imageName = "briveria_ep_weather_ice_s.png";
                    break;

                // Handled apart from plain "clear", which is in the Mostlysunny group further
                // down.
                case "mostly clear":
                    result = StaticTools.m_lang.m_lan_str.Intermittentclouds;
                    imageName = "briveria_ep_weather_intermittentclouds_s.png";
                    break;

                case "mostly cloudy":
                case "mostly cloudy/ windy":
                    result = StaticTools.m_lang.m_lan_str.Mostlycloudy;
                    imageName = "briveria_ep_weather_mostlycloudy_s.png";
                    break;

                case "light snow":
                    result = StaticTools.m_lang.m_lan_str.Mostlycloudywithflurries;
                    imageName = "briveria_ep_weather_mostlycloudywithflurries_s.png";
                    break;

                case "few showers":
                case "showers in the vicinity":
                    result = StaticTools.m_lang.m_lan_str.Mostlycloudywithshowers;
                    imageName = "briveria_ep_weather_mostlycloudywithshowers_s.png";
                    break;

                case "scattered snow showers":
                case "scattered snow showers / wind":
                case "windy / snowy":
                    result = StaticTools.m_lang.m_lan_str.Mostlycloudywithsnow;
                    imageName = "briveria_ep_weather_mostlycloudywithsnow_s.png";
                    break;

                case "mostly sunny":
                case "sunny / wind":
                case "clear":
                    result = StaticTools.m_lang.m_lan_str.Mostlysunny;
                    imageName = "briveria_ep_weather_mostlysunny_s.png";
                    break;

                case "fair":
                    result = StaticTools.m_lang.m_lan_str.Partlysunny;
                    imageName = "briveria_ep_weather_partlysunny_s.png";
                    break;
 
                case "light snow fall":
                case "light snow grains":
                case "light snow shower":
                    result = StaticTools.m_lang.m_lan_str.Partlysunnywithflurries;
                    imageName = "briveria_ep_weather_partlysunnywithflurries_s.png";
                    break;

                case "am clouds / pm sun":
                    result = StaticTools.m_lang.m_lan_str.Partlysunnywithshowers;
                    imageName = "briveria_ep_weather_partlysunnywithshowers_s.png";
                    break;

                // Only the bare word "thunder" maps here; "thunder in the vicinity" and the other
                // thunderstorm phrases go to the Thunderstorms case below.
                case "thunder":
                    result = StaticTools.m_lang.m_lan_str.Partlysunnywiththundershowers;
                    imageName = "briveria_ep_weather_partlysunnywiththundershowers_s.png";
                    break;

                // The largest group: light, heavy, windy and storm variants of rain all collapse
                // into one Rain label and icon, so intensity is not shown.
                case "light rain":
                case "light rain shower":
                case "am thunderstorms":
                case "drizzle":
                case "heavy rain":
                case "light drizzle":
                case "light rain shower and windy":
                case "pm rain / wind":
                case "pm light rain":
                case "rain":
                case "rain shower":
                case "rain shower/ windy":
                case "rain / wind":
                case "scattered strong storms":
                case "windy rain":
                    result = StaticTools.m_lang.m_lan_str.Rain;
                    imageName = "briveria_ep_weather_rain_s.png";
                    break;
                case "snow / rain icy mix":
                    result = StaticTools.m_lang.m_lan_str.Rainandsnowmixed;
                    imageName = "briveria_ep_weather_rainandsnowmixed_s.png";
                    break;

                case "am showers":
                case "pm showers":
                case "scattered showers":
                case "scattered showers / wind":
                case "showers":
                case "showers early":
                case "showers late":
                case "showers / wind":
                    result = StaticTools.m_lang.m_lan_str.Showers;
                    imageName = "briveria_ep_weather_shower_s.png";
                    break;

                // Mixed precipitation is split three ways by exact text: "wintry mix" and "rain
                // and snow" here, "snow / rain icy mix" under Rainandsnowmixed, and "rain / snow
                // showers" under Freezingrain.
                case "wintry mix":
                case "rain and snow":
                    result = StaticTools.m_lang.m_lan_str.Sleet;
                    imageName = "briveria_ep_weather_sleet_s.png";
                    break;

                case "heavy snow":
                case "snow":
                case "snow shower":
                case "snowflakes":
                    result = StaticTools.m_lang.m_lan_str.Snow;
                    imageName = "briveria_ep_weather_snow_s.png";
                    break;

                case "sunny":
                case "sunny day":
                    result = StaticTools.m_lang.m_lan_str.Sunny;
                    imageName = "briveria_ep_weather_sunny_s.png";
                    break;

                case "heavy thunderstorms":
                case "isolated thunderstorms":
                case "light rain with thunder":
                case "lightening":
                case "pm thunderstorms":
                case "scattered thunderstorms":
                case "thunder in the vicinity":
                case "thunderstorms":
                case "thunderstorms early":
                case "thunderstorms late":
                    result = StaticTools.m_lang.m_lan_str.Thunderstorms;
                    imageName = "briveria_ep_weather_thunderstorm_s.png";
                    break;

                case "windy":
                    result = StaticTools.m_lang.m_lan_str.Windy;
                    imageName = "briveria_ep_weather_windy_s.png";
                    break;

                // Any text not listed, including an empty string, gets the same label and icon as
                // the cloudy group, so callers can't tell an unknown condition from a cloudy one.
                default:
                    result = StaticTools.m_lang.m_lan_str.Cloudy;
                    imageName = "briveria_ep_weather_cloudy_s.png";
                    break;
            }

        }
    }
}
