/*
 * The system information of the SMBIOS tables as Windows reports it (Win32_ComputerSystem):
 * the manufacturer's name, empty where it can't be read.
 */
using System.Management;

namespace CC
{
    public class SMBIOS
    {
        public SystemInformation System { get; } = new SystemInformation();

        public class SystemInformation
        {
            public string ManufacturerName { get; } = Read("Manufacturer");

            private static string Read(string property)
            {
                try
                {
                    using (var searcher = new ManagementObjectSearcher("SELECT " + property + " FROM Win32_ComputerSystem"))
                        foreach (ManagementObject item in searcher.Get())
                            return (item[property] ?? "").ToString();
                }
                catch (global::System.Exception)
                {
                }
                return "";
            }
        }
    }
}
