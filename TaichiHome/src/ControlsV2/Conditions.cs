/*
 * Holds one weather report as display strings and maps condition text from the weather feed to a
 * localized label and an icon file name. Every text property except ConditionImagePath starts as
 * "No Data", so a fresh instance shows that placeholder until a caller fills it in. The static
 * TranslateYahooCondition needs no instance. The caller passes the raw condition text and gets
 * back, through its two ref parameters, a label from the App strings and a bare png file name, and
 * decides where to store them.
 */
using System;

namespace TaichiHome.ControlsV2
{
   public class Conditions
   {
      /// <summary>
      /// There is no initializer, so this stays null until assigned; it is the only property
      /// without the "No Data" placeholder.
      /// </summary>
      private string _conditionImagePath;
      public string ConditionImagePath
      {
         get { return _conditionImagePath; }
         set { _conditionImagePath = value; }
      }
      private string _city = "No Data";
      public string City
      {
         get { return _city; }
         set { _city = value; }
      }

      /// <summary>
      /// The field initializer runs once at construction, so this holds the local weekday of that
      /// moment and does not roll over at midnight. The enum's ToString gives its identifier, such
      /// as "Monday", whatever the UI culture is.
      /// </summary>
      private string _dayOfWeek = DateTime.Now.DayOfWeek.ToString();

      private string _condition = "No Data";
      public string Condition
      {
         get { return _condition; }
         set { _condition = value; }
      }

      /// <summary>
      /// TempF and TempC are stored separately as text, and nothing here converts one into the
      /// other, so they agree only if the caller sets both.
      /// </summary>
      private string _tempF = "No Data";
      public string TempF
      {
         get { return _tempF; }
         set { _tempF = value; }
      }

      private string _tempC = "No Data";
      public string TempC
      {
         get { return _tempC; }
         set { _tempC = value; }
      }

      private string _humidity = "No Data";
      public string Humidity
      {
         get { return _humidity; }
         set { _humidity = value; }
      }

      private string _wind = "No Data";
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

      private string _high = "No Data";
      public string High
      {
         get { return _high; }
         set { _high = value; }
      }

      private string _low = "No Data";
      public string Low
      {
         get { return _low; }
         set { _low = value; }
      }


