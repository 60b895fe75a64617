/*
 * A named numeric input of a shape builder, with the geometry of its dimension line, plus a list
 * type that finds parameters by ID. The Point getters call back into the owning builder, so the
 * endpoints follow the builder's current values rather than anything stored here; with no builder
 * attached they are 0. The collection searches linearly by ID and keeps a reference to its
 * builder.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;


#endregion

namespace DemandCalcLib.Core.ObjectRepository
{
    /// <summary>
    /// Klasa parametrów obiektów z biblioteki
    /// </summary>
    public class ObjectParameter
    {

        /// <summary>
        /// Obiekt budujący
        /// </summary>
        /// <value>
        /// The object builder.
        /// </value>
        public IObjectBuilder ObjectBuilder { get; set; }

        #region Properties

        public string ID { get; set; }
        public string Code { get; set; }
        public ObjectParameterType ParameterType { get; set; }
        /// <summary>
        /// Localized text looked up by Code, read again on every access.
        /// </summary>
        public String Name =>
            FENRANIA.Localization.LocalizedStrings.GetGlobalResourceString(Code);


        public String Description { get; set; }

        /// <summary>
        /// Midpoint of the dimension line; for the envelope's A line from (0,-500) to (10000,-500)
        /// this gives x = 5000 and y = -500.
        /// </summary>
        public double CenterX =>
            (Point2X + Point1X) / 2;


        public double CenterY =>
            (Point2Y + Point1Y) / 2;

        /// <summary>
        /// Each getter passes its key to GetParameterPoint; the builder decides the coordinate.
        /// </summary>
        public double Point1X
        {
            get
            {
                if (ObjectBuilder != null)
                {
                    return this.ObjectBuilder.GetParameterPoint(this, "x1");
                }
                return 0;
            }
        }

        public double Point1Y
        {
            get
            {
                if (ObjectBuilder != null)
                {
                    return this.ObjectBuilder.GetParameterPoint(this, "y1");
                }
                return 0;
            }
        }

        public double Point2X
        {
            get
            {
                if (ObjectBuilder != null)
                {
                    return this.ObjectBuilder.GetParameterPoint(this, "x2");
                }
                return 0;
            }
        }

        public double Point2Y
        {
            get
            {
                if (ObjectBuilder != null)
                {
                    return this.ObjectBuilder.GetParameterPoint(this, "y2");
                }
                return 0;
            }
        }

        private double _value;
        public double Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }
        /// <summary>
        /// AddParameter sets only Value, so this stays 0 for parameters created there.
        /// </summary>
        public double DefaultValue { get; set; }

        #endregion
    }

    public class ObjectParameterCollection : List<ObjectParameter>
    {
        /// <summary>
        /// Linear search by exact, case-sensitive ID; returns the first match or null.
        /// </summary>
        public ObjectParameter this[string index]
        {
            get
            {
                foreach (ObjectParameter par in this)
                {
                    if (par.ID == index)
                        return par;
                }
                return null;
            }
        }

        public Boolean ContainsKey(String id)
        {
            foreach (ObjectParameter par in this)
            {
                if (par.ID == id)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Set by the ObjectBase constructor to the owning builder.
        /// </summary>
        public IObjectBuilder ObjectBuilder { get; set; }
    }
}
