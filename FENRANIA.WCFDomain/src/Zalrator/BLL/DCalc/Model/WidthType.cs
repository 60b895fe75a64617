namespace Zalrator.BLL.DCalc.Model
{
    /// <summary>
    /// Typ instancji zbioru punktów
    /// </summary>
    internal enum WidthType
    {
        /// <summary>
        /// Szerokość wyliczona dla zapotrzebowania
        /// </summary>
        Pricing,
        /// <summary>
        /// Sumaryczna szerokość wszystkich wytworzonych parceli
        /// </summary>
        Total,
        /// <summary>
        /// Suma efektywnej szerokości poddanej wymiarowaniu
        /// </summary>
        Effective
    }

}
