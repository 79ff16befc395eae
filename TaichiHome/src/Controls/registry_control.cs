/*
 * Reads and writes single named values under three registry areas: the per-user desktop
 * screensaver settings, a per-user key of the application's own that holds a screensaver state
 * flag and a numbered list of video paths, and read-only hardware descriptions under the local
 * machine hive. Each method opens its key, does one GetValue, SetValue or DeleteValue, and closes
 * the key again, so no state is kept between calls. Setters create a missing key before writing.
 * Getters return a sentinel ("", "null", -1 or 0) when the key is missing and the fallback 54088
 * when only the value is missing.
 */
using System;
using Microsoft.Win32;

namespace TaichiHome.Controls
{
    /// <summary>
    /// All members are static, and every call opens its key afresh instead of keeping a
    /// RegistryKey, so a key that is removed or recreated between calls is still found by the next
    /// call.
    /// </summary>
    class registry_control
    {
        // SCRNSAVE.EXE
        public static bool set_SSName_registry(string value)
        {
            // result only ever becomes true; an exception from OpenSubKey, CreateSubKey or
            // SetValue reaches the caller instead of turning into false.
            bool result = false;

            //指到登錄檔
            RegistryKey myKey = Registry.CurrentUser;
            string keyName = @"Control Panel\Desktop";
            // The second argument opens the key writable, which SetValue needs; on a read-only
            // handle SetValue throws UnauthorizedAccessException.
            RegistryKey rk = myKey.OpenSubKey(keyName, true);

            //判斷是否有此subkey
            if (rk == null)
            {
                //沒有此subkey則執行下列
                rk = myKey.CreateSubKey(keyName);
            }
            // Stored as REG_SZ under the desktop key; get_SSName_registry reads the same name
            // back.
            rk.SetValue("SCRNSAVE.EXE", value, RegistryValueKind.String);

            rk.Close();
            result = true;

            return result;
        }
        public static bool set_reg_ScreenSaverTimeOut(int value)
        {
            bool result = false;

            //指到登錄檔
            RegistryKey myKey = Registry.CurrentUser;
            string keyName = @"Control Panel\Desktop";
            RegistryKey rk = myKey.OpenSubKey(keyName, true);

            //判斷是否有此subkey
            if (rk == null)
            {
                //沒有此subkey則執行下列
                rk = myKey.CreateSubKey(keyName);
            }
            // The int is stored as REG_SZ text, so 600 becomes "600"; this is why
            // get_reg_ScreenSaverTimeOut hands back a string rather than an int.
            rk.SetValue("ScreenSaveTimeOut", value, RegistryValueKind.String);

            rk.Close();
            result = true;

            return result;
        }
        public static string get_reg_ScreenSaverTimeOut()
        {
            /* [Name] 查寫入的值。
             * [default] 查不到的時候，回傳的預設值。
             * [結果存放於] res
            */

            int defaultValue = 54088;
            // The result is "" when the key is missing (early return) or when the read throws.
            // When only the value is missing it is "54088".
            string res = "";

            //指到登錄檔
            RegistryKey myKey = Registry.CurrentUser;
            string keyName = @"Control Panel\Desktop";
            // Opened without the writable flag, because reading needs no write access.
            RegistryKey rk = myKey.OpenSubKey(keyName);

            //判斷是否有此subkey，沒有就退出。
            if (rk == null)
            {
                //[回傳結果不存在，帶空字串]
                return "";
            }

            try
            {
                res = rk.GetValue("ScreenSaveTimeOut", defaultValue).ToString();
            }
            catch
            {

            }

            rk.Close();

            return res;
        }
        public static bool set_reg_ScreenSaverActive(int value)
        {
            bool result = false;

            //指到登錄檔
            RegistryKey myKey = Registry.CurrentUser;
            string keyName = @"Control Panel\Desktop";
            RegistryKey rk = myKey.OpenSubKey(keyName, true);

            //判斷是否有此subkey
            if (rk == null)
            {
                //沒有此subkey則執行下列
                rk = myKey.CreateSubKey(keyName);
            }
            // Also written as text, so 1 is stored as "1".
            rk.SetValue("ScreenSaveActive", value, RegistryValueKind.String);

            rk.Close();
            result = true;

            return result;
        }
        public static bool set_ScreenSaver_state(int value)
        {
            bool result = false;

            //指到登錄檔
            RegistryKey myKey = Registry.CurrentUser;
            string keyName = @"SOFTWARE\BRIVERIA\ScreenSaver";
            RegistryKey rk = myKey.OpenSubKey(keyName, true);

            //判斷是否有此subkey
            if (rk == null)
            {
                //沒有此subkey則執行下列
                rk = myKey.CreateSubKey(keyName);
            }
            // Unlike the desktop values, this flag is a REG_DWORD, so get_ScreenSaver_state can
            // cast it straight back to int.
            rk.SetValue("ScreenSaver", value, RegistryValueKind.DWord);

            rk.Close();
            result = true;

            return result;
        }
        public static int get_ScreenSaver_state()
        {
            /* 使用方式
             * [Name] 查寫入的值。
             * [default] 查不到的時候，回傳的預設值。
             * [結果存放於] res
            */

            int defaultValue = 54088;
            // Three failure results can be told apart: -1 when the key is missing, 54088 when the
            // value is missing, and int.MinValue when the stored value cannot be unboxed to int,
            // for example a REG_SZ entry.
            int res = int.MinValue;

            //指到登錄檔
            RegistryKey myKey = Registry.CurrentUser;
            string keyName = @"SOFTWARE\BRIVERIA\ScreenSaver";
            RegistryKey rk = myKey.OpenSubKey(keyName);

            //判斷是否有此subkey
            if (rk == null)
            {
                return -1;
            }

            try
            {
                res = (int)rk.GetValue("ScreenSaver", defaultValue);
            }
            catch
            {

            }

            rk.Close();

            return res;
        }
        // SystemProductName
        public static string get_Product_state()
        {
            /* 使用方式
             * [Name] 查寫入的值。
             * [default] 查不到的時候，回傳的預設值。
             * [結果存放於] res
            */

            int defaultValue = 54088;
            string res = "null";

            //指到登錄檔
            RegistryKey myKey = Registry.LocalMachine;
            string keyName = @"SYSTEM\HardwareConfig\Current";
            RegistryKey rk = myKey.OpenSubKey(keyName);

            //判斷是否有此subkey
            if (rk == null)
            {
                //沒有此subkey則執行下列
                //[回傳結果不存在，帶null]
                return "null";
            }

            try
            {
                res = rk.GetValue("SystemProductName", defaultValue).ToString();
            }
            catch
            {

            }

            rk.Close();

            return res;
        }
        //RAM size
        public static int get_ram_size()
        {

            int defaultValue = 54088;
            // The result stays 0 both when the key is missing and when the stored value cannot be
            // cast to int. Only an absent value returns 54088.
            int res = 0;

            //指到登錄檔
            RegistryKey myKey = Registry.LocalMachine;
            string keyName = @"HARDWARE\ResourceMap\System Resources\Physical Memory";
            RegistryKey rk = myKey.OpenSubKey(keyName);

            //判斷是否有此subkey
            if (rk == null)
            {
                //沒有此subkey則執行下列
                //[回傳結果不存在，帶null]
                return 0;
            }

            try
            {
                res = (int)rk.GetValue(".Translated", defaultValue);
            }
            catch
            {

            }

            rk.Close();

            return res;
        }

