/*
 * Plain row of offer report data: creation and due dates, offer number, customer and performer
 * names, amount with currency ID, status, remarks and comments.
 */
using System;

namespace FENRANIA.WCFDomain.Models.Advanced;

public class CreatedOffersByMonthReport
{
    public DateTime CreateDate { get; set; }

    public string OfferNo { get; set; }

    public string CustomerName { get; set; }

    public string PerformerName { get; set; }

    public decimal OfferAmount { get; set; }

    public string CurrencyID { get; set; }

    public DateTime DueDate { get; set; }

    public string OfferStatus { get; set; }

    public string Remarks { get; set; }

    public string Comments { get; set; }
}
