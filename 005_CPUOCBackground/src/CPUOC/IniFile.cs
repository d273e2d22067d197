using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace CPUOC
{
    /// <summary>
    /// Reads and writes key values of one INI file, given by file name and folder.
    /// </summary>
    class IniFile
    {
        [DllImport("kernel32", CharSet = CharSet.Unicode)]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retStr, int bufferSize, string filePath);
        [DllImport("kernel32", CharSet = CharSet.Unicode)]
        private static extern bool WritePrivateProfileString(string section, string key, string value, string filePath);

        private readonly string path;

        public IniFile(string fileName, string folder)
        {
            path = Path.Combine(folder, fileName);
        }

        public string Read(string section, string key)
        {
            StringBuilder value = new StringBuilder(255);
            GetPrivateProfileString(section, key, "", value, value.Capacity, path);
            return value.ToString();
        }

        public void Write(string section, string key, string value)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            WritePrivateProfileString(section, key, value, path);
        }
    }
}
