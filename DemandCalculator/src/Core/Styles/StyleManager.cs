/*
 * Maps a graphic to its default style by the graphic's runtime type. Each manager creates one
 * instance of every style as a field. AssignDefaultStyle hands out that same instance for every
 * matching graphic, so graphics of one kind share a style object and its settings. The surface
 * passed to the constructor is kept in a private field.
 */
using System.Windows;

namespace DemandCalculator.Core.Styles
{
    public class StyleManager : CollectionWithEvents<IGraphicsStyle>
    {
        private ISurface Surface;
        /// <summary>
        /// Created once per manager; because the same instance is returned for every matching
        /// graphic, changing a property on it affects all of them.
        /// </summary>
        IGraphicsStyle lineStyle = new GraphicsLineStyle();
        IGraphicsStyle segmentStyle = new GraphicsSegmentStyle();
        IGraphicsStyle lineDashedStyle = new GraphicsDashedLineStyle();
        IGraphicsStyle pointStyle = new GraphicsPointStyle();
        IGraphicsStyle polygonStyle = new GraphicsPolygonStyle();
        IGraphicsStyle segmentAStyle = new GraphicsSegmentAStyle();
        IGraphicsStyle cornerStyle = new GraphicsCornerStyle();
        IGraphicsStyle sheetTileStyle = new GraphicsSheetSteelTileStyle();
        IGraphicsStyle diamondTileStyle = new GraphicsDiamondTileStyle();


        IGraphicsStyle sheetTrapezStyle = new GraphicsSheetSteelTrapezStyle();
        IGraphicsStyle sheetPvPanelStyle = new GraphicsSheetPvPanelStyle();
        IGraphicsStyle sheetModuleStyle = new GraphicsSheetSteelModuleStyle();

        IGraphicsStyle tileStyle = new GraphicsTileStyle();

        IGraphicsStyle insulationPanelStyle = new GraphicsSheetInsulationPanelStyle();
        IGraphicsStyle insulationRollStyle = new GraphicsSheetInsulationRollStyle();

        IGraphicsStyle gutterStyle = new GraphicsSegmentDetailGutterStyle();
        IGraphicsStyle gutterStyleC = new GraphicsSegmentDetailGutterCStyle();
        IGraphicsStyle segmentHoodStyle = new GraphicsSegmentDetailHoodStyle();
        IGraphicsStyle segmentRidgeStyle = new GraphicsSegmentDetailRidgeStyle();
        IGraphicsStyle segmentVergeStyle = new GraphicsSegmentDetailVergeStyle();
        IGraphicsStyle segmentBasketStyle = new GraphicsSegmentDetailBasketStyle();
        IGraphicsStyle segmentPvRailStyle = new GraphicsPvRailStyle();
        IGraphicsStyle segmentPvAccessoryStyle = new GraphicsPvAccessoryStyle();

        IGraphicsStyle sheetSoffitStyle = new GraphicsSheetSoffitStyle();

        IGraphicsStyle segmentDetailStyle = new GraphicsSegmentDetailStyle();

        IGraphicsStyle resizeYPointStyle = new GraphicsResizeYPointStyle();


        public StyleManager(ISurface surface)
        {
            AddDefaultStyles();

            Surface = surface;
        }

        void AddDefaultStyles()
        {
        }

        /// <summary>
        /// Tests run top to bottom and the first is-match wins. If a listed type derives from
        /// another listed type, the more specific check must stay above the general one, and moving
        /// a check can change which style a graphic gets. Returns null when no test matches.
        /// </summary>
        public IGraphicsStyle AssignDefaultStyle(IGraphics graphic)
        {
            // Segments are checked first, so a graphic that passes this test takes the segment
            // style even if it would also pass a later test.
            if (graphic is GraphicsSegment)
                return segmentStyle;

            if (graphic is GraphicsDashedLine)
                return lineDashedStyle;

            if (graphic is GraphicsSheetSoffit)
                return sheetSoffitStyle;

            if (graphic is GraphicsSheetInsulationPanel)
                return insulationPanelStyle;

            if (graphic is GraphicsSheetInsulationRoll)
                return insulationRollStyle;

            if (graphic is GraphicsSheetSteelTile)
                return sheetTileStyle;
            if (graphic is GraphicsSheetSteelTrapez)
                return sheetTrapezStyle;
            if (graphic is GraphicsPvPanel)
                return sheetPvPanelStyle;
            if (graphic is GraphicsSheetSteelModule)
                return sheetModuleStyle;
            if (graphic is GraphicsSheetTile)
                return tileStyle;

            if (graphic is GraphicsPvAccessory)
                return segmentPvAccessoryStyle;
            if (graphic is GraphicsPvRail)
                return segmentPvRailStyle;


            if (graphic is GraphicsSegmentDetailGutter)
                return gutterStyle;
            if (graphic is GraphicsSegmentDetailGutterC)
                return gutterStyleC;

            if (graphic is GraphicsSegmentDetailHood)
                return segmentHoodStyle;
            if (graphic is GraphicsSegmentDetailRidge)
                return segmentRidgeStyle;
            if (graphic is GraphicsSegmentDetailVerge)
                return segmentVergeStyle;
            if (graphic is GraphicsSegmentDetailBasket)
                return segmentBasketStyle;

            // Comes after the specific segment detail types, so only details that match none of
            // them get the generic detail style.
            if (graphic is GraphicsSegmentDetail)
                return segmentDetailStyle;

            // Segments and dashed lines were handled at the top, so they never reach this line
            // check even if they derive from GraphicsLine.
            if (graphic is GraphicsLine)
                return lineStyle;

            if (graphic is GraphicsResizeYPoint)
                return resizeYPointStyle;

            // Free points and dependent points share one point style instance.
            if (graphic is GraphicsFreePoint)
                return pointStyle;

            if (graphic is GraphicsDependentPoint)
                return pointStyle;

            if (graphic is GraphicsPolygon)
                return polygonStyle;

            if (graphic is GraphicsSegmentA)
                return segmentAStyle;

            if (graphic is GraphicsCorner)
                return cornerStyle;
            if (graphic is GraphicsDiamondTile)
                return diamondTileStyle;

            return null;
        }
    }
}