        //CPU 型號
        public static string get_cpu_id()
        {

            int defaultValue = 54088;
            string res = "null";

            //指到登錄檔
            RegistryKey myKey = Registry.LocalMachine;
            // Only the key of processor index 0 is read, and its ProcessorNameString text is
            // returned.
            string keyName = @"HARDWARE\DESCRIPTION\System\CentralProcessor\0";
            RegistryKey rk = myKey.OpenSubKey(keyName);

            //判斷是否有此subkey
            if (rk == null)
            {
                //沒有此subkey則執行下列
                //[回傳結果不存在，帶null]
                return "null";
            }

            try
            {
                res = rk.GetValue("ProcessorNameString", defaultValue).ToString();
            }
            catch
            {

            }

            rk.Close();

            return res;
        }

        //保存路徑
        public static bool set_scrVideoPath_registry(string value)
        {
            bool result = false;

            //指到登錄檔
            RegistryKey myKey = Registry.CurrentUser;
            string keyName = @"SOFTWARE\BRIVERIA\ScreenSaver";
            RegistryKey rk = myKey.OpenSubKey(keyName, true);

            //判斷是否有此subkey
            if (rk == null)
            {
                //沒有此subkey則執行下列
                rk = myKey.CreateSubKey(keyName);
            }
            // Writes the unsuffixed ScreenSaverVideoPath value. This is separate from the numbered
            // ScreenSaverVideoPath1..n entries that the overload taking a number writes.
            rk.SetValue("ScreenSaverVideoPath", value, RegistryValueKind.String);

            rk.Close();
            result = true;

            return result;
        }

