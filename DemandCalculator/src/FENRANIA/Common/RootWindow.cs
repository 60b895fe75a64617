using System.Windows;
using System.Windows.Media;

namespace FENRANIA.Common
{
    /// <summary>
    /// Root visual of the application, the common ancestor the graphics transform to. Unset, it
    /// is the main window.
    /// </summary>
    public static class RootWindow
    {
        private static Visual rootVisual;

        public static Visual RootVisual
        {
            get { return rootVisual ?? Application.Current?.MainWindow; }
            set { rootVisual = value; }
        }
    }
}
