using System;

namespace FENRANIA.WCFDomain.Core
{
    /// <summary>
    /// pozycja odwołania tekstowego wobec atrybutu - numer połaci (1, 2...n)
    /// *NEW in 5.5
    /// </summary>
    public enum TextPosition : byte
    {
        OnLine, //na linii
        Below, //pozycja pod odwolaniem
        Above  //pozycja nad odwolaniem
    }

    /// <summary>
    /// ramka określająca wymiary odwołań tekstowego
    /// </summary>
    [Serializable]
    public struct TextFrame
    {
        /// <summary>
        /// Two corners of the frame, (x1, y1) and (x2, y2); their order is not enforced.
        /// </summary>
        public float x1;
        public float y1;
        public float x2;
        public float y2;
    }
}
