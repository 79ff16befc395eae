/*
 * Finds where the machine is and reports the current weather there to subscribers. The constructor
 * starts a worker thread that asks the Windows location sensor for a fix. A failed or cancelled
 * fix falls back to an IP lookup, and every fix or later position change is handed to
 * AfterGetGeoposition on a fresh background thread. That method raises the coordinate event,
 * reverse-geocodes the coordinates into address parts, tries those parts in turn to get a weather
 * location id, fetches conditions for that id and raises the weather event. The id, last accepted
 * position and last update time are shared across those threads under a static lock, and the timer
 * is reset to the offline interval whenever an attempt fails before the first success.
 */
using System;
using System.Linq;
using System.Threading;
using System.Net;
using System.Xml;
using Windows.Devices.Geolocation;
using Windows.Foundation;
using System.IO;
using System.Globalization;



namespace TaichiHome.ControlsV2
{
    public class WeatherDetectManager
    {
        /// <summary>
        /// Static, so it is shared by every instance; it serializes the whole geocode-and-weather
        /// step so concurrent position threads cannot interleave their reads and writes of
        /// woeidStr, _lastGeoposition and _lastUpdateTime.
        /// </summary>
        static object _AfterGetGeopositionLock = new object();
        /// <summary>
        /// Created lazily by UpdateGeoposition. It is unsubscribed and set back to null once the IP
        /// fallback succeeds or a zero or null position arrives, so PositionChanged stops feeding
        /// new lookups.
        /// </summary>
        private Geolocator _geolocator;
        /// <summary>
        /// Its Interval is forced back to _noInternetCheckInterval whenever a lookup fails while
        /// firstRun is still true.
        /// </summary>
        private System.Timers.Timer _timerDetect;

        public delegate void WeatherDetectCallBackHandler(Conditions condition);
        /// <summary>
        /// Raised on a background thread, so WPF listeners must marshal to the UI thread before
        /// touching controls.
        /// </summary>
        public event WeatherDetectCallBackHandler WeatherDetectCallBackEvent;

        public delegate void LatitudeLongitudeCallBackHandler(double Latitude, double Longitude);
        /// <summary>
        /// Raised for every position that reaches AfterGetGeoposition, before any filtering, so
        /// listeners can receive 0,0.
        /// </summary>
        public event LatitudeLongitudeCallBackHandler LatitudeLongitudeCallBackEvent;

        /// <summary>
        /// Milliseconds, the unit of System.Timers.Timer.Interval; the defaults are 10 s offline
        /// and 10 min online.
        /// </summary>
        double _noInternetCheckInterval = 10000;
        double _haveInternetCheckInterval = 600000;
        /// <summary>
        /// Stays true until the first weather event is raised. While true, failures reset the timer
        /// and the 60 s throttle in AfterGetGeoposition is skipped.
        /// </summary>
        bool firstRun = true;
        public WeatherDetectManager(double noInternetCheckInterval, double haveInternetCheckInterval)
        {
            _noInternetCheckInterval = noInternetCheckInterval;
            _haveInternetCheckInterval = haveInternetCheckInterval;
            // The lookup runs on a background thread so the constructor returns at once;
            // IsBackground lets the process exit without waiting for it.
            Thread thr = new Thread(new ThreadStart(UpdateGeoposition));
            thr.IsBackground = true;
            thr.Start();

            _timerDetect = new System.Timers.Timer();
            // The timer always starts at the offline interval, whatever the outcome of the first
            // lookup.
            _timerDetect.Interval = _noInternetCheckInterval;
            _timerDetect.Elapsed += new System.Timers.ElapsedEventHandler(_timerDetect_Elapsed);
            _timerDetect.Enabled = true;
            _timerDetect.Start();
        }

        private void _timerDetect_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Stopping and starting again restarts the countdown with the current Interval; this
            // handler itself starts no lookup.
            _timerDetect.Enabled = false;
            _timerDetect.Stop();
            _timerDetect.Enabled = true;
            _timerDetect.Start();
        }

