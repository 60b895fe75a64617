using System;

namespace FENRANIA.WCFDomain.Models.TORLADOR4;

/// <summary>
/// Header fields written ahead of each exported line; offerid and offernumber are not filled by
/// FillHeader.
/// </summary>
public class offerheader
{
    public int offerid { get; set; }

    /// <summary>
    ///     Nazwa oferty
    /// </summary>
    public string offername { get; set; }

    /// <summary>
    ///     Nazwa klienta
    /// </summary>
    public string customername { get; set; }

    /// <summary>
    ///     Telefon klienta
    /// </summary>
    public string customercontact { get; set; }

    /// <summary>
    ///     Uwagi do oferty
    /// </summary>
    public string description { get; set; }

    /// <summary>
    ///     Email sprzedawcy, identyfikuje uzytkownika wczytujacego ofertó
    /// </summary>
    public string username { get; set; }

    public DateTime createdate { get; set; }

    /// <summary>
    /// Set to 1 by FillDetail whenever a line is added.
    /// </summary>
    public int roofingrounding { get; set; }

    /// <summary>
    /// Exported in every line but never set by FillHeader or FillDetail.
    /// </summary>
    public string roofingwidthmethod { get; set; }

    public string customeraddress1 { get; set; }

    public string customeraddress2 { get; set; }

    public string customerpostalcode { get; set; }

    public string customerpostalcity { get; set; }

    public string customeremail { get; set; }

    public string performername { get; set; }

    public string performercontact { get; set; }

    public string currency { get; set; }

    public string offernumber { get; set; }
}
