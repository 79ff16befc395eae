/*
 * Finds the machine's position, turns it into a weather location id and reports current weather
 * through two events. A timer drives the cycle. Each tick reads InternetConnectivity.IsConnected
 * and picks the short interval while offline or the long one while online, and only an online tick
 * calls UpdateGeoposition. That method asks the platform geolocator for a fix, falls back to an IP
 * lookup, and hands the coordinates to AfterGetGeoposition on a new background thread.
 * AfterGetGeoposition reverse-geocodes the fix, resolves a location id through GetWOEIDManager,
 * fetches conditions through Weather and raises the events, keeping woeidStr, _lastGeoposition,
 * _lastUpdateTime and firstRun between runs.
 */
using System;
using System.Net;
using System.Xml;
using System.IO;
using System.Xml.Serialization;
using System.Runtime.InteropServices.WindowsRuntime;
using Windows.Devices.Geolocation;
using System.Threading;
using System.Globalization;

namespace TaichiHome.Controls
{
    public class WeatherDetectManager
    {
        /// <summary>
        /// Static connectivity flag whose private setter writes only when the value differs, and
        /// then sets _isChanged so a reader can tell a transition happened; setting the same value
        /// twice leaves _isChanged untouched.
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
        /// Static lock taken by AfterGetGeoposition so only one position at a time runs through the
        /// lookup and weather chain, even though the geolocator, the timer and the IP fallback each
        /// start their own threads.
        /// </summary>
        private static readonly object _AfterGetGeopositionLock = new object();
        private static bool _isChanged = false;
        private static bool _isConnected = false;


        public class GeoLocationService
        {

            /// <summary>
            /// Reverse-geocodes a coordinate pair, taking longitude before latitude, and returns
            /// the formatted address of the first result, with the address parts passed back
            /// through the out parameters. On any failure the return value is a message string
            /// rather than an address, while the out parts stay empty strings.
            /// </summary>
            public static string ReverseGeoLoc(string longitude, string latitude
                , out string Address_ShortName, out string Address_country
                , out string Address_administrative_area_level_1
                , out string Address_administrative_area_level_2
                , out string Address_administrative_area_level_3, out string Address_colloquial_area
                , out string Address_locality, out string Address_sublocality, out string Address_neighborhood, out string sublocality_level_1)
            {


                // The language requires every out parameter to be assigned before any return, and
                // setting them first also gives callers empty rather than null parts on the
                // ZERO_RESULTS and exception paths.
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

                try
                {
                    // The query puts latitude first, so the two arguments appear in the reverse of
                    // this method's parameter order; the 60000 ms timeout lets one call block its
                    // thread for up to a minute.
                    HttpWebRequest req = WebRequest.Create("http://maps.google.com/maps/api/geocode/xml?latlng=" + latitude + "," + longitude + "&sensor=false")
                        as HttpWebRequest;
                    req.Timeout = 60000;
                    WebResponse resp = req.GetResponse();
                    XmlDocument doc = new XmlDocument();
                    // Clearing the resolver keeps the parser from fetching any external DTD or
                    // entity that the response refers to.
                    doc.XmlResolver = null;
                    using (resp)
                    {
                        doc.Load(resp.GetResponseStream());
                    }

                    // Check status, if we got no results then abort
                    XmlNode resultNode = doc.SelectSingleNode("//GeocodeResponse/status");
                    // A missing status element makes resultNode null, and the InnerText access
                    // then throws into the outer catch, which returns the failure message.
                    if (resultNode.InnerText == "ZERO_RESULTS")
                    {
                        return "No data available for the specified location";
                    }

                    // Only the first result's formatted address is kept; if that element is absent
                    // this stays null and the final return throws into the outer catch.
                    resultNode = doc.SelectSingleNode("//GeocodeResponse/result/formatted_address");

                    // Loop the address elements, we support multiple occourances of each element
                    string typeVal, nameVal, shortname_val;
                    // The path matches components of every result, not only the first, so a later
                    // result can overwrite parts found earlier: with two locality components, the
                    // last one visited wins.
                    XmlNodeList addrElementNodeList = doc.SelectNodes(
                        "//GeocodeResponse/result/address_component");
                    foreach (XmlNode elementNode in addrElementNodeList)
                    {
                        try
                        {
                            // Fetch element data
                            nameVal = elementNode["long_name"].InnerText;
                            shortname_val = elementNode["short_name"].InnerText;
                            // The indexer returns the first child of that name, so only a
                            // component's first type decides which part it fills; a component
                            // lacking long_name, short_name or type throws here and is handled by
                            // the inner catch without stopping the loop.
                            typeVal = elementNode["type"].InnerText;

                            switch (typeVal)
                            {
                                // country is the only type that also records the short name.
                                case "country":
                                    Address_country = nameVal;
                                    Address_ShortName = shortname_val;
                                    break;
                                case "locality":
                                    Address_locality = nameVal;
                                    break;
                                case "sublocality":
                                    Address_sublocality = nameVal;
                                    break;
                                case "neighborhood":
                                    Address_neighborhood = nameVal;
                                    break;
                                case "colloquial_area":
                                    Address_colloquial_area = nameVal;
                                    break;
                                case "administrative_area_level_1":
                                    Address_administrative_area_level_1 = nameVal;
                                    break;
                                case "administrative_area_level_2":
                                    Address_administrative_area_level_2 = nameVal;
                                    break;
                                case "administrative_area_level_3":
                                    Address_administrative_area_level_3 = nameVal;
                                    break;
                                case "sublocality_level_1":
                                    sublocality_level_1 = nameVal;
                                    break;

                                default:
                                    // Ignore
                                    break;
                            }

                        }
                        catch (Exception)
                        {
                            // A malformed component is written to the console in red, and the
                            // colour is then set back to gray.
                            Console.Write(" Invalid data: ");
                            Console.ForegroundColor = ConsoleColor.Red;
                            Console.Write("\tX: " + elementNode.InnerXml + "\r\n");
                            Console.ForegroundColor = ConsoleColor.Gray;
                        }
                    }

                    return resultNode.InnerText;
                }
                catch (Exception e)
                {
                    // Network errors, timeouts and malformed XML all end here, returning the
                    // exception text after a fixed prefix.
                    return "(Address lookup failed: ) " + e.Message;
                }
            }
        }

