namespace FENRANIA.WCFDomain.Models.TORLADOR4;

/// <summary>
/// One exported product row; for area products length holds the sheet height.
/// </summary>
public class offerline
{
    /// <summary>
    ///     Symbol towaru
    /// </summary>
    public string productsymbol { get; set; }

    /// <summary>
    ///     Nazwa towaru
    /// </summary>
    public string productname { get; set; }

    /// <summary>
    /// Whole numbers for area products because of Convert.ToInt32, otherwise taken as is from
    /// material.Qty.
    /// </summary>
    public double qty { get; set; }

    /// <summary>
    ///     Wysokoœæ towaru
    /// </summary>
    public int length { get; set; }

    /// <summary>
    ///     Cena towaru
    /// </summary>
    public decimal price { get; set; }

    /// <summary>
    ///     Rabat, precent
    /// </summary>
    public decimal discount { get; set; }

    /// <summary>
    ///     UID jednostki zdefiniowanej w informacji uzupelniajacej
    /// </summary>
    public string uom { get; set; }

    /// <summary>
    ///     Numer tawaru
    /// </summary>
    public string fullcode { get; set; }

    /// <summary>
    /// Kept on the line but not written by ExtractLine.
    /// </summary>
    public int dmdmaterialdefinitiontypeid { get; set; }
}
