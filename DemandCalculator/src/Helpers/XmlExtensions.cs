/*
 * Converts an object to and from XML text using DataContractSerializer, with a memory stream in
 * between.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Text;

namespace DemandCalculator.Helpers
{
    public static class XmlExtensions
    {
		#region Public Methods and Operators

		public static string Serialize(object obj)
		{
			using (var memoryStream = new MemoryStream())
			{
				using (var reader = new StreamReader(memoryStream))
				{
					var serializer = new DataContractSerializer(obj.GetType());
					serializer.WriteObject(memoryStream, obj);
					// Writing leaves the stream positioned at its end, so it is rewound first;
					// otherwise ReadToEnd would return an empty string.
					memoryStream.Position = 0;
					return reader.ReadToEnd();
				}
			}
		}

		public static object Deserialize(string xml, Type toType)
		{
			using (Stream stream = new MemoryStream())
			{
				// The text is encoded as UTF-8 bytes and the stream is rewound so that ReadObject
				// starts at the first byte.
				byte[] data = System.Text.Encoding.UTF8.GetBytes(xml);
				stream.Write(data, 0, data.Length);
				stream.Position = 0;
				var deserializer = new DataContractSerializer(toType);
				return deserializer.ReadObject(stream);
			}
		}

		#endregion
    }
}
