namespace DemandCalculator.Core
{
    /// <summary>
    /// Drawing options of the material styles. With TextureVisible false the material fills are
    /// hidden and only the outlines are drawn.
    /// </summary>
    public class MaterialStyleSettings
    {
        public bool TextureVisible { get; set; } = true;
    }
}
