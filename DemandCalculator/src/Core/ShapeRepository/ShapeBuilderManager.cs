/*
 * Holds the list of available shape builders, in the order they are added, each created once with
 * the language passed to the constructor. LocalizeBuilder later switches every builder in the list
 * to another language by setting its LanguageID, which makes each builder raise change notices for
 * its Name.
 */
using System.Collections.Generic;

namespace DemandCalculator.Core.ShapeRepository
{
    public class ShapeBuilderManager : List<IShapeBuilder>
    {
        string languageID;
        public ShapeBuilderManager(string languageID)
        {
            this.languageID = languageID;
            AddDefaultBuilders();
        }

        /// <summary>
        /// Only the builders are updated; the languageID field keeps the value given to the
        /// constructor.
        /// </summary>
        public void LocalizeBuilder(string languageID)
        {
            foreach (var shapeBuilder in this)
            {
                shapeBuilder.LanguageID = languageID;
            }
        }

        private void AddDefaultBuilders()
        {
            // The order of these Add calls is the order of the list, and so the order of anything
            // that shows it.
            Add(new ShapeEquilateralTriangle1(languageID));
            Add(new ShapeTriagle1(languageID));
            Add(new ShapeTriagle2(languageID));
            Add(new ShapeRectangle1(languageID));
            Add(new ShapeIsoscelesTriangle1(languageID));

            Add(new ShapeDiamond1(languageID));
            Add(new ShapeDiamond2(languageID));
            Add(new ShapeDiamond3(languageID));


            Add(new ShapeRectangleCutCorners2(languageID));

            Add(new ShapeTrapezium1(languageID));
            Add(new ShapeTrapezium2(languageID));
            Add(new ShapeTrapezium3(languageID));
            Add(new ShapeTrapezium4(languageID));
            Add(new ShapeTrapezium5(languageID));
            Add(new ShapeTrapezium6(languageID));
            Add(new ShapeRectangleCutCorners1(languageID));
            Add(new ShapeRectangleWithDormer1(languageID));
            Add(new ShapeRectangleWithDormer1a(languageID));
            Add(new ShapeRectangleWithDormer2(languageID));
            Add(new ShapeRectangleWithDormer2a(languageID));
            Add(new ShapeRectangleWithDormer3(languageID));
            Add(new ShapeRectangleWithDormer3a(languageID));
            
            Add(new ShapeIsoscelesTriangleWithDormer1(languageID));
        }

    }
}
