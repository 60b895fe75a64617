/*
 * Supplies a fixed document version number, 1, through a static getter.
 */
namespace Zalrator.BLL.DCalc.Model
{
    public static class Constants
    {
        public static int FENRANIA_DOC_VER
        {
            get
            {
                return 1;
            }
        }
    }
}