        void UpdateGeoposition()
        {
            // The lock makes sure only one Geolocator is created and subscribed, even if this runs
            // again while the completion callback or AfterGetGeoposition is clearing the field.
            lock (this)
            {
                if (_geolocator == null)
                {
                    _geolocator = new Geolocator();
                    _geolocator.PositionChanged += _geolocator_PositionChanged;
                }
            }
            // GetGeopositionAsync returns immediately; the fix is handled in the Completed
            // callback on whichever thread finishes the operation.
            IAsyncOperation<Geoposition> asyncOp = _geolocator.GetGeopositionAsync();
            asyncOp.Completed = new AsyncOperationCompletedHandler<Geoposition>
                 (
                 (IAsyncOperation<Geoposition> operation, AsyncStatus asyncStatus) =>
                 {
                     // Both Error and Canceled lead to the IP lookup, which blocks this callback
                     // for up to the 60 s request timeout.
                     if (asyncOp.Status == AsyncStatus.Error || asyncOp.Status == AsyncStatus.Canceled)
                     {
                         //if access denied to Geoposition, fall back to the IP based location
                         if (GetLocationInfoByIP())
                         {

                             // Once the IP fix is accepted, the sensor is dropped so its position
                             // changes no longer start further lookups.
                             lock (this)
                             {
                                 if (_geolocator != null)
                                 {
                                     _geolocator.PositionChanged -= _geolocator_PositionChanged;
                                     _geolocator = null;
                                 }
                             }
                         }
                         else
                         {
                             // Neither source gave a position, so the timer restarts at the
                             // offline interval and the callback ends.
                             _timerDetect.Enabled = false;
                             _timerDetect.Stop();
                             if (_timerDetect.Interval != _noInternetCheckInterval)
                                 _timerDetect.Interval = _noInternetCheckInterval;
                             _timerDetect.Enabled = true;
                             _timerDetect.Start();
                             return;

                         }
                     }
                     else if (asyncOp.Status == AsyncStatus.Completed)
                     {
                         // The coordinates are copied into a LocationInfo and processed on a
                         // separate thread, so the slow network calls do not hold up this
                         // callback.
                         Geoposition result = asyncOp.GetResults();
                         LocationInfo locinfo = new LocationInfo();
                         locinfo.Latitude = result.Coordinate.Latitude;
                         locinfo.Longitude = result.Coordinate.Longitude;
                         Thread thr = new Thread(new ParameterizedThreadStart(AfterGetGeoposition));
                         thr.IsBackground = true;
                         thr.Start(locinfo);
                     }
                 }
                 );
        }

        private bool GetLocationInfoByIP()
        {
            // Returns true only when both coordinates parsed as non-zero. In that case it has
            // already started AfterGetGeoposition on its own thread.
            bool GetInfoSuccess = false;
            try
            {
                string requestURL = "http://smart-ip.net/geoip-xml?callback=GetUserInfo";
                HttpWebRequest req;
                req = (HttpWebRequest)WebRequest.Create(requestURL);
                // 60000 ms; GetResponse blocks the calling thread for up to this long.
                req.Timeout = 60000;

                WebResponse response = req.GetResponse();
                XmlDocument xDoc = new XmlDocument();
                using (response)
                {
                    xDoc.Load(response.GetResponseStream());
                }
                double Latitude = 0;
                double Longitude = 0;
                XmlNode output = xDoc.SelectSingleNode("//geoip/latitude");
                // TryParse leaves 0 when the text is not a number. A missing node throws a
                // NullReferenceException, which the catch below turns into false.
                double.TryParse(output.InnerText, NumberStyles.Float, CultureInfo.InvariantCulture, out Latitude);
                output = xDoc.SelectSingleNode("//geoip/longitude");
                double.TryParse(output.InnerText, NumberStyles.Float, CultureInfo.InvariantCulture, out Longitude);
                // A zero on either axis counts as no fix; for example, latitude 51.5 with
                // longitude 0 is rejected.
                if (Latitude != 0 && Longitude != 0)
                {
                    GetInfoSuccess = true;
                    LocationInfo locinfo = new LocationInfo();
                    locinfo.Latitude = Latitude;
                    locinfo.Longitude = Longitude;
                    Thread thr = new Thread(new ParameterizedThreadStart(AfterGetGeoposition));
                    thr.IsBackground = true;
                    thr.Start(locinfo);
                }
            }
            catch
            {
                GetInfoSuccess = false;
            }
            return GetInfoSuccess;
        }

