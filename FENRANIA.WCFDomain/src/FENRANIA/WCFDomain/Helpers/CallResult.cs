/*
 * Result holder pairing an integer code, a text message and untyped data.
 */
namespace FENRANIA.WCFDomain.Helpers;

public class CallResult
{
    public int Result { get; set; }

    public string TextMessage { get; set; }

    public object Data { get; set; }
}
