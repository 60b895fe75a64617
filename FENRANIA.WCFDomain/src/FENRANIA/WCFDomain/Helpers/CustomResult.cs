using System.Runtime.Serialization;

namespace FENRANIA.WCFDomain.Helpers;

/// <summary>
///     Klasa reprezentuj¹ca wynik funkcji
/// </summary>
[DataContract]
public class CustomResult
{
    [DataMember] public int Result { get; set; }

    /// <summary>
    ///     Treœæ wyj¹tku
    /// </summary>
    [DataMember]
    public string ExceptionMessage { get; set; }

    /// <summary>
    /// Declared as object, so a concrete payload type may need to be known to the serializer.
    /// </summary>
    [DataMember] public object Data { get; set; }
}
