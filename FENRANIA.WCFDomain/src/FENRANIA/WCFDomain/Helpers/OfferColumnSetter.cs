/*
 * Decides which of thirteen offer print columns are visible, from a digit string given by the
 * caller or from a default per print version. The constructor builds Columns once, and
 * IsColumnVisible looks a column up in that list by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zalrator.BLL.DCalc.Enumeration;

namespace FENRANIA.WCFDomain.Helpers;

public class ColumnVisibility
{
    public string ColumnName { get; set; }
    public bool ColumnVisible { get; set; }
}

public class OfferColumnSetter
{
    private readonly PrintVersion selectedPrintVersion;

    /// <summary>
    /// Each digit maps by position to cellsNames, with "1" meaning visible: "0111000000000" shows
    /// only Description, Qty and Uom.
    /// </summary>
    private readonly Dictionary<string, string> DEFAULTS_ARRAY = new()
    {
        { "PRINTVERSION_FULL", "0111101111110" },
        { "PRINTVERSION_WITHOUTVAT", "0111001010000" },
        { "PRINTVERSION_ONLYVALUESUMMARY", "0111000000000" },
        { "PRINTVERSION_ONLYQTY", "0111000000000" },
        { "PRINTVERSION_WITHOUTDISCOUNT", "0111000011110" }
    };

    private readonly string[] cellsNames =
    {
        "Symbol", "Description", "Qty", "Uom", "Price", "Currency", "Discount", "Vat", "PriceNet", "PriceGross",
        "ValueNet", "ValueGross", "Manufacturer"
    };

    public OfferColumnSetter(PrintVersion version)
    {
        selectedPrintVersion = version;
        InitializeColumns(string.Empty);
    }

    public OfferColumnSetter(PrintVersion version, string columnsSettings)
    {
        selectedPrintVersion = version;
        InitializeColumns(columnsSettings);
    }

    public List<ColumnVisibility> Columns { get; set; }

    private string PrintVersionString(PrintVersion version)
    {
        // An enum member named Full becomes "PRINTVERSION_FULL", the key form used in the
        // defaults.
        return string.Format("PRINTVERSION_{0}", version.ToString().ToUpper());
    }

    private void InitializeColumns(string columnsVisibility)
    {
        // Only an exactly empty string picks the default. A null setting, or a version with no
        // default entry, leaves the string null, and the Length read below then throws.
        if (columnsVisibility == string.Empty) DEFAULTS_ARRAY.TryGetValue(PrintVersionString(selectedPrintVersion), out columnsVisibility);

        Columns = new List<ColumnVisibility>();
        for (var i = 0; i < cellsNames.Length; i++)
            Columns.Add(new ColumnVisibility
            {
                ColumnName = cellsNames[i],
                ColumnVisible = columnsVisibility.Length > i ? columnsVisibility.Substring(i, 1) == "1" : false
            });
    }

    public bool IsColumnVisible(string columnName)
    {
        // Names match case-sensitively, and an unknown name counts as hidden.
        var column = Columns.Where(p => p.ColumnName == columnName).FirstOrDefault();
        return column != null ? column.ColumnVisible : false;
    }
}
