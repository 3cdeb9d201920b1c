using System.IO;
using System.Threading.Tasks;
using System.Xml.Serialization;

namespace X_CuneiformDictionary
{
    public static class XStorage
    {
        /// <summary>
        /// Reads an XML file embedded in this assembly and deserializes it. The file is small, so
        /// it is read at once and the task is complete on return.
        /// </summary>
        public static Task<T> GetEmbeddedXML<T>(string fileName)
        {
            var assembly = typeof(XStorage).Assembly;
            using (Stream stream = assembly.GetManifestResourceStream(typeof(XStorage).Namespace + "." + fileName))
            {
                return Task.FromResult((T)new XmlSerializer(typeof(T)).Deserialize(stream));
            }
        }
    }
}
