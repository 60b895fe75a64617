/*
 * Declares the contract of an object builder that holds a DmdObject, a name, a description, an
 * outline count, a repository kind and a parameter collection. Its methods let a caller add and
 * register parameters, check a proposed value, compute dimensions and read each point coordinate
 * separately for a given parameter.
 */
using System.Windows.Forms;
using FENRANIA.WCFDomain.Core.ModernRoofLib;
using Zalrator.BLL.DCalc.Model;

namespace DemandCalcLib.Core.ObjectRepository
{
    /// <summary>
    /// kształt połaci
    /// </summary>
    public enum RepositoryType { Roof, Outline }
    /// <summary>
    /// typ parametru dla objektu
    /// </summary>
    public enum ObjectParameterType : byte { Common, Dependent, Independent }

    /// <summary>
    /// Unlike EventHandler, it also carries the value being checked as a third argument.
    /// </summary>
    public delegate void ValidateValueEventHandler(object sender, System.EventArgs e, double checkvalue);
    /// <summary>
    /// przedstawia pojedynczy obiekt definiujący kształt połaci (naroże, krawędź i t.d.)
    /// </summary>
    public interface IObjectBuilder
    {
        DmdObject DmdObject { get; set; }

        string Name { get; set; }
        string Description { get; set; }
        int OutlinesCount { get; set; }
        RepositoryType ObjectRepositoryType { get; set; }
        ObjectParameterCollection Parameters { get; set; }
        void AddParameter(string id, string name, double value);
        void CalculateDim();
        bool CheckParameterValue(ObjectParameter par, double newValue);
        void RegisterParameters();

        double GetPoint1X(ObjectParameter parameter);
        double GetPoint1Y(ObjectParameter parameter);

        double GetPoint2X(ObjectParameter parameter);
        double GetPoint2Y(ObjectParameter parameter);
        /// <summary>
        /// parDim chooses which dimension of the parameter is returned, and each implementer
        /// decides which values it accepts.
        /// </summary>
        double GetParameterPoint(ObjectParameter parameter, string parDim);
    }

}