        /// <summary>
        /// Plain holder for the single object argument that ParameterizedThreadStart passes to
        /// AfterGetGeoposition.
        /// </summary>
        public class LocationInfo
        {
            public double Latitude;
            public double Longitude;
        }

        void _geolocator_PositionChanged(Geolocator sender, PositionChangedEventArgs args)
        {
            // Every change starts its own thread; concurrent threads are serialized by
            // _AfterGetGeopositionLock inside AfterGetGeoposition.
            LocationInfo locinfo = new LocationInfo();
            locinfo.Latitude = args.Position.Coordinate.Latitude;
            locinfo.Longitude = args.Position.Coordinate.Longitude;
            Thread thr = new Thread(new ParameterizedThreadStart(AfterGetGeoposition));
            thr.IsBackground = true;
            thr.Start(locinfo);
        }
        static bool _isChanged = false;
        static bool _isConnected = false;

        /// <summary>
        /// The private setter sets _isChanged only on a real change: false to true sets it, while
        /// true to true leaves it as it was.
        /// </summary>
        public static bool IsConnected
        {
            get
            {
                return _isConnected;
            }
            private set
            {
                if (_isConnected != value)
                {
                    _isConnected = value;
                    _isChanged = true;
                }
            }
        }

        /// <summary>
        /// Common entry point for the sensor fix, the IP fix and later position changes; inputObj
        /// is expected to be a LocationInfo.
        /// </summary>
        void AfterGetGeoposition(object inputObj)
        {
            LocationInfo locationInfo = inputObj as LocationInfo;
            if (LatitudeLongitudeCallBackEvent != null)
                LatitudeLongitudeCallBackEvent(locationInfo.Latitude, locationInfo.Longitude);
            // A null position or one that is exactly 0,0 skips the weather work and goes to the
            // branch that drops the sensor.
            if (locationInfo != null && (locationInfo.Latitude != 0 || locationInfo.Longitude != 0))
            {

                lock (_AfterGetGeopositionLock)
                {
                    // Reuses the cached id when the new position is within 0.1 degree of the last
                    // one on both axes. For example, last 31.20, 121.40 and new 31.25, 121.45
                    // differ by 0.05 each, so no reverse geocoding is done.
                    if (_lastGeoposition != null && locationInfo != null && _lastGeoposition != null && locationInfo != null && Math.Abs(locationInfo.Latitude - _lastGeoposition.Latitude) < 0.1 && Math.Abs(locationInfo.Longitude - _lastGeoposition.Longitude) < 0.1 && !string.IsNullOrEmpty(woeidStr))
                    {
                        if (!firstRun)
                        {
                            // After the first success, a nearby position within 60 s of the last
                            // weather event returns without a refresh. If more time has passed, it
                            // falls through and refetches weather with the cached id.
                            TimeSpan _timeSpan = DateTime.Now - _lastUpdateTime;
                            if (_timeSpan.TotalMilliseconds < 60000)
                                return;
                        }
                    }
                    else
                    {
                        // Passed as text in longitude, latitude order to match ReverseGeoLoc's
                        // parameter order.
                        string strLatitude = locationInfo.Latitude.ToString(CultureInfo.InvariantCulture);
                        string strLongitude = locationInfo.Longitude.ToString(CultureInfo.InvariantCulture);
                        string Address_ShortName;
                        string Address_country;
                        string Address_administrative_area_level_1;
                        string Address_administrative_area_level_2;
                        string Address_administrative_area_level_3;
                        string Address_colloquial_area;
                        string Address_locality;
                        string Address_sublocality;
                        string Address_neighborhood;
                        string sublocality_level_1;
                        // The returned formatted address is not used; only the out parts matter.
                        // On failure all parts stay empty, so GetWOEIDManager returns null.
                        GeoLocationService.ReverseGeoLoc(strLongitude, strLatitude, out Address_ShortName, out Address_country, out Address_administrative_area_level_1, out Address_administrative_area_level_2, out Address_administrative_area_level_3, out Address_colloquial_area, out Address_locality, out Address_sublocality, out Address_neighborhood, out sublocality_level_1);
                        woeidStr = GetWOEIDManager(Address_country, Address_administrative_area_level_1, Address_administrative_area_level_2, Address_administrative_area_level_3, Address_locality, Address_sublocality, Address_neighborhood, sublocality_level_1);
                    }
                    if (!string.IsNullOrEmpty(woeidStr))//get woeid id successed
                    {
                        // The position is recorded as soon as an id exists, before the weather
                        // fetch, so a nearby retry can reuse it.
                        _lastGeoposition = locationInfo;
                        Conditions condition = GetWeatherInfo(woeidStr);
                        // Comparing against "NO DATA" is case-insensitive. If no listener is
                        // subscribed, this also takes the failure branch.
                        if (condition != null && condition.Condition.ToUpperInvariant() != "NO DATA" && WeatherDetectCallBackEvent != null)
                        {
                            firstRun = false;
                            _lastUpdateTime = DateTime.Now;
                            WeatherDetectCallBackEvent(condition);
                        }
                        else
                        {
                            // Clearing the id makes the next call reverse-geocode again, even for
                            // a position close to the last one.
                            woeidStr = null;
                            if (firstRun)
                            {
                                _timerDetect.Enabled = false;
                                _timerDetect.Stop();
                                if (_timerDetect.Interval != _noInternetCheckInterval)
                                    _timerDetect.Interval = _noInternetCheckInterval;
                                _timerDetect.Enabled = true;
                                _timerDetect.Start();
                            }
                        }
                    }
                    else
                    {
                        // No id was found for any address part; before the first success this
                        // restarts the timer at the offline interval.
                        if (firstRun)
                        {
                            _timerDetect.Enabled = false;
                            _timerDetect.Stop();
                            if (_timerDetect.Interval != _noInternetCheckInterval)
                                _timerDetect.Interval = _noInternetCheckInterval;
                            _timerDetect.Enabled = true;
                            _timerDetect.Start();
                        }
                    }
                }
            }
            else
            {
                // Reached for a null or 0,0 position; the sensor is detached so it stops producing
                // these.
                lock (this)
                {
                    if (_geolocator != null)
                    {
                        _geolocator.PositionChanged -= _geolocator_PositionChanged;
                        _geolocator = null;
                    }
                }
            }
        }
        /// <summary>
        /// Cached weather location id, reused for positions within 0.1 degree of _lastGeoposition.
        /// </summary>
        private string woeidStr;
        /// <summary>
        /// Time of the last raised weather event, used for the 60 s throttle.
        /// </summary>
        private DateTime _lastUpdateTime;
        private LocationInfo _lastGeoposition = null;
        private Conditions GetWeatherInfo(string cityWOEID)
        {
            // The new instance is replaced at once by the result of GetCurrentConditions, which
            // can be null.
            Conditions city = new Conditions();
            city = Weather.GetCurrentConditions(cityWOEID);
            return city;
        }
        /// <summary>
        /// Inserts city and country into the already URL-encoded query text and takes the first
        /// woeid element of the reply. A request, parse or missing-element failure is swallowed and
        /// null is returned.
        /// </summary>
        string GetWOEID(string Address_country, string city)
        {
            string woeidStr = null;
            try
            {
                // This one city name is rewritten with a region appended, comma-encoded, before
                // the query.
                if (city == "farnborough")
                    city = "farnborough%2Champshire";
                string requestURL = "http://query.yahooapis.com/v1/public/yql?q=select%20woeid%20from%20geo.places%20where%20text%3D%22" + city + "%2C" + Address_country + "%22&format=xml";
                HttpWebRequest req;
                req = (HttpWebRequest)WebRequest.Create(requestURL);
                req.Timeout = 60000;
                WebResponse response = req.GetResponse();
                XmlDocument xDoc = new XmlDocument();
                using (response)
                {
                    xDoc.Load(response.GetResponseStream());
                }
                XmlNodeList woeidlist = xDoc.GetElementsByTagName("woeid");
                woeidStr = woeidlist[0].InnerText;
            }
            catch
            {

            }
            return woeidStr;

        }
        /// <summary>
        /// Returns null without any request when the country is empty. Otherwise it tries the parts
        /// in this order: level 3, level 2, level 1, locality, sublocality level 1, neighborhood,
        /// sublocality. The first part that yields an id wins, and empty parts cost no request.
        /// </summary>
        string GetWOEIDManager(string Address_country, string Address_administrative_area_level_1, string Address_administrative_area_level_2, string Address_administrative_area_level_3, string Address_locality, string Address_sublocality, string Address_neighborhood, string sublocality_level_1)
        {
            if (string.IsNullOrEmpty(Address_country))
                return null;
            string woeidStr = null;
            if (string.IsNullOrEmpty(woeidStr) && !string.IsNullOrEmpty(Address_administrative_area_level_3))
                woeidStr = GetWOEID(Address_country, Address_administrative_area_level_3);
            if (string.IsNullOrEmpty(woeidStr) && !string.IsNullOrEmpty(Address_administrative_area_level_2))
                woeidStr = GetWOEID(Address_country, Address_administrative_area_level_2);
            if (string.IsNullOrEmpty(woeidStr) && !string.IsNullOrEmpty(Address_administrative_area_level_1))
                woeidStr = GetWOEID(Address_country, Address_administrative_area_level_1);
            if (string.IsNullOrEmpty(woeidStr) && !string.IsNullOrEmpty(Address_locality))
                woeidStr = GetWOEID(Address_country, Address_locality);
            if (string.IsNullOrEmpty(woeidStr) && !string.IsNullOrEmpty(sublocality_level_1))
                woeidStr = GetWOEID(Address_country, sublocality_level_1);
            if (string.IsNullOrEmpty(woeidStr) && !string.IsNullOrEmpty(Address_neighborhood))
                woeidStr = GetWOEID(Address_country, Address_neighborhood);
            if (string.IsNullOrEmpty(woeidStr) && !string.IsNullOrEmpty(Address_sublocality))
                woeidStr = GetWOEID(Address_country, Address_sublocality);
            return woeidStr;
        }