        public class Weather
        {
            /// <summary>
            /// Fetches the feed for a location id in Celsius and fills a Conditions from it.
            /// Returns null only when the reply contains a problem_cause element; any exception is
            /// swallowed and returns the object as filled so far, so callers can get one with some
            /// properties set and others left at their defaults.
            /// </summary>
            public static Conditions GetCurrentConditions(string location)
            {
                Conditions currConditions = new Conditions();

                try
                {
                    HttpWebRequest req = WebRequest.Create("http://weather.yahooapis.com/forecastrss?w=" + location + "&u=c") as HttpWebRequest;
                    req.Timeout = 60000;
                    WebResponse resp = req.GetResponse();
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    using (resp)
                    {
                        doc.Load(resp.GetResponseStream());
                    }

                    // Check status, if we got no results then abort
                    XmlNode othercityResultNode = doc.SelectSingleNode("xml_api_reply/weather/problem_cause");
                    if (othercityResultNode != null)
                    {
                        currConditions = null;
                    }
                    else
                    {
                        // GetElementsByTagName matches the qualified name as written, so these
                        // lookups depend on the feed using the yweather prefix.
                        XmlNodeList titles = doc.GetElementsByTagName("title");
                        XmlNodeList location_nodes = doc.GetElementsByTagName("yweather:location");
                        XmlNodeList condition_nodes = doc.GetElementsByTagName("yweather:condition");
                        XmlNodeList forecasts = doc.GetElementsByTagName("yweather:forecast");
                        XmlNodeList temps = doc.GetElementsByTagName("temp");
                        XmlNodeList atmos_nodes = doc.GetElementsByTagName("yweather:atmosphere");
                        XmlNodeList wind_nodes = doc.GetElementsByTagName("yweather:wind");

                        //description
                        try
                        {
                            // The second description element, index 1, is the one used; with fewer
                            // than two the null node throws and the empty catch leaves
                            // ConditionImagePath unset.
                            XmlNodeList descriptionList = doc.GetElementsByTagName("description");
                            XmlNode description_node = descriptionList[1];
                            string descriptionStr = description_node.InnerText;
                            // Cuts the text between the opening src quote and the tag's closing
                            // slash: the start is the marker's index plus its 10 characters, and
                            // the length subtracts one more to drop the closing quote. For <img
                            // src="a/b/cloud.gif"/><br /> the result is a/b/cloud.gif.
                            string tmpPath = descriptionStr.Substring(descriptionStr.IndexOf("<img src=\"") + 10, descriptionStr.IndexOf("/><br />") - (descriptionStr.IndexOf("<img src=\"") + 10 + 1));
                            string[] multiArr = tmpPath.Split('/');
                            string resoultPath = null;
                            // The first segment containing .gif, checked case-insensitively, gives
                            // the icon name, so a/b/cloud.gif yields cloud; the Replace itself is
                            // case-sensitive, so a segment ending in .GIF keeps its extension.
                            foreach (string str in multiArr)
                            {
                                if (str.ToLowerInvariant().Contains(".gif"))
                                {
                                    resoultPath = str.Replace(".gif", "");
                                    break;
                                }
                            }
                            // With no .gif segment the raw extracted path is stored unchanged;
                            // otherwise the name is placed into a fixed image address followed by
                            // d.png, so cloud ends the address as cloudd.png.
                            if (string.IsNullOrEmpty(resoultPath))
                            {
                                currConditions.ConditionImagePath = tmpPath;
                            }
                            else
                            {
                                currConditions.ConditionImagePath = "http://l.yimg.com/a/i/us/nws/weather/gr/" + resoultPath + "d.png";
                            }
                        }
                        catch
                        {
                        }

                        //temp
                        double tempd = System.Xml.XmlConvert.ToDouble(condition_nodes[0].Attributes["temp"].Value);
                        // Each [0] access throws if its element or attribute is missing, and the
                        // outer catch then returns the object with only the fields assigned before
                        // that point.
                        currConditions.City = location_nodes[0].Attributes["city"].Value;
                        currConditions.Condition = condition_nodes[0].Attributes["text"].Value;
                        currConditions.TempC = tempd.ToString() + " C";
                        // Fahrenheit is derived from the Celsius value: 20 gives 1.8 × 20 + 32 =
                        // 68, stored as 68 F.
                        currConditions.TempF = (1.8 * tempd + 32).ToString() + " F";
                        currConditions.Humidity = atmos_nodes[0].Attributes["humidity"].Value;
                        currConditions.Wind = wind_nodes[0].Attributes["speed"].Value;
                    }
                }
                catch
                {
                }

                return currConditions;
            }
        }


