/*
 * Holds one string property per interface text, grouped by screen: mode switching, settings tiles,
 * cloud and service pages, power options, weather conditions, weekday and month names, and a
 * region for the Trio pages. The class has no logic of its own. It is public, has the implicit
 * parameterless constructor and exposes only public read/write properties, so XmlSerializer can
 * read and write it, matching each property to an XML element of exactly the same name. No
 * property has an initializer, so any text that is never set stays null rather than empty.
 */
using System.IO;
using System.Xml.Serialization;

namespace TaichiHome
{
    /// <summary>
    /// Renaming a property changes the element name XmlSerializer matches on, so a text stored
    /// under the old name would no longer be read and the property would stay null; keep names in
    /// step with the stored texts.
    /// </summary>
    public class cls_lan_string
    {
        /// <summary>
        /// The m_ prefix is part of the property name and so part of the element name; stored texts
        /// must carry it too.
        /// </summary>
        public string m_DisplaySwitch { get; set; }
        /// <summary>
        /// Values are kept exactly as supplied, including any leading or trailing spaces and line
        /// breaks; nothing here trims or checks them.
        /// </summary>
        public string m_PressEnter { get; set; }             
        public string m_NotebookMode { get; set; }
        public string m_TabletMode { get; set; }
        public string m_MirrorMode { get; set; }
        public string m_DualScreenMode { get; set; }
        public string m_BackToBriveriaTaichi { get; set; }
        public string m_SystemSettings { get; set; }
        public string m_Personal { get; set; }
        public string m_AccountSettings { get; set; }
        public string m_DesktoTaskbar { get; set; }
        public string m_ThemeSettings { get; set; }
        public string m_Hardware { get; set; }
        public string m_Keyboard { get; set; }
        public string m_Mouse { get; set; }
        public string m_Audio { get; set; }
        public string m_Display { get; set; }
        public string m_FunctionKeySetting { get; set; }
        public string m_Network { get; set; }
        public string m_Internet { get; set; }
        public string m_System { get; set; }
        public string m_BackupRecovery { get; set; }
        public string m_TimeAndDate { get; set; }
        public string m_UninstallTool { get; set; }
        public string m_MyComputer { get; set; }
        public string m_AirplaneMode { get; set; }
        public string m_RotationLock { get; set; }
        public string m_AmbientLight { get; set; }
        public string m_BriveriaCloud { get; set; }
        public string m_WelcomeToCloudServiceLine1 { get; set; }
        public string m_WelcomeToCloudServiceLine2 { get; set; }
        public string m_CloudMessage1 { get; set; }
        public string m_CloudMessage2 { get; set; }
        public string m_PowerSaving { get; set; }
        public string m_ScenarioPowerSaving { get; set; }
        /// <summary>
        /// XML element names are case-sensitive, so stored elements must be spelled m_ON and m_OFF
        /// with the same upper-case letters.
        /// </summary>
        public string m_ON { get; set; }
        public string m_OFF { get; set; }
        public string m_ShowOnDesktop { get; set; }
        public string m_Game { get; set; }
        public string m_Office { get; set; }
        public string m_Multimedia { get; set; }
        public string m_Standby { get; set; }
        /// <summary>
        /// The singular and plural forms are separate properties; nothing in this class chooses
        /// between them.
        /// </summary>
        public string m_day { get; set; }
        public string m_days { get; set; }
        public string m_InternetTime { get; set; }
        public string m_NotAvailable { get; set; }
        public string m_AudioWizard { get; set; }
        public string m_MusicMode { get; set; }
        public string m_MovieMode { get; set; }
        public string m_RecordingMode { get; set; }
        public string m_GamingMode { get; set; }
        public string m_SpeechMode { get; set; }
        public string m_Done { get; set; }
        public string m_Advanced { get; set; }
        public string m_Mail { get; set; }
        public string m_AllApps { get; set; }
        public string m_QuickToggle { get; set; }
        public string m_Wireless { get; set; }
        public string m_RotationFunctionDisableInNBMode { get; set; }
        public string m_SystemInformation { get; set; }
        public string m_Storage { get; set; }
        public string m_Memory { get; set; }
        public string m_Used { get; set; }
        public string m_Cache { get; set; }
        public string m_Available { get; set; }
        public string m_CloseLidAction { get; set; }
        public string m_SeamlessMode { get; set; }
        public string m_PrivacyMode { get; set; }
        public string m_NFCSettings { get; set; }
        public string m_CustomerService { get; set; }
        public string m_WelcomeToTaichiService1 { get; set; }
        public string m_WelcomeToTaichiService2 { get; set; }
        public string m_TaichiServiceDescription1 { get; set; }
        public string m_TaichiServiceDescription2 { get; set; }
        public string m_TaichiServiceDescription3 { get; set; }
        public string m_TaichiServiceDescription4 { get; set; }
        public string m_CallBRIVERIA { get; set; }
        public string m_BriveriaCallCenterWebsite { get; set; }
        public string m_SearchFromFAQ { get; set; }
        public string m_BriveriaFAQWebsite { get; set; }
        public string m_Tutorial { get; set; }
        public string m_WindowsDesktop1 { get; set; }
        public string m_WindowsDesktop2 { get; set; }
        public string m_PowerOptionLine1 { get; set; }
        public string m_PowerOptionLine2 { get; set; }
        public string m_Sleep { get; set; }
        public string m_Hibernate { get; set; }
        public string m_Restart { get; set; }
        public string m_ShutDown { get; set; }
        /// <summary>
        /// These use Closelid with a lower-case l, while m_CloseLidAction above uses an upper-case
        /// L; lookups by name must use each spelling as written.
        /// </summary>
        public string m_CloselidTutorialTitleSeamless { get; set; }
        public string m_CloselidTutorialTitlePrivacy { get; set; }
        public string m_CloselidTutorialSeamlessContent { get; set; }
        public string m_CloselidTutorialPrivacyContent { get; set; }
        public string m_FnkeyContent { get; set; }
        public string m_FunctionFirst { get; set; }
        public string m_FnkeyFirst { get; set; }
        public string m_RotateDisableErrorMessage { get; set; }
        /// <summary>
        /// From here the weather-condition texts drop the m_ prefix and use run-together words,
        /// such as Mostlycloudywithshowers; those exact names are the element names.
        /// </summary>
        public string Cloudy { get; set; }
        public string Dreary { get; set; }
        public string Flurries { get; set; }
        public string Fog { get; set; }
        public string Freezingrain { get; set; }
        public string Hazysunshine { get; set; }
        public string Hail { get; set; }
        public string Intermittentclouds { get; set; }
        public string Mostlycloudy { get; set; }
        public string Mostlycloudywithflurries { get; set; }
        public string Mostlycloudywithshowers { get; set; }
        public string Mostlycloudywithsnow { get; set; }
        public string Mostlysunny { get; set; }
        public string Partlysunny { get; set; }
        public string Partlysunnywithflurries { get; set; }
        public string Partlysunnywithshowers { get; set; }
        public string Partlysunnywiththundershowers { get; set; }
        public string Rain { get; set; }
        public string Rainandsnowmixed { get; set; }
        public string Showers { get; set; }
        public string Sleet { get; set; }
        public string Snow { get; set; }
        public string Sunny { get; set; }
        public string Thunderstorms { get; set; }
        public string Windy { get; set; }
        /// <summary>
        /// One property per weekday, with no numeric index; code that maps a day value to its text
        /// has to pick the property by name.
        /// </summary>
        public string Monday { get; set; }
        public string Tuesday { get; set; }
        public string Wednesday { get; set; }
        public string Thursday { get; set; }
        public string Friday { get; set; }
        public string Saturday { get; set; }
        public string Sunday { get; set; }
        /// <summary>
        /// Month names run January to December; the eleventh month's property is named Novenmber,
        /// and stored text must use that exact name to be read.
        /// </summary>
        public string January { get; set; }
        public string February { get; set; }
        public string March { get; set; }
        public string April { get; set; }
        public string May { get; set; }
        public string June { get; set; }
        public string July { get; set; }
        public string August { get; set; }
        public string September { get; set; }
        public string October { get; set; }
        public string Novenmber { get; set; }
        public string December { get; set; }

