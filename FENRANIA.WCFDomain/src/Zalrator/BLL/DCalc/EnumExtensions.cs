using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using FENRANIA.Localization;
namespace Zalrator.BLL.DCalc
{
    public class EnumValue
    {
        public object ID { get; set;}

        public string Caption { get; set;}
    }

    public static class EnumExtensions
    {
        /// <summary>
        /// Loads the enum type by name from the FENRANIA.WCFDomain assembly; the caption key is the
        /// upper-case type name, an underscore, and the upper-case member, for example
        /// SLOPETYPE_DEGREES. The first argument is unused.
        /// </summary>
        public static List<EnumValue> GetEnumValues(string calibrationParameterName, string calibrationParameterType)
        {
            Type enumType = Assembly.Load("FENRANIA.WCFDomain").GetType(calibrationParameterType);
            IDictionary<object, string> map = GetAllMembers(enumType);
            List<EnumValue> result = new List<EnumValue>();
            foreach (var row in map)
            {
                result.Add(new EnumValue() { ID = row.Key, Caption = LocalizedStrings.GetGlobalResourceString(enumType.Name.ToUpper() + "_" + row.Key.ToString().ToUpper()) });
            }

            return result;
        }

        public static EnumValue GetEnumValue(string calibrationParameterName, string calibrationParameterType, object calibrationParameterValue)
        {
            Type enumType = Assembly.Load("FENRANIA.WCFDomain").GetType(calibrationParameterType);
            // If no member matches the given value, row is the default pair with a null Key and
            // null is returned.
            var row = GetAllMembers(enumType).Where(x => x.Key.Equals(calibrationParameterValue)).FirstOrDefault();
            if (row.Key == null)
                return null;
            return new EnumValue() { ID = row.Key, Caption = LocalizedStrings.GetGlobalResourceString(enumType.Name.ToUpper() + "_" + row.Key.ToString().ToUpper()) };            
        }

        /// <summary>
        /// Only works for enums whose values convert to int; any other underlying type fails in the
        /// loop.
        /// </summary>
        public static IDictionary<int, string> GetAll<TEnum>() where TEnum : struct
        {
            Type enumType = typeof(TEnum);

            if (!enumType.IsEnum)
                throw new ArgumentException("Enumeration type is expected.");

            Dictionary<int, string> dictionary = new Dictionary<int, string>();

            foreach (int value in Enum.GetValues(enumType))
            {
                string name = Enum.GetName(enumType, value);
                // Members that share a value would be added twice, and Add throws on the duplicate
                // key.
                dictionary.Add(value, name);
            }

            return dictionary;
        }

        public static IDictionary<object, string> GetAllMembers(Type type)
        {
            if (!type.IsEnum)
                throw new ArgumentException("Enumeration type is expected.");

            Dictionary<object, string> dictionary = new Dictionary<object, string>();

            // Alias members (Left = FromLeft) repeat a value; each value is listed once.
            foreach (object value in Enum.GetValues(type).Cast<object>().Distinct())
            {
                string name = Enum.GetName(type, value);
                dictionary.Add(value, name);
            }

            return dictionary;
        }
    }
}
