/*
 * A list of IObjectBuilder instances; the constructor's default step adds none, so it starts
 * empty.
 */
#region

using System.Collections.Generic;

#endregion


namespace DemandCalcLib.Core.ObjectRepository
{
    public class ObjectBuilderManager : List<IObjectBuilder>
    {

        public ObjectBuilderManager()
        {
            this.AddDefaultBuilders();
        }

        private void AddDefaultBuilders()
        {
        }
    }
}