        #region Trio Wifi Directory
        /// <summary>
        /// General texts shared by the Trio pages come first, followed by one block per page
        /// (hotspot, smart power, disk, web sync, toast), each name starting with m_Trio and the
        /// page name.
        /// </summary>
        public string m_TrioGeneral_OK { get; set; }
        public string m_TrioGeneral_CANCEL { get; set; }
        public string m_TrioGeneral_connected { get; set; }
        public string m_TrioGeneral_initializing { get; set; }
        public string m_TrioGeneral_disconnect { get; set; }
        public string m_TrioGeneral_MessageBoxExist { get; set; }
        public string m_TrioGeneral_MessageBoxAdmin { get; set; }


        /// <summary>
        /// m_TrioHotspotPasswordIn8to12 and m_TrioHotspotPasswordIn8to12TextBox are independent
        /// strings, so changing one does not change the other.
        /// </summary>
        public string m_TrioHotspotTitle { get; set; }
        public string m_TrioHotspotEstablishes { get; set; }
        public string m_TrioHotspotSSID { get; set; }
        public string m_TrioHotspotPassword { get; set; }
        public string m_TrioHotspotssidIn { get; set; }
        public string m_TrioHotspotPasswordIn { get; set; }
        public string m_TrioHotspotPasswordIn8to12 { get; set; }
        public string m_TrioHotspotPasswordIn8to12TextBox { get; set; }
        public string m_TrioHotspotSecurity { get; set; }


