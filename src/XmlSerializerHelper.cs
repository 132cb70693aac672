using System.IO;
using System.Xml.Serialization;

namespace ZALRARIA
{
    /// <summary>
    /// Reads and writes an object of type T as an XML file.
    /// </summary>
    /// <typeparam name="T">The type of the file's root object</typeparam>
    internal class XmlSerializerHelper<T>
    {
        /// <summary>
        /// Reads the object from a file. A missing file throws
        /// IA_ERROR_DEVICE_DICTIONARY_NOT_FOUND.
        /// </summary>
        /// <param name="path">The file path</param>
        /// <returns>The object read</returns>
        public T Read(string path)
        {
            if (!File.Exists(path))
            {
                throw new IAException(IAError.IA_ERROR_DEVICE_DICTIONARY_NOT_FOUND);
            }
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            using (FileStream stream = File.OpenRead(path))
            {
                return (T)serializer.Deserialize(stream);
            }
        }

        /// <summary>
        /// Writes the object to a file, replacing any file already there.
        /// </summary>
        /// <param name="path">The file path</param>
        /// <param name="obj">The object to write</param>
        public void Save(string path, T obj)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            using (FileStream stream = File.Create(path))
            {
                serializer.Serialize(stream, obj);
            }
        }
    }
}
