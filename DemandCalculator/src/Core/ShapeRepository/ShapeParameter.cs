/*
 * Holds one named numeric input of a shape. ShapeParameterCollection finds it by ID, and the
 * builders read Value as a double.
 */
namespace DemandCalculator.Core.ShapeRepository
{
    public class ShapeParameter
    {
        private ShapeParameter self;
        public ShapeBuilder Builder { get; set; }
        public string ID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public double Value { get; set; }
        public double DefaultValue { get; set; }

        /// <summary>
        /// The getter returns this instance whatever was assigned, and the setter only fills the
        /// private field.
        /// </summary>
        public ShapeParameter Self
        {
            get
            {
                return this;
            }
            set
            {
                self = value;
            }
        }


    }
}