        #region GeoLocationService

        public class GeoLocationService
        {
            /// <summary>
            /// 位置解析
            /// </summary>
            /// <param name="longitude">经度</param>
            /// <param name="latitude">纬度</param>
            public static string ReverseGeoLoc(
                string longitude,
                string latitude,
                out string Address_ShortName,
                out string Address_country,
                out string Address_administrative_area_level_1,
                out string Address_administrative_area_level_2,
                out string Address_administrative_area_level_3,
                out string Address_colloquial_area,
                out string Address_locality,
                out string Address_sublocality,
                out string Address_neighborhood,
                out string sublocality_level_1
                )
            {
                // Every out value is set to an empty string first, so callers get empty strings
                // rather than nulls after an early return or a failure.
                Address_ShortName = "";
                Address_country = "";
                Address_administrative_area_level_1 = "";
                Address_administrative_area_level_2 = "";
                Address_administrative_area_level_3 = "";
                Address_colloquial_area = "";
                Address_locality = "";
                Address_sublocality = "";
                Address_neighborhood = "";
                sublocality_level_1 = "";
                // The service expects latitude before longitude in the latlng parameter.
                string requestURL = "http://maps.google.com/maps/api/geocode/xml?latlng=" + latitude + "," + longitude + "&sensor=false";

                try
                {
                    HttpWebRequest req;
                    req = (HttpWebRequest)WebRequest.Create(requestURL);
                    req.Timeout = 60000;
                    WebResponse response = req.GetResponse();
                    XmlDocument xDoc = new XmlDocument();
                    using (response)
                    {
                        xDoc.Load(response.GetResponseStream());
                    }
                    XmlNode output = xDoc.SelectSingleNode("//GeocodeResponse/status");
                    // With no results, all address parts stay empty.
                    if (output.InnerText == "ZERO_RESULTS")
                        return "No data available for the specified location";
                    //格式化地址
                    output = xDoc.SelectSingleNode("//GeocodeResponse/result/formatted_address");
                    string temp = "";
                    string temp1 = "";
                    string temp2 = "";
                    // Collects the components of every result, not just the first one, so a later
                    // component of the same type overwrites an earlier one.
                    XmlNodeList resultlist = xDoc.SelectNodes("//GeocodeResponse/result/address_component");
                    foreach (XmlNode n in resultlist)
                    {

                        try
                        {
                            temp = n["long_name"].InnerText;
                            temp1 = n["short_name"].InnerText;
                            // The XmlNode indexer returns only the first child named type, so a
                            // component is matched on its first listed type; components whose
                            // first type is not handled here are ignored.
                            temp2 = n["type"].InnerText;
                            switch (temp2)
                            {
                                case "country":
                                    Address_country = temp;
                                    Address_ShortName = temp1;
                                    break;
                                case "locality":
                                    Address_locality = temp;
                                    break;
                                case "sublocality":
                                    Address_sublocality = temp;
                                    break;
                                case "neighborhood":
                                    Address_neighborhood = temp;
                                    break;
                                case "colloquial_area":
                                    Address_colloquial_area = temp;
                                    break;
                                case "administrative_area_level_1":
                                    Address_administrative_area_level_1 = temp;
                                    break;
                                case "administrative_area_level_2":
                                    Address_administrative_area_level_2 = temp;
                                    break;
                                case "administrative_area_level_3":
                                    Address_administrative_area_level_3 = temp;
                                    break;
                                case "sublocality_level_1":
                                    sublocality_level_1 = temp;
                                    break;
                            }
                        }
                        catch (Exception e)
                        {
                            // A component missing long_name, short_name or type throws on
                            // InnerText. It is written to the console in red and the loop
                            // continues.
                            Console.Write(" Invalid data: ");
                            Console.ForegroundColor = ConsoleColor.Red;
                            Console.Write("\tX: " + n.InnerXml + "\r\n");
                            Console.ForegroundColor = ConsoleColor.Gray;
                        }

                    }
                    // Formatted address of the first result; if that node is missing, the
                    // exception is caught below and returned as failure text.
                    return output.InnerText;
                }
                catch (Exception e)
                {

                    // Any request or parse failure is reported as text rather than thrown; the out
                    // values keep whatever was set before the failure.
                    return "(Address lookup failed: ) " + e.Message;

                }
            }

        }
        #endregion