        public static class DetectInternetStatus
        {
            /// <summary>
            /// Reports whether a stream to a fixed web site can be opened. Any exception, including
            /// name resolution or proxy failures, yields false, and the stream is closed at once
            /// without being read.
            /// </summary>
            public static bool CheckInternetConnect()
            {
                try
                {
                    using (var client = new WebClient())
                    {
                        using (var stream = client.OpenRead("http://www.google.com"))
                        {
                            return true;
                        }
                    }
                }
                catch
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// Both events are raised only from background threads that this class starts, so handlers
        /// that touch UI need to marshal back to their own thread.
        /// </summary>
        public delegate void WeatherDetectCallBackHandler(Conditions condition);
        public event WeatherDetectCallBackHandler WeatherDetectCallBackEvent;
        public delegate void LatitudeLongitudeCallBackHandler(double Latitude, double Longitude);
        public event LatitudeLongitudeCallBackHandler LatitudeLongitudeCallBackEvent;

        /// <summary>
        /// Carries one coordinate pair into AfterGetGeoposition, which a thread start method can
        /// receive only as object.
        /// </summary>
        public class LocationInfo
        {
            public double Latitude;
            public double Longitude;
        }



        private Geolocator _geolocator;
        /// <summary>
        /// Timer interval in milliseconds while offline. The default 10 * 1000 is ten seconds and
        /// the online default below, 10 * 60 * 1000, is 600000 ms or ten minutes, but the
        /// constructor overwrites both.
        /// </summary>
        private double _noInternetCheckInterval = 10 * 1000;
        private double _haveInternetCheckInterval = 10 * 60 * 1000;
        private System.Timers.Timer _timerDetect;
        /// <summary>
        /// Runs a first position update on a background thread straight away instead of waiting a
        /// full period, then starts the timer at the offline interval; the first online tick
        /// switches it to the online interval.
        /// </summary>
        public WeatherDetectManager(double noInternetCheckInterval, double haveInternetCheckInterval)
        {
            _noInternetCheckInterval = noInternetCheckInterval;
            _haveInternetCheckInterval = haveInternetCheckInterval;


            Thread timerWeatherThread = new Thread(UpdateGeoposition);
            timerWeatherThread.IsBackground = true;
            timerWeatherThread.Start();
            _timerDetect = new System.Timers.Timer();
            _timerDetect.Interval = _noInternetCheckInterval;
            _timerDetect.Elapsed += _timerDetect_Elapsed;
            _timerDetect.Enabled = true;
            _timerDetect.Start();
        }

        private void _timerDetect_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // The timer is stopped while the interval is chosen and restarted at the end, so each
            // period counts from the end of the tick.
            _timerDetect.Enabled = false;
            _timerDetect.Stop();

            // Offline ticks only shorten the interval and do nothing else; online ticks lengthen
            // it and start a new position request.
            if (!InternetConnectivity.IsConnected)
            {
                //无网络的状况下，必须用低间隔的方式
                if (_timerDetect.Interval != _noInternetCheckInterval)
                {
                    _timerDetect.Interval = _noInternetCheckInterval;
                }
            }
            else
            {
                //有网络的状况下，噢必须用高间隔的方式
                if (_timerDetect.Interval != _haveInternetCheckInterval)
                {
                    _timerDetect.Interval = _haveInternetCheckInterval;
                }
                UpdateGeoposition();
            }
            _timerDetect.Enabled = true;
            _timerDetect.Start();
        }