      /// <summary>
      /// Compares the lowercased text against a fixed set of exact phrases and assigns both outputs
      /// on every path, overwriting whatever the caller passed in. Spacing and punctuation must
      /// match exactly: "partly cloudy/ windy" is listed but "partly cloudy / windy" is not, so the
      /// second falls through to the default. A null argument throws when ToLowerInvariant is
      /// called.
      /// </summary>
      public static void TranslateYahooCondition(string yahooCondition, ref string result, ref string imageName)
      {
         // Invariant lowercasing makes the match case-insensitive without depending on the current
         // culture; for example "Mostly Sunny" becomes "mostly sunny" and hits that case.
         switch (yahooCondition.ToLowerInvariant())
         {
            // Stacked case labels share one body, so each group maps several phrases to a single
            // label and icon.
            case "cloudy":
            case "cloudy / wind":
            case "clouds early / clearing late":
            case "partly cloudy/ windy":
               result = App.g_strCloudy;
               imageName = "briveria_ep_weather_cloudy_s.png";
               break;
            case "dust":
               result = App.g_strDreary;
               imageName = "briveria_ep_weather_dreary_s.png";
               break;
            case "drifting snow":
            case "am snow showers":
            case "few snow showers":
            case "few snow showers / wind":
            case "pm snow showers":
               result = App.g_strFlurries;
               imageName = "briveria_ep_weather_flurries_s.png";
               break;
            case "fog":
            case "snow and fog":
            case "haze":
            case "mist":
            case "smoke":
               result = App.g_strFog;
               imageName = "briveria_ep_weather_fog_s.png";
               break;
            case "rain / snow showers":
            case "rain / snow showers early":
               result = App.g_strFreezingrain;
               imageName = "briveria_ep_weather_freezingrain_s.png";
               break;
            // Plain "partly cloudy" gets the hazy-sunshine pair, while "partly cloudy/ windy"
            // above gets cloudy; each phrase is mapped on its own, not by keyword.
            case "partly cloudy":
               result = App.g_strHazysunshine;
               imageName = "briveria_ep_weather_hazysunshine_s.png";
               break;
            // Icon names do not always mirror the label field: hail uses the ice icon here, and
            // the showers and thunderstorms groups below use the shower and thunderstorm files.
            case "hail":
            case "heavy rain icy":
               result = App.g_strHail;
               imageName = "briveria_ep_weather_ice_s.png";
               break;
            case "mostly clear":
               result = App.g_strIntermittentclouds;
               imageName = "briveria_ep_weather_intermittentclouds_s.png";
               break;
            case "mostly cloudy":
            case "mostly cloudy/ windy":
               result = App.g_strMostlycloudy;
               imageName = "briveria_ep_weather_mostlycloudy_s.png";
               break;
            case "light snow":
               result = App.g_strMostlycloudywithflurries;
               imageName = "briveria_ep_weather_mostlycloudywithflurries_s.png";
               break;
            case "few showers":
            case "showers in the vicinity":
               result = App.g_strMostlycloudywithshowers;
               imageName = "briveria_ep_weather_mostlycloudywithshowers_s.png";
               break;
            case "scattered snow showers":
            case "scattered snow showers / wind":
            case "windy / snowy":
               result = App.g_strMostlycloudywithsnow;
               imageName = "briveria_ep_weather_mostlycloudywithsnow_s.png";
               break;
            case "mostly sunny":
            case "sunny / wind":
            case "clear":
               result = App.g_strMostlysunny;
               imageName = "briveria_ep_weather_mostlysunny_s.png";
               break;
            case "fair":
               result = App.g_strPartlysunny;
               imageName = "briveria_ep_weather_partlysunny_s.png";
               break;
            case "light snow fall":
            case "light snow grains":
            case "light snow shower":
               result = App.g_strPartlysunnywithflurries;
               imageName = "briveria_ep_weather_partlysunnywithflurries_s.png";
               break;
            case "am clouds / pm sun":
               result = App.g_strPartlysunnwithshowers;
               imageName = "briveria_ep_weather_partlysunnywithshowers_s.png";
               break;
            case "thunder":
               result = App.g_strPartlysunnywiththundershowers;
               imageName = "briveria_ep_weather_partlysunnywiththundershowers_s.png";
               break;
            // This group also takes storm phrases such as "am thunderstorms" and "scattered strong
            // storms", so they show the rain label and icon, not the thunderstorm ones.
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
               result = App.g_strRain;
               imageName = "briveria_ep_weather_rain_s.png";
               break;
            case "snow / rain icy mix":
               result = App.g_strRainandsnowmixed;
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
               result = App.g_strShowers;
               imageName = "briveria_ep_weather_shower_s.png";
               break;
            case "wintry mix":
            case "rain and snow":
               result = App.g_strSleet;
               imageName = "briveria_ep_weather_sleet_s.png";
               break;
            case "heavy snow":
            case "snow":
            case "snow shower":
            case "snowflakes":
               result = App.g_strSnow;
               imageName = "briveria_ep_weather_snow_s.png";
               break;
            case "sunny":
            case "sunny day":
               result = App.g_strSunny;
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
               result = App.g_strThunderstorms;
               imageName = "briveria_ep_weather_thunderstorm_s.png";
               break;
            case "windy":
               result = App.g_strWindy;
               imageName = "briveria_ep_weather_windy_s.png";
               break;
            // Any unlisted text, including an empty string, gets the same pair as "cloudy", so the
            // outputs alone cannot tell an unknown phrase from a real cloudy report.
            default:
               result = App.g_strCloudy;
               imageName = "briveria_ep_weather_cloudy_s.png";
               break;
         }

      }
   }
}