        #region  Weather class.
        public static class DetectInternetStatus
        {
            /// <summary>
            /// Returns true if a stream to the site could be opened, and false on any exception;
            /// the stream is disposed at once without being read.
            /// </summary>
            public static bool CheckInternetConnect()
            {
                try
                {
                    using (var client = new WebClient())
                        using (var stream = client.OpenRead("http://www.google.com"))
                        {
                return true;
                }
                        }
                catch
                {
                    return false;
                }
            }
        }
        public class Weather
        {
            public static Conditions GetCurrentConditions(string location)
            {
                // After an exception this partly filled object is still returned, not null; only
                // the problem_cause case returns null.
                Conditions oCC = new Conditions();

                try
                {
                    // u=c asks for Celsius, so the temperature read below is treated as Celsius.
                    string requestURL = "http://weather.yahooapis.com/forecastrss?w=" + location + "&u=c";
                    HttpWebRequest req;
                    req = (HttpWebRequest)WebRequest.Create(requestURL);
                    req.Timeout = 60000;
                    WebResponse response = req.GetResponse();
                    XmlDocument xDoc = new XmlDocument();
                    using (response)
                    {
                        xDoc.Load(response.GetResponseStream());
                    }


                    // A problem_cause node makes the whole result null, which the caller treats as
                    // a failed fetch.
                    if (xDoc.SelectSingleNode("xml_api_reply/weather/problem_cause") != null)
                    {
                        oCC = null;
                    }
                    else
                    {
                        XmlNodeList channel;
                        XmlNodeList location1;
                        XmlNodeList condition;
                        XmlNodeList forecast;
                        XmlNodeList temp;
                        XmlNodeList atmosphere;
                        XmlNodeList wind;
                        channel = xDoc.GetElementsByTagName("title");
                        location1 = xDoc.GetElementsByTagName("yweather:location");
                        condition = xDoc.GetElementsByTagName("yweather:condition");
                        forecast = xDoc.GetElementsByTagName("yweather:forecast");
                        temp = xDoc.GetElementsByTagName("temp");
                        atmosphere = xDoc.GetElementsByTagName("yweather:atmosphere");
                        wind = xDoc.GetElementsByTagName("yweather:wind");

                        try
                        {
                            // Uses the second description element, whose text holds the image
                            // markup.
                            XmlNodeList orgUnits = xDoc.GetElementsByTagName("description");
                            string description = orgUnits[1].InnerText;
                            // Takes the text after the ten-character image opener and stops one
                            // character before the closing marker. A missing marker makes IndexOf
                            // return -1, the Substring arguments go wrong and it throws, which is
                            // caught below.
                            string img = description.Substring(description.IndexOf("<img src=\"") + 10, description.IndexOf("/><br />") - (description.IndexOf("<img src=\"") + 10 + 1));
                            string[] strs = img.Split('/');
                            string gif = null;
                            foreach (string s in strs)
                            {
                                // Takes the first path segment containing .gif; for example, a
                                // segment 26.gif gives gif = "26" and the image path is built from
                                // "26" plus "d.png".
                                if (s.ToLowerInvariant().Contains(".gif"))
                                {
                                    gif = s.Replace(".gif", "");
                                    break;
                                }
                            }
                            // If no gif segment is found, the raw image text is kept as the path.
                            if (string.IsNullOrEmpty(gif))
                                oCC.ConditionImagePath = img;
                            else
                                oCC.ConditionImagePath = "http://l.yimg.com/a/i/us/nws/weather/gr/" + gif + "d.png";
                        }
                        catch { }
                        {
                            // This block runs whether or not the image parsing above succeeded. A
                            // missing element or attribute throws, and the outer catch returns the
                            // fields set so far.
                            double currentTempC = XmlConvert.ToDouble(condition[0].Attributes["temp"].Value);


                            //Current Conditions output
                            oCC.City = location1[0].Attributes["city"].Value;
                            oCC.Condition = condition[0].Attributes["text"].Value;
                            oCC.TempC = currentTempC.ToString() + " C";
                            // Fahrenheit is derived from the Celsius value; for example, 20 C
                            // gives 1.8 × 20 + 32 = 68 F.
                            oCC.TempF = (1.8 * currentTempC + 32).ToString() + " F";
                            oCC.Humidity = atmosphere[0].Attributes["humidity"].Value;
                            oCC.Wind = wind[0].Attributes["speed"].Value;

                        }
                    }

                }
                catch
                {

                }

                return oCC;
            }
        }
        #endregion
    }

}