        /// <summary>
        /// Creates the geolocator once under lock(this) and subscribes to PositionChanged, so
        /// besides the one-shot request below, every later position change also feeds
        /// AfterGetGeoposition.
        /// </summary>
        private void UpdateGeoposition()
        {
            // first-time lazy initialization
            Geolocator geolocator;
            lock (this)
            {
                if (_geolocator == null)
                {
                    _geolocator = new Geolocator();
                    _geolocator.PositionChanged += _geolocator_PositionChanged;
                }
                geolocator = _geolocator;
            }

            // The Completed handler runs when the request ends; error and cancellation both count
            // as failure and trigger the IP fallback.
            var asyncOp = geolocator.GetGeopositionAsync();
            asyncOp.Completed = (param0, param1) =>
            {
                // Check for timeout
                if (asyncOp.Status == Windows.Foundation.AsyncStatus.Error ||
                    asyncOp.Status == Windows.Foundation.AsyncStatus.Canceled)
                {

                    // Once the IP lookup has started a fix, the geolocator is unsubscribed and
                    // dropped, which ends PositionChanged updates; the next call of this method
                    // creates a fresh one through the lazy step above.
                    if (GetLocationInfoByIP())
                    {
                        // If we got the update, we're happy and stop updating by location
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
                        // When the IP lookup fails too, the timer returns to the offline interval
                        // so that a retry comes soon.
                        _timerDetect.Enabled = false;
                        _timerDetect.Stop();

                        if (_timerDetect.Interval != _noInternetCheckInterval)
                        {
                            _timerDetect.Interval = _noInternetCheckInterval;
                        }
                        _timerDetect.Enabled = true;
                        _timerDetect.Start();

                        return;
                    }
                }
                else if (((Windows.Foundation.IAsyncInfo)asyncOp).Status == Windows.Foundation.AsyncStatus.Completed)
                {
                    // The coordinates are copied into a LocationInfo, and the lookup chain runs on
                    // its own background thread instead of inside the completion handler.
                    Geoposition geoposition = (asyncOp).GetResults();
                    LocationInfo tmpLocation = new LocationInfo();
                    tmpLocation.Latitude = geoposition.Coordinate.Latitude;
                    tmpLocation.Longitude = geoposition.Coordinate.Longitude;
                    Thread afterGetGeoposition = new Thread(AfterGetGeoposition);
                    afterGetGeoposition.IsBackground = true;
                    afterGetGeoposition.Start(tmpLocation);
                }
            };
        }



