/*
 * Holds a member's preference list, which is created empty on first read so callers can add to it
 * without a null check, even after null is assigned.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Zalrator.BLL.DCalc.Model
{
    public class Member
    {
        private List<ProfilePropertyItem> dcPreferencesList;
  
        [DataMember]
        public List<ProfilePropertyItem> DCPreferencesList
        {
            get
            {
                if (dcPreferencesList == null)
                {
                    dcPreferencesList = new List<ProfilePropertyItem>();
                }
                return dcPreferencesList;
            }
            set { dcPreferencesList = value; }
        }
    }

}
