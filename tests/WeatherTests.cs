using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using TaichiHome.ControlsV2;
using Xunit;

namespace TaichiHome.Tests
{
    /// <summary>
    /// The weather job through ControlsV2.WeatherDetectManager, created and subscribed as the
    /// weather tile does: position (Geolocator stand-in, or the IP lookup) -> reverse geocoding ->
    /// weather location id -> current conditions. The services the code names by URL are answered
    /// by a local server that the program reaches as its HTTP proxy. Conditions.TranslateYahooCondition
    /// (label and icon name) reads App's strings and does not load under Mono.
    /// </summary>
    public class WeatherTests : IDisposable
    {
        const string PositionVariable = "TAICHIHOME_GEOPOSITION";
        readonly ServiceStandIn server = new ServiceStandIn();
        readonly IWebProxy savedProxy = WebRequest.DefaultWebProxy;

        public WeatherTests()
        {
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + server.Port + "/");
        }

        public void Dispose()
        {
            WebRequest.DefaultWebProxy = savedProxy;
            Environment.SetEnvironmentVariable(PositionVariable, null);
            server.Dispose();
        }

        Conditions DetectWeather()
        {
            Conditions result = null;
            var done = new ManualResetEvent(false);
            var manager = new WeatherDetectManager(10000, 600000);
            manager.WeatherDetectCallBackEvent += condition => { result = condition; done.Set(); };
            server.Ready.Set();
            Assert.True(done.WaitOne(TimeSpan.FromSeconds(30)), "no weather reported; requests: " + string.Join(" | ", server.Requests));
            return result;
        }

        [Fact]
        public void ReportsTheWeatherAtThePosition()
        {
            Environment.SetEnvironmentVariable(PositionVariable, "48.85,2.35");
            Conditions condition = DetectWeather();
            Assert.Equal("Light Rain", condition.Condition);
            Assert.Equal("14 C", condition.TempC);
            Assert.Equal("Paris", condition.City);
            Assert.Equal("http://l.yimg.com/a/i/us/nws/weather/gr/11d.png", condition.ConditionImagePath);
        }

        /// <summary>
        /// Under a culture whose decimal separator is a comma, as on many users' machines: the
        /// coordinates read from the IP lookup and sent on to the geocoding must keep their point.
        /// </summary>
        [Fact]
        public void WithoutAPositionFallsBackToTheIPLookup()
        {
            Environment.SetEnvironmentVariable(PositionVariable, null);
            CultureInfo.DefaultThreadCurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.Equal("Light Rain", DetectWeather().Condition);
            }
            finally
            {
                CultureInfo.DefaultThreadCurrentCulture = null;
            }
            Assert.Contains(server.Requests, r => r.StartsWith("http://smart-ip.net/geoip-xml"));
        }

        /// <summary>
        /// Answers each service only for the query that the previous step's reply leads to
        /// (48.85,2.35 -> Paris, France -> 615702), so a broken link in the chain gets a 404.
        /// Holds its answers until Ready is set, once the test has subscribed.
        /// </summary>
        sealed class ServiceStandIn : IDisposable
        {
            readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            public readonly ManualResetEvent Ready = new ManualResetEvent(false);
            public readonly List<string> Requests = new List<string>();

            public ServiceStandIn()
            {
                listener.Start();
                new Thread(Serve) { IsBackground = true }.Start();
            }

            public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

            public void Dispose() { listener.Stop(); }

            static string Reply(string url)
            {
                if (url.StartsWith("http://smart-ip.net/geoip-xml"))
                    return "<geoip><latitude>48.85</latitude><longitude>2.35</longitude></geoip>";
                if (url.StartsWith("http://maps.google.com/maps/api/geocode/xml?latlng=48.85,2.35&"))
                    return "<GeocodeResponse><status>OK</status><result><formatted_address>Paris, France</formatted_address>"
                        + "<address_component><long_name>Paris</long_name><short_name>Paris</short_name><type>locality</type><type>political</type></address_component>"
                        + "<address_component><long_name>France</long_name><short_name>FR</short_name><type>country</type><type>political</type></address_component>"
                        + "</result></GeocodeResponse>";
                if (url.StartsWith("http://query.yahooapis.com/v1/public/yql?") && url.Contains("%22Paris%2CFrance%22"))
                    return "<query><results><place><woeid>615702</woeid></place></results></query>";
                if (url == "http://weather.yahooapis.com/forecastrss?w=615702&u=c")
                    return "<rss version=\"2.0\" xmlns:yweather=\"http://xml.weather.yahoo.com/ns/rss/1.0\"><channel>"
                        + "<title>Weather - Paris, FR</title><description>Weather for Paris, FR</description>"
                        + "<yweather:location city=\"Paris\" region=\"\" country=\"France\"/>"
                        + "<yweather:wind chill=\"14\" direction=\"250\" speed=\"11\"/>"
                        + "<yweather:atmosphere humidity=\"72\" visibility=\"9.99\" pressure=\"1015.9\" rising=\"0\"/>"
                        + "<item><title>Conditions for Paris, FR</title>"
                        + "<yweather:condition text=\"Light Rain\" code=\"11\" temp=\"14\" date=\"Mon, 06 May 2013 9:00 am CEST\"/>"
                        + "<description><![CDATA[<img src=\"http://l.yimg.com/a/i/us/we/52/11.gif\"/><br /><b>Current Conditions:</b>]]></description>"
                        + "</item></channel></rss>";
                return null;
            }

            void Serve()
            {
                try
                {
                    while (true)
                        using (TcpClient client = listener.AcceptTcpClient())
                        using (NetworkStream stream = client.GetStream())
                        {
                            var reader = new StreamReader(stream, Encoding.ASCII);
                            string url = (reader.ReadLine() ?? "").Split(' ')[1];
                            while (!string.IsNullOrEmpty(reader.ReadLine())) { }
                            lock (Requests) Requests.Add(url);
                            Ready.WaitOne(TimeSpan.FromSeconds(30));
                            string body = Reply(url);
                            byte[] content = Encoding.UTF8.GetBytes(body ?? "");
                            byte[] head = Encoding.ASCII.GetBytes((body != null ? "HTTP/1.1 200 OK" : "HTTP/1.1 404 Not Found")
                                + "\r\nContent-Type: text/xml; charset=utf-8\r\nContent-Length: " + content.Length + "\r\nConnection: close\r\n\r\n");
                            stream.Write(head, 0, head.Length);
                            stream.Write(content, 0, content.Length);
                        }
                }
                catch (Exception) { } // the listener was stopped
            }
        }
    }
}