        /// <summary>
        /// Asks an IP geolocation service for coordinates and returns true only when it has started
        /// AfterGetGeoposition with them. A value of exactly 0 in either coordinate counts as no
        /// answer, and so does any exception.
        /// </summary>
        private bool GetLocationInfoByIP()
        {
            bool hasEvent = false;
            try
            {
                string str = @"http://smart-ip.net/geoip-xml?callback=GetUserInfo";

                HttpWebRequest req = WebRequest.Create(str) as HttpWebRequest;
                req.Timeout = 60000;
                WebResponse resp = req.GetResponse();
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                using (resp)
                {
                    doc.Load(resp.GetResponseStream());
                }

                double Latitude = 0;
                double Longitude = 0;
                XmlNode Node_latitude = doc.SelectSingleNode("//geoip/latitude");
                // A missing element gives a null node, which throws into the catch; text that does
                // not parse leaves the value at 0.
                double.TryParse(Node_latitude.InnerText, NumberStyles.Float, CultureInfo.InvariantCulture, out Latitude);
                Node_latitude = doc.SelectSingleNode("//geoip/longitude");
                double.TryParse(Node_latitude.InnerText, NumberStyles.Float, CultureInfo.InvariantCulture, out Longitude);

                if (Latitude != 0 && Longitude != 0)
                {
                    hasEvent = true;
                    LocationInfo tmpLocation = new LocationInfo();
                    tmpLocation.Latitude = Latitude;
                    tmpLocation.Longitude = Longitude;
                    Thread afterGetGeoposition = new Thread(AfterGetGeoposition);
                    afterGetGeoposition.IsBackground = true;
                    afterGetGeoposition.Start(tmpLocation);
                }
            }
            catch
            {
                hasEvent = false;
            }
            return hasEvent;
        }
        /// <summary>
        /// Each position change starts its own thread, so changes that come quickly one after
        /// another wait on the static lock in AfterGetGeoposition.
        /// </summary>
        private void _geolocator_PositionChanged(Geolocator sender, PositionChangedEventArgs args)
        {
            LocationInfo tmpLocation = new LocationInfo();
            tmpLocation.Latitude = args.Position.Coordinate.Latitude;
            tmpLocation.Longitude = args.Position.Coordinate.Longitude;
            Thread afterGetGeoposition = new Thread(AfterGetGeoposition);
            afterGetGeoposition.IsBackground = true;
            afterGetGeoposition.Start(tmpLocation);
        }


        /// <summary>
        /// Location id from the last successful lookup. It is cleared when the weather fetch fails,
        /// which forces the next position through the full lookup again.
        /// </summary>
        private string woeidStr = null;//city woeid
        /// <summary>
        /// Time of the last delivered weather event, used for the one-minute cooldown.
        /// </summary>
        private DateTime _lastUpdateTime = DateTime.Now;
        /// <summary>
        /// Position of the last accepted lookup. It is set before the weather fetch, so new
        /// positions are compared against the last place tried.
        /// </summary>
        private LocationInfo _lastGeoposition = null;
        /// <summary>
        /// True until the first weather event is raised; while it holds, failures reset the timer
        /// to the offline interval and nearby positions are still refetched.
        /// </summary>
        private bool firstRun = true;//1st load this app。

