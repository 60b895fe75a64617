/*
 * Request and response shapes for the roof proxy: a request pairs a document with product set
 * entries, and a response returns the document, a roof tree result list, and an error flag with
 * its message.
 */
using System;
using System.Collections.Generic;
using Zalrator.BLL.DCalc.Model;

namespace FENRANIA.WCFDomain.Core.RoofProxy
{
    public class RoofProxyRequest
    {
        public DmdDocument DmdDocument { get; set; }
        public List<ProductSetProxyRequest> ProductSets { get; set; }
    }

    public class RoofProxyResponse
    {
        public DmdDocument DmdDocument { get; set; }
        public List<Zalrator.BLL.DCalc.Model.ps_PrnDrariRoOfferHeader_Result> RoofTree { get; set; }

        public String ErrorMessage { get; set; }

        public bool IsError { get; set; }
    }
}
