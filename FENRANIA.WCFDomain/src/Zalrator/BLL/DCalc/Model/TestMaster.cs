/*
 * Test master entity that owns a collection of TestChild objects. It pairs with TestChild to form
 * a parent and children object graph for serialization.
 */
using FENRANIA.Localization;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Zalrator.BLL.DCalc.Model
{
    [DataContract(IsReference = true)]
    [KnownType(typeof(TestChild))]

    public class TestMaster : BaseEntityModel
    {
        private int _testMasterID;
        /// <summary>
        /// Despite its name, TestMasterName is held as a nullable int.
        /// </summary>
        private int? _testMasterName;
        /// <summary>
        /// BeforeInitialize runs before TestChilds is set to an empty DataCollection. A
        /// deserialized instance skips this constructor, so it gets its collection only from the
        /// message.
        /// </summary>
        public TestMaster()
        {
            BeforeInitialize();
            TestChilds = new DataCollection<TestChild>();
        }
        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "TESTMASTERID")]
        public int TestMasterID
        {
            get { return _testMasterID; }
            set { SetProperty(ref _testMasterID, value); }
        }

        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "TESTMASTERNAME")]
        public int? TestMasterName
        {
            get { return _testMasterName; }
            set { SetProperty(ref _testMasterName, value); }
        }

        [DataMember()]
        public virtual ICollection<TestChild> TestChilds { get; set; }
    }
}
