/*
 * Turns an object into NetDataContractSerializer XML text and back. SerializeNet writes into
 * memory and reads that memory back as text. DeserializeNet encodes the text as UTF-8 and reads
 * the object from the bytes.
 */
using System.IO;
using System;
using System.Text;
using System.Runtime.Serialization;

namespace FENRANIA.WCFDomain.Helpers
{
    public static class XmlExtensions
    {
        public static string SerializeNet(this object obj)
        {
            using (var stream = new MemoryStream())
            using (var reader = new StreamReader(stream))
            {
                var serializer = new NetDataContractSerializer();
                serializer.WriteObject(stream, obj);

                // Writing leaves the stream at its end, so without rewinding ReadToEnd would
                // return an empty string.
                stream.Position = 0;
                return reader.ReadToEnd();
            }
        }

        public static object DeserializeNet(this string xml, Type toType)
        {
            using (Stream stream = new MemoryStream())
            {
                byte[] data = System.Text.Encoding.UTF8.GetBytes(xml);
                stream.Write(data, 0, data.Length);
                stream.Position = 0;
                var deserializer = new NetDataContractSerializer();
                return deserializer.ReadObject(stream);
            }
        }
    }
}