        /// <summary>
        /// The helper title and the PC and Pad helper lines are separate from the Auto, Manual, PC
        /// and Pad labels, so each can carry its own wording.
        /// </summary>
        public string m_TrioSmartPowerTitle { get; set; }
        public string m_TrioSmartPowerAuto { get; set; }
        public string m_TrioSmartPowerManual { get; set; }
        public string m_TrioSmartPowerPC { get; set; }
        public string m_TrioSmartPowerPad { get; set; }
        public string m_TrioSmartPowerHelperTitle { get; set; }
        public string m_TrioSmartPowerHelperPC { get; set; }
        public string m_TrioSmartPowerHelperPad { get; set; }
        

        /// <summary>
        /// The m_TrioDiskTag entries hold one string per tag: None, All, Doc, Mus, Pic and Vid.
        /// </summary>
        public string m_TrioDiskTitle { get; set; }
        public string m_TrioDiskFilesharing { get; set; }
        public string m_TrioDiskTagNone { get; set; }
        public string m_TrioDiskTagAll { get; set; }
        public string m_TrioDiskTagDoc { get; set; }
        public string m_TrioDiskTagMus { get; set; }
        public string m_TrioDiskTagPic { get; set; }
        public string m_TrioDiskTagVid { get; set; }
        public string m_TrioDiskSelecte { get; set; }
        public string m_TrioDiskNeedConnecte { get; set; }
        public string m_TrioDiskViewFolders { get; set; }


        public string m_TrioWebSyncTitle { get; set; }
        public string m_TrioWebSyncHelper { get; set; }
        public string m_TrioWebSyncHelper2 { get; set; }


        /// <summary>
        /// Any new text added as a property starts as null until a value is supplied under the same
        /// name.
        /// </summary>
        public string m_TrioToastTitle { get; set; }
        public string m_TrioToastText { get; set; }
        #endregion
    }
}
