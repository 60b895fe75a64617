/*
 * Test child entity holding its own ID, a name and its master's ID. The TestMaster navigation
 * property completes the link. Together with TestMaster it forms a two-way, parent-and-children
 * pair.
 */
using FENRANIA.Localization;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Zalrator.BLL.DCalc.Model
{
    /// <summary>
    /// KnownType allows a TestMaster in the navigation property. IsReference stops the
    /// child-to-master-to-children cycle from repeating forever when serialized.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(TestMaster))]

    public class TestChild : BaseEntityModel
    {
        private int _testChildID;
        private int _testMasterID;
        private string _testChildName;
        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "TESTCHILDID")]
        public int TestChildID
        {
            get { return _testChildID; }
            set { SetProperty(ref _testChildID, value); }
        }

        /// <summary>
        /// TestMasterID and the TestMaster reference are set independently, so both need updating
        /// together.
        /// </summary>
        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "TESTMASTERID")]
        public int TestMasterID
        {
            get { return _testMasterID; }
            set { SetProperty(ref _testMasterID, value); }
        }

        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "TESTCHILDNAME")]
        public string TestChildName
        {
            get { return _testChildName; }
            set { SetProperty(ref _testChildName, value); }
        }

        [DataMember()]
        public virtual TestMaster TestMaster { get; set; }
    }
}