        /// <summary>
        /// 得到坐标经纬度后的下一步事件
        /// </summary>
        /// <param name="inputObj"></param>
        private void AfterGetGeoposition(object inputObj)
        {
            LocationInfo inputLocation = inputObj as LocationInfo;

            // The coordinate event fires before any validation, so subscribers see every fix,
            // including 0, 0.
            if (LatitudeLongitudeCallBackEvent != null)
            {
                LatitudeLongitudeCallBackEvent(inputLocation.Latitude, inputLocation.Longitude);
            }

            // A 0, 0 fix counts as failure: the geolocator is released, which stops position
            // updates, and nothing else is done; the timer keeps running, and a later online tick
            // creates a new geolocator.
            if (inputLocation == null || (inputLocation.Latitude == 0 && inputLocation.Longitude == 0))
            {
                //不能成功的获取到经纬度。就没有继续下去的必要了。
                // stop further location updates
                lock (this)
                {
                    if (_geolocator != null)
                    {
                        _geolocator.PositionChanged -= _geolocator_PositionChanged;
                        _geolocator = null;
                    }
                }
                return;
            }
            lock (_AfterGetGeopositionLock)
            {
                // A position counts as the same place when latitude and longitude each moved less
                // than 0.1 degree and a location id is already known. Example: last 31.20, 121.40
                // and new 31.25, 121.45 differ by 0.05 each, so the stored id is reused and no
                // lookup is made.
                if (_lastGeoposition != null && inputLocation != null
                    //位置差不大。0.1对应城市。因为每一次都会重新从服务器查询。不需要太精确
                    && _lastGeoposition != null && inputLocation != null
                    && Math.Abs(inputLocation.Latitude - _lastGeoposition.Latitude) < 0.1
                    && Math.Abs(inputLocation.Longitude - _lastGeoposition.Longitude) < 0.1
                    //之前获取到过WEE的ID表示之前已经成功的获取到了
                    && !string.IsNullOrEmpty(woeidStr)
                    )
                {
                    // On the first run a nearby position still goes on to fetch weather; after
                    // that, a nearby position within 60 * 1000 ms of the last delivered event is
                    // dropped.
                    if (firstRun)
                    {
                        //如果是第一次的话，就算地点没有变更，也要强制更新。
                    }
                    else
                    {
                        //如果周期内，经纬度变化不大，就拒绝向雅虎等气象服务器发起请求。
                        TimeSpan tmpSpan = DateTime.Now - _lastUpdateTime;
                        if (tmpSpan.TotalMilliseconds < 60 * 1000)
                        {
                            return;
                        }
                    }
                }
                else
                {
                    //如果经纬度证明地点已经变化，则以以下流程去寻找WOEID
                    string latStr = inputLocation.Latitude.ToString(CultureInfo.InvariantCulture);
                    string logStr = inputLocation.Longitude.ToString(CultureInfo.InvariantCulture);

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

                    // The coordinates are formatted with the current culture's ToString and passed
                    // longitude first to match ReverseGeoLoc; only the out parts feed the location
                    // id lookup.
                    var address = GeoLocationService.ReverseGeoLoc(logStr, latStr,
                        out Address_ShortName, out Address_country, out Address_administrative_area_level_1, out Address_administrative_area_level_2,
                        out Address_administrative_area_level_3, out Address_colloquial_area,
                        out Address_locality, out Address_sublocality, out Address_neighborhood, out sublocality_level_1);


                    //use different overspread code to get nonnull obj
                    woeidStr = GetWOEIDManager(Address_country, Address_administrative_area_level_1, Address_administrative_area_level_2,
                        Address_administrative_area_level_3, Address_locality, Address_sublocality, Address_neighborhood, sublocality_level_1);
                }

                // An empty id skips the weather fetch entirely; with an id, the position is
                // recorded before the fetch.
                if (!string.IsNullOrEmpty(woeidStr))
                {
                    //得到WOEID才进行Get请求的话，频率会降低很多。而且得到的数据才第一手
                    _lastGeoposition = inputLocation;
                    Conditions cond = GetWeatherInfo(woeidStr);
                    // The event is raised only when a subscriber exists and the condition text is
                    // not NO DATA in any letter case; without a subscriber, firstRun stays true
                    // and the id is cleared just as for a failed fetch.
                    if (cond != null && cond.Condition != null
                        && cond.Condition.ToUpperInvariant() != "NO DATA" && WeatherDetectCallBackEvent != null)
                    {
                        firstRun = false;
                        _lastUpdateTime = DateTime.Now;
                        WeatherDetectCallBackEvent(cond);
                    }
                    else
                    {
                        // Clearing the id makes the next position fail the same-place test and
                        // redo the whole lookup.
                        woeidStr = null;

                        // Only before the first success does a failure pull the timer back to the
                        // offline interval; later failures leave the current interval.
                        if (firstRun)
                        {
                            _timerDetect.Enabled = false;
                            _timerDetect.Stop();

                            if (_timerDetect.Interval != _noInternetCheckInterval)
                            {
                                _timerDetect.Interval = _noInternetCheckInterval;
                            }
                            _timerDetect.Enabled = true;
                            _timerDetect.Start();
                        }
                    }
                }
                else if (firstRun)
                {
                    // No id could be found, so before the first success the timer is also reset to
                    // the offline interval.
                    _timerDetect.Enabled = false;
                    _timerDetect.Stop();

                    if (_timerDetect.Interval != _noInternetCheckInterval)
                    {
                        _timerDetect.Interval = _noInternetCheckInterval;
                    }
                    _timerDetect.Enabled = true;
                    _timerDetect.Start();
                }
            }
        }

