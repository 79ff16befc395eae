/*
 * Picks one language for all user-visible labels when the object is built, and stores them in the
 * public m_lan_str holder. The constructor asks Windows for the user's UI language ID, turns it
 * into a four-digit lowercase hex code and passes it to my_get_lang_string. That method walks one
 * long if/else-if chain and fills every label field from the first branch whose codes match. Codes
 * that no branch lists fall to the final English block, and an exception during detection sends
 * the lookup to the Traditional Chinese block. Callers then read m_lan_str and m_lanID; nothing
 * changes the language after construction.
 */
using System;
using System.Threading;
using System.IO;
using System.Runtime.InteropServices;

namespace TaichiHome
{
    /*---------------------------------------------------------------------------
    name: cls_lang	[外部使用]
    desc: 多國語系
	---------------------------------------------------------------------------*/
    public class cls_lang
    {
        /*字串string*/
        public cls_lan_string m_lan_str;

        /// <summary>
        /// Binds to the Win32 GetUserDefaultUILanguage export, which returns the LANGID of the
        /// current user's interface language. A LANGID fits in 16 bits, which is why the
        /// constructor keeps only the last four hex digits of the result. The method is static, so
        /// the constructor calls it through the class name without needing an instance.
        /// </summary>
        [DllImport("kernel32.dll ")]
        public static extern int GetUserDefaultUILanguage();
        /// <summary>
        /// Holds the four-character code most recently passed to my_get_lang_string, in lowercase
        /// hex such as "0409". It records the requested code, not the branch that ran, so a code
        /// that falls through to the English default still shows up here unchanged. Every
        /// successful construction overwrites this starting value, because my_get_lang_string
        /// assigns it before any label.
        /// </summary>
        public string m_lanID = "0400";

        /*
            *  System Language(n)
                United States	== en-US	== 0409   1033
                Chinese         == zh-CN	== 0804   2052
                Chinese         == zh-TW	== 0404   1028
                British English	== en-GB	== 0809   2057
                Brazilian       == pt_BR	== 0416	  1046
                Dutch           == nl	    == 0413	  1043
                Deutsch	        == de	    == 0407	  1031
                Spanish	        == ES        0c0a   3082
            */

        public cls_lang()
        {
            // Detection and the first lookup share one try block. A failure anywhere inside it,
            // whether in the native call, the hex formatting or the label assignments, goes to the
            // catch. The catch reruns the lookup with the Traditional Chinese code "0404", and
            // that rerun overwrites whatever the failed pass had already set.
            try
            {
                // The holder has to exist before my_get_lang_string runs, because every branch
                // writes straight into its fields.
                m_lan_str = new cls_lan_string();
                // Returns a LANGID such as 1033 for United States English, or 2052 for the
                // simplified Chinese listed in the table above.
                int intLanID = cls_lang.GetUserDefaultUILanguage();
                // ToString("x8") writes the ID as eight lowercase hex digits, and Substring(4, 4)
                // keeps the last four. For example, 1033 becomes "00000409" and then "0409", and
                // 3082 becomes "00000c0a" and then "0c0a". The lowercase "x" matters, because the
                // branches compare against lowercase codes such as "0c0a" and "040c"; uppercase
                // output would send those users to the English default. Since x8 always produces
                // eight characters, the substring can never run past the end.
                string strLanID = intLanID.ToString("x8").Substring(4, 4);
                // This runs once per construction, so the chosen language stays fixed for the life
                // of the object; picking another language means building a new cls_lang.
                my_get_lang_string(strLanID);
            }
            catch (Exception)
            {
                //預設中文
                my_get_lang_string("0404");
            }

        }


