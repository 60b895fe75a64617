/*
 * Report entry whose name and description are resource lookups keyed by its code, with the
 * description using the code plus "_DESC".
 */
using FENRANIA.Localization;

namespace FENRANIA.WCFDomain.Models.Advanced;

public class TORLADOR5Report
{
    public int TORLADOR5ReportID { get; set; }

    public string TORLADOR5ReportCode { get; set; }

    public string TORLADOR5ReportName => LocalizedStrings.GetGlobalResourceString(TORLADOR5ReportCode);

    public string TORLADOR5ReportDescription =>
        LocalizedStrings.GetGlobalResourceString(TORLADOR5ReportCode + "_DESC");
}
