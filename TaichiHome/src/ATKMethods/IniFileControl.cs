/*
 * Reads and writes keys of one INI file through the Win32 private-profile functions. Writing
 * creates the file's folder first, because WritePrivateProfileString does not.
 */
using System.IO;
using System.Text;
using TaichiHome;

namespace ATKMethods
{
    public class IniFileControl
    {
        private readonly string _filePath;

        public IniFileControl(string filePath)
        {
            _filePath = filePath;
        }

        /// <summary>
        /// Returns defaultValue when the file, the section or the key is missing.
        /// </summary>
        public string ReadValue(string section, string key, string defaultValue)
        {
            StringBuilder value = new StringBuilder(1024);
            Win32Api.GetPrivateProfileString(section, key, defaultValue, value, value.Capacity, _filePath);
            return value.ToString();
        }

        public bool WriteValue(string section, string key, string value)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(_filePath));
            return Win32Api.WritePrivateProfileString(section, key, value, _filePath);
        }
    }
}
