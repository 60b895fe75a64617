/*
 * Returns the midpoint of two 2D vectors by averaging each coordinate.
 */
using System.Numerics;

namespace FENRANIA.WCFDomain.Helpers
{
    public static class VectorHelper
    {
        public static Vector2 VectorsCenter(Vector2 v1, Vector2 v2)
        {
            return new Vector2((v1.X + v2.X) / 2, (v1.Y + v2.Y) / 2);
        }
    }
}