        //保存CurrentUser
        public static bool set_currentUser_registry(string keyname, string subkeyname, string value)
        {
            bool result = false;
            // This is the only setter that catches failures and reports them as false; the others
            // let exceptions escape.
            try
            {


                //指到登錄檔
                RegistryKey myKey = Registry.CurrentUser;
                // keyname is taken as relative to HKEY_CURRENT_USER, for example
                // "SOFTWARE\\BRIVERIA\\TRIO_BRIVERIA_CONSOLE" as TrioAndroidDisk passes it.
                string keyName = keyname;
                RegistryKey rk = myKey.OpenSubKey(keyName, true);

                //判斷是否有此subkey
                if (rk == null)
                {
                    //沒有此subkey則執行下列
                    rk = myKey.CreateSubKey(keyName);
                }
                // value arrives as a string but is stored as REG_DWORD, so it must convert to an
                // int. "1" is stored as DWORD 1, while "abc" makes SetValue throw
                // ArgumentException and the method returns false.
                rk.SetValue(subkeyname, value, RegistryValueKind.DWord);

                rk.Close();
                result = true;
            }
            catch
            {
                result = false;
            }
            return result;
        }

        //讀取CurrentUser
        public static string get_currentUser_registry(string keyname, string subkeyname)
        {
            int defaultValue = 54088;
            string res = "null";

            //指到登錄檔
            RegistryKey myKey = Registry.CurrentUser;
            string keyName = keyname;
            RegistryKey rk = myKey.OpenSubKey(keyName);

            //判斷是否有此subkey
            if (rk == null)
            {
                //沒有此subkey則執行下列
                //[回傳結果不存在，帶null]
                return "null";
            }

            try
            {
                // A DWORD comes back through ToString as decimal text, so a stored 1 reads as "1".
                // That is the string TrioAndroidDisk compares against.
                res = rk.GetValue(subkeyname, defaultValue).ToString();
            }
            catch
            {

            }

            rk.Close();

            return res;
        }

        //保存路徑
        public static bool set_scrVideoPath_registry(string number, string value)
        {
            bool result = false;

            //指到登錄檔
            RegistryKey myKey = Registry.CurrentUser;
            string keyName = @"SOFTWARE\BRIVERIA\ScreenSaver";
            RegistryKey rk = myKey.OpenSubKey(keyName, true);

            //判斷是否有此subkey
            if (rk == null)
            {
                //沒有此subkey則執行下列
                rk = myKey.CreateSubKey(keyName);
            }
            // number is appended as text, so number "2" writes ScreenSaverVideoPath2.
            // delete_scrVideoPath_registry removes the suffixes from 1 up to the stored count, so
            // numbering should start at 1 and have no gaps.
            rk.SetValue("ScreenSaverVideoPath" + number, value, RegistryValueKind.String);

            rk.Close();
            result = true;

            return result;
        }

        //保存數量
        public static bool set_scrVideoNumber_registry(string value)
        {
            bool result = false;

            //指到登錄檔
            RegistryKey myKey = Registry.CurrentUser;
            string keyName = @"SOFTWARE\BRIVERIA\ScreenSaver";
            RegistryKey rk = myKey.OpenSubKey(keyName, true);

            //判斷是否有此subkey
            if (rk == null)
            {
                //沒有此subkey則執行下列
                rk = myKey.CreateSubKey(keyName);
            }
            // The count is kept as REG_SZ text such as "3" and is turned back into an int by
            // int.Parse in delete_scrVideoPath_registry.
            rk.SetValue("ScreenSaverVideoNumber", value, RegistryValueKind.String);

            rk.Close();
            result = true;

            return result;
        }

        //讀取螢幕保護程式名稱
        public static string get_SSName_registry()
        {
            /* 使用方式
             * [Name] 查寫入的值。
             * [default] 查不到的時候，回傳的預設值。
             * [結果存放於] res
            */

            int defaultValue = 54088;
            string res = "null";

            //指到登錄檔
            RegistryKey myKey = Registry.CurrentUser;
            string keyName = @"Control Panel\Desktop";
            RegistryKey rk = myKey.OpenSubKey(keyName);

            //判斷是否有此subkey
            if (rk == null)
            {
                //沒有此subkey則執行下列
                //[回傳結果不存在，帶null]
                return "null";
            }

            try
            {
                // Returns the stored screensaver path text, "54088" if the value is absent, or
                // "null" if the desktop key is absent.
                res = rk.GetValue("SCRNSAVE.EXE", defaultValue).ToString();
            }
            catch
            {

            }

            rk.Close();

            return res;
        }

