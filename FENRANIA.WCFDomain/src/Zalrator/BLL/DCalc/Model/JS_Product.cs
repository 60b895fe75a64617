/*
 * Plain data holders pairing a product ID with a numeric limit, or with one calibration
 * parameter's name and string value.
 */
namespace Zalrator.BLL.DCalc.Model
{
    public class ProductLimitJS
    {
        public string ProductID { get; set; }

        public int Limit { get; set; }
    }

    public class ProductCalibrationParameterJS
    {
        public string ProductID { get; set; }

        public string CalibrationParameterName { get; set; }

        public string CalibrationParameterValue { get; set; }
    }
}
