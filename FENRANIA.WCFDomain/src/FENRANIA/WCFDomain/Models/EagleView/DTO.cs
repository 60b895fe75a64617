/*
 * Newtonsoft.Json classes mirroring a roof export. EAGLEVIEW_EXPORT holds the report, version,
 * location, structures and materials, and the roof under STRUCTURES holds lists of faces, lines
 * and points. Keys beginning with "@" are mapped by JsonProperty to plain property names, while
 * nested objects bind by property name. Every value is kept as a string, leaving number parsing to
 * callers.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace FENRANIA.WCFDomain.Models.EagleView;

/// <summary>
/// Same shape as Root, so either type can serve as the deserialization target.
/// </summary>
public class EagleViewRootObject
{
    /// <summary>
    ///     Klasa odwzorowuj¹ca strukturê eksportu dachu wygenerowanego na podstawie danych z EagleView
    /// </summary>
    public EAGLEVIEWEXPORT EAGLEVIEW_EXPORT { get; set; }
}

#region Do deserializacji plików o strukturze eagle view

/// <summary>
/// By default Json.NET matches these nested keys to property names case-insensitively.
/// </summary>
public class EAGLEVIEWEXPORT
{
    public REPORT REPORT { get; set; }

    public VERSION VERSION { get; set; }

    public LOCATION LOCATION { get; set; }

    public STRUCTURES STRUCTURES { get; set; }

    public MATERIALS MATERIALS { get; set; }
}

public class FACE
{
    [JsonProperty("@designator")] public string designator { get; set; }

    [JsonProperty("@id")] public string id { get; set; }

    [JsonProperty("@material")] public string material { get; set; }

    [JsonProperty("@type")] public string type { get; set; }

    /// <summary>
    /// children is a single string, not a list; any structure inside it is left to callers.
    /// </summary>
    [JsonProperty("@children")] public string children { get; set; }

    public POLYGON POLYGON { get; set; }
}

public class FACES
{
    /// <summary>
    /// A List needs a JSON array here: a single FACE object in place of an array makes Json.NET
    /// throw during deserialization. LINES and POINTS behave the same way.
    /// </summary>
    public List<FACE> FACE { get; set; }
}

public class LINE
{
    [JsonProperty("@id")] public string id { get; set; }

    [JsonProperty("@path")] public string path { get; set; }

    [JsonProperty("@type")] public string type { get; set; }
}

public class LINES
{
    public List<LINE> LINE { get; set; }
}

public class LOCATION
{
    [JsonProperty("@address")] public string address { get; set; }

    [JsonProperty("@city")] public string city { get; set; }

    /// <summary>
    ///     Szerokoœæ geograficzna
    /// </summary>
    [JsonProperty("@lat")]
    public string lat { get; set; }

    /// <summary>
    ///     D³ugoœæ geograficzna
    /// </summary>
    [JsonProperty("@long")]
    public string @long { get; set; }

    [JsonProperty("@postal")] public string postal { get; set; }

    [JsonProperty("@state")] public string state { get; set; }
}

public class MATERIAL
{
    [JsonProperty("@id")] public string id { get; set; }

    [JsonProperty("@type")] public string type { get; set; }

    [JsonProperty("@label")] public string label { get; set; }
}

public class MATERIALS
{
    /// <summary>
    /// Unlike the other collections this holds one MATERIAL object, so an array here fails to
    /// deserialize.
    /// </summary>
    public MATERIAL MATERIAL { get; set; }
}

public class POINT
{
    [JsonProperty("@id")] public string id { get; set; }

    [JsonProperty("@data")] public string data { get; set; }
}

public class POINTS
{
    public List<POINT> POINT { get; set; }
}

public class POLYGON
{
    [JsonProperty("@id")] public string id { get; set; }

    [JsonProperty("@orientation")] public string orientation { get; set; }

    [JsonProperty("@path")] public string path { get; set; }

    [JsonProperty("@pitch")] public string pitch { get; set; }

    [JsonProperty("@size")] public string size { get; set; }

    [JsonProperty("@unroundedsize")] public string unroundedsize { get; set; }
}

public class REPORT
{
    [JsonProperty("@claimId")] public string claimId { get; set; }

    [JsonProperty("@reportId")] public string reportId { get; set; }
}

public class ROOF
{
    [JsonProperty("@id")] public string id { get; set; }

    public FACES FACES { get; set; }

    public LINES LINES { get; set; }

    public POINTS POINTS { get; set; }
}

/// <summary>
/// Duplicates EagleViewRootObject's single property and adds nothing.
/// </summary>
public class Root
{
    public EAGLEVIEWEXPORT EAGLEVIEW_EXPORT { get; set; }
}

public class STRUCTURES
{
    [JsonProperty("@northorientation")] public string northorientation { get; set; }

    public ROOF ROOF { get; set; }
}

public class VERSION
{
    [JsonProperty("@coplanarity")] public string coplanarity { get; set; }

    [JsonProperty("@dormers")] public string dormers { get; set; }

    [JsonProperty("@precision")] public string precision { get; set; }

    [JsonProperty("@precisionUnits")] public string precisionUnits { get; set; }

    [JsonProperty("@sourceVersion")] public string sourceVersion { get; set; }

    [JsonProperty("@targetVersion")] public string targetVersion { get; set; }

    [JsonProperty("@triangulation")] public string triangulation { get; set; }
}
#endregion
