/*
 * Converts objects to and from XML strings using two serializers: DataContractSerializer through
 * an in-memory byte stream, and XmlSerializer through string readers and writers. Each call builds
 * a new serializer for the runtime or generic type, and nothing is kept between calls.
 */
using System;
using System.IO;
using System.Text;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace FENRANIA.Domain.Helpers
{
    public static class XmlExtensions2
    {
        public static string SerializeDCS(object obj)
        {
            using (MemoryStream memoryStream = new MemoryStream())
            using (StreamReader reader = new StreamReader(memoryStream))
            {
                // The serializer is built from obj's runtime type, so a null obj throws
                // NullReferenceException here.
                DataContractSerializer serializer = new DataContractSerializer(obj.GetType());
                serializer.WriteObject(memoryStream, obj);
                // The stream is rewound after writing. Without this the reader would start at the
                // end and ReadToEnd would return an empty string.
                memoryStream.Position = 0;
                return reader.ReadToEnd();
            }
        } 

        public static object DeserializeDCS(string xml, Type toType)
        {
            using (Stream stream = new MemoryStream())
            {
                // The text is written as UTF-8 bytes, and the stream is rewound so ReadObject
                // starts from the first byte.
                Byte[] data = System.Text.Encoding.UTF8.GetBytes(xml);
                stream.Write(data, 0, data.Length);
                stream.Position = 0;

                DataContractSerializer deserializer = new DataContractSerializer(toType);
                return deserializer.ReadObject(stream);
            }
        }


        public static string SerializeToXml<T>(T data)
        { 
             XmlSerializer xsSubmit = new XmlSerializer(typeof(T)); 
             using (var sww = new StringWriter())
             {
                 // StringWriter reports UTF-16 as its encoding, so the XML declaration produced
                 // here names utf-16.
                 xsSubmit.Serialize(sww, data); 
                 return sww.ToString();
             } 
         }

        public static T DeserializeToXml<T>(string data)
        { 
            var serializer = new XmlSerializer(typeof(T)); 
            // The string is read as characters, so the encoding named in its XML declaration
            // does not have to match any byte encoding.
            using (var reader = new StringReader(data))
            {
                return (T)serializer.Deserialize(reader);
            }
        }

        private static Stream GenerateStreamFromString(string s)
        {
            var stream = new MemoryStream();
            // The writer is flushed but not disposed, because disposing it would close the stream.
            // The caller owns the returned stream.
            var writer = new StreamWriter(stream);
            writer.Write(s);
            writer.Flush();
            stream.Position = 0;
            return stream;
        } 
    }
}