        //讀取路徑
        public static string get_scrVideoPath_registry()
        {
            /* 使用方式
             * [Name] 查寫入的值。
             * [default] 查不到的時候，回傳的預設值。
             * [結果存放於] res
            */

            int defaultValue = 54088;
            string res = "null";

            //指到登錄檔
            RegistryKey myKey = Registry.CurrentUser;
            string keyName = @"SOFTWARE\BRIVERIA\ScreenSaver";
            RegistryKey rk = myKey.OpenSubKey(keyName);

            //判斷是否有此subkey
            if (rk == null)
            {
                //沒有此subkey則執行下列
                //[回傳結果不存在，帶null]
                return "null";
            }

            try
            {
                res = rk.GetValue("ScreenSaverVideoPath", defaultValue).ToString();
            }
            catch
            {

            }

            rk.Close();

            return res;
        }

        //讀取數量
        public static string get_scrVideoNumber_registry()
        {
            /* 使用方式
             * [Name] 查寫入的值。
             * [default] 查不到的時候，回傳的預設值。
             * [結果存放於] res
            */

            int defaultValue = 54088;
            string res = "null";

            //指到登錄檔
            RegistryKey myKey = Registry.CurrentUser;
            string keyName = @"SOFTWARE\BRIVERIA\ScreenSaver";
            RegistryKey rk = myKey.OpenSubKey(keyName);

            //判斷是否有此subkey
            if (rk == null)
            {
                //沒有此subkey則執行下列
                //[回傳結果不存在，帶null]
                return "null";
            }

            try
            {
                // Returns the count text written by set_scrVideoNumber_registry, "54088" when the
                // value is missing, or "null" when the key is missing.
                res = rk.GetValue("ScreenSaverVideoNumber", defaultValue).ToString();
            }
            catch
            {

            }

            rk.Close();

            return res;
        }

        //讀取路徑
        public static string get_scrVideoPath_registry(string number)
        {
            /* 使用方式
             * [Name] 查寫入的值。
             * [default] 查不到的時候，回傳的預設值。
             * [結果存放於] res
            */

            int defaultValue = 54088;
            string res = "null";

            //指到登錄檔
            RegistryKey myKey = Registry.CurrentUser;
            string keyName = @"SOFTWARE\BRIVERIA\ScreenSaver";
            RegistryKey rk = myKey.OpenSubKey(keyName);

            //判斷是否有此subkey
            if (rk == null)
            {
                //沒有此subkey則執行下列
                //[回傳結果不存在，帶null]
                return "null";
            }

            try
            {
                // Same lookup as the unsuffixed overload, except the name is built from number:
                // number "1" reads ScreenSaverVideoPath1.
                res = rk.GetValue("ScreenSaverVideoPath" + number, defaultValue).ToString();
            }
            catch
            {

            }

            rk.Close();

            return res;
        }

        /// <summary>
        /// Removes the state flag, the count and the numbered paths ScreenSaverVideoPath1..count.
        /// The unsuffixed ScreenSaverVideoPath value is left in place.
        /// </summary>
        public static void delete_scrVideoPath_registry()
        {
            string keyName = @"SOFTWARE\BRIVERIA\ScreenSaver";
            RegistryKey rk = Registry.CurrentUser.OpenSubKey(keyName, true);
            if (rk == null)
                rk = Registry.CurrentUser.CreateSubKey(keyName);

            // The count must be read before ScreenSaverVideoNumber is deleted below; reading it
            // afterwards would give the fallback instead. With a stored "3", the loop deletes
            // Path1, Path2 and Path3.
            int count = int.Parse(registry_control.get_scrVideoNumber_registry());

            try
            {
                // Each DeleteValue has its own try because it throws ArgumentException when the
                // name is absent. This way one missing value does not stop the rest from being
                // removed.
                rk.DeleteValue("ScreenSaver");
            }
            catch (Exception)
            { }

            try
            {
                rk.DeleteValue("ScreenSaverVideoNumber");
            }
            catch (Exception)
            { }

            // The loop counts from zero, and i + 1 maps it onto the one-based suffixes that
            // set_scrVideoPath_registry(number, value) writes.
            for (int i = 0; i < count; i++)
            {
                try
                {
                    rk.DeleteValue("ScreenSaverVideoPath" + (i + 1));
                }
                catch (Exception)
                { }
            }
            rk.Close();
        }
    }
}
