/*
 * A list of shape parameters that adds lookup by ID string on top of List's integer indexing.
 */
using System.Collections.Generic;

namespace DemandCalculator.Core.ShapeRepository
{
    public class ShapeParameterCollection : List<ShapeParameter>
    {
        public ShapeBuilder Builder { get; set; }



        /// <summary>
        /// Scans in list order with a case-sensitive ordinal compare, so the first of any duplicate
        /// IDs wins. It returns null when nothing matches, which makes Parameters["X"].Value throw.
        /// </summary>
        public ShapeParameter this[string index]
        {
            get
            {

                foreach (ShapeParameter p in this)
                {
                    if (p.ID == index)
                    {
                        return p;
                    }
                }

                return null;
            }
        }

        public bool ContainsKey(string id)
        {
            foreach (ShapeParameter p in this)
            {
                if (p.ID == id)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
