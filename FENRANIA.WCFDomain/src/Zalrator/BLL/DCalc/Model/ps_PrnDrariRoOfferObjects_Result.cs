/*
 * Groups what belongs to one object of a document: its line, outline and accessory lists, the
 * DmdObject itself, paired summary and total strings for areas, edges and corners, and summary
 * rows. Most members are plain serialized data, but Drawing2D is computed: each read builds a
 * PrnDrawings canvas from DmdObject and returns what Draw2D renders. DmdObject must therefore be
 * assigned before Drawing2D is read, including when the serializer reads every DataMember.
 * Identifier and name properties use the same SetProperty pattern as the line rows.
 */
using FENRANIA.Localization;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Zalrator.BLL.DCalc.Model
{
    /// <summary>
    /// Reference tracking lets the nested line, outline and accessory lists share instances without
    /// them being written twice.
    /// </summary>
    [DataContract(IsReference = true)]
    public class ps_PrnDrariRoOfferObjects_Result : BaseEntityModel
    {
        private Guid _dmdDocumentID;
        private Guid _dmdObjectID;
        private string _objectDescription;
        private string _objectLocation;
        private string _objectName;
        private int _dmdMaterialSystemID;

        /// <summary>
        /// Each line row carries its own DmdObjectID; this class does not check that they match
        /// this object's ID.
        /// </summary>
        [DataMember()]
        public System.Collections.Generic.List<ps_PrnDrariRoOfferLines_Result> DmdLines { get; set; }

        /// <summary>
        /// Source for Drawing2D; if it is null, reading the drawing throws when it dereferences
        /// DmdObject.DmdDocument.
        /// </summary>
        [DataMember()]
        public DmdObject DmdObject { get; set; }

        [DataMember()]
        public System.Collections.Generic.List<ps_PrnDrariRoOfferOutlines_Result> DmdOutlines { get; set; }

        [DataMember()]
        public System.Collections.Generic.List<ps_PrnDrariRoOfferAccessories_Result> DmdAccessories { get; set; }

        /// <summary>
        /// Summary and Total strings come in pairs per area, edge or corner kind; this class
        /// neither formats nor parses them.
        /// </summary>
        [DataMember()]
        public string AreasSummary { get; set; }

        [DataMember()]
        public string EdgeEaveSummary { get; set; }

        [DataMember()]
        public string EdgeRidgeSummary { get; set; }

        [DataMember()]
        public string EdgeSiteSummary { get; set; }

        [DataMember()]
        public string EdgeBasketSummary { get; set; }

        [DataMember()]
        public string CornerEndCapLeftSummary { get; set; }

        [DataMember()]
        public string CornerEndCapRightSummary { get; set; }

        [DataMember()]
        public string CornerInnerCorner90Summary { get; set; }

        [DataMember()]
        public string CornerOuterCorner90Summary { get; set; }

        [DataMember()]
        public string CornerInnerCornerCustomSummary { get; set; }

        [DataMember()]
        public string CornerOuterCornerCustomSummary { get; set; }


        [DataMember()]
        public string AreasTotal { get; set; }

        [DataMember()]
        public string EdgeEaveTotal { get; set; }

        [DataMember()]
        public string EdgeRidgeTotal { get; set; }

        [DataMember()]
        public string EdgeSiteTotal { get; set; }

        [DataMember()]
        public string EdgeBasketTotal { get; set; }

        [DataMember()]
        public string CornerEndCapLeftTotal { get; set; }

        [DataMember()]
        public string CornerEndCapRightTotal { get; set; }

        [DataMember()]
        public string CornerInnerCorner90Total { get; set; }

        [DataMember()]
        public string CornerOuterCorner90Total { get; set; }

        [DataMember()]
        public string CornerInnerCornerCustomTotal { get; set; }

        [DataMember()]
        public string CornerOuterCornerCustomTotal { get; set; }


        /// <summary>
        /// Internal setter: code outside this assembly can read the rows but cannot replace the
        /// list.
        /// </summary>
        [DataMember()]
        public System.Collections.Generic.List<ps_PrnDrariRoOfferSummary_ResultExtensions> SummaryLines { get; internal set; }

        /// <summary>
        /// Recomputed on every get with no caching, so each access builds a new PrnDrawings and
        /// calls Draw2D again.
        /// </summary>
        [DataMember()]
        public System.Drawing.Bitmap Drawing2D
        {
            get
            {
                // Fixed canvas size, 767 wide by 700 high, passed to the PrnDrawings constructor.
                int width = 767;
                int height = 700;

                PrnDrawings prLine = new PrnDrawings(width, height);
                prLine.ObjectField = DmdObject;
                // The unit of measure comes from the owning document when DmdObject has one;
                // otherwise it falls back to centimetres.
                if (DmdObject.DmdDocument != null)
                {
                    prLine.UomID = DmdObject.DmdDocument.UomID;
                }
                else
                {
                    prLine.UomID = "cm";
                }
                return prLine.Draw2D();
            }
            // The empty private setter gives the serializer a setter to call; any assigned value,
            // including a deserialized one, is discarded and the next get redraws.
            private set { }
        }

        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "DMDDOCUMENTID")]
        public Guid DmdDocumentID
        {
            get
            {
                return _dmdDocumentID;
            }
            set
            {
                SetProperty(ref _dmdDocumentID, value);
            }
        }

        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "DMDOBJECTID")]
        public Guid DmdObjectID
        {
            get
            {
                return _dmdObjectID;
            }
            set
            {
                SetProperty(ref _dmdObjectID, value);
            }
        }

        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "OBJECTDESCRIPTION")]
        public string ObjectDescription
        {
            get
            {
                return _objectDescription;
            }
            set
            {
                SetProperty(ref _objectDescription, value);
            }
        }

        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "OBJECTLOCATION")]
        public string ObjectLocation
        {
            get
            {
                return _objectLocation;
            }
            set
            {
                SetProperty(ref _objectLocation, value);
            }
        }

        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "OBJECTNAME")]
        public string ObjectName
        {
            get
            {
                return _objectName;
            }
            set
            {
                SetProperty(ref _objectName, value);
            }
        }

        /// <summary>
        /// An int key, unlike the Guid identifiers above; it reads 0 until set.
        /// </summary>
        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "DMDMATERIALSYSTEMID")]
        public int DmdMaterialSystemID
        {
            get
            {
                return _dmdMaterialSystemID;
            }
            set
            {
                SetProperty(ref _dmdMaterialSystemID, value);
            }
        }
    }
}
