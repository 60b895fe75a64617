/*
 * Stores a DmdObject's projection links as one XML string and exposes them as an observable list
 * of ProjectionLinks objects. The list is parsed from the string on its first read and then
 * cached. Update serializes the cached list back into the string, and AfterLoad attaches each link
 * to the owning DmdObject and resolves its two outline references by ID. Edits to the list reach
 * the string only through Update. A string assigned after the list was first read is not picked up
 * until the cache is cleared.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.IO;
using System.Collections.ObjectModel;
using Newtonsoft.Json;

namespace Zalrator.BLL.DCalc.Model
{
    [DataContract(IsReference = true)]
    [KnownType(typeof(DmdObject))]
    public class DmdObjectProjection : BaseEntityModel, IAdvancedEntity, IExtendedEntity
    {
        private int _dmdObjectProjectionID;

        [DataMember]
        [Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "DMDOBJECTPROJECTIONID")]
        public int DmdObjectProjectionID
        {
            get { return this._dmdObjectProjectionID; }
            set { this.SetProperty(ref this._dmdObjectProjectionID, value); }
        }


        private string _projectionLinks;

        [DataMember]
        [Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "PROJECTIONLINKS")]
        public string ProjectionLinks
        {
            get { return this._projectionLinks; }
            set { this.SetProperty(ref this._projectionLinks, value); }
        }

        private Guid _dmdObjectID;

        [DataMember]
        [Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "DMDOBJECTID")]
        public Guid DmdObjectID
        {
            get { return this._dmdObjectID; }
            set { this.SetProperty(ref this._dmdObjectID, value); }
        }

        /// <summary>
        /// Cache behind ProjectionLinksList. Null means it has not been built yet, so assigning
        /// null makes the next read parse ProjectionLinks again.
        /// </summary>
        private ObservableCollection<ProjectionLinks> _projectionLinksList;

        [DataMember]
        public virtual DmdObject DmdObject { get; set; }

        [DataMember]
        public ObservableCollection<ProjectionLinks> ProjectionLinksList
        {
            get
            {
                if (this._projectionLinksList == null)
                {
                    this._projectionLinksList = new ObservableCollection<ProjectionLinks>();
                    // A null or empty string yields an empty collection without calling the
                    // serializer.
                    if (!string.IsNullOrEmpty(this.ProjectionLinks))
                    {
                        var xs = new XmlSerializer(typeof(ObservableCollection<ProjectionLinks>));
                        // Replaces the empty collection just created. Malformed XML makes
                        // XmlSerializer throw here, on the first read of the property.
                        this._projectionLinksList = (ObservableCollection<ProjectionLinks>)xs.Deserialize(new StringReader(this.ProjectionLinks));
                    }
                }

                return this._projectionLinksList;
            }

            set
            {
                // Only the cache changes; ProjectionLinks keeps its old XML until Update runs.
                if (this._projectionLinksList != value)
                {
                    this._projectionLinksList = value;
                }
            }
        }

        public void Update()
        {
            var xs = new XmlSerializer(typeof(ObservableCollection<ProjectionLinks>));
            using (var writer = new StringWriter())
            {
                // Reading ProjectionLinksList here builds the cache first if needed, so on an
                // untouched instance this writes back the links parsed from the current string.
                xs.Serialize(writer, this.ProjectionLinksList);
                this.ProjectionLinks = writer.ToString();
                writer.Close();
            }
        }

        /// <summary>
        /// Requires DmdObject and its DmdOutlines to be set, or this throws on the first link. With
        /// no links, neither is dereferenced.
        /// </summary>
        public void AfterLoad()
        {
            foreach (var link in this.ProjectionLinksList)
            {
                link.DmdObject = this.DmdObject;
                // FirstOrDefault leaves the outline null when no outline has that ID, for example
                // an E1DmdOutlineID that matches none of the object's outlines.
                link.E1DmdOutline = this.DmdObject.DmdOutlines.Where(p => p.DmdOutlineID == link.E1DmdOutlineID).FirstOrDefault();
                link.E2DmdOutline = this.DmdObject.DmdOutlines.Where(p => p.DmdOutlineID == link.E2DmdOutlineID).FirstOrDefault();
            }
        }

        public void BeforeUpdate()
        {

        }
    }

}