        /// <summary>
        /// Returns whatever Weather.GetCurrentConditions returns, null included; the object created
        /// first is replaced.
        /// </summary>
        private Conditions GetWeatherInfo(string cityWOEID)
        {
            Conditions currConds = new Conditions();
            currConds = Weather.GetCurrentConditions(cityWOEID);
            return currConds;
        }

        /// <summary>
        /// Looks up a location id for a place name and a country through a query service, joining
        /// the escaped names with an encoded comma inside encoded quotes. Returns the first woeid
        /// element's text, or null when the request fails or no woeid element comes back, because
        /// the null node's InnerText then throws into the empty catch.
        /// </summary>
        private string GetWOEID(string Address_country, string city)
        {
            string resultStr = null;
            try
            {
                city = Uri.EscapeDataString(city);
                Address_country = Uri.EscapeDataString(Address_country);
                if (city == "farnborough")
                {
                    city = "farnborough%2Champshire";
                }
                string woeid_url =
               "http://query.yahooapis.com/v1/public/yql?q=select%20woeid%20from%20geo.places%20where%20text%3D%22" + city + "%2C" +
                    Address_country + "%22&format=xml";


                HttpWebRequest woeid_url_request = WebRequest.Create(woeid_url) as HttpWebRequest;
                woeid_url_request.Timeout = 60000;
                WebResponse resp = woeid_url_request.GetResponse();
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                using (resp)
                {
                    doc.Load(resp.GetResponseStream());
                }

                XmlNodeList woeid_result = doc.GetElementsByTagName("woeid");
                resultStr = woeid_result[0].InnerText;
            }
            catch { }

            return resultStr;
        }

        //将第四中find woeid中的代码，分离出来，在不同的地址时被用到
        private string GetWOEIDManager(string Address_country, string Address_administrative_area_level_1,
            string Address_administrative_area_level_2,
            string Address_administrative_area_level_3, string Address_locality, string Address_sublocality,
            string Address_neighborhood, string sublocality_level_1)
        {
            // Tries administrative levels 3, 2 and 1, then locality, sublocality_level_1,
            // neighborhood and sublocality, and stops at the first that yields an id; every query
            // needs the country, so without it nothing is tried. Example: level 3 empty, level 2
            // returns null, level 1 returns an id, so that id is returned and the rest are never
            // queried.
            if (string.IsNullOrEmpty(Address_country))
            {
                return null;
            }
            string resultStr = null;

            if (string.IsNullOrEmpty(resultStr)
                && !string.IsNullOrEmpty(Address_administrative_area_level_3)
                )
            {
                resultStr = GetWOEID(Address_country, Address_administrative_area_level_3);
            }

            if (string.IsNullOrEmpty(resultStr)
                && !string.IsNullOrEmpty(Address_administrative_area_level_2))
            {
                resultStr = GetWOEID(Address_country, Address_administrative_area_level_2);
            }

            if (string.IsNullOrEmpty(resultStr)
                && !string.IsNullOrEmpty(Address_administrative_area_level_1)
                )
            {
                resultStr = GetWOEID(Address_country, Address_administrative_area_level_1);
            }

            if (string.IsNullOrEmpty(resultStr)
                && !string.IsNullOrEmpty(Address_locality)
                )
            {
                resultStr = GetWOEID(Address_country, Address_locality);
            }

            if (string.IsNullOrEmpty(resultStr)
                && !string.IsNullOrEmpty(sublocality_level_1)
                )
            {
                resultStr = GetWOEID(Address_country, sublocality_level_1);
            }

            if (string.IsNullOrEmpty(resultStr)
                && !string.IsNullOrEmpty(Address_neighborhood)
                )
            {
                resultStr = GetWOEID(Address_country, Address_neighborhood);
            }

            if (string.IsNullOrEmpty(resultStr)
                && !string.IsNullOrEmpty(Address_sublocality)
                )
            {
                resultStr = GetWOEID(Address_country, Address_sublocality);
            }
            // Null when the country is present but every non-empty part fails, or when all parts
            // are empty.
            return resultStr;
        }
    }
}