        /// <summary>
        /// Fills m_lan_str with one language's labels. It compares p_ID with fixed lists of codes
        /// from top to bottom and runs the first block that matches. The comparisons are exact and
        /// case-sensitive, so p_ID must be four lowercase hex digits, which is what the constructor
        /// produces. The final else handles every other code with English text. Fields are
        /// overwritten one at a time and nothing is cleared first, so a field that a branch does
        /// not assign keeps the value it already had.
        /// </summary>
        private void my_get_lang_string(string p_ID)
        {
            string str_ID = p_ID;
            // m_lanID is set before any label is written, so it reflects the requested code even
            // if a later assignment throws. If that happens, the constructor's fallback call
            // overwrites it with "0404".
            m_lanID = p_ID;

            // This branch accepts the starting value "0400", the United States code "0409" from
            // the table, and two more codes, "0c09" and "1009". Its text is the same as the final
            // else block, so English users see the same labels whether their code is listed here
            // or falls through. Listing a code here only starts to matter if one of those two
            // blocks is later edited.
            if (str_ID == "0400" || str_ID == "0409" || str_ID == "0409" || str_ID == "0c09" || str_ID == "1009")
            {

                //名稱---------
                m_lan_str.m_DisplaySwitch = "Display Switch";
                // The angle brackets around Enter are literal characters in an ordinary C# string
                // and are shown to the user as written.
                m_lan_str.m_PressEnter = "Press <Enter> Key";

                // The four display-mode names and the return caption form one group of five
                // fields. Every branch writes this group, so a new language block needs all five
                // or they keep their earlier text.
                m_lan_str.m_NotebookMode = "Notebook Mode";
                m_lan_str.m_TabletMode = "Tablet Mode";
                m_lan_str.m_MirrorMode = "Mirror Mode";
                m_lan_str.m_DualScreenMode = "Dual Screen Mode";
                m_lan_str.m_BackToBriveriaTaichi = "Back to BRIVERIA TAICHI";

                // Settings captions follow a group-then-items layout (personal, hardware, network,
                // system) that every branch repeats in the same order. The order is only for
                // reading: each statement writes a different field, so moving one has no effect.
                m_lan_str.m_SystemSettings = "System Settings";
                m_lan_str.m_Personal = "Personal";
                m_lan_str.m_AccountSettings = "Account Settings";
                m_lan_str.m_DesktoTaskbar = "Desktop Taskbar";
                m_lan_str.m_ThemeSettings = "Theme Settings";

                m_lan_str.m_Hardware = "Hardware";
                m_lan_str.m_Keyboard = "Keyboard";
                m_lan_str.m_Mouse = "Mouse";
                m_lan_str.m_Audio = "Audio";
                m_lan_str.m_Display = "Display";
                m_lan_str.m_FunctionKeySetting = "Function Key Setting";

                m_lan_str.m_Network = "Network";
                m_lan_str.m_Internet = "Internet";

                m_lan_str.m_System = "System";
                m_lan_str.m_BackupRecovery = "Backup Recovery";
                m_lan_str.m_TimeAndDate = "Time & Date";
                m_lan_str.m_UninstallTool = "Uninstall Tool";
                m_lan_str.m_MyComputer = "My Computer";

                m_lan_str.m_AirplaneMode = "Airplane Mode";
                m_lan_str.m_RotationLock = "Rotation Lock";
                m_lan_str.m_AmbientLight = "Ambient Light";

                // The cloud welcome heading is stored as two fields, Line1 "Welcome to" and Line2
                // "Cloud Services", so each half can sit in its own text element. This branch
                // assigns both halves.
                m_lan_str.m_BriveriaCloud = "BRIVERIA Cloud";
                m_lan_str.m_WelcomeToCloudServiceLine1 = "Welcome to";
                m_lan_str.m_WelcomeToCloudServiceLine2 = "Cloud Services";
                // Each cloud message is a complete sentence about one service, with no \n; any
                // wrapping has to come from the control that displays it.
                m_lan_str.m_CloudMessage1 = "With BRIVERIA WebStorage, you can access all your data on any devices, PC, Mac, Mobile or Pad.";
                m_lan_str.m_CloudMessage2 = "With BRIVERIA Live Update, you can manually or automatically update the applications on specific BRIVERIA notebook models via the Internet.";

                // m_PowerSaving and m_ScenarioPowerSaving are separate fields even in languages
                // that use the same words for both, so each one must be set on its own.
                m_lan_str.m_PowerSaving = "Power Saving";
                m_lan_str.m_ScenarioPowerSaving = "Scenario Power Saving";

                // ON and OFF are short state captions. Some branches keep them in English capitals
                // and others translate them, so only the fields stay stable across languages, not
                // their text.
                m_lan_str.m_ON = "ON";
                m_lan_str.m_OFF = "OFF";
                m_lan_str.m_ShowOnDesktop = "Show on Desktop";
                m_lan_str.m_Game = "Game";
                m_lan_str.m_Office = "Office";
                m_lan_str.m_Multimedia = "Multimedia";
                m_lan_str.m_Standby = "Standby";
                // m_day and m_days hold the singular and plural unit word, so a caller can choose
                // by count: 1 takes m_day ("day") and 3 takes m_days ("days"). Branches for
                // languages without a plural form, such as Chinese, Korean and Japanese, store the
                // same word in both.
                m_lan_str.m_day = "day";
                m_lan_str.m_days = "days";

                m_lan_str.m_InternetTime = "Internet Time";
                m_lan_str.m_NotAvailable = "Not Available";

                m_lan_str.m_AudioWizard = "Audio Wizard";

                // The five audio mode labels are single lines here. The German, Spanish,
                // Portuguese, Italian and Russian branches put \n inside these labels, so whatever
                // shows them needs room for a second line.
                m_lan_str.m_MusicMode = "Music Mode";
                m_lan_str.m_MovieMode = "Movie Mode";
                m_lan_str.m_RecordingMode = "Recording Mode";
                m_lan_str.m_GamingMode = "Gaming Mode";
                m_lan_str.m_SpeechMode = "Speech Mode";
                m_lan_str.m_Done = "Done";

                m_lan_str.m_Advanced = "Advanced";

                m_lan_str.m_Mail = "Mail";
                m_lan_str.m_AllApps = "All Apps";

                // m_RotationFunctionDisableInNBMode and m_RotateDisableErrorMessage, set further
                // down, carry almost the same sentence but are separate fields. Rewording one does
                // not change the other.
                m_lan_str.m_QuickToggle = "Quick Toggle";
                m_lan_str.m_Wireless = "Wireless";
                m_lan_str.m_RotationFunctionDisableInNBMode = "Rotation function is disabled in Notebook mode.";

                // The system-information captions are bare words with no number in them, so any
                // amount shown beside m_Used, m_Cache or m_Available is formatted separately from
                // these strings.
                m_lan_str.m_SystemInformation = "System Information";
                m_lan_str.m_Storage = "Storage";
                m_lan_str.m_Memory = "Memory";
                m_lan_str.m_Used = "Used";
                m_lan_str.m_Cache = "Cache";
                m_lan_str.m_Available = "Available";

                // m_CloseLidAction is the heading text, and m_SeamlessMode and m_PrivacyMode name
                // the two lid choices. The tutorial titles set further down are separate fields
                // and may word the same choices differently.
                m_lan_str.m_CloseLidAction = "Close Lid Setting";

                m_lan_str.m_SeamlessMode = "Seamless Switch";
                m_lan_str.m_PrivacyMode = "Privacy Mode";
                m_lan_str.m_NFCSettings = "NFC Settings";

                // The customer-service block splits its welcome heading into two fields and its
                // body into four, Description1 to Description4. Because they are separate strings,
                // a branch can move text between them to suit its grammar, as the Korean and
                // Russian branches do.
                m_lan_str.m_CustomerService = "Customer Services";
                m_lan_str.m_WelcomeToTaichiService1 = "Welcome to";
                m_lan_str.m_WelcomeToTaichiService2 = "Taichi Service";
                m_lan_str.m_TaichiServiceDescription1 = "Wherever you go, BRIVERIA is always with you. ";
                m_lan_str.m_TaichiServiceDescription2 = "Please check ";
                // m_TaichiServiceDescription3 holds the same web address in every branch, with a
                // trailing space. Description2 also ends in a space, so when the pieces are placed
                // back to back the address stays apart from the words around it.
                m_lan_str.m_TaichiServiceDescription3 = "http://support.vendor.example/vip ";
                // \n puts the warranty sentence on its own line within the same string.
                m_lan_str.m_TaichiServiceDescription4 = "for full BRIVERIA TAICHI-exclusive services.\nFor standard and conditions, please refer to the warranty card.";
                m_lan_str.m_CallBRIVERIA = "Call BRIVERIA";
                m_lan_str.m_BriveriaCallCenterWebsite = "BRIVERIA Call Center Website";
                m_lan_str.m_SearchFromFAQ = "Search from FAQ";
                m_lan_str.m_BriveriaFAQWebsite = "BRIVERIA FAQ Website";
                m_lan_str.m_Tutorial = "Tutorial";

                // The desktop caption is split into two stacked lines, "Windows" then "Desktop".
                // Languages with the opposite word order, such as French and Portuguese, swap
                // which field holds which word.
                m_lan_str.m_WindowsDesktop1 = "Windows";
                m_lan_str.m_WindowsDesktop2 = "Desktop";

                // The power caption is split across m_PowerOptionLine1 and m_PowerOptionLine2 in
                // the same way. The four action labels after it are single words or short phrases.
                m_lan_str.m_PowerOptionLine1 = "Power";
                m_lan_str.m_PowerOptionLine2 = "Option";
                m_lan_str.m_Sleep = "Sleep";
                m_lan_str.m_Hibernate = "Hibernate";
                m_lan_str.m_Restart = "Restart";
                m_lan_str.m_ShutDown = "Shut Down";

                // Tutorial text for the two lid choices. Each title goes with the content string
                // right after it: the seamless pair describes showing content on the tablet, and
                // the privacy pair describes showing the login screen.
                m_lan_str.m_CloselidTutorialTitleSeamless = "Seamless Switch";
                m_lan_str.m_CloselidTutorialSeamlessContent = "When the lid is closed, show contents on the tablet PC.";

                m_lan_str.m_CloselidTutorialTitlePrivacy = "Privacy Mode";
                m_lan_str.m_CloselidTutorialPrivacyContent = "When the lid is closed, show login screen on the tablet PC.";


                // m_FnkeyContent explains the reversed key mode, and m_FunctionFirst and
                // m_FnkeyFirst are the captions for the two settings it describes.
                m_lan_str.m_FnkeyContent = "In reverse mode, you can easily switch the BRIVERIA defined F1~F12 function directly by pressing F1~F12 without  Fn key.";
                m_lan_str.m_FunctionFirst = "Function key only";
                m_lan_str.m_FnkeyFirst = "Fn key first";

                m_lan_str.m_RotateDisableErrorMessage = "Rotation setting is disabled in Notebook mode.";

                //--天氣
                m_lan_str.Cloudy = "Cloudy";
                // There are twenty-five weather fields, named after conditions without the m_
                // prefix. The text is the display wording and does not always match the field
                // name: Dreary shows "Overcast" and Intermittentclouds shows "Mostly clear".
                m_lan_str.Dreary = "Overcast";
                m_lan_str.Flurries = "Light snowfall";
                m_lan_str.Fog = "Fog";
                m_lan_str.Freezingrain = "Freezing rain";
                m_lan_str.Hazysunshine = "Cloudy with sunshine";
                m_lan_str.Hail = "Hail";
                m_lan_str.Intermittentclouds = "Mostly clear";
                m_lan_str.Mostlycloudy = "Mostly cloudy";
                m_lan_str.Mostlycloudywithflurries = "Mostly cloudy with light snowfall";
                m_lan_str.Mostlycloudywithshowers = "Mostly cloudy with showers";
                m_lan_str.Mostlycloudywithsnow = "Mostly cloudy with snow";
                m_lan_str.Mostlysunny = "Mostly sunny";
                m_lan_str.Partlysunny = "Partly sunny";
                m_lan_str.Partlysunnywithflurries = "Mostly sunny with light snowfall";
                m_lan_str.Partlysunnywithshowers = "Partly sunny with showers";
                m_lan_str.Partlysunnywiththundershowers = "Partly sunny with thunderstorms";
                m_lan_str.Rain = "Rain";
                m_lan_str.Rainandsnowmixed = "Rain with snowfall";
                m_lan_str.Showers = "Showers";
                m_lan_str.Sleet = "Sleet";
                m_lan_str.Snow = "Snow";
                m_lan_str.Sunny = "Sunny";
                m_lan_str.Thunderstorms = "Thunderstorms";
                m_lan_str.Windy = "Windy";

                //weekday
                m_lan_str.Monday = "Monday";
                // Only full weekday names are stored, Monday first; this class holds no short
                // forms.
                m_lan_str.Tuesday = "Tuesday";
                m_lan_str.Wednesday = "Wednesday";
                m_lan_str.Thursday = "Thursday";
                m_lan_str.Friday = "Friday";
                m_lan_str.Saturday = "Saturday";
                m_lan_str.Sunday = "Sunday";

                //month
                m_lan_str.January = "January";
                m_lan_str.February = "February";
                m_lan_str.March = "March";
                m_lan_str.April = "April";
                m_lan_str.May = "May";
                m_lan_str.June = "June";
                m_lan_str.July = "July";
                m_lan_str.August = "August";
                m_lan_str.September = "September";
                m_lan_str.October = "October";
                m_lan_str.Novenmber = "Novenmber";
                m_lan_str.December = "December";


                //Trio
                m_lan_str.m_TrioGeneral_OK = "OK";
                m_lan_str.m_TrioGeneral_CANCEL = "CANCEL";
                m_lan_str.m_TrioGeneral_connected = "Connected";
                m_lan_str.m_TrioGeneral_initializing = "Connecting...";
                m_lan_str.m_TrioGeneral_disconnect = "Disconnected";
                // m_TrioGeneral_MessageBoxExist holds only the end of a sentence, starting after
                // the subject, so the name of the missing item has to come before it. That is why
                // the Korean and Japanese versions start with a grammatical particle instead of a
                // word.
                m_lan_str.m_TrioGeneral_MessageBoxExist = "does not exist!";
                // \n splits the admin-rights message into two lines, and the space after it makes
                // the second line start with a blank.
                m_lan_str.m_TrioGeneral_MessageBoxAdmin = "Trio Disk Share needs \n Administrator Privilege!";
                

                // The hotspot screen captions are a title, a one-line description, two field
                // labels, two input prompts and a security label.
                m_lan_str.m_TrioHotspotTitle = "Trio Hotspot";
                m_lan_str.m_TrioHotspotEstablishes = "Establishes a Wi-Fi Internet hotspot.";
                m_lan_str.m_TrioHotspotSSID = "Network SSID";
                m_lan_str.m_TrioHotspotPassword = "Password";
                m_lan_str.m_TrioHotspotssidIn = "Key in the SSID";
                m_lan_str.m_TrioHotspotPasswordIn = "Key in the password";
                // These are two wordings of the same 8-12 character rule, one as an input prompt
                // and one as a message. The range is only text; nothing in this class checks a
                // password, so if the real limit changes, both strings in every branch need the
                // new numbers.
                m_lan_str.m_TrioHotspotPasswordIn8to12 = "Key in 8-12 alphanumeric characters";
                m_lan_str.m_TrioHotspotPasswordIn8to12TextBox = "The password must contain 8-12 alpha-numeric characters";
                m_lan_str.m_TrioHotspotSecurity = "Security";

                // m_TrioSmartPowerAuto and m_TrioSmartPowerManual name the two control modes, and
                // m_TrioSmartPowerPC and m_TrioSmartPowerPad name the two devices whose battery
                // can be conserved.
                m_lan_str.m_TrioSmartPowerTitle = "Smart Charging";
                m_lan_str.m_TrioSmartPowerAuto = "Automatic";
                m_lan_str.m_TrioSmartPowerManual = "Manual";
                m_lan_str.m_TrioSmartPowerPC = "PC Station Power-conserving";
                m_lan_str.m_TrioSmartPowerPad = "Tablet PC Power-conserving";
                m_lan_str.m_TrioSmartPowerHelperTitle = "Trio automatically manages Windows PC Station and Android tablet battery levels.";
                // Each helper string puts a mode name, a colon and \n before the explanation, so
                // the mode name sits on its own first line and the explanation follows below it.
                m_lan_str.m_TrioSmartPowerHelperPC = "Windows® PC Station Power-conserving mode:\nConserves the battery in the PC Station and consumes the battery in the Tablet PC first.";
                m_lan_str.m_TrioSmartPowerHelperPad = "Android Tablet PC Power-conserving mode：\nConserves the battery in the Tablet PC and consumes the battery in the PC Station first.";

                // m_TrioDiskTagNone through m_TrioDiskTagVid are the six share choices: none, all
                // disks, and four user folders. m_TrioDiskFilesharing ends with " :" so it reads
                // as a label.
                m_lan_str.m_TrioDiskTitle = "Trio Disk Share";
                m_lan_str.m_TrioDiskFilesharing = "File sharing :";
                m_lan_str.m_TrioDiskTagNone = "None";
                m_lan_str.m_TrioDiskTagAll = "All Disks";
                m_lan_str.m_TrioDiskTagDoc = "My Documents";
                m_lan_str.m_TrioDiskTagMus = "My Music";
                m_lan_str.m_TrioDiskTagPic = "My Pictures";
                m_lan_str.m_TrioDiskTagVid = "My Videos";
                m_lan_str.m_TrioDiskSelecte = "Share your selected folders between Windows® and Android platform.";
                // m_TrioDiskNeedConnecte is a whole paragraph with no \n, so its layout depends
                // entirely on the wrapping of whatever shows it.
                m_lan_str.m_TrioDiskNeedConnecte = "For Windows® to Android sharing, ensure that both PC Station and Tablet PC are in the same network. If Wi-Fi connection is not available, you can launch Trio Hotspot for sharing folders from Android to Windows® platform.";
                m_lan_str.m_TrioDiskViewFolders = "View all share folders";

                // m_TrioWebSyncHelper2 is wrapped in parentheses and names the only browsers the
                // text says are supported.
                m_lan_str.m_TrioWebSyncTitle = "Webpage Share";
                m_lan_str.m_TrioWebSyncHelper = "Share the last visited site on Windows® and Android.";
                m_lan_str.m_TrioWebSyncHelper2 = "(Only support Windows® Internet Explorer and Android browser)";

                // The toast text is split in two: m_TrioToastTitle ends with a comma and
                // m_TrioToastText finishes the sentence, so shown title first, the pair reads as
                // one phrase.
                m_lan_str.m_TrioToastTitle = "BRIVERIA Console is initializing,";
                m_lan_str.m_TrioToastText = "please wait...";


            }
            //NOTEBOOK_CHINESE_TRADITIONAL
            else if (str_ID == "0404" || str_ID == "0c04" || str_ID == "1404")
            {
                //加入中文 --

                //名稱---------
                m_lan_str.m_DisplaySwitch = "顯示切換";
                // This block runs for "0404", "0c04" and "1404". It also runs through the
                // constructor's catch, which always passes "0404", so these are the labels shown
                // whenever language detection fails, not only for users who chose this language.
                m_lan_str.m_PressEnter = "按下 <Enter> 鍵";

                m_lan_str.m_NotebookMode = "筆電模式";
                m_lan_str.m_TabletMode = "平板模式";
                m_lan_str.m_MirrorMode = "鏡像模式";
                m_lan_str.m_DualScreenMode = "雙螢幕模式";
                m_lan_str.m_BackToBriveriaTaichi = "返回 BRIVERIA TAICHI";

                m_lan_str.m_SystemSettings = "系統設定";
                m_lan_str.m_Personal = "個人化";
                m_lan_str.m_AccountSettings = "帳戶設定";
                m_lan_str.m_DesktoTaskbar = "桌面工作列";
                m_lan_str.m_ThemeSettings = "主題設定";

                m_lan_str.m_Hardware = "硬體";
                m_lan_str.m_Keyboard = "鍵盤";
                m_lan_str.m_Mouse = "滑鼠";
                m_lan_str.m_Audio = "音訊";
                m_lan_str.m_Display = "顯示";
                m_lan_str.m_FunctionKeySetting = "功能鍵設定";

                m_lan_str.m_Network = "網路";
                m_lan_str.m_Internet = "網際網路";

                m_lan_str.m_System = "系統";
                m_lan_str.m_BackupRecovery = "備份回復";
                m_lan_str.m_TimeAndDate = "時間與日期";
                m_lan_str.m_UninstallTool = "移除工具";
                m_lan_str.m_MyComputer = "我的電腦";

                m_lan_str.m_AirplaneMode = "飛航模式";
                m_lan_str.m_RotationLock = "旋轉鎖定";
                m_lan_str.m_AmbientLight = "背光";

                m_lan_str.m_BriveriaCloud = "華碩雲端服務";
                // Line1 keeps the English "Welcome to" while Line2 holds the translated service
                // name, so the two-line heading shows an English first line above a Chinese second
                // line.
                m_lan_str.m_WelcomeToCloudServiceLine1 = "Welcome to";
                m_lan_str.m_WelcomeToCloudServiceLine2 = "雲端服務";
                // Both cloud messages use full-width commas and stops. They are still ordinary
                // strings and need no different handling from the English text.
                m_lan_str.m_CloudMessage1 = "有 BRIVERIA WebStorage 的電腦、手機或平板，就能隨時取得資料。";
                m_lan_str.m_CloudMessage2 = "擁有 BRIVERIA Live Update，您可以透過網際網路手動或自動更新該華碩筆電機種的應用程式。";

                m_lan_str.m_PowerSaving = "省電模式";
                m_lan_str.m_ScenarioPowerSaving = "方案省電";

                m_lan_str.m_ON = "開啟";
                m_lan_str.m_OFF = "關閉";
                m_lan_str.m_ShowOnDesktop = "在桌面上顯示";
                m_lan_str.m_Game = "遊戲";
                m_lan_str.m_Office = "辦公";
                m_lan_str.m_Multimedia = "多媒體";
                m_lan_str.m_Standby = "待命";
                // m_day and m_days hold the same single character because the language has no
                // separate plural; a caller choosing by count gets the same word either way.
                m_lan_str.m_day = "天";
                m_lan_str.m_days = "天";

                m_lan_str.m_InternetTime = "網際網路時間";
                m_lan_str.m_NotAvailable = "不可用";

                m_lan_str.m_AudioWizard = "音訊精靈";

                m_lan_str.m_MusicMode = "音樂模式";
                m_lan_str.m_MovieMode = "電影模式";
                m_lan_str.m_RecordingMode = "錄製模式";
                m_lan_str.m_GamingMode = "遊戲模式";
                m_lan_str.m_SpeechMode = "演講模式";
                m_lan_str.m_Done = "完成";

                m_lan_str.m_Advanced = "進階";

                m_lan_str.m_Mail = "郵件";
                m_lan_str.m_AllApps = "所有應用程式";

                m_lan_str.m_QuickToggle = "快速開關";
                m_lan_str.m_Wireless = "無線";
                m_lan_str.m_RotationFunctionDisableInNBMode = "旋轉功能在筆電模式中關閉";

                m_lan_str.m_SystemInformation = "系統資訊";
                m_lan_str.m_Storage = "儲存";
                m_lan_str.m_Memory = "記憶體";
                m_lan_str.m_Used = "已使用";
                m_lan_str.m_Cache = "快取記憶體";
                m_lan_str.m_Available = "可用";

                m_lan_str.m_CloseLidAction = "蓋上螢幕設定";

                m_lan_str.m_SeamlessMode = "無縫模式";
                m_lan_str.m_PrivacyMode = "隱私模式";
                m_lan_str.m_NFCSettings = "NFC 設定";

                m_lan_str.m_CustomerService = "客戶服務";
                m_lan_str.m_WelcomeToTaichiService1 = "歡迎使用";
                m_lan_str.m_WelcomeToTaichiService2 = "Taichi 服務";
                // The service text keeps the four-part layout. Description2 ends in a space before
                // the link in Description3, and Description4 continues after the link on one line
                // with no \n.
                m_lan_str.m_TaichiServiceDescription1 = "無論您走到哪裡，華碩一直相伴著您。";
                m_lan_str.m_TaichiServiceDescription2 = "請造訪 ";
                m_lan_str.m_TaichiServiceDescription3 = "http://support.vendor.example/vip ";
                m_lan_str.m_TaichiServiceDescription4 = "獲得完整的華碩 TAICHI 獨家服務。要了解服務標準與條款，請參閱保固卡。";
                m_lan_str.m_CallBRIVERIA = "連絡華碩";
                m_lan_str.m_BriveriaCallCenterWebsite = "華碩呼叫中心網址";
                m_lan_str.m_SearchFromFAQ = "搜尋解答";
                m_lan_str.m_BriveriaFAQWebsite = "cybemex FAQ 網址";
                m_lan_str.m_Tutorial = "使用說明";

                // The desktop caption keeps "Windows" in Latin letters on the first line and puts
                // the translated word on the second, the same order as the English branch.
                m_lan_str.m_WindowsDesktop1 = "Windows";
                m_lan_str.m_WindowsDesktop2 = "桌面";

                m_lan_str.m_PowerOptionLine1 = "電源";
                m_lan_str.m_PowerOptionLine2 = "選項";
                m_lan_str.m_Sleep = "睡眠";
                m_lan_str.m_Hibernate = "休眠";
                m_lan_str.m_Restart = "重新啟動";
                m_lan_str.m_ShutDown = "關機";

                // Here the tutorial titles read as turning privacy mode off and on, rather than
                // repeating m_SeamlessMode and m_PrivacyMode, so the tutorial and the option
                // captions show different wording for the same choices.
                m_lan_str.m_CloselidTutorialTitleSeamless = "關閉隱私模式";
                m_lan_str.m_CloselidTutorialSeamlessContent = "當蓋上電腦螢幕後，平板螢幕自動開啟。";

                m_lan_str.m_CloselidTutorialTitlePrivacy = "開啟隱私模式";
                m_lan_str.m_CloselidTutorialPrivacyContent = "當蓋上電腦螢幕後，會出現登入畫面。";


                // The Fn-key explanation is fully translated in this branch, with the F1 ~ F12
                // range left in Latin characters.
                m_lan_str.m_FnkeyContent = "在此模式中，您無需按下 Fn 鍵，只要按下 F1 ~ F12 就可以直接切换華碩預設的 F1 ~ F12 功能鍵。";
                m_lan_str.m_FunctionFirst = "僅功能鍵";
                m_lan_str.m_FnkeyFirst = "Fn 鍵優先";

                m_lan_str.m_RotateDisableErrorMessage = "在筆電模式中，旋轉設定已關閉。";

                //--天氣
                m_lan_str.Cloudy = "陰";
                // This branch assigns the same twenty-five weather fields as every other branch,
                // here as phrases of one to four characters.
                m_lan_str.Dreary = "陰鬱";
                m_lan_str.Flurries = "微雪";
                m_lan_str.Fog = "霧";
                m_lan_str.Freezingrain = "凍雨";
                m_lan_str.Hazysunshine = "晴有薄霧";
                m_lan_str.Hail = "雹";
                m_lan_str.Intermittentclouds = "晴有雲";
                m_lan_str.Mostlycloudy = "多雲時陰";
                m_lan_str.Mostlycloudywithflurries = "多雲有陣風";
                m_lan_str.Mostlycloudywithshowers = "多雲偶雨";
                m_lan_str.Mostlycloudywithsnow = "多雲有雪";
                m_lan_str.Mostlysunny = "晴時多雲";
                m_lan_str.Partlysunny = "多雲";
                m_lan_str.Partlysunnywithflurries = "局部晴有陣風";
                m_lan_str.Partlysunnywithshowers = "局部晴偶雨";
                m_lan_str.Partlysunnywiththundershowers = "局部晴有雷陣雨";
                m_lan_str.Rain = "雨";
                m_lan_str.Rainandsnowmixed = "雨夾雪";
                m_lan_str.Showers = "陣雨";
                m_lan_str.Sleet = "雪雨";
                m_lan_str.Snow = "雪";
                m_lan_str.Sunny = "晴";
                m_lan_str.Thunderstorms = "雷雨";
                m_lan_str.Windy = "大風";



                //weekday
                m_lan_str.Monday = "星期一";
                // Weekdays are the prefix 星期 plus a number character, except Sunday, which uses 日
                // in place of a number.
                m_lan_str.Tuesday = "星期二";
                m_lan_str.Wednesday = "星期三";
                m_lan_str.Thursday = "星期四";
                m_lan_str.Friday = "星期五";
                m_lan_str.Saturday = "星期六";
                m_lan_str.Sunday = "星期日";

                //month
                m_lan_str.January = "一月";
                // Month names are a number character followed by 月, from January to December in
                // order.
                m_lan_str.February = "二月";
                m_lan_str.March = "三月";
                m_lan_str.April = "四月";
                m_lan_str.May = "五月";
                m_lan_str.June = "六月";
                m_lan_str.July = "七月";
                m_lan_str.August = "八月";
                m_lan_str.September = "九月";
                m_lan_str.October = "十月";
                m_lan_str.Novenmber = "十一月";
                m_lan_str.December = "十二月";


                //Trio
                m_lan_str.m_TrioGeneral_OK = "確定";
                m_lan_str.m_TrioGeneral_CANCEL = "取消";
                m_lan_str.m_TrioGeneral_connected = "連線成功";
                m_lan_str.m_TrioGeneral_initializing = "連線中...";
                m_lan_str.m_TrioGeneral_disconnect = "未連線";
                // The missing-item suffix ends with a full-width exclamation mark. As in English,
                // it starts where the subject ends, so the caller's item name goes in front of it.
                m_lan_str.m_TrioGeneral_MessageBoxExist = "不存在！";
                // The admin-rights message has no \n here, so it shows as one line unless the
                // control wraps it.
                m_lan_str.m_TrioGeneral_MessageBoxAdmin = "使用 Trio 磁碟分享需管理者權限！";

                m_lan_str.m_TrioHotspotTitle = "Trio 熱點";
                m_lan_str.m_TrioHotspotEstablishes = "建立 Wi-Fi 網際網路熱點";
                m_lan_str.m_TrioHotspotSSID = "網路名稱";
                m_lan_str.m_TrioHotspotPassword = "密碼";
                m_lan_str.m_TrioHotspotssidIn = "輸入網路名稱";
                m_lan_str.m_TrioHotspotPasswordIn = "輸入密碼";
                // Both password strings state the 8-12 range in digits. As in the English branch,
                // nothing here enforces it.
                m_lan_str.m_TrioHotspotPasswordIn8to12 = "輸入 8-12 個字母或數字字元";
                m_lan_str.m_TrioHotspotPasswordIn8to12TextBox = "密碼必須包含 8-12 個字母或數字字元";
                m_lan_str.m_TrioHotspotSecurity = "安全性";

                m_lan_str.m_TrioSmartPowerTitle = "智慧充電";
                m_lan_str.m_TrioSmartPowerAuto = "自動";
                m_lan_str.m_TrioSmartPowerManual = "手動";
                m_lan_str.m_TrioSmartPowerPC = "底座節電模式";
                m_lan_str.m_TrioSmartPowerPad = "平板節電模式";
                m_lan_str.m_TrioSmartPowerHelperTitle = "Trio 自動管理 PC 底座與平板的電池電量。";
                // The helper texts put a full-width colon and then \n after the mode name, so the
                // name is on the first line and the explanation on the second.
                m_lan_str.m_TrioSmartPowerHelperPC = "Windows PC 底座節電模式：\n優先消耗平板的電量, 保留 PC 底座的電量。";
                m_lan_str.m_TrioSmartPowerHelperPad = "Android 平板節電模式：\n優先消耗PC底座的電量, 保留平板的電量。";

                m_lan_str.m_TrioDiskTitle = "Trio 磁碟分享";
                m_lan_str.m_TrioDiskFilesharing = "檔案分享 :";
                m_lan_str.m_TrioDiskTagNone = "無";
                m_lan_str.m_TrioDiskTagAll = "所有磁碟";
                m_lan_str.m_TrioDiskTagDoc = "我的文件";
                m_lan_str.m_TrioDiskTagMus = "我的音樂";
                m_lan_str.m_TrioDiskTagPic = "我的圖片";
                m_lan_str.m_TrioDiskTagVid = "我的影片";
                m_lan_str.m_TrioDiskSelecte = "分享 Windows 所選資料夾至 Android 平板。";
                // m_TrioDiskNeedConnecte is a short note in parentheses here, where English has a
                // full paragraph. Its length varies a lot between branches, so a layout built for
                // one branch may not fit another.
                m_lan_str.m_TrioDiskNeedConnecte = "(Windows PC 底座與 Android 平板需連線至同一個 Wi-Fi 網路, 或是 Android 平板需連接 Trio Hotspot)";
                m_lan_str.m_TrioDiskViewFolders = "檢視所有分享資料夾";

                m_lan_str.m_TrioWebSyncTitle = "網頁分享";
                m_lan_str.m_TrioWebSyncHelper = "在 Windows® 和 Android 系統上分享上次存取的網址。";
                m_lan_str.m_TrioWebSyncHelper2 = "(僅支援 Windows Internet Explorer 以及 Android 瀏覽器)";

                // The toast title ends with a comma and a space, and m_TrioToastText finishes the
                // sentence, so the title followed by the text reads as one phrase.
                m_lan_str.m_TrioToastTitle = "BRIVERIA Console 正在啟動中, ";
                m_lan_str.m_TrioToastText = "請稍候...";
            }
            //NOTEBOOK_CHINESE_SIMPLIFIED
            else if (str_ID == "0804")
            {
                //簡體中文 --

                //名稱---------
                m_lan_str.m_DisplaySwitch = "显示切换";
                // This block runs only for "0804", the single code it tests. Its groups follow the
                // same order as the Traditional Chinese block, written in simplified characters.
                m_lan_str.m_PressEnter = "按下 <Enter> 键";

                m_lan_str.m_NotebookMode = "笔记本模式";
                m_lan_str.m_TabletMode = "平板模式";
                m_lan_str.m_MirrorMode = "镜像模式";
                m_lan_str.m_DualScreenMode = "双屏幕模式";
                m_lan_str.m_BackToBriveriaTaichi = "返回华硕太极";

                m_lan_str.m_SystemSettings = "系统设置";
                m_lan_str.m_Personal = "个性化";
                m_lan_str.m_AccountSettings = "账户设置";
                m_lan_str.m_DesktoTaskbar = "桌面任务栏";
                m_lan_str.m_ThemeSettings = "主题设置";

                m_lan_str.m_Hardware = "硬件";
                m_lan_str.m_Keyboard = "键盘";
                m_lan_str.m_Mouse = "鼠标";
                m_lan_str.m_Audio = "音频";
                m_lan_str.m_Display = "显示";
                m_lan_str.m_FunctionKeySetting = "功能键设置";

                m_lan_str.m_Network = "网络";
                m_lan_str.m_Internet = "互联网";

                m_lan_str.m_System = "系统";
                m_lan_str.m_BackupRecovery = "备份恢复";
                m_lan_str.m_TimeAndDate = "时间与日期";
                m_lan_str.m_UninstallTool = "卸载工具";
                m_lan_str.m_MyComputer = "我的电脑";

                m_lan_str.m_AirplaneMode = "飞行模式";
                m_lan_str.m_RotationLock = "旋转锁定";
                m_lan_str.m_AmbientLight = "背光";

                m_lan_str.m_BriveriaCloud = "华硕云端服务";
                m_lan_str.m_WelcomeToCloudServiceLine2 = "云端服务";
                // Both cloud messages are single strings with full-width punctuation and no \n.
                m_lan_str.m_CloudMessage1 = "利用 BRIVERIA WebStorage，您可以访问 PC、Mac、手机或 Pad 等任何设备上的数据。";
                m_lan_str.m_CloudMessage2 = "拥有 BRIVERIA Live Update，您可以通过互联网手动或自动升级该华硕笔记本机型的应用程序。";

                m_lan_str.m_PowerSaving = "省电模式";
                m_lan_str.m_ScenarioPowerSaving = "方案节能";

                m_lan_str.m_ON = "开启";
                m_lan_str.m_OFF = "关闭";
                m_lan_str.m_ShowOnDesktop = "在桌面上显示";
                m_lan_str.m_Game = "游戏";
                m_lan_str.m_Office = "办公";
                m_lan_str.m_Multimedia = "多媒体";
                m_lan_str.m_Standby = "待机";
                // As in the Traditional Chinese block, m_day and m_days share one word because the
                // language has no separate plural.
                m_lan_str.m_day = "天";
                m_lan_str.m_days = "天";

                m_lan_str.m_InternetTime = "互联网时间";
                m_lan_str.m_NotAvailable = "不可用";

                m_lan_str.m_AudioWizard = "音频向导";

                m_lan_str.m_MusicMode = "音乐模式";
                m_lan_str.m_MovieMode = "电影模式";
                m_lan_str.m_RecordingMode = "录制模式";
                m_lan_str.m_GamingMode = "游戏模式";
                m_lan_str.m_SpeechMode = "演讲模式";
                m_lan_str.m_Done = "完成";

                m_lan_str.m_Advanced = "高级";

                m_lan_str.m_Mail = "邮件";
                m_lan_str.m_AllApps = "所有应用程序";

                m_lan_str.m_QuickToggle = "快速开关";
                m_lan_str.m_Wireless = "无线";
                m_lan_str.m_RotationFunctionDisableInNBMode = "旋转功能在笔记本模式中关闭";

                m_lan_str.m_SystemInformation = "系统信息";
                m_lan_str.m_Storage = "存储";
                m_lan_str.m_Memory = "内存";
                m_lan_str.m_Used = "已使用";
                m_lan_str.m_Cache = "缓存";
                m_lan_str.m_Available = "可用";

                m_lan_str.m_CloseLidAction = "盖上屏幕设定";

                m_lan_str.m_SeamlessMode = "无缝模式";
                m_lan_str.m_PrivacyMode = "隐私模式";
                m_lan_str.m_NFCSettings = "NFC 設定";

                m_lan_str.m_CustomerService = "客戶服務";
                m_lan_str.m_WelcomeToTaichiService1 = "欢迎使用";
                m_lan_str.m_WelcomeToTaichiService2 = "太极服务";
                m_lan_str.m_TaichiServiceDescription1 = "无论您在哪里，华硕一直相伴着您。";
                m_lan_str.m_TaichiServiceDescription2 = "请访问 ";
                // Description3 holds the same link as in every branch. Description2 ends in a
                // space so the link does not run into the words before it.
                m_lan_str.m_TaichiServiceDescription3 = "http://support.vendor.example/vip ";
                m_lan_str.m_TaichiServiceDescription4 = "获得完整的华硕太极独家服务。要了解服务标准与条款，请参阅保修卡。";
                m_lan_str.m_CallBRIVERIA = "联系华硕";
                m_lan_str.m_BriveriaCallCenterWebsite = "华硕呼叫中心网址";
                m_lan_str.m_SearchFromFAQ = "搜索解答";
                m_lan_str.m_BriveriaFAQWebsite = "norvero FAQ 网址";
                m_lan_str.m_Tutorial = "使用说明";

                m_lan_str.m_WindowsDesktop1 = "Windows";
                m_lan_str.m_WindowsDesktop2 = "桌面";

                m_lan_str.m_PowerOptionLine1 = "电源";
                m_lan_str.m_PowerOptionLine2 = "选项";
                m_lan_str.m_Sleep = "睡眠";
                m_lan_str.m_Hibernate = "休眠";
                m_lan_str.m_Restart = "重启";
                m_lan_str.m_ShutDown = "关机";

                // The tutorial titles follow the Traditional Chinese pattern of privacy mode off
                // and on, each followed by its content string.
                m_lan_str.m_CloselidTutorialTitleSeamless = "关闭隐私模式";
                m_lan_str.m_CloselidTutorialSeamlessContent = "当盖上电脑屏幕后，平板屏幕自动打开。";

                m_lan_str.m_CloselidTutorialTitlePrivacy = "开启隐私模式";
                m_lan_str.m_CloselidTutorialPrivacyContent = "当盖上电脑屏幕后，会出现登录画面。";


                m_lan_str.m_FnkeyContent = "在此模式中，您无需按下 Fn 键，只要按下可F1 ~ F12 键就可以直接切换华硕预设的 F1 ~ F12 功能键。";
                m_lan_str.m_FunctionFirst = "仅功能键";
                m_lan_str.m_FnkeyFirst = "Fn 键优先";

                m_lan_str.m_RotateDisableErrorMessage = "在笔记本模式中，旋转设置已关闭。";



                //--天氣
                m_lan_str.Cloudy = "多云";
                // The same twenty-five weather fields, each a short phrase in simplified
                // characters.
                m_lan_str.Dreary = "阴";
                m_lan_str.Flurries = "小雪";
                m_lan_str.Fog = "雾";
                m_lan_str.Freezingrain = "冻雨";
                m_lan_str.Hazysunshine = "晴到多云";
                m_lan_str.Hail = "雹";
                m_lan_str.Intermittentclouds = "晴有云";
                m_lan_str.Mostlycloudy = "多云时阴";
                m_lan_str.Mostlycloudywithflurries = "多云有阵风";
                m_lan_str.Mostlycloudywithshowers = "多云有阵雨";
                m_lan_str.Mostlycloudywithsnow = "多云有雪";
                m_lan_str.Mostlysunny = "晴时多云";
                m_lan_str.Partlysunny = "多云";
                m_lan_str.Partlysunnywithflurries = "局部晴有阵风";
                m_lan_str.Partlysunnywithshowers = "局部晴有阵雨";
                m_lan_str.Partlysunnywiththundershowers = "局部晴有雷阵雨";
                m_lan_str.Rain = "雨";
                m_lan_str.Rainandsnowmixed = "雨夹雪";
                m_lan_str.Showers = "阵雨";
                m_lan_str.Sleet = "冰雹";
                m_lan_str.Snow = "雪";
                m_lan_str.Sunny = "晴";
                m_lan_str.Thunderstorms = "雷雨";
                m_lan_str.Windy = "大风";

                //weekday
                m_lan_str.Monday = "星期一";
                m_lan_str.Tuesday = "星期二";
                m_lan_str.Wednesday = "星期三";
                m_lan_str.Thursday = "星期四";
                m_lan_str.Friday = "星期五";
                m_lan_str.Saturday = "星期六";
                m_lan_str.Sunday = "星期日";

                //month
                m_lan_str.January = "一月";
                // Month names use the same number-plus-月 form as the Traditional Chinese block.
                m_lan_str.February = "二月";
                m_lan_str.March = "三月";
                m_lan_str.April = "四月";
                m_lan_str.May = "五月";
                m_lan_str.June = "六月";
                m_lan_str.July = "七月";
                m_lan_str.August = "八月";
                m_lan_str.September = "九月";
                m_lan_str.October = "十月";
                m_lan_str.Novenmber = "十一月";
                m_lan_str.December = "十二月";

                //Trio
                m_lan_str.m_TrioGeneral_OK = "确定";
                m_lan_str.m_TrioGeneral_CANCEL = "取消";
                m_lan_str.m_TrioGeneral_connected = "连接成功";
                // The connecting text, and the please-wait text further down, end with a single
                // ellipsis character rather than three dots. To the code both are just characters.
                m_lan_str.m_TrioGeneral_initializing = "正在连接…";
                m_lan_str.m_TrioGeneral_disconnect = "未连接";
                m_lan_str.m_TrioGeneral_MessageBoxExist = "不存在！";
                m_lan_str.m_TrioGeneral_MessageBoxAdmin = "使用 Trio 磁盘共享需管理员权限！";

                m_lan_str.m_TrioHotspotTitle = "Trio 热点";
                m_lan_str.m_TrioHotspotEstablishes = "创建互联网 Wi-Fi 热点。";
                m_lan_str.m_TrioHotspotSSID = "网络名称";
                m_lan_str.m_TrioHotspotPassword = "密码";
                m_lan_str.m_TrioHotspotssidIn = "输入网络名称";
                m_lan_str.m_TrioHotspotPasswordIn = "输入密码";
                // Both password strings give the 8-12 range as digits. Any change to the real
                // limit has to be made here by hand as well.
                m_lan_str.m_TrioHotspotPasswordIn8to12 = "输入 8-12 个字母或数字字符";
                m_lan_str.m_TrioHotspotPasswordIn8to12TextBox = "密码必须包含 8-12 个字母或数字字符";
                m_lan_str.m_TrioHotspotSecurity = "安全性";

                m_lan_str.m_TrioSmartPowerTitle = "智能充电";
                m_lan_str.m_TrioSmartPowerAuto = "自动";
                m_lan_str.m_TrioSmartPowerManual = "手动";
                m_lan_str.m_TrioSmartPowerPC = "底座节电";
                m_lan_str.m_TrioSmartPowerPad = "平板节电";
                m_lan_str.m_TrioSmartPowerHelperTitle = "Trio 自动管理 PC 底座与平板的电池电量。";
                // Each helper text places the mode name, a full-width colon and \n before a
                // sentence saying which battery is kept and which is used first.
                m_lan_str.m_TrioSmartPowerHelperPC = "Windows PC底座节电模式：\n保留PC底座的电池电量，优先消耗平板的电池电量。";
                m_lan_str.m_TrioSmartPowerHelperPad = "Android平板节电模式：\n保留平板的电池电量，优先消耗PC底座的电池电量。";

                // The disk-share labels keep the space before the colon in m_TrioDiskFilesharing,
                // as in the English text.
                m_lan_str.m_TrioDiskTitle = "Trio 磁盘共享";
                m_lan_str.m_TrioDiskFilesharing = "文件共享 :";
                m_lan_str.m_TrioDiskTagNone = "无";
                m_lan_str.m_TrioDiskTagAll = "所有磁盘";
                m_lan_str.m_TrioDiskTagDoc = "我的文件";
                m_lan_str.m_TrioDiskTagMus = "我的音乐";
                m_lan_str.m_TrioDiskTagPic = "我的图片";
                m_lan_str.m_TrioDiskTagVid = "我的视频";
                m_lan_str.m_TrioDiskSelecte = "共享Windows所选文件夹至Android平板。";
                m_lan_str.m_TrioDiskNeedConnecte = "(Windows PC 底座与 Android 平板需连接至同一个 Wi-Fi 网络，或 Android 平板需连接 Trio Hotsport)";
                m_lan_str.m_TrioDiskViewFolders = "查看所有共享文件夹";

                m_lan_str.m_TrioWebSyncTitle = "网页共享";
                // The web-share helper keeps the ® sign after the platform name inside the
                // translated sentence.
                m_lan_str.m_TrioWebSyncHelper = "在 Windows® 和 Android 系统上共享上次访问的网址。";
                m_lan_str.m_TrioWebSyncHelper2 = "(仅支持 Windows Internet Explorer 以及 Android 浏览器)";

                m_lan_str.m_TrioToastTitle = "norvero Console 正在启动，";
                m_lan_str.m_TrioToastText = "请稍候…";
            }
            else if (str_ID == "040c")
            {
                //名稱---------
                m_lan_str.m_DisplaySwitch = "d'affichage";
                // This block runs only for "040c", the single code it tests, and fills the fields
                // with French text.
                m_lan_str.m_PressEnter = "Appuyez sur la touche Entrée";

                m_lan_str.m_NotebookMode = "Ordinateur Portable";
                m_lan_str.m_TabletMode = "Tablette";
                m_lan_str.m_MirrorMode = "Miroir";
                m_lan_str.m_DualScreenMode = "Double-écran";
                // The return caption keeps the product name in Latin capitals inside the French
                // phrase, as most branches do.
                m_lan_str.m_BackToBriveriaTaichi = "Retour vers BRIVERIA TAICHI";

                m_lan_str.m_SystemSettings = "Paramètres Système";
                m_lan_str.m_Personal = "Personnel";
                m_lan_str.m_AccountSettings = "Comptes";
                m_lan_str.m_DesktoTaskbar = "Barre des tâches";
                m_lan_str.m_ThemeSettings = "Thèmes";

                m_lan_str.m_Hardware = "Matériel";
                m_lan_str.m_Keyboard = "Clavier";
                m_lan_str.m_Mouse = "Souris";
                m_lan_str.m_Audio = "Audio";
                m_lan_str.m_Display = "Affichage";
                m_lan_str.m_FunctionKeySetting = "Paramètres des touches de fonction";

                m_lan_str.m_Network = "Réseau";
                m_lan_str.m_Internet = "Internet";

                m_lan_str.m_System = "Système";
                // Every statement in a branch writes a different field, so the groups can be
                // reordered or shortened without side effects on other fields.
                m_lan_str.m_TimeAndDate = "Date et heure";
                m_lan_str.m_UninstallTool = "Outil de désinstallation";
                m_lan_str.m_MyComputer = "Ordinateur";

                m_lan_str.m_AirplaneMode = "Mode Avion";
                m_lan_str.m_RotationLock = "Verrouillage d'écran";
                m_lan_str.m_AmbientLight = "Capteur de luminosité ambiante";

                m_lan_str.m_BriveriaCloud = "BRIVERIA Cloud";
                m_lan_str.m_WelcomeToCloudServiceLine2 = "Services sur le Nuage";
                // The first cloud message uses typographic apostrophes and a dash. They are
                // ordinary characters in a C# string and need no escaping.
                m_lan_str.m_CloudMessage1 = "Grâce à BRIVERIA WebStorage, vous pouvez accéder à vos données sur n’importe quel appareil – PC, Mac, téléphone portable ou Pad.";
                m_lan_str.m_CloudMessage2 = "Avec BRIVERIA Live Update, vous pouvez mettre à jour, automatiquement ou manuellement, les applications de certains ordinateurs portables BRIVERIA via Internet.";

                // m_PowerSaving and m_ScenarioPowerSaving carry identical text in this branch.
                // They are still separate fields, so changing one later leaves the other as it is.
                m_lan_str.m_PowerSaving = "Économies d'énergie";
                m_lan_str.m_ScenarioPowerSaving = "Économies d'énergie";

                // ON and OFF stay in English capitals in this branch.
                m_lan_str.m_ON = "ON";
                m_lan_str.m_OFF = "OFF";
                m_lan_str.m_ShowOnDesktop = "Afficher sur le Bureau";
                m_lan_str.m_Game = "Jeux";
                m_lan_str.m_Office = "Bureautique";
                m_lan_str.m_Multimedia = "Multimédia";
                m_lan_str.m_Standby = "Veille";
                // m_day is "jour" and m_days is "jours": a caller choosing by count would use the
                // singular for 1 and the plural for 2 or more.
                m_lan_str.m_day = "jour";
                m_lan_str.m_days = "jours";

                m_lan_str.m_InternetTime = "Heure Internet";
                m_lan_str.m_NotAvailable = "Non disponible";

                m_lan_str.m_AudioWizard = "Assistant audio";

                // The audio mode labels here are bare nouns without a word for "mode" and contain
                // no \n, so each fits on one line.
                m_lan_str.m_MusicMode = "Musique";
                m_lan_str.m_MovieMode = "Films";
                m_lan_str.m_RecordingMode = "Enregistrement audio";
                m_lan_str.m_GamingMode = "Jeu";
                m_lan_str.m_SpeechMode = "Saisie vocale";
                m_lan_str.m_Done = "Terminé";

                m_lan_str.m_Advanced = "Avancé";

                m_lan_str.m_Mail = "Courrier";
                m_lan_str.m_AllApps = "Toutes les Apps";

                m_lan_str.m_QuickToggle = "Basculement Rapide";
                m_lan_str.m_Wireless = "Sans fil";
                m_lan_str.m_RotationFunctionDisableInNBMode = "La rotation d'écran n'est pas prise en charge en mode ordinateur portable";

                m_lan_str.m_SystemInformation = "Informations Système";
                m_lan_str.m_Storage = "Stockage";
                m_lan_str.m_Memory = "Mémoire";
                m_lan_str.m_Used = "Utilisée";
                m_lan_str.m_Cache = "En Cache";
                m_lan_str.m_Available = "Disponible";

                m_lan_str.m_CloseLidAction = "Paramètre de sécurité";

                m_lan_str.m_SeamlessMode = "Basculement ininterrompu";
                m_lan_str.m_PrivacyMode = "Mode Confidentialité";
                m_lan_str.m_NFCSettings = "Paramètres NFC";

                m_lan_str.m_CustomerService = "Services Client";
                // The welcome heading is split so that Service1 ends with the article and Service2
                // holds the service name; read in order, they form one phrase.
                m_lan_str.m_WelcomeToTaichiService1 = "Bienvenue sur le";
                m_lan_str.m_WelcomeToTaichiService2 = "Service BRIVERIA Taichi";
                m_lan_str.m_TaichiServiceDescription1 = "Où que vous soyez, BRIVERIA vous Accompagne.";
                m_lan_str.m_TaichiServiceDescription2 = "Visitez le site ";
                m_lan_str.m_TaichiServiceDescription3 = "http://support.vendor.example/vip ";
                // Description4 is one long sentence with no \n. It follows the link in
                // Description3 and covers the exclusive services and the warranty terms.
                m_lan_str.m_TaichiServiceDescription4 = "pour obtenir la liste complète des services exclusifs aux clients de l'BRIVERIA Taichi. Consultez votre carte de garantie pour plus de détails sur les terms et les conditions d'utilisation.";
                m_lan_str.m_CallBRIVERIA = "Appeler BRIVERIA";
                m_lan_str.m_BriveriaCallCenterWebsite = "Sites Web de support BRIVERIA";
                m_lan_str.m_SearchFromFAQ = "Recherche de FAQ";
                m_lan_str.m_BriveriaFAQWebsite = "Site FAQ d'BRIVERIA";
                m_lan_str.m_Tutorial = "Tutoriel";

                m_lan_str.m_WindowsDesktop1 = "Bureau";
                m_lan_str.m_WindowsDesktop2 = "Windows";

                // The power caption also puts "Options" on the first line and the rest of the
                // phrase on the second.
                m_lan_str.m_PowerOptionLine1 = "Options";
                m_lan_str.m_PowerOptionLine2 = "d'alimentation";
                m_lan_str.m_Sleep = "Veille";
                // m_Restart is assigned before m_Hibernate here, unlike in other branches. Each
                // line sets a different field, so the order has no effect.
                m_lan_str.m_Restart = "Redémarrer";
                m_lan_str.m_Hibernate = "Mettre en Veille Prolongée";
                m_lan_str.m_ShutDown = "Arrêter";

                // The tutorial titles are single verbs meaning disable and enable, each paired
                // with a content string that describes what the closed lid does.
                m_lan_str.m_CloselidTutorialTitleSeamless = "Désactiver";
                m_lan_str.m_CloselidTutorialSeamlessContent = "Affiche le contenu sur la tablette lors de la fermeture du capot.";

                m_lan_str.m_CloselidTutorialTitlePrivacy = "Activer";
                m_lan_str.m_CloselidTutorialPrivacyContent = "Affiche l’écran de connexion lors de la fermeture du capot.";

                // The Fn-key explanation is translated here, and the two option captions after it
                // are short French phrases.
                m_lan_str.m_FnkeyContent = "Sous ce mode, vous pouvez utiliser les touches F1 à F12 sans avoir à appuyer sur la touche Fn.";
                m_lan_str.m_FunctionFirst = "Touches de fonction uniquement";
                m_lan_str.m_FnkeyFirst = "Touche Fn";

                m_lan_str.m_RotateDisableErrorMessage = "La rotation d'écran est désactivée en mode Ordinateur portable.";

                //--天氣
                m_lan_str.Cloudy = "Nuageux";
                // The same twenty-five weather fields, in French phrases of one to eight words.
                m_lan_str.Dreary = "Couche nuageuse";
                m_lan_str.Flurries = "Bourrasques";
                m_lan_str.Fog = "Brouillard";
                m_lan_str.Freezingrain = "Pluie verglaçante";
                m_lan_str.Hazysunshine = "Soleil voilé";
                m_lan_str.Hail = "Grêle";
                m_lan_str.Intermittentclouds = "Partiellement ensoleillé";
                m_lan_str.Mostlycloudy = "Généralement nuageux";
                m_lan_str.Mostlycloudywithflurries = "Nuageux avec des rafales";
                m_lan_str.Mostlycloudywithshowers = "Nuageux avec pluie";
                m_lan_str.Mostlycloudywithsnow = "Partiellement nuageux avec de la neige";
                m_lan_str.Mostlysunny = "Généralement ensoleillé";
                m_lan_str.Partlysunny = "Nuageux";
                m_lan_str.Partlysunnywithflurries = "Partiellement ensoleillé avec des rafales";
                m_lan_str.Partlysunnywithshowers = "Partiellement ensoleillé avec de la pluie";
                m_lan_str.Partlysunnywiththundershowers = "Partiellement ensoleillé avec des averses orageuses";
                m_lan_str.Rain = "Pluie";
                m_lan_str.Rainandsnowmixed = "Grésil";
                m_lan_str.Showers = "Averses";
                m_lan_str.Sleet = "Neige fondue";
                m_lan_str.Snow = "Neige";
                m_lan_str.Sunny = "Ensoleillé";
                m_lan_str.Thunderstorms = "Orages";
                m_lan_str.Windy = "Vent";

                //weekday
                m_lan_str.Monday = "Lundi";
                m_lan_str.Tuesday = "Mardi";
                m_lan_str.Wednesday = "Mercredi";
                m_lan_str.Thursday = "Jeudi";
                m_lan_str.Friday = "Vendredi";
                m_lan_str.Saturday = "Samedi";
                m_lan_str.Sunday = "Dimanche";

                //month
                m_lan_str.January = "Janvier";
                m_lan_str.February = "Février";
                m_lan_str.March = "Mars";
                m_lan_str.April = "Avril";
                m_lan_str.May = "Mai";
                m_lan_str.June = "Juin";
                m_lan_str.July = "Juillet";
                m_lan_str.August = "Aout";
                m_lan_str.September = "Septembre";
                m_lan_str.October = "Octobre";
                m_lan_str.Novenmber = "Novembre";
                m_lan_str.December = "Décembre";


                //Trio
                m_lan_str.m_TrioGeneral_OK = "OK";
                // The cancel caption is in title case here while the English one is in capitals;
                // captions are shown exactly as stored.
                m_lan_str.m_TrioGeneral_CANCEL = "Annuler";
                m_lan_str.m_TrioGeneral_connected = "Connecté";
                m_lan_str.m_TrioGeneral_initializing = "Connexion en cours...";
                m_lan_str.m_TrioGeneral_disconnect = "Déconnecté";
                // The missing-item suffix keeps the French space before the exclamation mark. It
                // still starts after the subject, so the item name goes in front.
                m_lan_str.m_TrioGeneral_MessageBoxExist = "n'existe pas !";
                m_lan_str.m_TrioGeneral_MessageBoxAdmin = "Le partage de disque Trio requiert un compte administrateur !";
                
                m_lan_str.m_TrioHotspotTitle = "Trio Hotspot";
                m_lan_str.m_TrioHotspotEstablishes = "Permet d'établir un point d'accès Internet Wi-Fi.";
                m_lan_str.m_TrioHotspotSSID = "SSID";
                m_lan_str.m_TrioHotspotPassword = "Mot de passe";
                m_lan_str.m_TrioHotspotssidIn = "Entrez le SSID";
                m_lan_str.m_TrioHotspotPasswordIn = "Entrez le mot de passe";
                // The password prompt gives the 8-12 range as "8 à 12" and the message as "entre 8
                // et 12", both written as digits.
                m_lan_str.m_TrioHotspotPasswordIn8to12 = "8 à 12 caractères alphanumériques";
                m_lan_str.m_TrioHotspotPasswordIn8to12TextBox = "Le mot de passe doit contenir entre 8 et 12 caractères alphanumériques";
                m_lan_str.m_TrioHotspotSecurity = "Sécurité";

                m_lan_str.m_TrioSmartPowerTitle = "Chargement intelligent";
                m_lan_str.m_TrioSmartPowerAuto = "Auto";
                m_lan_str.m_TrioSmartPowerManual = "Manuel";
                m_lan_str.m_TrioSmartPowerPC = "Économies d'énergie de la station PC";
                m_lan_str.m_TrioSmartPowerPad = "Économies d'énergie de la tablette";
                // The smart-power helper title and both helper texts add the ® sign after the
                // platform names. Each helper joins the mode name to its explanation with a
                // full-width colon and \n.
                m_lan_str.m_TrioSmartPowerHelperTitle = "Trio gère automatiquement la batterie de la station PC Windows® et de la tablette Android®.";
                m_lan_str.m_TrioSmartPowerHelperPC = "Mode d'économies d'énergie de la station PC Windows®：\nconsomme l'énergie de la batterie contenue dans la tablette pour préserver celle de la station PC .";
                m_lan_str.m_TrioSmartPowerHelperPad = "Mode d'économies d'énergie de la tablette Android®：\nconsomme l'énergie de la batterie contenue dans la station PC pour préserver celle de la tablette.";

                m_lan_str.m_TrioDiskTitle = "Partage de disque Trio";
                m_lan_str.m_TrioDiskFilesharing = "Partage de fichiers :";
                m_lan_str.m_TrioDiskTagNone = "Aucun";
                m_lan_str.m_TrioDiskTagAll = "Tous les disques";
                m_lan_str.m_TrioDiskTagDoc = "Mes documents";
                m_lan_str.m_TrioDiskTagMus = "Ma musique";
                m_lan_str.m_TrioDiskTagPic = "Mes images";
                m_lan_str.m_TrioDiskTagVid = "Mes vidéos";
                m_lan_str.m_TrioDiskSelecte = "Permet de partager des dossiers entre Windows® et Android®.";
                // m_TrioDiskNeedConnecte is a two-sentence paragraph with no \n, noticeably longer
                // than the Chinese notes.
                m_lan_str.m_TrioDiskNeedConnecte = "Assurez-vous que la station PC et la tablette sont connectées au même réseau sans fil. Si aucune connexion Wi-Fi n'est disponible, vous pouvez ouvrir l'application Trio Hotspot pour partager des dossiers avec Windows® depuis le système Android®.";
                m_lan_str.m_TrioDiskViewFolders = "Afficher tout";

                m_lan_str.m_TrioWebSyncTitle = "Partage de page Internet";
                m_lan_str.m_TrioWebSyncHelper = "Partagez le dernier site Internet visité sur Windows® et Android®.";
                m_lan_str.m_TrioWebSyncHelper2 = "(Uniquement compatible avec Windows® Internet Explorer et le navigateur Android®)";

                // Here the toast title is a complete sentence ending in a full stop, and
                // m_TrioToastText is a separate request, so shown together they read as two
                // sentences.
                m_lan_str.m_TrioToastTitle = "BRIVERIA Console est en cours d'initialisation.";
                m_lan_str.m_TrioToastText = "Veuillez patienter…";

            }
            //NOTEBOOK_GERMAN
            else if (str_ID == "0407")
            {
                //名稱--------- 
                m_lan_str.m_DisplaySwitch = "Anzeigeschalter";
                // This block runs only for "0407", listed in the table above as German, the single
                // code it tests.
                m_lan_str.m_PressEnter = "Enter drücken";

                m_lan_str.m_NotebookMode = "Notebook-Modus";
                m_lan_str.m_TabletMode = "Tablet-Modus";
                m_lan_str.m_MirrorMode = "Spiegelmodus";
                m_lan_str.m_DualScreenMode = "Dual-Screen-Modus";
                // The return caption again keeps the product name in Latin capitals inside the
                // translated phrase.
                m_lan_str.m_BackToBriveriaTaichi = "Zurück zu BRIVERIA TAICHI";

                m_lan_str.m_SystemSettings = "Systemeinstellungen";
                m_lan_str.m_Personal = "Persönlich";
                m_lan_str.m_AccountSettings = "Kontoeinstellungen";
                m_lan_str.m_DesktoTaskbar = "Desktop-Taskleiste";
                m_lan_str.m_ThemeSettings = "Themeneinstellungen";

                m_lan_str.m_Hardware = "Hardware";
                m_lan_str.m_Keyboard = "Tastatur";
                m_lan_str.m_Mouse = "Maus";
                m_lan_str.m_Audio = "Audio";
                m_lan_str.m_Display = "Anzeige";
                m_lan_str.m_FunctionKeySetting = "Funktionstasteneinstellung";

                m_lan_str.m_Network = "Netzwerk";
                m_lan_str.m_Internet = "Internet";

                m_lan_str.m_System = "Systemeinstellungen";
                // The settings and system captions are long German compound nouns in single
                // strings, without \n, so their width depends on the containing control.
                m_lan_str.m_BackupRecovery = "Sicherungswiederherstellung";
                m_lan_str.m_TimeAndDate = "Datum & Uhrzeit";
                m_lan_str.m_UninstallTool = "Deinstallationswerkzeug";
                m_lan_str.m_MyComputer = "Mein Computer";

                m_lan_str.m_AirplaneMode = "Flugzeugmodus";
                m_lan_str.m_RotationLock = "Rotationssperre";
                m_lan_str.m_AmbientLight = "Umgebungslicht";

                m_lan_str.m_BriveriaCloud = "Willkommen bei den Cloud-Services";
                m_lan_str.m_WelcomeToCloudServiceLine2 = "Cloud-Service";
                // The cloud messages are full German sentences, each a single string without \n.
                m_lan_str.m_CloudMessage1 = "Mit BRIVERIA WebStorage können Sie an jedem Gerät, PC, Mac, Mobilgerät oder Pad auf Ihre Daten zugreifen.";
                m_lan_str.m_CloudMessage2 = "Mit BRIVERIA Live Update können Sie manuell oder automatisch die Anwendungen auf bestimmten BRIVERIA-Notebooks via Internet aktualisieren.";

                m_lan_str.m_PowerSaving = "Energiesparen";
                m_lan_str.m_ScenarioPowerSaving = "Energiesparszenario";

                // ON and OFF are translated into German short forms instead of staying in English
                // capitals.
                m_lan_str.m_ON = "Ein";
                m_lan_str.m_OFF = "Aus";
                m_lan_str.m_ShowOnDesktop = "Auf dem Desktop anzeigen";
                m_lan_str.m_Game = "Spiel";
                m_lan_str.m_Office = "Office";
                m_lan_str.m_Multimedia = "Multimedia";
                m_lan_str.m_Standby = "Bereitschaft";
                // m_day is "Tag" and m_days is "Tage", giving distinct singular and plural forms.
                m_lan_str.m_day = "Tag";
                m_lan_str.m_days = "Tage";

                m_lan_str.m_InternetTime = "Internetzeit";
                m_lan_str.m_NotAvailable = "Nicht verfügbar";

                m_lan_str.m_AudioWizard = "Audioassistent";

                // m_CloseLidAction is assigned among the audio labels here instead of next to the
                // lid options. Order inside a branch has no effect, since each statement writes a
                // different field.
                m_lan_str.m_CloseLidAction = "Aktion beim Schließen des Deckels";
                // Each audio label has \n inside the compound word, so "Musik\nmodus" shows
                // "Musik" on one line and "modus" on the next. Without the \n it would be one long
                // word.
                m_lan_str.m_MusicMode = "Musik\nmodus";
                m_lan_str.m_MovieMode = "Film\nmodus";
                m_lan_str.m_RecordingMode = "Aufnahme\nmodus";
                m_lan_str.m_GamingMode = "Spiel\nmodus";
                m_lan_str.m_SpeechMode = "Sprach\nmodus";
                m_lan_str.m_Done = "Fertig";

                m_lan_str.m_Advanced = "Erweitert";

                m_lan_str.m_Mail = "Mail";
                m_lan_str.m_AllApps = "Alle Apps";

                m_lan_str.m_QuickToggle = "Schnelles Umschalten";
                m_lan_str.m_Wireless = "WLAN";
                m_lan_str.m_RotationFunctionDisableInNBMode = "Im Notebook-Modus ist die Rotationsfunktion deaktiviert";

                m_lan_str.m_SystemInformation = "Systeminformation";
                // m_Storage and m_Memory get the same word here. They stay separate fields, so
                // callers still pick by field, not by text.
                m_lan_str.m_Storage = "Speicher";
                m_lan_str.m_Memory = "Speicher";
                m_lan_str.m_Used = "Verwendet";
                m_lan_str.m_Cache = "Cache";
                m_lan_str.m_Available = "Verfügbar";

                m_lan_str.m_SeamlessMode = "Nahtlos-Modus";
                m_lan_str.m_PrivacyMode = "Privater Modus";
                m_lan_str.m_NFCSettings = "NFC-Einstellungen";

                m_lan_str.m_CustomerService = "Kundendienst";
                m_lan_str.m_WelcomeToTaichiService1 = "Willkommen beim";
                m_lan_str.m_WelcomeToTaichiService2 = "Taichi Service";
                // Description1 is a sentence joined by a dash. Description2 is a short lead-in
                // ending in a space, so the link in Description3 follows it directly.
                m_lan_str.m_TaichiServiceDescription1 = "Wo immer Sie auch sind – BRIVERIA begleitet Sie.";
                m_lan_str.m_TaichiServiceDescription2 = "Unter ";
                m_lan_str.m_TaichiServiceDescription3 = "http://support.vendor.example/vip ";
                // Description4 starts after the link and uses \n to put the note on usage and
                // terms on its own line.
                m_lan_str.m_TaichiServiceDescription4 = "erfahren Sie alles über die exklusiven BRIVERIA TAICHI-Services. \nHinweise zur Nutzung und zu Nutzungsbedingungen finden Sie auf der Garantiekarte.";
                m_lan_str.m_CallBRIVERIA = "BRIVERIA anrufen";
                m_lan_str.m_BriveriaCallCenterWebsite = "BRIVERIA-Callcenter-Internetseite";
                m_lan_str.m_SearchFromFAQ = "Nach Antworten suchen";
                m_lan_str.m_BriveriaFAQWebsite = "BRIVERIA-FAQ-Internetseite";
                m_lan_str.m_Tutorial = "Anleitung";

                m_lan_str.m_WindowsDesktop1 = "Windows";
                m_lan_str.m_WindowsDesktop2 = "Desktop";

                // The whole power caption is in m_PowerOptionLine1, and m_PowerOptionLine2 is set
                // empty, so the first line carries the caption alone.
                m_lan_str.m_PowerOptionLine1 = "Energieoptionen";
                m_lan_str.m_PowerOptionLine2 = "";
                m_lan_str.m_Sleep = "Energie sparen";
                m_lan_str.m_Hibernate = "Ruhezustand";
                m_lan_str.m_Restart = "Neu starten";
                m_lan_str.m_ShutDown = "Herunterfahren";

                // The tutorial titles name the seamless switching mode and the private mode. The
                // privacy content describes the tablet showing a locked screen when the lid is
                // closed.
                m_lan_str.m_CloselidTutorialTitleSeamless = "Nahtloser Umschaltmodus";
                m_lan_str.m_CloselidTutorialSeamlessContent = "Der Tablet-Bildschirm wird automatisch eingeschaltet, wenn der Deckel geschlossen wird.";

                m_lan_str.m_CloselidTutorialTitlePrivacy = "Privater Modus";
                m_lan_str.m_CloselidTutorialPrivacyContent = "Das Tablet-Bildschirm zeigt den gesperrten Bildschirm, wenn der Deckel geschlossen ist.";


                m_lan_str.m_FnkeyContent = "In reverse mode, you can easily switch the BRIVERIA defined F1~F12 function directly by pressing F1~F12 without  Fn key.";
                m_lan_str.m_FunctionFirst = "Function key only";
                m_lan_str.m_FnkeyFirst = "Fn key first";

                m_lan_str.m_RotateDisableErrorMessage = "Rotation setting is disabled in Notebook mode.";


                //--天氣
                m_lan_str.Cloudy = "Bewölkt";
                // The same twenty-five weather fields, in German phrases; several combine a sky
                // state with precipitation using "mit" or "bei".
                m_lan_str.Dreary = "Bedeckt";
                m_lan_str.Flurries = "Leichter Schneefall";
                m_lan_str.Fog = "Nebel";
                m_lan_str.Freezingrain = "Überfrierende Nässe";
                m_lan_str.Hazysunshine = "Heiter bis wolkig";
                m_lan_str.Hail = "Hagel";
                m_lan_str.Intermittentclouds = "Meist heiter";
                m_lan_str.Mostlycloudy = "Stark bewölkt";
                m_lan_str.Mostlycloudywithflurries = "Stark bewölkt bei leichtem Schneefall";
                m_lan_str.Mostlycloudywithshowers = "Stark bewölkt mit Schauern";
                m_lan_str.Mostlycloudywithsnow = "Stark bewölkt mit Schneefall";
                m_lan_str.Mostlysunny = "Größtenteils sonnig";
                m_lan_str.Partlysunny = "Heiter bis wolkig";
                m_lan_str.Partlysunnywithflurries = "Meist heiter bei leichtem Schneefall";
                m_lan_str.Partlysunnywithshowers = "Heiter bis wolkig mit Schauern";
                m_lan_str.Partlysunnywiththundershowers = "Heiter bis wolkig mit Gewittern";
                m_lan_str.Rain = "Regen";
                m_lan_str.Rainandsnowmixed = "Regen mit Schneefall";
                m_lan_str.Showers = "Schauer";
                m_lan_str.Sleet = "Graupelschauer";
                m_lan_str.Snow = "Schnee";
                m_lan_str.Sunny = "Sonnig";
                m_lan_str.Thunderstorms = "Gewitter";
                m_lan_str.Windy = "Windig";

                //weekday
                m_lan_str.Monday = "Montag";
                m_lan_str.Tuesday = "Dienstag";
                m_lan_str.Wednesday = "Mittwoch";
                m_lan_str.Thursday = "Donnerstag";
                m_lan_str.Friday = "Freitag";
                m_lan_str.Saturday = "Samstag";
                m_lan_str.Sunday = "Sonntag";

                //month
                m_lan_str.January = "Januar";
                m_lan_str.February = "Februar";
                m_lan_str.March = "März";
                m_lan_str.April = "April";
                m_lan_str.May = "Mai";
                m_lan_str.June = "Juni";
                m_lan_str.July = "Juli";
                m_lan_str.August = "August";
                m_lan_str.September = "September";
                m_lan_str.October = "Oktober";
                m_lan_str.Novenmber = "November";
                m_lan_str.December = "Dezember";


                //Trio
                m_lan_str.m_TrioGeneral_OK = "OK";
                // The cancel caption is in title case, and the OK caption stays "OK".
                m_lan_str.m_TrioGeneral_CANCEL = "Abbrechen";
                m_lan_str.m_TrioGeneral_connected = "verbunden";
                m_lan_str.m_TrioGeneral_initializing = "Verbinden...";
                m_lan_str.m_TrioGeneral_disconnect = "Getrennt";
                // The missing-item suffix starts after the subject and has no leading space, so
                // the caller supplies both the item name and the space before it.
                m_lan_str.m_TrioGeneral_MessageBoxExist = "existiert nicht!";
                m_lan_str.m_TrioGeneral_MessageBoxAdmin = "Trio-Datenträgerfreigabe erfordert Administratorrechte!";

                m_lan_str.m_TrioHotspotTitle = "Trio-Hotspot";
                m_lan_str.m_TrioHotspotEstablishes = "Etabliert einen WLAN-Internet-Hotspot.";
                m_lan_str.m_TrioHotspotSSID = "Netzwerk-SSID";
                m_lan_str.m_TrioHotspotPassword = "Kennwort";
                m_lan_str.m_TrioHotspotssidIn = "SSID eingeben";
                m_lan_str.m_TrioHotspotPasswordIn = "Kennwort eingeben";
                // The password prompt and the message both state the 8-12 range in digits; no
                // validation happens in this class.
                m_lan_str.m_TrioHotspotPasswordIn8to12 = "8-12 alphanumerische Zeichen eingeben";
                m_lan_str.m_TrioHotspotPasswordIn8to12TextBox = "Das Kennwort muss 8-12 alphanumerische Zeichen enthalten";
                m_lan_str.m_TrioHotspotSecurity = "Sicherheit";

                m_lan_str.m_TrioSmartPowerTitle = "Intelligentes Aufladen";
                m_lan_str.m_TrioSmartPowerAuto = "Auto";
                m_lan_str.m_TrioSmartPowerManual = "Manuell";
                m_lan_str.m_TrioSmartPowerPC = "PC-Station-Energiesparen";
                m_lan_str.m_TrioSmartPowerPad = "Tablet-PC-Energiesparen";
                m_lan_str.m_TrioSmartPowerHelperTitle = "Trio verwaltet die Akkunutzung von Windows-PC-Station und Android-Tablet automatisch.";
                // Each smart-power helper places the mode name, a full-width colon and \n before
                // the explanation of which battery is conserved.
                m_lan_str.m_TrioSmartPowerHelperPC = "Windows®-PC-Station-Energiesparmodus：\nDer Akku der PC-Station wird geschont, der Tablet-Akku zuerst aufgebraucht.";
                m_lan_str.m_TrioSmartPowerHelperPad = "Android-Tablet-Energiesparmodus：\nDer Akku des Tablets wird geschont, der PC-Station-Akku zuerst aufgebraucht.";

                m_lan_str.m_TrioDiskTitle = "Trio-Datenträgerfreigabe";
                m_lan_str.m_TrioDiskFilesharing = "Dateifreigabe :";
                m_lan_str.m_TrioDiskTagNone = "Ohne";
                m_lan_str.m_TrioDiskTagAll = "Alle Datenträger";
                m_lan_str.m_TrioDiskTagDoc = "Meine Dokumente";
                m_lan_str.m_TrioDiskTagMus = "Meine Musik";
                m_lan_str.m_TrioDiskTagPic = "Meine Bilder";
                m_lan_str.m_TrioDiskTagVid = "Meine Videos";
                m_lan_str.m_TrioDiskSelecte = "Nutzen Sie ausgewählte Ordner auf Windows®- und Android-Plattformen.";
                // m_TrioDiskNeedConnecte is one of the longest strings in the class: two long
                // sentences with no \n.
                m_lan_str.m_TrioDiskNeedConnecte = "Bei der Windows®-Ordnerfreigabe für Android-Geräte achten Sie darauf, dass sich PC-Station und Tablet-PC im selben Netzwerk befinden. Falls keine WLAN-Verbindung zur Verfügung steht, können Sie Trio Hotspot starten und damit Android-Ordner für die Windows®-Plattform freigegeben.";
                m_lan_str.m_TrioDiskViewFolders = "Alle Freigabeordner ansehen";

                m_lan_str.m_TrioWebSyncTitle = "Webseitenfreigabe";
                m_lan_str.m_TrioWebSyncHelper = "Die zuletzt besuchte Seite unter Windows® und Android teilen.";
                m_lan_str.m_TrioWebSyncHelper2 = "(Lediglich Windows® Internet Explorer und Android-Browser werden unterstützt.)";

                // The toast title ends with a comma, and the lowercase start of m_TrioToastText
                // continues the same sentence.
                m_lan_str.m_TrioToastTitle = "BRIVERIA Console wird initialisiert,";
                m_lan_str.m_TrioToastText = "bitte warten...";
            }
            //NOTEBOOK_SPANISH
            else if (str_ID == "0c0a")
            {
                //名稱---------
                m_lan_str.m_DisplaySwitch = "Cambio de Pantalla";
                // This block runs only for "0c0a", listed in the table as Spanish. Only the
                // constructor's lowercase hex formatting lets that code match, since "0C0A" would
                // not.
                m_lan_str.m_PressEnter = "Pulse Entrar";

                m_lan_str.m_NotebookMode = "Modo Equipo Portátil";
                m_lan_str.m_TabletMode = "Modo Tableta";
                m_lan_str.m_MirrorMode = "Modo Simetría";
                m_lan_str.m_DualScreenMode = "Modo Pantalla Dual";
                m_lan_str.m_BackToBriveriaTaichi = "Volver a BRIVERIA TAICHI";

                m_lan_str.m_SystemSettings = "Configuración del Sistema";
                m_lan_str.m_Personal = "Personal";
                m_lan_str.m_AccountSettings = "Configuración de la cuenta";
                m_lan_str.m_DesktoTaskbar = "Barra de tareas de escritorio";
                m_lan_str.m_ThemeSettings = "Configuración de tema";

                m_lan_str.m_Hardware = "Hardware";
                m_lan_str.m_Keyboard = "Teclado";
                m_lan_str.m_Mouse = "Ratón";
                m_lan_str.m_Audio = "Audio";
                m_lan_str.m_Display = "Pantalla";
                m_lan_str.m_FunctionKeySetting = "Configuración de teclas de función";

                m_lan_str.m_Network = "Red";
                m_lan_str.m_Internet = "Internet";

                m_lan_str.m_System = "Sistema";
                m_lan_str.m_BackupRecovery = "Recuperación de copia de seguridad";
                m_lan_str.m_TimeAndDate = "Hora y fecha";
                m_lan_str.m_UninstallTool = "Herramienta de desinstalación";
                m_lan_str.m_MyComputer = "Mi PC";

                m_lan_str.m_AirplaneMode = "Modo Avión";
                m_lan_str.m_RotationLock = "Bloqueo de giro";
                m_lan_str.m_AmbientLight = "Luz ambiental";

                m_lan_str.m_BriveriaCloud = "BRIVERIA Cloud";
                // This branch writes only Line2 of the cloud heading, and Line2 holds the whole
                // welcome phrase.
                m_lan_str.m_WelcomeToCloudServiceLine2 = "Bienvenido a los servicios de la nube";
                // The first cloud message is a single sentence that lists the devices inline, with
                // no \n.
                m_lan_str.m_CloudMessage1 = "Con BRIVERIA WebStorage puede acceder a todos sus datos en cualquier dispositivo, PC, Mac, móvil o tableta.";
                m_lan_str.m_CloudMessage2 = "Con BRIVERIA Live Update, puede actualizar manual o automáticamente las aplicaciones en modelos de equipos portátiles de BRIVERIA específicos a través de Internet.";

                m_lan_str.m_PowerSaving = "Ahorro de energía";
                m_lan_str.m_ScenarioPowerSaving = "Escenario de ahorro de energía";

                m_lan_str.m_ON = "ON";
                m_lan_str.m_OFF = "OFF";
                m_lan_str.m_ShowOnDesktop = "Mostrar en el escritorio";
                m_lan_str.m_Game = "Juego";
                m_lan_str.m_Office = "Oficina";
                m_lan_str.m_Multimedia = "Multimedia";
                m_lan_str.m_Standby = "Espera";
                // m_day is "día" and m_days is "días", giving distinct singular and plural forms.
                m_lan_str.m_day = "día";
                m_lan_str.m_days = "días";

                m_lan_str.m_InternetTime = "Hora de Internet";
                m_lan_str.m_NotAvailable = "No disponible";

                m_lan_str.m_AudioWizard = "Asistente para audio";

                // Each audio label puts "Modo" on the first line and the mode's noun after the \n
                // on the second.
                m_lan_str.m_MusicMode = "Modo\nMúsica";
                m_lan_str.m_MovieMode = "Modo\nPelícula";
                m_lan_str.m_RecordingMode = "Modo\nGrabación";
                m_lan_str.m_GamingMode = "Modo\nJuegos";
                m_lan_str.m_SpeechMode = "Modo\nConversación";
                m_lan_str.m_Done = "Hecho";

                m_lan_str.m_Advanced = "Avanzado";

                m_lan_str.m_Mail = "Correo";
                m_lan_str.m_AllApps = "All Apps";

                m_lan_str.m_QuickToggle = "Cambio rápido";
                m_lan_str.m_Wireless = "Inalámbrico";
                m_lan_str.m_RotationFunctionDisableInNBMode = "La función de rotación permanece deshabilitada en el modo Bloc de notas.";

                m_lan_str.m_SystemInformation = "Información del Sistema";
                m_lan_str.m_Storage = "Almacenamiento";
                m_lan_str.m_Memory = "Memoria";
                m_lan_str.m_Used = "Usada";
                m_lan_str.m_Cache = "Caché";
                m_lan_str.m_Available = "Disponible";

                m_lan_str.m_CloseLidAction = "Acción Cerrar tapa";

                m_lan_str.m_SeamlessMode = "Modo Homogéneo";
                m_lan_str.m_PrivacyMode = "Modo de Privacidad";
                m_lan_str.m_NFCSettings = "Configuración NFC";

                m_lan_str.m_CustomerService = "Servicios de Atención al Cliente";
                // The welcome heading splits into "Bienvenido al" and "servicio Taichi", which
                // read as one phrase when stacked.
                m_lan_str.m_WelcomeToTaichiService1 = "Bienvenido al";
                m_lan_str.m_WelcomeToTaichiService2 = "servicio Taichi";
                // Description1 packs a numbered list into one string: each item starts after a \n,
                // and a final \n puts the closing sentence on its own line. The items are plain
                // text, so renumbering means editing the string.
                m_lan_str.m_TaichiServiceDescription1 = "exclusivo de BRIVERIA TAICHI \n(1) Regalo al recoger o devolver el producto. \n(2) Línea directa prioritaria de servicio de atención al cliente \n(3) 20% de descuento en todas las cuotas de servicio \nAllá donde vaya, BRIVERIA siempre estará con usted.";
                // Description2 ends with two spaces before the link field rather than one.
                m_lan_str.m_TaichiServiceDescription2 = "Consulte el sitio Web  ";
                m_lan_str.m_TaichiServiceDescription3 = "http://support.vendor.example/vip ";
                // Description4 uses \n to move the warranty note to a second line after the
                // sentence about exclusive services.
                m_lan_str.m_TaichiServiceDescription4 = "para conocer todos los servicios exclusivos de BRIVERIA TAICHI. \nPara conocer la información estándar y las condiciones, consulte la tarjeta de garantía.";
                m_lan_str.m_CallBRIVERIA = "Llamar a BRIVERIA";
                m_lan_str.m_BriveriaCallCenterWebsite = "Sitio Web del centro de llamadas de BRIVERIA";
                m_lan_str.m_SearchFromFAQ = "Buscar Respuestas";
                m_lan_str.m_BriveriaFAQWebsite = "Sitio Web de P+F de BRIVERIA";
                m_lan_str.m_Tutorial = "Tutorial";

                // The desktop caption follows Spanish word order: "Escritorio" on the first line
                // and "de Windows" on the second.
                m_lan_str.m_WindowsDesktop1 = "Escritorio";
                m_lan_str.m_WindowsDesktop2 = "de Windows";

                // The power caption splits as "Opciones" over "de Energía".
                m_lan_str.m_PowerOptionLine1 = "Opciones";
                m_lan_str.m_PowerOptionLine2 = "de Energía";
                m_lan_str.m_Sleep = "Suspender";
                m_lan_str.m_Hibernate = "Hibernar";
                m_lan_str.m_Restart = "Reiniciar";
                m_lan_str.m_ShutDown = "Apagar";

                // The tutorial titles name the switching mode and the privacy mode, and the
                // content strings describe what each shows on the tablet.
                m_lan_str.m_CloselidTutorialTitleSeamless = "Modo de conmutación perfecto";
                m_lan_str.m_CloselidTutorialSeamlessContent = "Cuando la tapa está cerrada, mostrar contenido en su Tablet PC.";

                m_lan_str.m_CloselidTutorialTitlePrivacy = "Modo de privacidad";
                m_lan_str.m_CloselidTutorialPrivacyContent = "Cuando la tapa está cerrada, mostrar pantalla de inicio de sesión en su Tablet PC.";


                m_lan_str.m_FnkeyContent = "In reverse mode, you can easily switch the BRIVERIA defined F1~F12 function directly by pressing F1~F12 without  Fn key.";
                m_lan_str.m_FunctionFirst = "Function key only";
                m_lan_str.m_FnkeyFirst = "Fn key first";

                m_lan_str.m_RotateDisableErrorMessage = "Rotation setting is disabled in Notebook mode.";



                //--天氣
                m_lan_str.Cloudy = "Nublado";
                // The same twenty-five weather fields, as Spanish phrases.
                m_lan_str.Dreary = "Cubierto";
                m_lan_str.Flurries = "Nieve ligera";
                m_lan_str.Fog = "Niebla";
                m_lan_str.Freezingrain = "Lluvia gélida";
                m_lan_str.Hazysunshine = "Nubes y claros";
                m_lan_str.Hail = "Granizo";
                m_lan_str.Intermittentclouds = "Mayoritariamente despejado";
                m_lan_str.Mostlycloudy = "Mayoritariamente nublado";
                m_lan_str.Mostlycloudywithflurries = "Mayoritariamente nublado con nieve ligera";
                m_lan_str.Mostlycloudywithshowers = "Mayoritariamente nublado con chubascos";
                m_lan_str.Mostlycloudywithsnow = "Mayoritariamente nublado con nieve";
                m_lan_str.Mostlysunny = "Mayoritariamente soleado";
                m_lan_str.Partlysunny = "Parcialmente soleado";
                m_lan_str.Partlysunnywithflurries = "Mayoritariamente nublado con nieve ligera";
                m_lan_str.Partlysunnywithshowers = "Parcialmente soleado con chubascos";
                m_lan_str.Partlysunnywiththundershowers = "Parcialmente soleado con chubascos";
                m_lan_str.Rain = "Lluvia";
                m_lan_str.Rainandsnowmixed = "Lluvia con nieve";
                m_lan_str.Showers = "Chubascos";
                m_lan_str.Sleet = "Aguanieve";
                m_lan_str.Snow = "Nieve";
                m_lan_str.Sunny = "Soleado";
                m_lan_str.Thunderstorms = "Tormentas";
                m_lan_str.Windy = "Ventoso";


                //weekday
                m_lan_str.Monday = "Lunes";
                m_lan_str.Tuesday = "Martes";
                m_lan_str.Wednesday = "Miércoles";
                m_lan_str.Thursday = "Jueves";
                m_lan_str.Friday = "Viernes";
                m_lan_str.Saturday = "Sábado";
                m_lan_str.Sunday = "Domingo";

                //month
                m_lan_str.January = "Enero";
                m_lan_str.February = "Febrero";
                m_lan_str.March = "Marzo";
                m_lan_str.April = "Abril";
                m_lan_str.May = "Mayo";
                m_lan_str.June = "Junio";
                m_lan_str.July = "Julio";
                m_lan_str.August = "Agosto";
                m_lan_str.September = "Septiembre";
                m_lan_str.October = "Octubre";
                m_lan_str.Novenmber = "De noviembre";
                m_lan_str.December = "Diciembre";

                //Trio
                m_lan_str.m_TrioGeneral_OK = "ACEPTAR";
                // OK and CANCEL are both in capitals here, with OK translated as well.
                m_lan_str.m_TrioGeneral_CANCEL = "CANCELAR";
                m_lan_str.m_TrioGeneral_connected = "Conectado";
                m_lan_str.m_TrioGeneral_initializing = "Conectando...";
                m_lan_str.m_TrioGeneral_disconnect = "Desconectado";
                // The missing-item suffix begins after the subject, like the other branches, so
                // the caller places the name first.
                m_lan_str.m_TrioGeneral_MessageBoxExist = "no existe!";
                m_lan_str.m_TrioGeneral_MessageBoxAdmin = "Trio Disk Share necesita permiso de administrador!";

                // The hotspot title is a full phrase here rather than a short name, so it is
                // noticeably longer than in most branches.
                m_lan_str.m_TrioHotspotTitle = "Zona con cobertura Wi-Fi Trio";
                m_lan_str.m_TrioHotspotEstablishes = "Establece una zona con acceso a Internet con cobertura Wi-Fi.";
                m_lan_str.m_TrioHotspotSSID = "SSID de red";
                m_lan_str.m_TrioHotspotPassword = "Contraseña";
                m_lan_str.m_TrioHotspotssidIn = "Escribir el SSID";
                m_lan_str.m_TrioHotspotPasswordIn = "Escribir la contraseña";
                // Both password strings state "entre 8 y 12" in digits; the range is only text.
                m_lan_str.m_TrioHotspotPasswordIn8to12 = "Escribir entre 8 y 12 caracteres alfanuméricos";
                m_lan_str.m_TrioHotspotPasswordIn8to12TextBox = "La contraseña debe contener entre 8 y 12 caracteres alfanuméricos";
                m_lan_str.m_TrioHotspotSecurity = "Seguridad";

                m_lan_str.m_TrioSmartPowerTitle = "Carga inteligente";
                m_lan_str.m_TrioSmartPowerAuto = "Automática";
                m_lan_str.m_TrioSmartPowerManual = "Manual";
                m_lan_str.m_TrioSmartPowerPC = "Ahorro de energía de PC Station";
                m_lan_str.m_TrioSmartPowerPad = "Ahorro de energía de PC Tablet PC";
                m_lan_str.m_TrioSmartPowerHelperTitle = "Trio administra automáticamente los niveles de batería de su PC Station con Windows y su tableta con Android.";
                // Each smart-power helper joins the mode name to its explanation with a full-width
                // colon and \n.
                m_lan_str.m_TrioSmartPowerHelperPC = "Modo de conservación de energía de PC Station en Windows®：\nconserva la energía de la batería de su PC Station y consume primero la de su Tablet PC.";
                m_lan_str.m_TrioSmartPowerHelperPad = "Modo de conservación de energía de su Tablet PC con Android：\nconserva la energía de la batería de su Tablet PC y consume primero la de su PC Station.";

                m_lan_str.m_TrioDiskTitle = "Trio Disk Share";
                m_lan_str.m_TrioDiskFilesharing = "Uso compartido de archivos :";
                m_lan_str.m_TrioDiskTagNone = "Ninguno";
                m_lan_str.m_TrioDiskTagAll = "Todos los discos";
                m_lan_str.m_TrioDiskTagDoc = "Mis documentos";
                m_lan_str.m_TrioDiskTagMus = "Mi música";
                m_lan_str.m_TrioDiskTagPic = "Mis imágenes";
                m_lan_str.m_TrioDiskTagVid = "Mis vídeos";
                m_lan_str.m_TrioDiskSelecte = "Comparta las carpetas seleccionadas entre las plataformas Windows® y Android.";
                // m_TrioDiskNeedConnecte is a two-sentence paragraph with no \n.
                m_lan_str.m_TrioDiskNeedConnecte = "Para uso compartido de Windows® a Android, asegúrese de que tanto su PC Station como su Tablet PC se encuentran en la misma red. Si la conexión Wi-Fi no está disponible, puede iniciar Trio Hotspot para compartir carpetas desde la plataforma Android a la plataforma Windows®.";
                m_lan_str.m_TrioDiskViewFolders = "Ver todas las carpetas de uso compartido";

                m_lan_str.m_TrioWebSyncTitle = "Uso compartido de páginas Web";
                m_lan_str.m_TrioWebSyncHelper = "Comparta el último sitio visitado en Windows® y Android.";
                m_lan_str.m_TrioWebSyncHelper2 = "(Solamente es compatible con Windows® Internet Explorer y el explorador de Android)";

                // The toast title is a complete sentence ending in a full stop, and
                // m_TrioToastText is a separate short request.
                m_lan_str.m_TrioToastTitle = "BRIVERIA Console se está inicializando.";
                m_lan_str.m_TrioToastText = "Espere...";
            }
            //NOTEBOOK_PORTUGUESE
            else if (str_ID == "0416" || str_ID == "0816")
            {
                //名稱---------
                m_lan_str.m_DisplaySwitch = "Mudança de Ecrã";
                // This block runs for "0416", listed in the table above, and also for "0816"; both
                // codes share this one block of Portuguese text.
                m_lan_str.m_PressEnter = "Prima Enter";

                m_lan_str.m_NotebookMode = "Modo de Computador Portátil";
                m_lan_str.m_TabletMode = "Modo Tablet";
                m_lan_str.m_MirrorMode = "Modo Espelho";
                m_lan_str.m_DualScreenMode = "Modo de Duplo Ecrã";
                m_lan_str.m_BackToBriveriaTaichi = "Voltar ao BRIVERIA TAICHI";

                m_lan_str.m_SystemSettings = "Definições do Sistema";
                m_lan_str.m_Personal = "Pessoal";
                m_lan_str.m_AccountSettings = "Definições da conta";
                m_lan_str.m_DesktoTaskbar = "Barra de tarefas do ambiente de trabalho";
                m_lan_str.m_ThemeSettings = "Definições do tema";

                m_lan_str.m_Hardware = "Hardware";
                m_lan_str.m_Keyboard = "Teclado";
                m_lan_str.m_Mouse = "Rato";
                m_lan_str.m_Audio = "Áudio";
                m_lan_str.m_Display = "Ecrã";
                m_lan_str.m_FunctionKeySetting = "Configuração da tecla de função";

                m_lan_str.m_Network = "Rede";
                m_lan_str.m_Internet = "Internet";

                m_lan_str.m_System = "Sistema";
                m_lan_str.m_BackupRecovery = "Cópia de segurança e recuperação";
                m_lan_str.m_TimeAndDate = "Hora e Data";
                m_lan_str.m_UninstallTool = "Ferramenta de desinstalação";
                m_lan_str.m_MyComputer = "O meu Computador";

                m_lan_str.m_AirplaneMode = "Modo de avião";
                m_lan_str.m_RotationLock = "Bloqueio de rotação";
                m_lan_str.m_AmbientLight = "Luz ambiente";

                m_lan_str.m_BriveriaCloud = "BRIVERIA Cloud";
                m_lan_str.m_WelcomeToCloudServiceLine2 = "Serviços na Nuvem";
                // Each cloud message is a single sentence listing the devices or describing the
                // update service, with no \n.
                m_lan_str.m_CloudMessage1 = "Com o BRIVERIA WebStorage, pode aceder a todos os seus dados a partir de qualquer dispositivo, seja PC, Mac, telemóvel ou Pad.";
                m_lan_str.m_CloudMessage2 = "Com o BRIVERIA Live Update, pode actualizar manualmente ou automaticamente, as aplicações em modelos específicos de computadores portáteis da BRIVERIA através da Internet.";

                m_lan_str.m_PowerSaving = "Poupança de energia";
                m_lan_str.m_ScenarioPowerSaving = "Cenário de poupança de energia";

                m_lan_str.m_ON = "ON";
                m_lan_str.m_OFF = "OFF";
                m_lan_str.m_ShowOnDesktop = "Mostrar no ambiente de trabalho";
                m_lan_str.m_Game = "Jogo";
                m_lan_str.m_Office = "Escritório";
                m_lan_str.m_Multimedia = "Multimédia";
                m_lan_str.m_Standby = "Suspensão";
                // m_day is "dia" and m_days is "dias".
                m_lan_str.m_day = "dia";
                m_lan_str.m_days = "dias";

                m_lan_str.m_InternetTime = "Hora da Internet";
                m_lan_str.m_NotAvailable = "Não disponível";

                m_lan_str.m_AudioWizard = "Assistente de áudio";

                // Each audio label breaks after "Modo de", so the noun for the mode sits alone on
                // the second line.
                m_lan_str.m_MusicMode = "Modo de\nmúsica";
                m_lan_str.m_MovieMode = "Modo de\nfilme";
                m_lan_str.m_RecordingMode = "Modo de\ngravação";
                m_lan_str.m_GamingMode = "Modo de\njogo";
                m_lan_str.m_SpeechMode = "Modo de\nvoz";
                m_lan_str.m_Done = "Concluído";

                m_lan_str.m_Advanced = "Avançado";

                m_lan_str.m_Mail = "Correio";
                m_lan_str.m_AllApps = "All Apps";

                m_lan_str.m_QuickToggle = "Mudança Rápida";
                m_lan_str.m_Wireless = "Sem fios";
                m_lan_str.m_RotationFunctionDisableInNBMode = "A função de rotação está desactivada no modo de Computador Portátil.";

                m_lan_str.m_SystemInformation = "Informações do Sistema";
                m_lan_str.m_Storage = "Armazenamento";
                m_lan_str.m_Memory = "Memória";
                m_lan_str.m_Used = "Utilizada";
                m_lan_str.m_Cache = "Cache";
                m_lan_str.m_Available = "Disponível";

                m_lan_str.m_CloseLidAction = "Acção Fechar a Tampa";

                m_lan_str.m_SeamlessMode = "Modo sem interrupções";
                m_lan_str.m_PrivacyMode = "Modo de privacidade";
                m_lan_str.m_NFCSettings = "Definições NFC";

                m_lan_str.m_CustomerService = "Serviços de Apoio ao Cliente";
                // m_WelcomeToTaichiService1 is set empty and the whole greeting goes into
                // Service2, so the heading rests on the second field.
                m_lan_str.m_WelcomeToTaichiService1 = "";
                m_lan_str.m_WelcomeToTaichiService2 = "Bem-vindo ao serviço de assistência Taichi";
                // Description1 holds a heading line, a numbered list separated by \n, and a
                // closing sentence after the last \n, all in one string.
                m_lan_str.m_TaichiServiceDescription1 = "Assistência ao cliente exclusiva do BRIVERIA TAICHI \n(1) Oferta grátis com a recolha ou devolução do produto. \n(2) Linha de apoio para clientes prioritários \n(3) 20% de desconto em todos os serviços de assistência \nOnde quer que vá, a BRIVERIA estará consigo";
                m_lan_str.m_TaichiServiceDescription2 = "Visite ";
                m_lan_str.m_TaichiServiceDescription3 = "http://support.vendor.example/vip ";
                // Description4 uses \n to put the warranty note after the sentence about exclusive
                // services.
                m_lan_str.m_TaichiServiceDescription4 = "para conhecer todos os serviços exclusivos BRIVERIA TAICHI. \nPara normas e condições, consulte o certificado de garantia.";
                m_lan_str.m_CallBRIVERIA = "Contactar a BRIVERIA";
                m_lan_str.m_BriveriaCallCenterWebsite = "Website do centro de apoio da BRIVERIA";
                m_lan_str.m_SearchFromFAQ = "Procurar nas Perguntas Frequentes";
                m_lan_str.m_BriveriaFAQWebsite = "Website de Perguntas Frequentes da BRIVERIA";
                m_lan_str.m_Tutorial = "Tutorial";

                // The desktop lines follow Portuguese word order, "Ambiente de trabalho" first and
                // "do Windows" second.
                m_lan_str.m_WindowsDesktop1 = "Ambiente de trabalho";
                m_lan_str.m_WindowsDesktop2 = "do Windows";

                // The power caption splits as "Opções" over "de Energia".
                m_lan_str.m_PowerOptionLine1 = "Opções";
                m_lan_str.m_PowerOptionLine2 = "de Energia";
                m_lan_str.m_Sleep = "Suspender";
                m_lan_str.m_Hibernate = "Hibernar";
                m_lan_str.m_Restart = "Reiniciar";
                m_lan_str.m_ShutDown = "Encerrar";


                m_lan_str.m_CloselidTutorialTitleSeamless = "Modo de mudança sem interrupções ";
                m_lan_str.m_CloselidTutorialSeamlessContent = "Quando a tampa estiver fechada, mostrar o conteúdo no tablet PC.";

                // The privacy tutorial pair mirrors the English meaning: with the lid closed, the
                // tablet shows the login screen.
                m_lan_str.m_CloselidTutorialTitlePrivacy = "Modo de privacidade";
                m_lan_str.m_CloselidTutorialPrivacyContent = "Quando a tampa estiver fechada, mostrar o ecrã de início de sessão no tablet PC.";


                m_lan_str.m_FnkeyContent = "In reverse mode, you can easily switch the BRIVERIA defined F1~F12 function directly by pressing F1~F12 without  Fn key.";
                m_lan_str.m_FunctionFirst = "Function key only";
                m_lan_str.m_FnkeyFirst = "Fn key first";

                m_lan_str.m_RotateDisableErrorMessage = "Rotation setting is disabled in Notebook mode.";


                //--天氣
                m_lan_str.Cloudy = "Nublado";
                // The same twenty-five weather fields, as Portuguese phrases.
                m_lan_str.Dreary = "Muito nublado";
                m_lan_str.Flurries = "Neve fraca";
                m_lan_str.Fog = "Nevoeiro";
                m_lan_str.Freezingrain = "Chuva gelada";
                m_lan_str.Hazysunshine = "Nublado com abertas";
                m_lan_str.Hail = "Granizo";
                m_lan_str.Intermittentclouds = "Geralmente limpo";
                m_lan_str.Mostlycloudy = "Geralmente nublado";
                m_lan_str.Mostlycloudywithflurries = "Geralmente nublado com queda de neve fraca";
                m_lan_str.Mostlycloudywithshowers = "Geralmente nublado com aguaceiros";
                m_lan_str.Mostlycloudywithsnow = "Geralmente nublado com queda de neve";
                m_lan_str.Mostlysunny = "Céu geralmente limpo";
                m_lan_str.Partlysunny = "Pouco nublado";
                m_lan_str.Partlysunnywithflurries = "Geralmente limpo com queda de neve fraca";
                m_lan_str.Partlysunnywithshowers = "Pouco nublado com aguaceiros";
                m_lan_str.Partlysunnywiththundershowers = "Pouco nublado com trovoada";
                m_lan_str.Rain = "Chuva";
                m_lan_str.Rainandsnowmixed = "Chuva com queda de neve";
                m_lan_str.Showers = "Aguaceiros";
                m_lan_str.Sleet = "Geada";
                m_lan_str.Snow = "Neve";
                m_lan_str.Sunny = "Sol";
                m_lan_str.Thunderstorms = "Trovoadas";
                m_lan_str.Windy = "Ventoso";

                //weekday
                m_lan_str.Monday = "Segunda-feira";
                m_lan_str.Tuesday = "Terça-feira";
                m_lan_str.Wednesday = "Quarta-feira";
                m_lan_str.Thursday = "Quinta-feira";
                m_lan_str.Friday = "Sexta-feira";
                m_lan_str.Saturday = "Sábado";
                m_lan_str.Sunday = "Domingo";

                //month
                m_lan_str.January = "Janeiro";
                m_lan_str.February = "Fevereiro";
                m_lan_str.March = "Março";
                m_lan_str.April = "Abril";
                m_lan_str.May = "Maio";
                m_lan_str.June = "Junho";
                m_lan_str.July = "Julho";
                m_lan_str.August = "Agosto";
                m_lan_str.September = "Setembro";
                m_lan_str.October = "Outubro";
                m_lan_str.Novenmber = "Novembro";
                m_lan_str.December = "Dezembro";

                //Trio
                m_lan_str.m_TrioGeneral_OK = "OK";
                // OK stays "OK" while the cancel caption is translated and in capitals.
                m_lan_str.m_TrioGeneral_CANCEL = "CANCELAR";
                m_lan_str.m_TrioGeneral_connected = "Ligado";
                m_lan_str.m_TrioGeneral_initializing = "A ligar...";
                m_lan_str.m_TrioGeneral_disconnect = "Desligado";
                // The missing-item suffix starts after the subject, so the caller puts the item
                // name in front.
                m_lan_str.m_TrioGeneral_MessageBoxExist = "não existe!";
                m_lan_str.m_TrioGeneral_MessageBoxAdmin = "A Partilha de Disco Trio necessita de permissão do administrador!";

                m_lan_str.m_TrioHotspotTitle = "Ponto de Acesso Trio";
                m_lan_str.m_TrioHotspotEstablishes = "Cria um ponto de acesso Wi-Fi à Internet";
                m_lan_str.m_TrioHotspotSSID = "SSID da rede";
                m_lan_str.m_TrioHotspotPassword = "Palavra-passe";
                m_lan_str.m_TrioHotspotssidIn = "Introduza o SSID";
                m_lan_str.m_TrioHotspotPasswordIn = "Introduza a palavra-passe";
                // Both password strings give the 8-12 range in digits.
                m_lan_str.m_TrioHotspotPasswordIn8to12 = "Introduza 8-12 carateres alfanuméricos";
                m_lan_str.m_TrioHotspotPasswordIn8to12TextBox = "A palavra-passe deve conter 8-12 carateres alfanuméricos";
                m_lan_str.m_TrioHotspotSecurity = "Segurança";

                m_lan_str.m_TrioSmartPowerTitle = "Carregamento inteligente";
                m_lan_str.m_TrioSmartPowerAuto = "Auto";
                m_lan_str.m_TrioSmartPowerManual = "Manual";
                m_lan_str.m_TrioSmartPowerPC = "Poupança de energia da Estação de PC";
                m_lan_str.m_TrioSmartPowerPad = "Poupança de energia do tablet PC";
                m_lan_str.m_TrioSmartPowerHelperTitle = "O Trio gere automaticamente os níveis de bateria da Estação de PC Windows e do tablet Android.";
                // Each smart-power helper places the mode name, a full-width colon and \n before
                // the explanation.
                m_lan_str.m_TrioSmartPowerHelperPC = "Modo de poupança de energia da Estação de PC no Windows®：\nPoupa a energia da bateria da Estação de PC e consome primeiro a energia da bateria do tablet PC.";
                m_lan_str.m_TrioSmartPowerHelperPad = "Modo de poupança de energia do tablet PC no Android：\nPoupa a energia da bateria do tablet PC e consome primeiro a energia da bateria da Estação de PC.";

                m_lan_str.m_TrioDiskTitle = "Partilha de Disco Trio";
                m_lan_str.m_TrioDiskFilesharing = "Partilha de ficheiros :";
                m_lan_str.m_TrioDiskTagNone = "Nenhum";
                m_lan_str.m_TrioDiskTagAll = "Todos os discos";
                m_lan_str.m_TrioDiskTagDoc = "Os meus documentos";
                m_lan_str.m_TrioDiskTagMus = "A minha música";
                m_lan_str.m_TrioDiskTagPic = "As minhas imagens";
                m_lan_str.m_TrioDiskTagVid = "Os meus vídeos";
                m_lan_str.m_TrioDiskSelecte = "Partilhe as suas pastas selecionadas entre as plataformas Windows® e Android.";
                // m_TrioDiskNeedConnecte is a two-sentence paragraph with no \n.
                m_lan_str.m_TrioDiskNeedConnecte = "Para partilhar do Windows® para o Android, certifique-se de que a Estação de PC e o tablet PC se encontram na mesma rede. Se não estiver disponível uma ligação Wi-Fi, pode executar o Trio Hotspot para partilhar pastas do Android para a plataforma Windows®.";
                m_lan_str.m_TrioDiskViewFolders = "Ver todas as pastas partilhadas";

                m_lan_str.m_TrioWebSyncTitle = "Partilha de página Web";
                m_lan_str.m_TrioWebSyncHelper = "Partilhe a última página visitada no Windows® e no Android";
                m_lan_str.m_TrioWebSyncHelper2 = "(Suporta apenas o Windows® Internet Explorer e o Android browser)";

                // The toast title ends with a comma, and m_TrioToastText finishes the sentence.
                m_lan_str.m_TrioToastTitle = "O BRIVERIA Console está a iniciar,";
                m_lan_str.m_TrioToastText = "aguarde...";
            }
            //NOTEBOOK_KOREAN
            else if (str_ID == "0412")
            {
                //名稱--------- 
                m_lan_str.m_DisplaySwitch = "디스플레이 스위치";
                // This block runs only for "0412", the single code it tests, and holds Korean
                // text. m_PressEnter names the Enter key in Latin letters inside the Korean
                // sentence.
                m_lan_str.m_PressEnter = "Enter 를 누릅니다.";

                m_lan_str.m_NotebookMode = "노트북 모드";
                m_lan_str.m_TabletMode = "태블릿 모드";
                m_lan_str.m_MirrorMode = "미러 모드";
                m_lan_str.m_DualScreenMode = "이중 화면 모드";
                // The return caption keeps the product name in Latin capitals, followed by the
                // Korean particle and verb.
                m_lan_str.m_BackToBriveriaTaichi = "BRIVERIA TAICHI 로 돌아가기";

                m_lan_str.m_SystemSettings = "시스템 설정";
                m_lan_str.m_Personal = "개인";
                m_lan_str.m_AccountSettings = "계정 설정";
                m_lan_str.m_DesktoTaskbar = "데스크톱 작업 표시줄";
                m_lan_str.m_ThemeSettings = "테마 설정";

                m_lan_str.m_Hardware = "하드웨어";
                m_lan_str.m_Keyboard = "키보드";
                m_lan_str.m_Mouse = "마우스";
                m_lan_str.m_Audio = "오디오";
                m_lan_str.m_Display = "디스플레이";
                m_lan_str.m_FunctionKeySetting = "기능 키 설정";

                m_lan_str.m_Network = "네트워크";
                m_lan_str.m_Internet = "인터넷";

                m_lan_str.m_System = "시스템";
                m_lan_str.m_BackupRecovery = "백업 복구";
                m_lan_str.m_TimeAndDate = "시간 및 날짜";
                m_lan_str.m_UninstallTool = "제거 도구";
                m_lan_str.m_MyComputer = "내 컴퓨터";

                m_lan_str.m_AirplaneMode = "비행기 모드";
                m_lan_str.m_RotationLock = "회전 잠금";
                m_lan_str.m_AmbientLight = "주변 광원";

                m_lan_str.m_BriveriaCloud = "BRIVERIA 클라우드";
                m_lan_str.m_WelcomeToCloudServiceLine2 = "클라우드 서비스";
                // The cloud messages are single Korean sentences that keep the service and device
                // names in Latin letters.
                m_lan_str.m_CloudMessage1 = "BRIVERIA WebStorage 로 장치, PC, Mac, Mobile 또는 Pad에서 모든 데이터에 액세스할 수 있습니다.";
                m_lan_str.m_CloudMessage2 = "BRIVERIA Live Update 로 인터넷에서 특정 BRIVERIA 노트북 모델에 있는 애플리케이션을 수동 또는 자동으로 업데이트할 수 있습니다.";

                m_lan_str.m_PowerSaving = "절전";
                m_lan_str.m_ScenarioPowerSaving = "절전 시나리오";

                // ON and OFF are translated into Korean words here.
                m_lan_str.m_ON = "켜짐";
                m_lan_str.m_OFF = "꺼짐";
                m_lan_str.m_ShowOnDesktop = "바탕화면에 표시";
                m_lan_str.m_Game = "게임";
                m_lan_str.m_Office = "Office";
                m_lan_str.m_Multimedia = "멀티미디어";
                m_lan_str.m_Standby = "대기";
                // m_day and m_days both hold the same single syllable, because the unit word does
                // not change with count.
                m_lan_str.m_day = "일";
                m_lan_str.m_days = "일";

                m_lan_str.m_InternetTime = "인터넷 시간";
                m_lan_str.m_NotAvailable = "사용할 수 없음";

                m_lan_str.m_AudioWizard = "오디오 마법사";

                m_lan_str.m_MusicMode = "음악 모드";
                m_lan_str.m_MovieMode = "영화 모드";
                m_lan_str.m_RecordingMode = "녹화 모드";
                m_lan_str.m_GamingMode = "게임 모드";
                m_lan_str.m_SpeechMode = "음성 모드";
                m_lan_str.m_Done = "완료";

                m_lan_str.m_Advanced = "고급";

                m_lan_str.m_Mail = "메일";
                m_lan_str.m_AllApps = "All Apps";

                m_lan_str.m_QuickToggle = "빠른 전환";
                m_lan_str.m_Wireless = "무선";
                m_lan_str.m_RotationFunctionDisableInNBMode = "노트북 모드에서는 회전 기능을 사용할 수 없습니다";

                m_lan_str.m_SystemInformation = "시스템 정보";
                m_lan_str.m_Storage = "저장소";
                m_lan_str.m_Memory = "메모리";
                // m_Used and m_Available are phrases meaning used space and available space rather
                // than single words, so they are longer than in most branches.
                m_lan_str.m_Used = "사용 중인 공간";
                m_lan_str.m_Cache = "캐시";
                m_lan_str.m_Available = "사용 가능한 공간";

                m_lan_str.m_CloseLidAction = "Lid 작업 닫기";

                m_lan_str.m_SeamlessMode = "원활한 모드";
                m_lan_str.m_PrivacyMode = "개인 정보 보호 모드";
                m_lan_str.m_NFCSettings = "NFC 설정";

                m_lan_str.m_CustomerService = "고객 서비스";
                // Service1 is set empty and Service2 holds the whole welcome sentence.
                m_lan_str.m_WelcomeToTaichiService1 = "";
                m_lan_str.m_WelcomeToTaichiService2 = "Taichi 서비스에 오신 것을 환영합니다";
                m_lan_str.m_TaichiServiceDescription1 = "독점적인 BRIVERIA TAICHI 고객 서비스 \n(1) Free gift with picked-up or returned product. \n(2) 우선 순위 고객 서비스 핫라인 \n(3) 모든 서비스 요금 20% 할인 \n여러분이 어디에 있건 ASUS는 여러분과 항상 함께 합니다";
                // Korean puts the verb after its object, so the text is split differently.
                // Description2 is the lead-in with no trailing space, Description3 is the shared
                // link, and Description4 opens with the particle that attaches to the link,
                // followed by the request to visit. Read in order 2, 3, 4, they still form one
                // sentence.
                m_lan_str.m_TaichiServiceDescription2 = "전체 BRIVERIA TAICHI 독점 서비스에 관한 정보는";
                m_lan_str.m_TaichiServiceDescription3 = "http://support.vendor.example/vip ";
                m_lan_str.m_TaichiServiceDescription4 = "를 방문하십시오. 기본 조건은 보증서를 참조하십시오";
                // The contact caption is a full polite sentence here rather than a short verb
                // phrase.
                m_lan_str.m_CallBRIVERIA = "BRIVERIA 에 문의하십시오.";
                m_lan_str.m_BriveriaCallCenterWebsite = "BRIVERIA 콜센터 웹사이트";
                m_lan_str.m_SearchFromFAQ = "답변 검색";
                m_lan_str.m_BriveriaFAQWebsite = "BRIVERIA 질문과 대답 웹사이트";
                m_lan_str.m_Tutorial = "자습서";

                // The desktop caption keeps "Windows" on the first line and the Korean word on the
                // second.
                m_lan_str.m_WindowsDesktop1 = "Windows";
                m_lan_str.m_WindowsDesktop2 = "데스크톱";

                m_lan_str.m_PowerOptionLine1 = "전원";
                m_lan_str.m_PowerOptionLine2 = "옵션";
                m_lan_str.m_Sleep = "절전";
                m_lan_str.m_Hibernate = "최대 절전";
                m_lan_str.m_Restart = "Restart";
                m_lan_str.m_ShutDown = "시스템 종료";

                // The tutorial titles name the switching mode and the privacy mode; the content
                // strings describe what the tablet shows when the lid is closed.
                m_lan_str.m_CloselidTutorialTitleSeamless = "원활한 전환 모드";
                m_lan_str.m_CloselidTutorialSeamlessContent = "덮개를 닫으면 태블릿 PC에 콘텐츠가 표시됩니다.";

                m_lan_str.m_CloselidTutorialTitlePrivacy = "개인 정보 보호 모드";
                m_lan_str.m_CloselidTutorialPrivacyContent = "덮개를 닫으면 태블릿 PC에 로그인 화면이 표시됩니다.";


                m_lan_str.m_FnkeyContent = "In reverse mode, you can easily switch the BRIVERIA defined F1~F12 function directly by pressing F1~F12 without  Fn key.";
                m_lan_str.m_FunctionFirst = "Function key only";
                m_lan_str.m_FnkeyFirst = "Fn key first";

                m_lan_str.m_RotateDisableErrorMessage = "Rotation setting is disabled in Notebook mode.";
                 


                //--天氣
                m_lan_str.Cloudy = "흐림";
                // The same twenty-five weather fields. Several put the precipitation first and the
                // sky state after a comma.
                m_lan_str.Dreary = "흐림";
                m_lan_str.Flurries = "약한 눈발이 날림";
                m_lan_str.Fog = "안개";
                m_lan_str.Freezingrain = "얼음비";
                m_lan_str.Hazysunshine = "구름 낀 맑은 날";
                m_lan_str.Hail = "우박";
                m_lan_str.Intermittentclouds = "대부분 맑음";
                m_lan_str.Mostlycloudy = "대부분 흐림";
                m_lan_str.Mostlycloudywithflurries = "약한 눈발, 대부분 흐림";
                m_lan_str.Mostlycloudywithshowers = "소나기, 대부분 흐림";
                m_lan_str.Mostlycloudywithsnow = "눈, 대부분 흐림";
                m_lan_str.Mostlysunny = "대부분 맑은 날씨";
                m_lan_str.Partlysunny = "부분적으로 맑음";
                m_lan_str.Partlysunnywithflurries = "약한 눈발, 대부분 맑음";
                m_lan_str.Partlysunnywithshowers = "소나기, 부분적으로 맑음";
                m_lan_str.Partlysunnywiththundershowers = "천둥 동반 폭풍우, 부분적으로 맑음";
                m_lan_str.Rain = "비";
                m_lan_str.Rainandsnowmixed = "눈, 비";
                m_lan_str.Showers = "소나기";
                m_lan_str.Sleet = "진눈깨비";
                m_lan_str.Snow = "눈";
                m_lan_str.Sunny = "맑음";
                m_lan_str.Thunderstorms = "천둥 동반 폭풍우";
                m_lan_str.Windy = "바람이 센";


                //weekday
                m_lan_str.Monday = "월요일";
                m_lan_str.Tuesday = "화요일";
                m_lan_str.Wednesday = "수요일";
                m_lan_str.Thursday = "목요일";
                m_lan_str.Friday = "금요일";
                m_lan_str.Saturday = "토요일";
                m_lan_str.Sunday = "일요일";

                //month
                m_lan_str.January = "1월";
                m_lan_str.February = "2월";
                m_lan_str.March = "3월";
                m_lan_str.April = "4월";
                m_lan_str.May = "5월";
                m_lan_str.June = "6월";
                m_lan_str.July = "7월";
                m_lan_str.August = "8월";
                m_lan_str.September = "9월";
                m_lan_str.October = "10월";
                m_lan_str.Novenmber = "11월";
                m_lan_str.December = "12월";

                //Trio
                m_lan_str.m_TrioGeneral_OK = "확인";
                m_lan_str.m_TrioGeneral_CANCEL = "취소";
                m_lan_str.m_TrioGeneral_connected = "연결됨";
                m_lan_str.m_TrioGeneral_initializing = "연결 중...";
                m_lan_str.m_TrioGeneral_disconnect = "연결 끊김";
                // The missing-item suffix begins with the subject particle, so it must directly
                // follow the item name that the caller puts in front.
                m_lan_str.m_TrioGeneral_MessageBoxExist = "가 없습니다!";
                m_lan_str.m_TrioGeneral_MessageBoxAdmin = "Trio Disk Share(트리오 디스크 공유)는 관리자 권한이 필요합니다!";

                m_lan_str.m_TrioHotspotTitle = "트리오 핫스팟";
                m_lan_str.m_TrioHotspotEstablishes = "Wi-Fi 인터넷 핫스팟을 설정합니다";
                m_lan_str.m_TrioHotspotSSID = "네트워크 SSID";
                m_lan_str.m_TrioHotspotPassword = "비밀번호";
                m_lan_str.m_TrioHotspotssidIn = "SSID 입력";
                m_lan_str.m_TrioHotspotPasswordIn = "비밀번호 입력";
                // Both password strings give the 8-12 range in digits; the message has no space
                // between the subject particle and the number.
                m_lan_str.m_TrioHotspotPasswordIn8to12 = "8-12자리 영숫자 문자 입력";
                m_lan_str.m_TrioHotspotPasswordIn8to12TextBox = "비밀번호는8-12자리 영숫자 문자를 포함해야 합니다";
                m_lan_str.m_TrioHotspotSecurity = "보안";

                m_lan_str.m_TrioSmartPowerTitle = "스마트 충전";
                m_lan_str.m_TrioSmartPowerAuto = "자동";
                m_lan_str.m_TrioSmartPowerManual = "수동";
                m_lan_str.m_TrioSmartPowerPC = "PC 스테이션 절전";
                m_lan_str.m_TrioSmartPowerPad = "태블릿 PC 절전";
                m_lan_str.m_TrioSmartPowerHelperTitle = "Trio 가 Windows PC 스테이션 및 Android 태블릿 배터리 수준을 자동으로 관리합니다.";
                // Each smart-power helper places the mode name, a full-width colon and \n before
                // the explanation.
                m_lan_str.m_TrioSmartPowerHelperPC = "Windows® PC 스테이션 절전：\nPC 스테이션에서 배터리를 절약하고 태블릿 PC 에서 먼저 배터리를 사용합니다.";
                m_lan_str.m_TrioSmartPowerHelperPad = "Android 태블릿 PC 절전：\n태블릿 PC 에서 배터리를 절약하고 PC 스테이션에서 먼저 배터리를 사용합니다.";

                m_lan_str.m_TrioDiskTitle = "Trio 디스크 공유";
                m_lan_str.m_TrioDiskFilesharing = "파일 공유 :";
                m_lan_str.m_TrioDiskTagNone = "없음";
                m_lan_str.m_TrioDiskTagAll = "모든 디스크";
                m_lan_str.m_TrioDiskTagDoc = "내 문서";
                m_lan_str.m_TrioDiskTagMus = "내 음악";
                m_lan_str.m_TrioDiskTagPic = "내 사진";
                m_lan_str.m_TrioDiskTagVid = "내 비디오";
                m_lan_str.m_TrioDiskSelecte = "Windows®와 Android 플랫폼 사이에 선택한 폴더를 공유합니다.";
                // m_TrioDiskNeedConnecte is a two-sentence paragraph with no \n.
                m_lan_str.m_TrioDiskNeedConnecte = "Windows®에서 Android를 공유하려면 PC 스테이션과 태블릿 PC 둘 다 같은 네트워크에 있어야 합니다. Wi-Fi 연결을 사용할 수 없을 경우 Trio Hotspot을 시작하여 Android에서 Windows® 플랫폼으로 폴더를 공유할 수 있습니다.";
                m_lan_str.m_TrioDiskViewFolders = "모든 공유 폴더 보기";

                m_lan_str.m_TrioWebSyncTitle = "웹페이지 공유";
                m_lan_str.m_TrioWebSyncHelper = "Windows® 및 Android에서 최근에 방문했던 곳을 공유합니다.";
                m_lan_str.m_TrioWebSyncHelper2 = "(Windows® Internet Explorer 및 Android 브라우저만 지원)";

                // The toast title ends with a comma, and m_TrioToastText is the request to wait.
                m_lan_str.m_TrioToastTitle = "BRIVERIA Console이 초기화 중입니다,";
                m_lan_str.m_TrioToastText = "기다리십시오...";
            }
            //NOTEBOOK_JAPANESE
            else if (str_ID == "0411")
            {
                //名稱--------- 
                m_lan_str.m_DisplaySwitch = "ディスプレイスイッチ";
                // This block runs only for "0411", the single code it tests, and holds Japanese
                // text. m_PressEnter keeps the angle-bracketed key name from the English text.
                m_lan_str.m_PressEnter = "<Enter> を押します";

                m_lan_str.m_NotebookMode = "ノートパソコンモード";
                m_lan_str.m_TabletMode = "タブレットモード";
                m_lan_str.m_MirrorMode = "ミラーモード";
                m_lan_str.m_DualScreenMode = "デュアルスクリーンモード";
                m_lan_str.m_BackToBriveriaTaichi = "BRIVERIA TAICHI に戻る";

                m_lan_str.m_SystemSettings = "システム設定";
                m_lan_str.m_Personal = "パーソナル";
                m_lan_str.m_AccountSettings = "アカウントの設定";
                m_lan_str.m_DesktoTaskbar = "デスクトップのタスクバー";
                m_lan_str.m_ThemeSettings = "テーマの設定";

                m_lan_str.m_Hardware = "ハードウェア";
                m_lan_str.m_Keyboard = "言語の設定";
                m_lan_str.m_Mouse = "マウス";
                m_lan_str.m_Audio = "オーディオ";
                m_lan_str.m_Display = "ディスプレイ";
                m_lan_str.m_FunctionKeySetting = "Functionキー設定";

                m_lan_str.m_Network = "ネットワーク";
                // m_Internet holds a longer phrase here than the single word in most branches, so
                // its width varies by language.
                m_lan_str.m_Internet = "ネットワークと共有センター";

                m_lan_str.m_System = "システム";
                m_lan_str.m_BackupRecovery = "バックアップまたは復元";
                m_lan_str.m_TimeAndDate = "日付と時刻";
                m_lan_str.m_UninstallTool = "プログラムのアンインストール";
                m_lan_str.m_MyComputer = "マイ コンピューター";

                m_lan_str.m_AirplaneMode = "機内モード";
                m_lan_str.m_RotationLock = "自動回転のロック";
                m_lan_str.m_AmbientLight = "アンビエント・ライト";

                m_lan_str.m_BriveriaCloud = "BRIVERIA クラウド";
                m_lan_str.m_WelcomeToCloudServiceLine2 = "クラウドサービス";
                m_lan_str.m_CloudMessage1 = "BRIVERIA WebStorage があれば、PC、Mac、携帯電話、Pad、どこからでもデータにアクセスすることができます。";
                // The second cloud message ends with its model restriction as a note in full-width
                // parentheses.
                m_lan_str.m_CloudMessage2 = "BRIVERIA Live Update では、インターネットを使用し手動または自動でアプリを更新することができます。（特定モデルのみ）";

                // m_PowerSaving and m_ScenarioPowerSaving hold the same text here but stay
                // separate fields.
                m_lan_str.m_PowerSaving = "省電力";
                m_lan_str.m_ScenarioPowerSaving = "省電力";

                // ON and OFF stay in English capitals.
                m_lan_str.m_ON = "ON";
                m_lan_str.m_OFF = "OFF";
                m_lan_str.m_ShowOnDesktop = "デスクトップの表示";
                m_lan_str.m_Game = "ゲーム";
                m_lan_str.m_Office = "オフィス";
                m_lan_str.m_Multimedia = "マルチメディア";
                m_lan_str.m_Standby = "スタンバイ";
                // m_day and m_days share one character because the unit word does not change with
                // count.
                m_lan_str.m_day = "日";
                m_lan_str.m_days = "日";

                m_lan_str.m_InternetTime = "インターネット時間";
                m_lan_str.m_NotAvailable = "利用できません";

                m_lan_str.m_AudioWizard = "オーディオウィザード";

                m_lan_str.m_MusicMode = "ミュージックモード";
                m_lan_str.m_MovieMode = "ムービーモード";
                m_lan_str.m_RecordingMode = "レコーディングモード";
                m_lan_str.m_GamingMode = "ゲームモード";
                m_lan_str.m_SpeechMode = "スピーチモード";
                m_lan_str.m_Done = "完了";

                m_lan_str.m_Advanced = "詳細設定";

                m_lan_str.m_Mail = "メール";
                m_lan_str.m_AllApps = "すべてのアプリ";

                m_lan_str.m_QuickToggle = "簡単切り替え";
                m_lan_str.m_Wireless = "ワイヤレス";
                m_lan_str.m_RotationFunctionDisableInNBMode = "ノートパソコンモードでは画面の自動回転機能は無効になります。";

                m_lan_str.m_SystemInformation = "システム情報";
                m_lan_str.m_Storage = "ストレージ";
                m_lan_str.m_Memory = "メモリー";
                m_lan_str.m_Used = "使用済み領域";
                m_lan_str.m_Cache = "キャッシュ";
                m_lan_str.m_Available = "利用可能領域";

                m_lan_str.m_CloseLidAction = "プライバシーセッティング";

                m_lan_str.m_SeamlessMode = "シームレスモード";
                m_lan_str.m_PrivacyMode = "プライバシーモード";
                m_lan_str.m_NFCSettings = "NFC 設定";

                m_lan_str.m_CustomerService = "カスタマーサービス";
                m_lan_str.m_WelcomeToTaichiService2 = "Taichi サービス";
                m_lan_str.m_TaichiServiceDescription1 = "満足頂ける質の高いサポートを提供いたします。";
                // Description2 is a complete sentence ending in a space, followed by the link in
                // Description3. Description4 is a separate sentence about the regular warranty.
                m_lan_str.m_TaichiServiceDescription2 = "本サービスの詳細は次のURLでご確認ください。 ";
                m_lan_str.m_TaichiServiceDescription3 = "http://support.vendor.example/vip ";
                m_lan_str.m_TaichiServiceDescription4 = "通常の保証内容については製品保証書をご参照ください。";
                m_lan_str.m_CallBRIVERIA = "BRIVERIA に電話する";
                m_lan_str.m_BriveriaCallCenterWebsite = "BRIVERIA コールセンターのサイト";
                m_lan_str.m_SearchFromFAQ = "答えを検索する";
                m_lan_str.m_BriveriaFAQWebsite = "BRIVERIA FAQ サイト";
                m_lan_str.m_Tutorial = "チュートリアル";

                m_lan_str.m_WindowsDesktop1 = "Windows";
                m_lan_str.m_WindowsDesktop2 = "デスクトップ";

                // The power caption splits into two words, one per line, in the same order as
                // English.
                m_lan_str.m_PowerOptionLine1 = "電源";
                m_lan_str.m_PowerOptionLine2 = "オプション";
                m_lan_str.m_Sleep = "スリープ状態";
                m_lan_str.m_Hibernate = "休止状態";
                m_lan_str.m_Restart = "Restart";
                m_lan_str.m_ShutDown = "シャットダウン";

                // The tutorial titles are privacy mode with OFF and ON in Latin letters: the
                // seamless content goes with OFF and the privacy content with ON.
                m_lan_str.m_CloselidTutorialTitleSeamless = "プライバシーモード OFF";
                m_lan_str.m_CloselidTutorialSeamlessContent = "パネルを閉じるとタブレットに通常の画面が表示されます。";

                m_lan_str.m_CloselidTutorialTitlePrivacy = "プライバシーモード ON";
                m_lan_str.m_CloselidTutorialPrivacyContent = "パネルを閉じるとタブレットにログイン画面が表示されます。";


                // The Fn-key texts are translated in this branch, and the two option captions each
                // say which key comes first.
                m_lan_str.m_FnkeyContent = "設定により、F1～F12のコマンドキーのみで、Functionキーを押さずにホットキーの機能をご利用いただく事が可能です。";
                m_lan_str.m_FunctionFirst = "最初にFunctionキー";
                m_lan_str.m_FnkeyFirst = "最初にコマンドキー";

                m_lan_str.m_RotateDisableErrorMessage = "自動回転はノートパソコンモードでは無効です。";



                //--天氣
                m_lan_str.Cloudy = "曇り";
                // Dreary includes a gloss in parentheses, and the whole string, parentheses
                // included, is what gets shown.
                m_lan_str.Dreary = "曇り (どんよりした曇り)";
                m_lan_str.Flurries = "小雪";
                m_lan_str.Fog = "霧";
                m_lan_str.Freezingrain = "冷たい雨";
                m_lan_str.Hazysunshine = "曇り時々晴れ";
                m_lan_str.Hail = "雹";
                m_lan_str.Intermittentclouds = "晴れ";
                m_lan_str.Mostlycloudy = "概ね曇り";
                m_lan_str.Mostlycloudywithflurries = "曇り時々小雪";
                m_lan_str.Mostlycloudywithshowers = "曇り時々雨";
                m_lan_str.Mostlycloudywithsnow = "曇り時々雪";
                m_lan_str.Mostlysunny = "晴れ";
                m_lan_str.Partlysunny = "所により晴れ";
                m_lan_str.Partlysunnywithflurries = "晴れ時々小雪";
                m_lan_str.Partlysunnywithshowers = "所により晴れ、一時雨";
                m_lan_str.Partlysunnywiththundershowers = "所により晴れ、時々雷雨";
                m_lan_str.Rain = "雨";
                m_lan_str.Rainandsnowmixed = "雨時々雪";
                m_lan_str.Showers = "にわか雨";
                m_lan_str.Sleet = "みぞれ";
                m_lan_str.Snow = "雪";
                m_lan_str.Sunny = "晴れ";
                m_lan_str.Thunderstorms = "雷雨";
                m_lan_str.Windy = "強風";


                //weekday
                m_lan_str.Monday = "月曜日";
                m_lan_str.Tuesday = "火曜日";
                m_lan_str.Wednesday = "水曜日";
                m_lan_str.Thursday = "木曜日";
                m_lan_str.Friday = "金曜日";
                m_lan_str.Saturday = "土曜日";
                m_lan_str.Sunday = "日曜日";

                //month
                m_lan_str.January = "1月";
                // Month names are an Arabic numeral followed by 月.
                m_lan_str.February = "2月";
                m_lan_str.March = "3月";
                m_lan_str.April = "4月";
                m_lan_str.May = "5月";
                m_lan_str.June = "6月";
                m_lan_str.July = "7月";
                m_lan_str.August = "8月";
                m_lan_str.September = "9月";
                m_lan_str.October = "10月";
                m_lan_str.Novenmber = "11月";
                m_lan_str.December = "12月";

                //Trio
                m_lan_str.m_TrioGeneral_OK = "OK";
                m_lan_str.m_TrioGeneral_CANCEL = "キャンセル";
                m_lan_str.m_TrioGeneral_connected = "接続済み";
                m_lan_str.m_TrioGeneral_initializing = "接続しています...";
                m_lan_str.m_TrioGeneral_disconnect = "未接続";
                // The missing-item suffix begins with the topic particle, so it must directly
                // follow the item name the caller supplies.
                m_lan_str.m_TrioGeneral_MessageBoxExist = "は存在しません！";
                m_lan_str.m_TrioGeneral_MessageBoxAdmin = "Trio Disk Shareの実行には管理者権限が必要です！";

                m_lan_str.m_TrioHotspotTitle = "Trio ホットスポット";
                m_lan_str.m_TrioHotspotEstablishes = "Wi-Fi インターネットホットスポットを構築";
                m_lan_str.m_TrioHotspotSSID = "ネットワークSSID";
                m_lan_str.m_TrioHotspotPassword = "パスワード";
                m_lan_str.m_TrioHotspotssidIn = "SSIDを入力";
                m_lan_str.m_TrioHotspotPasswordIn = "パスワードを入力";
                // The password strings write the range with a full-width wave dash and ask for
                // half-width alphanumerics; this is still only text.
                m_lan_str.m_TrioHotspotPasswordIn8to12 = "8～12文字の英数半角文字で入力します";
                m_lan_str.m_TrioHotspotPasswordIn8to12TextBox = "パスワードは8～12文字の英数半角文字で作成する必要があります";
                m_lan_str.m_TrioHotspotSecurity = "セキュリティ";

                m_lan_str.m_TrioSmartPowerTitle = "スマートチャージ";
                m_lan_str.m_TrioSmartPowerAuto = "自動";
                m_lan_str.m_TrioSmartPowerManual = "手動";
                m_lan_str.m_TrioSmartPowerPC = "PC ステーション省電力";
                m_lan_str.m_TrioSmartPowerPad = "タブレット省電力";
                m_lan_str.m_TrioSmartPowerHelperTitle = "Trio は PC ステーションとタブレットのバッテリーのレベルを自動的に管理します。";
                // Each smart-power helper places the mode name, a full-width colon and \n before
                // the explanation.
                m_lan_str.m_TrioSmartPowerHelperPC = "PC ステーション省電力モード：\nPC ステーションのバッテリーの電力消費を抑え、タブレットのバッテリーの電力を優先して使用します。";
                m_lan_str.m_TrioSmartPowerHelperPad = "タブレット省電力モード：\nタブレットのバッテリーの電力消費を抑え、PCステーションのバッテリーの電力を優先して使用します。";

                m_lan_str.m_TrioDiskTitle = "Trio Disk Share";
                m_lan_str.m_TrioDiskFilesharing = "ファイル共有 :";
                m_lan_str.m_TrioDiskTagNone = "なし";
                m_lan_str.m_TrioDiskTagAll = "すべてのディスク";
                m_lan_str.m_TrioDiskTagDoc = "マイ ドキュメント";
                m_lan_str.m_TrioDiskTagMus = "マイ ミュージック";
                m_lan_str.m_TrioDiskTagPic = "マイ ピクチャ";
                m_lan_str.m_TrioDiskTagVid = "マイ ビデオ";
                m_lan_str.m_TrioDiskSelecte = "選択したフォルダーを Windows® と Android の異なるプラットフォーム間で共有することができます。";
                // m_TrioDiskNeedConnecte is two sentences with no \n.
                m_lan_str.m_TrioDiskNeedConnecte = "Windows® から Android へ共有する場合は、PC ステーションとタブレット PC が同じネットワーク上にあることを確認してください。Wi-Fi 接続が利用できない場合は、Trio Hotspot を起動し、フォルダーを Android からWindows®に共有することができます。";
                m_lan_str.m_TrioDiskViewFolders = "すべての共有フォルダーを参照";

                m_lan_str.m_TrioWebSyncTitle = "ウェブページの共有";
                m_lan_str.m_TrioWebSyncHelper = "Windows® および Android 上で最後に参照したサイトを共有します。";
                m_lan_str.m_TrioWebSyncHelper2 = "(Windows® Internet Explorer と Android ブラウザーのみサポート)";

                // The toast title is a full sentence ending in the Japanese full stop, and
                // m_TrioToastText is a second sentence.
                m_lan_str.m_TrioToastTitle = "BRIVERIA Console を初期化中です。";
                m_lan_str.m_TrioToastText = "暫くお待ちください。";
            }
            //NOTEBOOK_ITALIAN
            else if (str_ID == "0410")
            {
                //名稱---------
                m_lan_str.m_DisplaySwitch = "Cambio Modalità";
                m_lan_str.m_PressEnter = "Press <Enter> Key";

                // This block runs only for "0410", the single code it tests, and the mode labels
                // below are Italian.
                m_lan_str.m_NotebookMode = "Modalità Notebook";
                m_lan_str.m_TabletMode = "Modalità Tablet";
                m_lan_str.m_MirrorMode = "Modalità Specchio";
                m_lan_str.m_DualScreenMode = "Modalità Doppio Schermo";
                m_lan_str.m_BackToBriveriaTaichi = "Torna a BRIVERIA TAICHI";

                m_lan_str.m_SystemSettings = "Impostazioni Sistema";
                m_lan_str.m_Personal = "Personali";
                m_lan_str.m_AccountSettings = "Impostazioni account";
                m_lan_str.m_DesktoTaskbar = "Barra delle applicazioni desktop";
                m_lan_str.m_ThemeSettings = "Impostazioni tema";

                m_lan_str.m_Hardware = "Hardware";
                m_lan_str.m_Keyboard = "Tastiera";
                m_lan_str.m_Mouse = "Mouse";
                m_lan_str.m_Audio = "Audio";
                m_lan_str.m_Display = "Display";
                m_lan_str.m_FunctionKeySetting = "Impostazione tasto funzione";

                m_lan_str.m_Network = "Rete";
                m_lan_str.m_Internet = "Internet";

                m_lan_str.m_System = "Sistema";
                m_lan_str.m_BackupRecovery = "Ripristino da backup";
                m_lan_str.m_TimeAndDate = "Ora e data";
                m_lan_str.m_UninstallTool = "Strumento di disinstallazione";
                m_lan_str.m_MyComputer = "Risorse del Computer";

                m_lan_str.m_AirplaneMode = "Modalità aereo";
                m_lan_str.m_RotationLock = "Blocco rotazione";
                m_lan_str.m_AmbientLight = "Luce ambiente";

                // The cloud caption puts the product name after the Italian word for cloud.
                m_lan_str.m_BriveriaCloud = "Cloud BRIVERIA";
                m_lan_str.m_WelcomeToCloudServiceLine2 = "Servizi Cloud";
                m_lan_str.m_CloudMessage1 = "Con BRIVERIA WebStorage puoi accedere a tutti i dati su qualsiasi dispositivo, PC, Mac, cellulare o Pad.";
                m_lan_str.m_CloudMessage2 = "With BRIVERIA Live Update, you can manually or automatically update the applications on specific BRIVERIA notebook models via the Internet.";

                m_lan_str.m_PowerSaving = "Risparmio energetico";
                m_lan_str.m_ScenarioPowerSaving = "Risparmio di energia ambiente";

                // ON and OFF stay in English capitals here.
                m_lan_str.m_ON = "ON";
                m_lan_str.m_OFF = "OFF";
                m_lan_str.m_ShowOnDesktop = "Mostra su desktop";
                m_lan_str.m_Game = "Giochi";
                m_lan_str.m_Office = "Ufficio";
                m_lan_str.m_Multimedia = "Multimedia";
                m_lan_str.m_Standby = "Standby";
                // m_day is "giorno" and m_days is "giorni".
                m_lan_str.m_day = "giorno";
                m_lan_str.m_days = "giorni";

                m_lan_str.m_InternetTime = "Ora Internet";
                m_lan_str.m_NotAvailable = "Non disponibile";

                m_lan_str.m_AudioWizard = "Procedura guidata audio";

                // \n after "Modalità" puts the kind of mode on the second line; some second lines
                // are two words, such as "di registrazione".
                m_lan_str.m_MusicMode = "Modalità\nmusica";
                m_lan_str.m_MovieMode = "Modalità\nfilm";
                m_lan_str.m_RecordingMode = "Modalità\ndi registrazione";
                m_lan_str.m_GamingMode = "Modalità\ngioco";
                m_lan_str.m_SpeechMode = "Modalità\ndi conversazione";
                m_lan_str.m_Done = "Fine";

                m_lan_str.m_Advanced = "Avanzate";

                m_lan_str.m_Mail = "E-mail";
                m_lan_str.m_AllApps = "Tutte le App";

                m_lan_str.m_QuickToggle = "Impostazioni Rapide";
                m_lan_str.m_Wireless = "Wireless";
                m_lan_str.m_RotationFunctionDisableInNBMode = "La funzione di rotazione è disabilitata in modalità Notebook";

                m_lan_str.m_SystemInformation = "Informazioni sul Sistema";
                m_lan_str.m_Storage = "Dispositivo di Archiviazione";
                m_lan_str.m_Memory = "Memoria";
                m_lan_str.m_Used = "Spazio Utilizzato";
                m_lan_str.m_Cache = "Cache";
                m_lan_str.m_Available = "Rimanente";

                m_lan_str.m_CloseLidAction = "Coperchio chiuso";

                m_lan_str.m_SeamlessMode = "Modalità seamless";
                m_lan_str.m_PrivacyMode = "Modalità Privacy";
                m_lan_str.m_NFCSettings = "Impostazioni NFC";

                m_lan_str.m_CustomerService = "Assistenza Clienti";
                // Service1 is set empty and Service2 holds the whole welcome phrase.
                m_lan_str.m_WelcomeToTaichiService1 = "";
                m_lan_str.m_WelcomeToTaichiService2 = "Benvenuto al servizio Taichi";
                // Description1 holds a heading and a numbered list separated by \n, with no
                // closing sentence; that sentence opens Description2 instead.
                m_lan_str.m_TaichiServiceDescription1 = "Esclusivo servizio al cliente BRIVERIA TAICHI \n(1) Omaggio con il prodotto ritirato o restituito. \n(2) Numero verde servizio al cliente prioritario \n(3) 20% di sconto su tutto il servizio";
                // Description2 joins the closing sentence and the lead-in to the link in one
                // string ending with a space, so the link in Description3 follows directly.
                m_lan_str.m_TaichiServiceDescription2 = "Ovunque vada, BRIVERIA è sempre con te Controllare i servizi esclusivi completi di BRIVERIA TAICHI su ";
                m_lan_str.m_TaichiServiceDescription3 = "http://support.vendor.example/vip ";
                m_lan_str.m_TaichiServiceDescription4 = "Per standard e condizioni, consultare la scheda di garanzia.";
                m_lan_str.m_CallBRIVERIA = "Chiamare BRIVERIA";
                m_lan_str.m_BriveriaCallCenterWebsite = "Sito web Call Center BRIVERIA";
                m_lan_str.m_SearchFromFAQ = "Ricerca Soluzione";
                m_lan_str.m_BriveriaFAQWebsite = "Sito web FAQ BRIVERIA";
                m_lan_str.m_Tutorial = "Guida";

                m_lan_str.m_WindowsDesktop1 = "Windows";
                m_lan_str.m_WindowsDesktop2 = "Desktop";

                // The power caption splits as "Opzioni Risparmio" over "di Energia".
                m_lan_str.m_PowerOptionLine1 = "Opzioni Risparmio";
                m_lan_str.m_PowerOptionLine2 = "di Energia";
                m_lan_str.m_Sleep = "Sospendi";
                m_lan_str.m_Hibernate = "Iberna";
                m_lan_str.m_Restart = "Restart";
                m_lan_str.m_ShutDown = "Arresta il Sistema";

                // The seamless tutorial title reuses the display-switch caption text, and the
                // privacy title matches m_PrivacyMode.
                m_lan_str.m_CloselidTutorialTitleSeamless = "Cambio Modalità";
                m_lan_str.m_CloselidTutorialSeamlessContent = "Con il coperchio chiuso, mostrare i contenuti sul PC tablet.";

                m_lan_str.m_CloselidTutorialTitlePrivacy = "Modalità Privacy";
                m_lan_str.m_CloselidTutorialPrivacyContent = "Con il coperchio chiuso, mostrare la schermata di login sul PC tablet.";


                m_lan_str.m_FnkeyContent = "In reverse mode, you can easily switch the BRIVERIA defined F1~F12 function directly by pressing F1~F12 without  Fn key.";
                m_lan_str.m_FunctionFirst = "Function key only";
                m_lan_str.m_FnkeyFirst = "Fn key first";

                m_lan_str.m_RotateDisableErrorMessage = "Rotation setting is disabled in Notebook mode.";



                //--天氣
                m_lan_str.Cloudy = "Nuvoloso";
                // The same twenty-five weather fields, as Italian phrases.
                m_lan_str.Dreary = "Parzialmente nuvoloso";
                m_lan_str.Flurries = "Leggere nevicate";
                m_lan_str.Fog = "Nebbia";
                m_lan_str.Freezingrain = "Pioggia con ghiaccio";
                m_lan_str.Hazysunshine = "Nuvoloso a tratti";
                m_lan_str.Hail = "Grandine";
                m_lan_str.Intermittentclouds = "Nuvolosità variabile";
                m_lan_str.Mostlycloudy = "Prevalentemente nuvoloso";
                m_lan_str.Mostlycloudywithflurries = "Prevalentemente nuvoloso con leggere nevicate";
                m_lan_str.Mostlycloudywithshowers = "Prevalentemente nuvoloso con rovesci";
                m_lan_str.Mostlycloudywithsnow = "Prevalentemente nuvoloso con neve";
                m_lan_str.Mostlysunny = "Prevalentemente sereno";
                m_lan_str.Partlysunny = "Prevalentemente sereno con leggere nevicate";
                m_lan_str.Partlysunnywithflurries = "Prevalentemente sereno con leggere nevicate";
                m_lan_str.Partlysunnywithshowers = "Parzialmente sereno con rovesci";
                m_lan_str.Partlysunnywiththundershowers = "Parzialmente sereno con temporali";
                m_lan_str.Rain = "Pioggia";
                m_lan_str.Rainandsnowmixed = "Pioggia mista a neve";
                m_lan_str.Showers = "Rovesci";
                m_lan_str.Sleet = "Nevischio";
                m_lan_str.Snow = "Neve";
                m_lan_str.Sunny = "Sereno";
                m_lan_str.Thunderstorms = "Temporali";
                m_lan_str.Windy = "Ventoso";

                //weekday
                m_lan_str.Monday = "Lunedì";
                m_lan_str.Tuesday = "Martedì";
                m_lan_str.Wednesday = "Mercoledì";
                m_lan_str.Thursday = "Giovedì";
                m_lan_str.Friday = "Venerdì";
                m_lan_str.Saturday = "Sabato";
                m_lan_str.Sunday = "Domenica";

                //month
                m_lan_str.January = "Gennaio";
                m_lan_str.February = "Febbraio";
                m_lan_str.March = "Marzo";
                m_lan_str.April = "Aprile";
                m_lan_str.May = "Maggio";
                m_lan_str.June = "Giugno";
                m_lan_str.July = "Luglio";
                m_lan_str.August = "Agosto";
                m_lan_str.September = "Settembre";
                m_lan_str.October = "Ottobre";
                m_lan_str.Novenmber = "Novembre";
                m_lan_str.December = "Dicembre";

                //Trio
                m_lan_str.m_TrioGeneral_OK = "OK";
                // OK stays "OK" while the cancel caption is translated and in capitals.
                m_lan_str.m_TrioGeneral_CANCEL = "ANNULLA";
                m_lan_str.m_TrioGeneral_connected = "Connesso";
                m_lan_str.m_TrioGeneral_initializing = "Connessione in corso...";
                m_lan_str.m_TrioGeneral_disconnect = "Disconnesso";
                // The missing-item suffix starts after the subject, so the caller supplies the
                // name before it.
                m_lan_str.m_TrioGeneral_MessageBoxExist = "non esiste!";
                m_lan_str.m_TrioGeneral_MessageBoxAdmin = "Trio Disk Share ha bisogno dei privilegi di amministratore!";

                m_lan_str.m_TrioHotspotTitle = "Trio Hotspot";
                // The hotspot description is a longer sentence here than in other branches and
                // names both devices; the field is the same, only its length changes.
                m_lan_str.m_TrioHotspotEstablishes = "In assenza di connessione ad Internet stabilisce un hotspot tra il tablet e la PC Station.";
                m_lan_str.m_TrioHotspotSSID = "SSID di rete";
                m_lan_str.m_TrioHotspotPassword = "Password";
                m_lan_str.m_TrioHotspotssidIn = "Inserite l'SSID";
                m_lan_str.m_TrioHotspotPasswordIn = "Inserite la password";
                // Both password strings give the 8-12 range in digits.
                m_lan_str.m_TrioHotspotPasswordIn8to12 = "Inserite tra gli 8 e i 12 caratteri";
                m_lan_str.m_TrioHotspotPasswordIn8to12TextBox = "La password deve contenere tra gli 8 e i 12 caratteri alfa-numerici";
                m_lan_str.m_TrioHotspotSecurity = "Sicurezza";

                m_lan_str.m_TrioSmartPowerTitle = "Ricarica intelligente";
                m_lan_str.m_TrioSmartPowerAuto = "Automatico";
                m_lan_str.m_TrioSmartPowerManual = "Manuale";
                m_lan_str.m_TrioSmartPowerPC = "Protezione energia PC Station";
                m_lan_str.m_TrioSmartPowerPad = "Protezione energia tablet PC";
                m_lan_str.m_TrioSmartPowerHelperTitle = "Il Trio gestisce automaticamente i livelli delle batterie di tablet PC e PC Station.";
                // Each smart-power helper places the mode name, a full-width colon and \n before
                // the explanation.
                m_lan_str.m_TrioSmartPowerHelperPC = "Modalità protezione energia PC Station Windows®：\nRisparmia la batteria della PC Station e consuma per prima la batteria del tablet PC.";
                m_lan_str.m_TrioSmartPowerHelperPad = "Modalità protezione energia tablet PC Android：\nRisparmia la batteria del tablet PC e consuma per prima la batteria della PC Station.";

                // The disk-share title keeps the English feature name, while the folder tags use
                // the plain Italian folder names without a possessive.
                m_lan_str.m_TrioDiskTitle = "Trio Disk Share";
                m_lan_str.m_TrioDiskFilesharing = "Percorsi condivisi :";
                m_lan_str.m_TrioDiskTagNone = "Nessuno";
                m_lan_str.m_TrioDiskTagAll = "Tutti i dischi";
                m_lan_str.m_TrioDiskTagDoc = "Documenti";
                m_lan_str.m_TrioDiskTagMus = "Musica";
                m_lan_str.m_TrioDiskTagPic = "Immagini";
                m_lan_str.m_TrioDiskTagVid = "Video";
                m_lan_str.m_TrioDiskSelecte = "Condividete le vostre cartelle selezionate tra le piattaforme Windows® e Android.";
                // m_TrioDiskNeedConnecte is a two-sentence paragraph with no \n.
                m_lan_str.m_TrioDiskNeedConnecte = "Per la condivisione da Windows® ad Android assicuratevi che la PC Station e il tablet PC siano connessi alla stessa rete wireless. Se non fosse disponibile una connessione Wi-Fi potete avviare Trio Hotspot per condividere cartelle da Android a Windows®.";
                m_lan_str.m_TrioDiskViewFolders = "Visualizza le cartelle condivise";

                m_lan_str.m_TrioWebSyncTitle = "Condividi pagina web";
                m_lan_str.m_TrioWebSyncHelper = "Condividi l'ultima pagina visitata tra Windows® e Android®.";
                m_lan_str.m_TrioWebSyncHelper2 = "(Supporta solamente Windows® Internet Explorer e il browser di Android)";

                // The toast title ends with a comma, and m_TrioToastText finishes the phrase.
                m_lan_str.m_TrioToastTitle = "Inizializzazione di BRIVERIA Console,";
                m_lan_str.m_TrioToastText = "attendere prego...";
            }
            //NOTEBOOK_RUSSIAN
            else if (str_ID == "0419")
            {
                //名稱---------
                m_lan_str.m_DisplaySwitch = "Выключатель монитора";

                // This block runs only for "0419", the single code it tests, and the mode labels
                // below are Russian.
                m_lan_str.m_NotebookMode = "Режим ноутбука";
                m_lan_str.m_TabletMode = "Режим планшета";
                m_lan_str.m_MirrorMode = "Зеркальный режим";
                m_lan_str.m_DualScreenMode = "Режим с двумя экранами";
                m_lan_str.m_BackToBriveriaTaichi = "Вернуться в BRIVERIA TAICHI";

                m_lan_str.m_SystemSettings = "Настройки системы";
                m_lan_str.m_Personal = "Личное";
                m_lan_str.m_AccountSettings = "Настройки учетной записи";
                m_lan_str.m_DesktoTaskbar = "Панель задач";
                m_lan_str.m_ThemeSettings = "Настройки тем";

                m_lan_str.m_Hardware = "Аппаратное обеспечение";
                m_lan_str.m_Keyboard = "Клавиатура";
                m_lan_str.m_Mouse = "Мышь";
                m_lan_str.m_Audio = "Аудио";
                m_lan_str.m_Display = "Отображать";
                m_lan_str.m_FunctionKeySetting = "Настройка функциональных клавиш";

                m_lan_str.m_Network = "Сети и общий доступ";
                m_lan_str.m_Internet = "Интернет";

                m_lan_str.m_System = "Настройки системы";
                m_lan_str.m_BackupRecovery = "Восстановление";
                m_lan_str.m_TimeAndDate = "Время и Дата";
                m_lan_str.m_UninstallTool = "Удаление";
                m_lan_str.m_MyComputer = "Мой компьютер";

                m_lan_str.m_AirplaneMode = "Режим полета";
                m_lan_str.m_RotationLock = "Блокировка вращения";
                m_lan_str.m_AmbientLight = "Датчик освещенности";

                m_lan_str.m_BriveriaCloud = "BRIVERIA Cloud";
                m_lan_str.m_WelcomeToCloudServiceLine2 = "Облачные службы";
                // Each cloud message is a single Russian sentence with no \n.
                m_lan_str.m_CloudMessage1 = "С помощью BRIVERIA WebStorage вы можете получить доступ ко всем своим данным на любых устройствах, ПК, Mac, мобильном телефоне или планшете.";
                m_lan_str.m_CloudMessage2 = "С помощью BRIVERIA Live Update вы можете вручную или автоматически обновлять приложения через Интернет.";

                // m_PowerSaving and m_ScenarioPowerSaving carry the same text here but remain
                // separate fields.
                m_lan_str.m_PowerSaving = "Энергосбережение";
                m_lan_str.m_ScenarioPowerSaving = "Энергосбережение";

                // ON and OFF are Russian short forms here.
                m_lan_str.m_ON = "Вкл";
                m_lan_str.m_OFF = "Откл";
                m_lan_str.m_Game = "Игра";
                m_lan_str.m_Office = "Офис";
                m_lan_str.m_Multimedia = "Мультимедиа";
                m_lan_str.m_Standby = "Режим ожидания";
                // m_day and m_days hold two different Russian forms, so a caller choosing by count
                // gets distinct words for one and for more.
                m_lan_str.m_day = "день";
                m_lan_str.m_days = "дни";

                m_lan_str.m_InternetTime = "Время Интернет";
                m_lan_str.m_NotAvailable = "Недоступно";

                m_lan_str.m_AudioWizard = "Мастер настройки звука";

                // Each audio label has \n between its two words. The music, movie and recording
                // labels start with the noun for mode, while the gaming and speech labels start
                // with an adjective and end with it.
                m_lan_str.m_MusicMode = "Режим\nмузыки";
                m_lan_str.m_MovieMode = "Режим\nфильмов";
                m_lan_str.m_RecordingMode = "Режим\nзаписи";
                m_lan_str.m_GamingMode = "Игровой\nрежим";
                m_lan_str.m_SpeechMode = "Голосовой\nрежим";
                m_lan_str.m_Done = "Готово";

                m_lan_str.m_Advanced = "Дополнительно";

                m_lan_str.m_Mail = "Почта";
                m_lan_str.m_AllApps = "All Apps";

                m_lan_str.m_QuickToggle = "Быстрое переключение";
                m_lan_str.m_Wireless = "Беспроводная связь";
                m_lan_str.m_RotationFunctionDisableInNBMode = "Функция вращения отключена в режиме ноутбука";

                m_lan_str.m_SystemInformation = "Информация о системе";
                m_lan_str.m_Storage = "Устройства хранения";
                m_lan_str.m_Memory = "Память";
                m_lan_str.m_Used = "Использовано";
                m_lan_str.m_Cache = "Кэш";
                m_lan_str.m_Available = "Доступно";

                m_lan_str.m_CloseLidAction = "Действие при закрытии крышки";

                m_lan_str.m_SeamlessMode = "Удобное переключение";
                m_lan_str.m_PrivacyMode = "Приватный режим";
                m_lan_str.m_NFCSettings = "Настройки NFC";

                m_lan_str.m_CustomerService = "Обслуживание клиентов";
                // Service1 and Description1 are both set empty. The greeting sits in Service2 and
                // the paragraph starts in Description2.
                m_lan_str.m_WelcomeToTaichiService1 = "";
                m_lan_str.m_WelcomeToTaichiService2 = "Добро пожаловать";
                m_lan_str.m_TaichiServiceDescription1 = "";
                // Description2 joins the closing sentence and the lead-in to the link in one
                // string ending with a space. Description4, after the link, is the warranty
                // sentence.
                m_lan_str.m_TaichiServiceDescription2 = "Где бы ты не был, BRIVERIA всегда с тобой Обслуживание для BRIVERIA TAICHI смотрите на ";
                m_lan_str.m_TaichiServiceDescription3 = "http://support.vendor.example/vip ";
                m_lan_str.m_TaichiServiceDescription4 = "Для стандартных условий смотрите гарантийный талон.";
                m_lan_str.m_CallBRIVERIA = "Позвонить в BRIVERIA";
                m_lan_str.m_BriveriaCallCenterWebsite = "Поддержка пользователей BRIVERIA";
                m_lan_str.m_SearchFromFAQ = "Поиск ответов";
                m_lan_str.m_BriveriaFAQWebsite = "Сайт BRIVERIA";
                m_lan_str.m_Tutorial = "Учебник";

                m_lan_str.m_WindowsDesktop1 = "Windows";
                m_lan_str.m_WindowsDesktop2 = "Desktop";

                // The whole power caption is in m_PowerOptionLine1, and m_PowerOptionLine2 is set
                // empty.
                m_lan_str.m_PowerOptionLine1 = "Электропитание";
                m_lan_str.m_PowerOptionLine2 = "";
                m_lan_str.m_Sleep = "Сон";
                m_lan_str.m_Hibernate = "Гибернация";
                m_lan_str.m_Restart = "Restart";
                m_lan_str.m_ShutDown = "Завершение работы";

                m_lan_str.m_CloselidTutorialTitleSeamless = "Переключение экрана";
                m_lan_str.m_CloselidTutorialSeamlessContent = "Отображать содержимое на экране планшета при закрытой крышке";

                m_lan_str.m_CloselidTutorialTitlePrivacy = "Приватный режим";
                m_lan_str.m_CloselidTutorialPrivacyContent = "При закрытой крышке на экране планшета отображается экран входа.";


                m_lan_str.m_FnkeyContent = "In reverse mode, you can easily switch the BRIVERIA defined F1~F12 function directly by pressing F1~F12 without  Fn key.";
                m_lan_str.m_FunctionFirst = "Function key only";
                m_lan_str.m_FnkeyFirst = "Fn key first";

                m_lan_str.m_RotateDisableErrorMessage = "Rotation setting is disabled in Notebook mode.";
                 


                //--天氣
                m_lan_str.Cloudy = "Облачно с прояснениями";
                // The same twenty-five weather fields, as Russian phrases; several add the
                // precipitation after a comma.
                m_lan_str.Dreary = "Пасмурно";
                m_lan_str.Flurries = "Небольшой снег";
                m_lan_str.Fog = "Туман";
                m_lan_str.Freezingrain = "Ледяной дождь";
                m_lan_str.Hazysunshine = "Переменная облачность";
                m_lan_str.Hail = "Град";
                m_lan_str.Intermittentclouds = "Пасмурно";
                m_lan_str.Mostlycloudy = "Пасмурно";
                m_lan_str.Mostlycloudywithflurries = "Пасмурно, небольшой снег";
                m_lan_str.Mostlycloudywithshowers = "Пасмурно, дождь";
                m_lan_str.Mostlycloudywithsnow = "Пасмурно, снег";
                m_lan_str.Mostlysunny = "Малооблачно";
                m_lan_str.Partlysunny = "Облачно с прояснениями";
                m_lan_str.Partlysunnywithflurries = "Малооблачно, небольшой снег";
                m_lan_str.Partlysunnywithshowers = "Облачно с прояснениями, дождь";
                m_lan_str.Partlysunnywiththundershowers = "Облачно с прояснениями, гроза";
                m_lan_str.Rain = "Дождь";
                m_lan_str.Rainandsnowmixed = "Дождь со снегом";
                m_lan_str.Showers = "Ливень";
                m_lan_str.Sleet = "Мокрый снег";
                m_lan_str.Snow = "Снег";
                m_lan_str.Sunny = "Ясно";
                m_lan_str.Thunderstorms = "Гроза";
                m_lan_str.Windy = "Ветрено";

                //weekday
                m_lan_str.Monday = "Понедельник";
                m_lan_str.Tuesday = "Вторник";
                m_lan_str.Wednesday = "Среда";
                m_lan_str.Thursday = "Четверг";
                m_lan_str.Friday = "Пятница";
                m_lan_str.Saturday = "Суббота";
                m_lan_str.Sunday = "Воскресенье";

                //month
                m_lan_str.January = "Январь";
                m_lan_str.February = "Февраль";
                m_lan_str.March = "Март";
                m_lan_str.April = "Апрель";
                m_lan_str.May = "Май";
                m_lan_str.June = "Июнь";
                m_lan_str.July = "Июль";
                m_lan_str.August = "Август";
                m_lan_str.September = "Сентябрь";
                m_lan_str.October = "Октябрь";
                m_lan_str.Novenmber = "Ноябрь";
                m_lan_str.December = "Декабрь";

                //Trio
                m_lan_str.m_TrioGeneral_OK = "OK";
                // OK stays "OK" while the cancel caption is translated.
                m_lan_str.m_TrioGeneral_CANCEL = "Отмена";
                m_lan_str.m_TrioGeneral_connected = "подключен";
                m_lan_str.m_TrioGeneral_initializing = "Подключение...";
                m_lan_str.m_TrioGeneral_disconnect = "Отключено";
                // The missing-item suffix starts after the subject, so the caller puts the item
                // name first.
                m_lan_str.m_TrioGeneral_MessageBoxExist = "не существует!";
                m_lan_str.m_TrioGeneral_MessageBoxAdmin = "Trio Disk Share должен иметь права администратора!";

                m_lan_str.m_TrioHotspotTitle = "Trio Hotspot";
                m_lan_str.m_TrioHotspotEstablishes = "Создает беспроводную точку доступа.";
                m_lan_str.m_TrioHotspotSSID = "Сетевой SSID";
                m_lan_str.m_TrioHotspotPassword = "Пароль";
                m_lan_str.m_TrioHotspotssidIn = "Введите SSID";
                m_lan_str.m_TrioHotspotPasswordIn = "Введите пароль";
                // Both password strings give the 8-12 range in digits.
                m_lan_str.m_TrioHotspotPasswordIn8to12 = "Введите 8-12 алфавитно-цифровых символов";
                m_lan_str.m_TrioHotspotPasswordIn8to12TextBox = "Пароль должен состоять из 8-12 алфавитно-цифровых символов";
                m_lan_str.m_TrioHotspotSecurity = "Безопасность";

                m_lan_str.m_TrioSmartPowerTitle = "Интеллектуальная зарядка";
                m_lan_str.m_TrioSmartPowerAuto = "Авто";
                m_lan_str.m_TrioSmartPowerManual = "Вручную";
                m_lan_str.m_TrioSmartPowerPC = "Энергосбережение станции";
                m_lan_str.m_TrioSmartPowerPad = "Энергосбережение планшета";
                m_lan_str.m_TrioSmartPowerHelperTitle = "Trio автоматически управляет аккумуляторами станции и планшета.";
                // Each smart-power helper places the mode name, a full-width colon and \n before
                // the explanation.
                m_lan_str.m_TrioSmartPowerHelperPC = "Режим экономии питания станции：\nэкономит энергию аккумулятора станции и сначала использует энергию аккумулятора планшета.";
                m_lan_str.m_TrioSmartPowerHelperPad = "Режим экономии питания планшета：\nэкономит энергию аккумулятора планшета и сначала использует энергию аккумулятора станции.";

                m_lan_str.m_TrioDiskTitle = "Trio Disk Share";
                m_lan_str.m_TrioDiskFilesharing = "Общий доступ к файлам :";
                m_lan_str.m_TrioDiskTagNone = "Нет";
                m_lan_str.m_TrioDiskTagAll = "Все диски";
                m_lan_str.m_TrioDiskTagDoc = "Мои документы";
                m_lan_str.m_TrioDiskTagMus = "Моя музыка";
                m_lan_str.m_TrioDiskTagPic = "Мои рисунки";
                m_lan_str.m_TrioDiskTagVid = "Мое видео";
                m_lan_str.m_TrioDiskSelecte = "Используйте выбранные папки между Windows и Android.";
                // m_TrioDiskNeedConnecte is a two-sentence paragraph with no \n.
                m_lan_str.m_TrioDiskNeedConnecte = "Для использования общих папок для Windows и Android убедитесь, что станция и планшет находятся в одной сети. Если беспроводное соединение недоступно, для использования общих папок запустите Trio Hotspot.";
                m_lan_str.m_TrioDiskViewFolders = "Просмотреть все общие папки";

                m_lan_str.m_TrioWebSyncTitle = "Поделиться веб-страницей";
                m_lan_str.m_TrioWebSyncHelper = "Поделиться последним посещенным сайтом между Windows и Android.";
                m_lan_str.m_TrioWebSyncHelper2 = "(Поддерживается только браузер Internet Explorer в Windows и браузер Android)";

                // The toast title ends with a comma, and m_TrioToastText finishes the phrase.
                m_lan_str.m_TrioToastTitle = "Инициализация BRIVERIA Console,";
                m_lan_str.m_TrioToastText = "пожалуйста, подождите...";
            }
            else if (str_ID == "0401" || str_ID == "2001" || str_ID == "0c01")
            {
                //200 Arabic Users from Oman

                //名稱---------
                m_lan_str.m_DisplaySwitch = "تحويل العرض";
                // This block runs for "0401", "2001" and "0c01", three codes that share one block
                // of Arabic text. The strings are stored in ordinary logical order; this class
                // sets no flow direction, so right-to-left display is up to the controls that show
                // them.
                m_lan_str.m_PressEnter = "اضغط Enter";

                m_lan_str.m_NotebookMode = "وضع الكمبيوتر المحمول";
                m_lan_str.m_TabletMode = "وضع الجهاز اللوحي";
                m_lan_str.m_MirrorMode = "وضع المرآة";
                m_lan_str.m_DualScreenMode = "وضع الشاشة المزدوجة";
                m_lan_str.m_BackToBriveriaTaichi = "عودة إلى BRIVERIA TAICHI";

                m_lan_str.m_SystemSettings = "إعدادات النظام";
                m_lan_str.m_Personal = "شخصي";
                m_lan_str.m_AccountSettings = "إعدادات الحساب";
                m_lan_str.m_DesktoTaskbar = "شريط مهام سطح المكتب";
                m_lan_str.m_ThemeSettings = "إعدادات السمات";

                m_lan_str.m_Hardware = "الأجهزة";
                m_lan_str.m_Keyboard = "لوحة المفاتيح";
                m_lan_str.m_Mouse = "الماوس";
                m_lan_str.m_Audio = "الصوت";
                m_lan_str.m_Display = "الشاشة";
                m_lan_str.m_FunctionKeySetting = "إعداد مفاتيح الوظائف";

                m_lan_str.m_Network = "الشبكة";
                m_lan_str.m_Internet = "إنترنت";

                m_lan_str.m_System = "إعدادات النظام";
                m_lan_str.m_BackupRecovery = "استعادة النسخ الاحتياطي";
                m_lan_str.m_TimeAndDate = "الوقت والتاريخ ";
                m_lan_str.m_UninstallTool = "إلغاء تثبيت الأداة";
                m_lan_str.m_MyComputer = "جهاز الكمبيوتر";

                m_lan_str.m_AirplaneMode = "وضع الطيران";
                m_lan_str.m_RotationLock = "قفل التدوير";
                m_lan_str.m_AmbientLight = "الضوء المحيط";

                m_lan_str.m_BriveriaCloud = "سحابة BRIVERIA";
                m_lan_str.m_WelcomeToCloudServiceLine2 = "الخدمات السحابية";
                // The cloud messages keep the service and device names in Latin letters inside the
                // Arabic sentences, with no \n.
                m_lan_str.m_CloudMessage1 = "مع BRIVERIA WebStorage، يمكنك الدخول إلى جميع بياناتك على أية أجهزة، أو كمبيوتر محمول، أو Mac أو هاتف محمول أو Pad.";
                m_lan_str.m_CloudMessage2 = "مع BRIVERIA Live Update، يمكنك يدويًا أو تلقائيًا تحديث التطبيقات على موديلات معينة من أجهزة الكمبيوتر المحمول من BRIVERIA عبر الإنترنت.";

                m_lan_str.m_PowerSaving = "توفير الطاقة";
                m_lan_str.m_ScenarioPowerSaving = "Scenario Power Saving";

                // ON and OFF stay in English capitals here.
                m_lan_str.m_ON = "ON";
                m_lan_str.m_OFF = "OFF";
                m_lan_str.m_ShowOnDesktop = "إظهار على سطح المكتب";
                m_lan_str.m_Game = "لعبة";
                m_lan_str.m_Office = "مكتب";
                m_lan_str.m_Multimedia = "وسائط متعددة";
                m_lan_str.m_Standby = "استعداد";
                // m_day and m_days hold distinct singular and plural words.
                m_lan_str.m_day = "يوم";
                m_lan_str.m_days = "أيام";

                m_lan_str.m_InternetTime = "وقت الإنترنت";
                m_lan_str.m_NotAvailable = "غير متاح";

                m_lan_str.m_AudioWizard = "معالج الصوت";

                m_lan_str.m_MusicMode = "وضع الموسيقى";
                m_lan_str.m_MovieMode = "وضع الفيلم";
                m_lan_str.m_RecordingMode = "وضع التسجيل";
                m_lan_str.m_GamingMode = "وضع الألعاب";
                m_lan_str.m_SpeechMode = "وضع الحديث";
                m_lan_str.m_Done = "تم";

                m_lan_str.m_Advanced = "متقدم";

                m_lan_str.m_Mail = "البريد";
                m_lan_str.m_AllApps = "جميع التطبيقات";

                m_lan_str.m_QuickToggle = " اختيار سريع";
                m_lan_str.m_Wireless = "لاسلكي";
                m_lan_str.m_RotationFunctionDisableInNBMode = "يتم تعطيل وظيفة التدوير في وضع Notebook (الكمبيوتر المحمول)";

                m_lan_str.m_SystemInformation = "معلومات النظام";
                m_lan_str.m_Storage = "التخزين";
                m_lan_str.m_Memory = "الذاكرة";
                m_lan_str.m_Used = "مستخدم";
                m_lan_str.m_Cache = "ذاكرة التخزين المؤقت";
                m_lan_str.m_Available = "متاح";

                m_lan_str.m_CloseLidAction = "Close Lid Setting";

                m_lan_str.m_SeamlessMode = "الوضع السلس";
                m_lan_str.m_PrivacyMode = "وضع الخصوصية";
                m_lan_str.m_NFCSettings = "إعدادات  NFC";

                m_lan_str.m_CustomerService = "خدمات العملاء";
                // Service1 is set empty and Service2 holds the whole welcome phrase.
                m_lan_str.m_WelcomeToTaichiService1 = "";
                m_lan_str.m_WelcomeToTaichiService2 = "مرحبًا بك في خدمة Taichi";
                // Description1 holds a heading, a numbered list separated by \n, and a closing
                // line after the last \n, all in one string.
                m_lan_str.m_TaichiServiceDescription1 = "خدمة عملاء حصرية من BRIVERIA TAICHI \n(1) هدية مجانية مع المنتج المشترى أو المُعاد. \n(2) الخط الساخن لخدمة العملاء ذات الأولوية\n(3) خصم 20% على جميع رسوم الخدمات \n أينما ذهبت، BRIVERIA دائمًا معك";
                m_lan_str.m_TaichiServiceDescription2 = "لمعرفة جميع  ";
                m_lan_str.m_TaichiServiceDescription3 = "http://support.vendor.example/vip ";
                // Description4 uses \n twice, so it shows on three lines after the link.
                m_lan_str.m_TaichiServiceDescription4 = "يُرجى الاطلاع على \nالخدمات الحصرية من BRIVERIA TAICHI \nلمعرفة المعايير والأوضاع، يُرجى الرجوع إلى بطاقة الضمان. ";
                m_lan_str.m_CallBRIVERIA = "اتصل بـ BRIVERIA";
                m_lan_str.m_BriveriaCallCenterWebsite = "موقع مركز الاتصال الخاص بـ BRIVERIA";
                m_lan_str.m_SearchFromFAQ = "البحث في الأسئلة الشائعة";
                m_lan_str.m_BriveriaFAQWebsite = "موقع الأسئلة الشائعة لـ BRIVERIA";
                m_lan_str.m_Tutorial = "الدرس";

                // The desktop caption keeps "Windows" on the first line and the Arabic word on the
                // second.
                m_lan_str.m_WindowsDesktop1 = "Windows";
                m_lan_str.m_WindowsDesktop2 = "سطح مكتب";

                // The power caption splits into two words, one on each line.
                m_lan_str.m_PowerOptionLine1 = "الطاقة";
                m_lan_str.m_PowerOptionLine2 = "خيارات ";
                m_lan_str.m_Sleep = "السكون";
                m_lan_str.m_Hibernate = "الإسبات";
                m_lan_str.m_Restart = "إعادة تشغيل";
                m_lan_str.m_ShutDown = "إيقاف التشغيل";

                // The tutorial titles name the switching mode and the privacy mode; the content
                // strings say what the tablet screen shows when the lid is closed.
                m_lan_str.m_CloselidTutorialTitleSeamless = "وضع التحويل السلس";
                m_lan_str.m_CloselidTutorialSeamlessContent = "يتم تشغيل شاشة الجهاز اللوحي تلقائيًا عند إغلاق الغطاء.";

                m_lan_str.m_CloselidTutorialTitlePrivacy = "وضع الخصوصية";
                m_lan_str.m_CloselidTutorialPrivacyContent = "سوف تظهر شاشة القفل على شاشة الجهاز اللوحي عندما يتم إغلاق الغطاء.";


                m_lan_str.m_FnkeyContent = "In reverse mode, you can easily switch the BRIVERIA defined F1~F12 function directly by pressing F1~F12 without  Fn key.";
                m_lan_str.m_FunctionFirst = "Function key only";
                m_lan_str.m_FnkeyFirst = "Fn key first";

                m_lan_str.m_RotateDisableErrorMessage = "Rotation setting is disabled in Notebook mode.";

                //--天氣
                m_lan_str.Cloudy = "غائم";
                // The same twenty-five weather fields, as Arabic phrases.
                m_lan_str.Dreary = "مغيم";
                m_lan_str.Flurries = "تساقط ثلوج خفيف";
                m_lan_str.Fog = "ضباب";
                m_lan_str.Freezingrain = "مطر بارد";
                m_lan_str.Hazysunshine = "غائم مع شروق الشمس";
                m_lan_str.Hail = "إشارة";
                m_lan_str.Intermittentclouds = "واضح بالكامل";
                m_lan_str.Mostlycloudy = "غائم بالكامل";
                m_lan_str.Mostlycloudywithflurries = "غائم بالكامل مع تساقط جليد خفيف";
                m_lan_str.Mostlycloudywithshowers = "غائم بالكامل مع أمطار";
                m_lan_str.Mostlycloudywithsnow = "غائم بالكامل مع ثليج";
                m_lan_str.Mostlysunny = "مشرق بالكامل";
                m_lan_str.Partlysunny = "مشرق جزئيًا";
                m_lan_str.Partlysunnywithflurries = "غائم بالكامل مع تساقط جليد خفيف";
                m_lan_str.Partlysunnywithshowers = "مشرق جزئيًا مع أمطار";
                m_lan_str.Partlysunnywiththundershowers = "مشرق جزئيًا مع عواصف رعدية";
                m_lan_str.Rain = "مطر";
                m_lan_str.Rainandsnowmixed = "مطر مع تساقط جليد";
                m_lan_str.Showers = "أمطار";
                m_lan_str.Sleet = "مطر مثلج";
                m_lan_str.Snow = "ثليج";
                m_lan_str.Sunny = "مشرق";
                m_lan_str.Thunderstorms = "عواصف رعدية";
                m_lan_str.Windy = "عاصف";

                //weekday
                m_lan_str.Monday = "الاثنين";
                m_lan_str.Tuesday = "الثلاثاء";
                m_lan_str.Wednesday = "الأربعاء";
                m_lan_str.Thursday = "الخميس";
                m_lan_str.Friday = "الجمعة";
                m_lan_str.Saturday = "السبت";
                m_lan_str.Sunday = "الأحد";


                //month
                m_lan_str.January = "رياني";
                m_lan_str.February = "رياربف";
                m_lan_str.March = "سرام";
                m_lan_str.April = "ليربا";
                m_lan_str.May = "ويام";
                m_lan_str.June = "ةينوي";
                m_lan_str.July = "ةيلوي";
                m_lan_str.August = "سطسغأ";
                m_lan_str.September = "ربمتبس";
                m_lan_str.October = "ربوتكأ";
                m_lan_str.Novenmber = "ربمفون";
                m_lan_str.December = "ربمسيد";

                //Trio
                m_lan_str.m_TrioGeneral_OK = "موافق";
                // OK and cancel are both translated here.
                m_lan_str.m_TrioGeneral_CANCEL = "إلغاء";
                m_lan_str.m_TrioGeneral_connected = "متصل";
                m_lan_str.m_TrioGeneral_initializing = "جاري الاتصال...";
                m_lan_str.m_TrioGeneral_disconnect = "غير متصل";
                // The missing-item suffix starts after the subject, so the caller supplies the
                // name in front.
                m_lan_str.m_TrioGeneral_MessageBoxExist = "غير موجود!";
                m_lan_str.m_TrioGeneral_MessageBoxAdmin = "يحتاج Trio Disk Share إلى إذن من المدير!";

                m_lan_str.m_TrioHotspotTitle = "نقطة Trio فعّالة";
                m_lan_str.m_TrioHotspotEstablishes = "إنشاء نقطة Wi-Fi إنترنت فعّالة";
                m_lan_str.m_TrioHotspotSSID = "معرف مجموعة خدمات (SSID) الشبكة";
                m_lan_str.m_TrioHotspotPassword = "كلمة المرور";
                m_lan_str.m_TrioHotspotssidIn = "أدخل معرف مجموعة الخدمات (SSID)";
                m_lan_str.m_TrioHotspotPasswordIn = "أدخل كلمة المرور";
                // Both password strings keep the 8-12 range in Western digits inside the Arabic
                // text.
                m_lan_str.m_TrioHotspotPasswordIn8to12 = "أدخل 8-12 حرف أبجدي رقمي";
                m_lan_str.m_TrioHotspotPasswordIn8to12TextBox = "يجب أن تتكون كلمة المرور من 8-12 حرف أبجدي رقمي";
                m_lan_str.m_TrioHotspotSecurity = "الحماية";

                m_lan_str.m_TrioSmartPowerTitle = "الشحن الذكي";
                m_lan_str.m_TrioSmartPowerAuto = "تلقائي";
                m_lan_str.m_TrioSmartPowerManual = "يدوي";
                m_lan_str.m_TrioSmartPowerPC = "توفير الطاقة في محطة الكمبيوتر";
                m_lan_str.m_TrioSmartPowerPad = "توفير الطاقة في الكمبيوتر اللوحي";
                m_lan_str.m_TrioSmartPowerHelperTitle = "يقوم Trio تلقائيًا بإدارة مستويات بطارية محطة كمبيوتر Windows وجهاز Android اللوحي.";
                // The helper texts here join the mode name to the explanation with an ASCII colon
                // and \n.
                m_lan_str.m_TrioSmartPowerHelperPC = "وضع المحافظة على الطاقة في محطة كمبيوتر Windows®:\nيحافظ على البطارية في محطة الكمبيوتر ويستهلك بطارية الكمبيوتر اللوحي أولًا.";
                m_lan_str.m_TrioSmartPowerHelperPad = "وضع المحافظة على الطاقة في كمبيوتر Android اللوحي:\nيحافظ على البطارية في الكمبيوتر اللوحي ويستهلك بطارية محطة الكمبيوتر أولًا.";

                m_lan_str.m_TrioDiskTitle = "Trio Disk Share";
                m_lan_str.m_TrioDiskFilesharing = "مشاركة الملفات :";
                m_lan_str.m_TrioDiskTagNone = "لا شيء";
                m_lan_str.m_TrioDiskTagAll = "جميع الأقراص";
                m_lan_str.m_TrioDiskTagDoc = "مستنداتي";
                m_lan_str.m_TrioDiskTagMus = "الموسيقى";
                m_lan_str.m_TrioDiskTagPic = "الصور";
                m_lan_str.m_TrioDiskTagVid = "فيديوهاتي";
                m_lan_str.m_TrioDiskSelecte = "قم بمشاركة مجلداتك المختارة بين منصة Windows® وAndroid.";
                // m_TrioDiskNeedConnecte is a two-sentence paragraph with no \n.
                m_lan_str.m_TrioDiskNeedConnecte = "للمشاركة من Windows® إلى Android، تأكد من أن كلًا من محطة جهاز الكمبيوتر والكمبيوتر اللوحي موجودان في نفس الشبكة. إذا كان اتصال Wi-Fi غير متاح، فيمكنك تشغيل Trio Hotspot لمشاركة المجلدات من منصة Android إلى Windows®.";
                m_lan_str.m_TrioDiskViewFolders = "عرض جميع المجلدات المشتركة";

                m_lan_str.m_TrioWebSyncTitle = "مشاركة صفحة الويب";
                m_lan_str.m_TrioWebSyncHelper = "مشاركة آخر موقع تمت زيارته على Windows® و Android.";
                m_lan_str.m_TrioWebSyncHelper2 = "(فقط يدعم Windows® Internet Explorer ومتصفح Android)";

                // The toast title ends with the Arabic comma, and m_TrioToastText finishes the
                // phrase.
                m_lan_str.m_TrioToastTitle = "جاري تهيئة BRIVERIA Console،";
                m_lan_str.m_TrioToastText = "يُرجى الانتظار...";
            }
            else
            {

                 
                //名稱---------
                m_lan_str.m_DisplaySwitch = "Display Switch";
                // Catch-all for every code the tests above do not list. For example, "0809" and
                // "0413", both named in the table at the top of the class, match no branch and
                // land here, as does any code from a language this class has no block for. The
                // text is the same as the first branch, so those users see English.
                m_lan_str.m_PressEnter = "Press <Enter> Key";

                m_lan_str.m_NotebookMode = "Notebook Mode";
                m_lan_str.m_TabletMode = "Tablet Mode";
                m_lan_str.m_MirrorMode = "Mirror Mode";
                m_lan_str.m_DualScreenMode = "Dual Screen Mode";
                m_lan_str.m_BackToBriveriaTaichi = "Back to BRIVERIA TAICHI";

                m_lan_str.m_SystemSettings = "System Settings";
                m_lan_str.m_Personal = "Personal";
                m_lan_str.m_AccountSettings = "Account Settings";
                m_lan_str.m_DesktoTaskbar = "Desktop Taskbar";
                m_lan_str.m_ThemeSettings = "Theme Settings";

                m_lan_str.m_Hardware = "Hardware";
                m_lan_str.m_Keyboard = "Keyboard";
                m_lan_str.m_Mouse = "Mouse";
                m_lan_str.m_Audio = "Audio";
                m_lan_str.m_Display = "Display";
                m_lan_str.m_FunctionKeySetting = "Function Key Setting";

                m_lan_str.m_Network = "Network";
                m_lan_str.m_Internet = "Internet";

                m_lan_str.m_System = "System";
                m_lan_str.m_BackupRecovery = "Backup Recovery";
                m_lan_str.m_TimeAndDate = "Time & Date";
                m_lan_str.m_UninstallTool = "Uninstall Tool";
                m_lan_str.m_MyComputer = "My Computer";

                m_lan_str.m_AirplaneMode = "Airplane Mode";
                m_lan_str.m_RotationLock = "Rotation Lock";
                m_lan_str.m_AmbientLight = "Ambient Light";

                m_lan_str.m_BriveriaCloud = "BRIVERIA Cloud";
                // Both halves of the cloud heading are set here, "Welcome to" and "Cloud
                // Services", as in the first branch.
                m_lan_str.m_WelcomeToCloudServiceLine1 = "Welcome to";
                m_lan_str.m_WelcomeToCloudServiceLine2 = "Cloud Services";
                m_lan_str.m_CloudMessage1 = "With BRIVERIA WebStorage, you can access all your data on any devices, PC, Mac, Mobile or Pad.";
                m_lan_str.m_CloudMessage2 = "With BRIVERIA Live Update, you can manually or automatically update the applications on specific BRIVERIA notebook models via the Internet.";

                m_lan_str.m_PowerSaving = "Power Saving";
                m_lan_str.m_ScenarioPowerSaving = "Scenario Power Saving";

                // ON and OFF in English capitals, the same as the first branch.
                m_lan_str.m_ON = "ON";
                m_lan_str.m_OFF = "OFF";
                m_lan_str.m_ShowOnDesktop = "Show on Desktop";
                m_lan_str.m_Game = "Game";
                m_lan_str.m_Office = "Office";
                m_lan_str.m_Multimedia = "Multimedia";
                m_lan_str.m_Standby = "Standby";
                // A caller picking by count shows m_day for 1 and m_days for 5; how zero is worded
                // is up to the caller, since nothing here decides it.
                m_lan_str.m_day = "day";
                m_lan_str.m_days = "days";

                m_lan_str.m_InternetTime = "Internet Time";
                m_lan_str.m_NotAvailable = "Not Available";

                m_lan_str.m_AudioWizard = "Audio Wizard";

                // The audio labels are single lines here, with no \n.
                m_lan_str.m_MusicMode = "Music Mode";
                m_lan_str.m_MovieMode = "Movie Mode";
                m_lan_str.m_RecordingMode = "Recording Mode";
                m_lan_str.m_GamingMode = "Gaming Mode";
                m_lan_str.m_SpeechMode = "Speech Mode";
                m_lan_str.m_Done = "Done";

                m_lan_str.m_Advanced = "Advanced";

                m_lan_str.m_Mail = "Mail";
                m_lan_str.m_AllApps = "All Apps";

                m_lan_str.m_QuickToggle = "Quick Toggle";
                m_lan_str.m_Wireless = "Wireless";
                m_lan_str.m_RotationFunctionDisableInNBMode = "Rotation function is disabled in Notebook mode.";

                m_lan_str.m_SystemInformation = "System Information";
                m_lan_str.m_Storage = "Storage";
                m_lan_str.m_Memory = "Memory";
                m_lan_str.m_Used = "Used";
                m_lan_str.m_Cache = "Cache";
                m_lan_str.m_Available = "Available";

                m_lan_str.m_CloseLidAction = "Close Lid Setting";

                m_lan_str.m_SeamlessMode = "Seamless Switch";
                m_lan_str.m_PrivacyMode = "Privacy Mode";
                m_lan_str.m_NFCSettings = "NFC Settings";

                // The service heading is split as "Welcome to" over "Taichi Service".
                m_lan_str.m_CustomerService = "Customer Services";
                m_lan_str.m_WelcomeToTaichiService1 = "Welcome to";
                m_lan_str.m_WelcomeToTaichiService2 = "Taichi Service";
                m_lan_str.m_TaichiServiceDescription1 = "Wherever you go, BRIVERIA is always with you. ";
                m_lan_str.m_TaichiServiceDescription2 = "Please check ";
                // Description3 is the shared link with its trailing space, between the lead-in in
                // Description2 and the rest of the sentence in Description4.
                m_lan_str.m_TaichiServiceDescription3 = "http://support.vendor.example/vip ";
                m_lan_str.m_TaichiServiceDescription4 = "for full BRIVERIA TAICHI-exclusive services.\nFor standard and conditions, please refer to the warranty card.";
                m_lan_str.m_CallBRIVERIA = "Call BRIVERIA";
                m_lan_str.m_BriveriaCallCenterWebsite = "BRIVERIA Call Center Website";
                m_lan_str.m_SearchFromFAQ = "Search from FAQ";
                m_lan_str.m_BriveriaFAQWebsite = "BRIVERIA FAQ Website";
                m_lan_str.m_Tutorial = "Tutorial";

                m_lan_str.m_WindowsDesktop1 = "Windows";
                m_lan_str.m_WindowsDesktop2 = "Desktop";

                // The power caption is split as "Power" over "Option".
                m_lan_str.m_PowerOptionLine1 = "Power";
                m_lan_str.m_PowerOptionLine2 = "Option";
                m_lan_str.m_Sleep = "Sleep";
                m_lan_str.m_Hibernate = "Hibernate";
                m_lan_str.m_Restart = "Restart";
                m_lan_str.m_ShutDown = "Shut Down";

                // The tutorial titles here match m_SeamlessMode and m_PrivacyMode word for word.
                m_lan_str.m_CloselidTutorialTitleSeamless = "Seamless Switch";
                m_lan_str.m_CloselidTutorialSeamlessContent = "When the lid is closed, show contents on the tablet PC.";

                m_lan_str.m_CloselidTutorialTitlePrivacy = "Privacy Mode";
                m_lan_str.m_CloselidTutorialPrivacyContent = "When the lid is closed, show login screen on the tablet PC.";


                // This is the Fn-key explanation that several other branches also use unchanged.
                m_lan_str.m_FnkeyContent = "In reverse mode, you can easily switch the BRIVERIA defined F1~F12 function directly by pressing F1~F12 without  Fn key.";
                m_lan_str.m_FunctionFirst = "Function key only";
                m_lan_str.m_FnkeyFirst = "Fn key first";

                m_lan_str.m_RotateDisableErrorMessage = "Rotation setting is disabled in Notebook mode.";


                //--天氣
                m_lan_str.Cloudy = "Cloudy";
                // The same twenty-five weather fields, with the English display wording of the
                // first branch.
                m_lan_str.Dreary = "Overcast";
                m_lan_str.Flurries = "Light snowfall";
                m_lan_str.Fog = "Fog";
                m_lan_str.Freezingrain = "Freezing rain";
                m_lan_str.Hazysunshine = "Cloudy with sunshine";
                m_lan_str.Hail = "Hail";
                m_lan_str.Intermittentclouds = "Mostly clear";
                m_lan_str.Mostlycloudy = "Mostly cloudy";
                m_lan_str.Mostlycloudywithflurries = "Mostly cloudy with light snowfall";
                m_lan_str.Mostlycloudywithshowers = "Mostly cloudy with showers";
                m_lan_str.Mostlycloudywithsnow = "Mostly cloudy with snow";
                m_lan_str.Mostlysunny = "Mostly sunny";
                m_lan_str.Partlysunny = "Partly sunny";
                m_lan_str.Partlysunnywithflurries = "Mostly sunny with light snowfall";
                m_lan_str.Partlysunnywithshowers = "Partly sunny with showers";
                m_lan_str.Partlysunnywiththundershowers = "Partly sunny with thunderstorms";
                m_lan_str.Rain = "Rain";
                m_lan_str.Rainandsnowmixed = "Rain with snowfall";
                m_lan_str.Showers = "Showers";
                m_lan_str.Sleet = "Sleet";
                m_lan_str.Snow = "Snow";
                m_lan_str.Sunny = "Sunny";
                m_lan_str.Thunderstorms = "Thunderstorms";
                m_lan_str.Windy = "Windy";

                //weekday
                m_lan_str.Monday = "Monday";
                // Weekday names, Monday first, as full words.
                m_lan_str.Tuesday = "Tuesday";
                m_lan_str.Wednesday = "Wednesday";
                m_lan_str.Thursday = "Thursday";
                m_lan_str.Friday = "Friday";
                m_lan_str.Saturday = "Saturday";
                m_lan_str.Sunday = "Sunday";

                //month
                m_lan_str.January = "January";
                // Month names as full words, from January to December.
                m_lan_str.February = "February";
                m_lan_str.March = "March";
                m_lan_str.April = "April";
                m_lan_str.May = "May";
                m_lan_str.June = "June";
                m_lan_str.July = "July";
                m_lan_str.August = "August";
                m_lan_str.September = "September";
                m_lan_str.October = "October";
                m_lan_str.Novenmber = "Novenmber";
                m_lan_str.December = "December";

                //Trio
                m_lan_str.m_TrioGeneral_OK = "OK";
                m_lan_str.m_TrioGeneral_CANCEL = "CANCEL";
                m_lan_str.m_TrioGeneral_connected = "Connected";
                m_lan_str.m_TrioGeneral_initializing = "Connecting...";
                m_lan_str.m_TrioGeneral_disconnect = "Disconnected";
                // The missing-item suffix has no leading space, so a caller putting an item name
                // before it must add the separating space itself.
                m_lan_str.m_TrioGeneral_MessageBoxExist = "does not exist!";
                m_lan_str.m_TrioGeneral_MessageBoxAdmin = "Trio Disk Share needs \n Administrator Privilege!";

                // The hotspot captions: title, description, two field labels, two prompts and the
                // security label.
                m_lan_str.m_TrioHotspotTitle = "Trio Hotspot";
                m_lan_str.m_TrioHotspotEstablishes = "Establishes a Wi-Fi Internet hotspot.";
                m_lan_str.m_TrioHotspotSSID = "Network SSID";
                m_lan_str.m_TrioHotspotPassword = "Password";
                m_lan_str.m_TrioHotspotssidIn = "Key in the SSID";
                m_lan_str.m_TrioHotspotPasswordIn = "Key in the password";
                // Both password strings state the 8-12 range in digits, and nothing in this class
                // enforces it.
                m_lan_str.m_TrioHotspotPasswordIn8to12 = "Key in 8-12 alphanumeric characters";
                m_lan_str.m_TrioHotspotPasswordIn8to12TextBox = "The password must contain 8-12 alpha-numeric characters";
                m_lan_str.m_TrioHotspotSecurity = "Security";

                // The smart-charging captions: the two control modes and the two devices whose
                // battery can be conserved.
                m_lan_str.m_TrioSmartPowerTitle = "Smart Charging";
                m_lan_str.m_TrioSmartPowerAuto = "Automatic";
                m_lan_str.m_TrioSmartPowerManual = "Manual";
                m_lan_str.m_TrioSmartPowerPC = "PC Station Power-conserving";
                m_lan_str.m_TrioSmartPowerPad = "Tablet PC Power-conserving";
                m_lan_str.m_TrioSmartPowerHelperTitle = "Trio automatically manages Windows PC Station and Android tablet battery levels.";
                // The PC helper text joins its mode name with an ASCII colon and \n, and the Pad
                // helper with a full-width colon and \n.
                m_lan_str.m_TrioSmartPowerHelperPC = "Windows® PC Station Power-conserving mode:\nConserves the battery in the PC Station and consumes the battery in the Tablet PC first.";
                m_lan_str.m_TrioSmartPowerHelperPad = "Android Tablet PC Power-conserving mode：\nConserves the battery in the Tablet PC and consumes the battery in the PC Station first.";

                // The disk-share labels: a title, the file-sharing label and the six share
                // choices.
                m_lan_str.m_TrioDiskTitle = "Trio Disk Share";
                m_lan_str.m_TrioDiskFilesharing = "File sharing :";
                m_lan_str.m_TrioDiskTagNone = "None";
                m_lan_str.m_TrioDiskTagAll = "All Disks";
                m_lan_str.m_TrioDiskTagDoc = "My Documents";
                m_lan_str.m_TrioDiskTagMus = "My Music";
                m_lan_str.m_TrioDiskTagPic = "My Pictures";
                m_lan_str.m_TrioDiskTagVid = "My Videos";
                m_lan_str.m_TrioDiskSelecte = "Share your selected folders between Windows® and Android platform.";
                // m_TrioDiskNeedConnecte is a two-sentence paragraph with no \n.
                m_lan_str.m_TrioDiskNeedConnecte = "For Windows® to Android sharing, ensure that both PC Station and Tablet PC are in the same network. If Wi-Fi connection is not available, you can launch Trio Hotspot for sharing folders from Android to Windows® platform.";
                m_lan_str.m_TrioDiskViewFolders = "View all share folders";

                // The web-share captions: a title, a one-line helper and the supported-browser
                // note in parentheses.
                m_lan_str.m_TrioWebSyncTitle = "Webpage Share";
                m_lan_str.m_TrioWebSyncHelper = "Share the last visited site on Windows® and Android.";
                m_lan_str.m_TrioWebSyncHelper2 = "(Only support Windows® Internet Explorer and Android browser)";

                // The toast title ends with a comma, and m_TrioToastText completes the sentence.
                m_lan_str.m_TrioToastTitle = "BRIVERIA Console is initializing,";
                // This is the last assignment in the method. Once it returns, the constructor is
                // done, and m_lan_str holds the labels written by whichever branch ran.
                m_lan_str.m_TrioToastText = "please wait...";

            }

        }
    }

}
