/*
 * Plain data holders for a user's choice in one product system: the selected material property
 * values, as ID and name pairs, and the chosen product model IDs.
 */
namespace FENRANIA.WCFDomain.Core.ModernRoofLib
{
    public class PropertySelection
    {
        public int MaterialPropertyID { get; set; }
        public string MaterialPropertyName { get; set; }
        public int MaterialPropertyValueID { get; set; }
        public string MaterialPropertyValueName { get; set; }
    }

    public class SystemSelection
    {
        public int ProductSystemID { get; set; }
        public PropertySelection[] PropertySelection { get; set; }
        public int[] ProductModelID { get; set; }
    }
}
