/*
 * Declares one untyped Clone method for objects that can copy themselves.
 */
namespace BASL.Enumaration
{
    public interface ICloneableZpl
    {
        object Clone();
    }

}
