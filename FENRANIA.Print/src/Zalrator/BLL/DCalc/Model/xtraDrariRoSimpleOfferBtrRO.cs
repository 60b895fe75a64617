namespace Zalrator.BLL.DCalc.Model
{
    /// <summary>
    /// Simple offer ("meldavo"), laid out as xtraDrariRoSimpleOffer.
    /// </summary>
    public class xtraDrariRoSimpleOfferBtrRO : xtraDrariRoSimpleOffer
    {
    }
}
