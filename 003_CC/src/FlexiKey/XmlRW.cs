/*
 * Reads and writes the FlexiKey profile list as an XML file.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace CC.FlexiKey
{
    public static class XmlRW
    {
        static readonly XmlSerializer serializer = new XmlSerializer(typeof(List<ProfileInfo>));

        /// <summary>
        /// False, with an empty list, when the file cannot be read or is no profile list.
        /// </summary>
        public static bool LoadXml(string fileName, out List<ProfileInfo> profiles)
        {
            try
            {
                using (FileStream stream = File.OpenRead(fileName))
                    profiles = (List<ProfileInfo>)serializer.Deserialize(stream);
                return true;
            }
            catch (System.Exception)
            {
                profiles = new List<ProfileInfo>();
                return false;
            }
        }

        public static void Save2Xml(List<ProfileInfo> profiles, string fileName)
        {
            using (FileStream stream = File.Create(fileName))
                serializer.Serialize(stream, profiles);
        }
    }
}
