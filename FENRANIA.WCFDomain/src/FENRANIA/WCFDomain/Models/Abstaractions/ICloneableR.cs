/*
 * Declares an internal, untyped Clone contract for copying objects within this assembly.
 */
namespace FENRANIA.WCFDomain.Models.Abstaractions
{
    internal interface ICloneableR
    {
        object Clone();
    }

}
