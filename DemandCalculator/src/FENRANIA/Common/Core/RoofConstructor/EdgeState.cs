/*
 * The state of an edge: existing, suspicious or deleted.
 */
namespace FENRANIA.Common.Core.RoofConstructor
{
    public enum EdgeState
    {
        Existing, Suspicious, Deleted
    }
}
