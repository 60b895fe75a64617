using System;

namespace FENRANIA.WCFDomain.Core
{
    /// <summary>
    /// Wypełnienie sematyczne strefy
    /// *NEW in 5.5
    /// </summary>
    [Serializable]
    public enum PatternType : byte
    {
        /// <summary>
        /// None leaves the zone unpainted, so the roof area under it stays transparent.
        /// </summary>
        None,  //nie wypełnia - świetne dla pozyskania przezroczystego obszaru dachu
        Tile, //wypełnienie istniejącymi kolorami, dachówka
        Trapez, //wypełnienie - pokrycie trapezowe
        /// <summary>
        /// The Solid members fill with one flat colour and ignore tile or sheet texture.
        /// </summary>
        SolidGrey,    //pełne wypełnienie
        SolidBlue,    
        SolidLightRed,  
        SolidRed     
    }
}
