/*
 * Data contract for an error reply; FormatError joins Message, error_description and
 * ExceptionMessage in that order with " | ", passing each through StringHelper.DefaultIfNull.
 */
using System.Runtime.Serialization;
using FENRANIA.WCFDomain.Helpers;

namespace FENRANIA.WCFDomain.Models.Infrastructure;

[DataContract]
public class WebapiError
{
    [DataMember] public string error { get; set; }

    [DataMember] public string error_description { get; set; }

    [DataMember] public string Message { get; set; }

    [DataMember] public string ExceptionMessage { get; set; }

    public string FormatError()
    {
        return $"{StringHelper.DefaultIfNull(Message)} | {StringHelper.DefaultIfNull(error_description)} | {StringHelper.DefaultIfNull(ExceptionMessage)}";
    }
}
