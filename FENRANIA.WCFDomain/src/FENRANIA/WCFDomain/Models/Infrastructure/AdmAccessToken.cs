/*
 * Data contract for a token response using the OAuth 2.0 field names, with the lifetime held as
 * text and an added ID field for the user.
 */
using System.Runtime.Serialization;

namespace FENRANIA.WCFDomain.Models.Infrastructure;

[DataContract]
public class AdmAccessToken
{
    [DataMember] public string access_token { get; set; }
    [DataMember] public string token_type { get; set; }
    [DataMember] public string expires_in { get; set; }
    [DataMember] public string scope { get; set; }
    [DataMember] public string userName { get; set; }

    /// <summary>
    ///     Identyfikator u¿ytkownika zwrócony z WebAPI
    /// </summary>
    [DataMember]
    public string ID { get; set; }
}
