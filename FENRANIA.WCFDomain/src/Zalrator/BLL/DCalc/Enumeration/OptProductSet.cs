/*
 * Computes material requirements on a DmdObject for the members of a ProductSet. Optimize rebuilds
 * the defaultParameters dictionary from the set, then dispatches on ProductSetTypeID to the
 * roofing, gutter, soffit, PV or assembly routine. Each routine picks members by
 * DmdMaterialDefinitionID, and usually by Selected. It then gets a layer for each outline's
 * contour shape through GetLayerForPolygon and passes it to a RequirementsGen, or to a
 * RequirementsEdgeMultiGen for gutters and downpipes; DmdObject.Calculator is reused when it has
 * the needed type, otherwise a new calculator is built. Edge products first collect segments in
 * the layer's SegmentList, while point products pass BatchOptimizationParams with points, edge
 * endpoints or counts, and later steps read results left by earlier ones, so the order of calls
 * inside the gutter and PV routines matters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using FENRANIA.WCFDomain.Helpers;
using FENRANIA.WCFDomain.Enumerations;
using Svg;
using Zalrator.BLL.DCalc.Model;
using Zalrator.BLL.DCalc.Enumeration;
using FENRANIA.Localization;

namespace Zalrator.BLL.DCalc.Enumeration
{
    /// <summary>
    /// An instance is bound to one DmdObject. The limit and calibration lists are fixed when it is
    /// constructed, while defaultParameters is replaced on every Optimize call, so that values
    /// computed for one product set never carry over to the next.
    /// </summary>
    public class OptProductSet
    {
        /// <summary>
        /// Target of every calculation. Layers, results and object materials are read and changed
        /// on this object and its outlines, so the routines act through side effects rather than
        /// return values.
        /// </summary>
        private DmdObject DmdObject;
        /// <summary>
        /// Stays null until Optimize assigns a fresh dictionary. SetLayerDefaultParameters iterates
        /// it, so calling any of the cover, soffit or assembly routines before Optimize would throw
        /// a NullReferenceException.
        /// </summary>
        private Dictionary<string, string> defaultParameters;
        /// <summary>
        /// Matched to a product by comparing ProductID with OptimizingProductID.ToString(). Only
        /// the PV panel routine reads it, and only the first match counts.
        /// </summary>
        private List<ProductLimitJS> productLimits = new List<ProductLimitJS>();
        /// <summary>
        /// Calibration overrides keyed by the same string ProductID. The PV panel routine writes
        /// every matching entry onto the layer before calculating.
        /// </summary>
        private List<ProductCalibrationParameterJS> productCalibrationParameters = new List<ProductCalibrationParameterJS>();

        /// <summary>
        /// With this constructor both lists stay empty, so PV panels are calculated with no count
        /// limit and no calibration overrides.
        /// </summary>
        public OptProductSet(DmdObject dmdObject)
        {
            DmdObject = dmdObject;
        }

        /// <summary>
        /// Null arguments are replaced by empty lists, so the LINQ filters in the PV panel routine
        /// never run on null.
        /// </summary>
        public OptProductSet(DmdObject dmdObject, List<ProductLimitJS> productLimits, List<ProductCalibrationParameterJS> calibrationParams)
        {
            DmdObject = dmdObject;
            this.productLimits = productLimits != null ? productLimits : new List<ProductLimitJS>();
            this.productCalibrationParameters = calibrationParams != null ? calibrationParams : new List<ProductCalibrationParameterJS>();
        }

        /// <summary>
        /// Writes every key and value collected by SetDefaultParametrs onto the layer through
        /// SetCalibrationValue. When the set has a member with material definition 8 and no
        /// definition-11 finish for the top side, this writes USING_TOP_FINISH = "False". Because
        /// the dictionary is rebuilt per Optimize call, an empty dictionary leaves the layer's
        /// calibration untouched.
        /// </summary>
        private void SetLayerDefaultParameters(DmdOutlinesLayer layer)
        {
            foreach (var param in defaultParameters)
            {
                layer.SetCalibrationValue(param.Key, param.Value);
            }
        }

        /// <summary>
        /// Places one PV panel product on every outline. Outlines are taken in Sequence order,
        /// calibration overrides go onto each layer before calculation, and a product limit, when
        /// present, is passed as a single BatchOptimizationParams whose Count is the limit, so the
        /// calculator receives the cap instead of the plain overload.
        /// </summary>
        private void OptimizePvPanelsProducts(OptimizingProduct product)
        {
            // ProductID is a string, so the numeric ID is converted before comparing. An
            // OptimizingProductID of 42 matches only the ProductID "42". FirstOrDefault means a
            // second limit entry for the same product is ignored.
            var limit = this.productLimits.Where(p => p.ProductID == product.OptimizingProductID.ToString()).FirstOrDefault();

            var parameters = this.productCalibrationParameters.Where(p => p.ProductID == product.OptimizingProductID.ToString()).ToList();

            DmdOutlinesLayer layer = null;
            // The as cast yields null both when no calculator is set and when it has another type,
            // and in both cases a new RequirementsGen over the same DmdObject is used for this
            // call.
            var req = (DmdObject.Calculator as RequirementsGen);
            if (req == null)
            {
                req = new RequirementsGen(DmdObject);
            }
            List<BatchOptimizationParams> optimizationParams = new List<BatchOptimizationParams>();
            // With no limit the list stays empty, which later selects the overload of
            // CalculateRequirements that takes only the layer.
            if (limit != null)
            {
                var op = new BatchOptimizationParams();
                op.Count = limit.Limit;
                optimizationParams.Add(op);
            }
            // A null Sequence counts as 0, so unsequenced outlines sort together with those
            // numbered 0. OrderBy is stable, so ties keep their order in DmdOutlines.
            foreach (var outline in DmdObject.DmdOutlines.OrderBy(s => s.Sequence.GetValueOrDefault()))
            {
                // Outlines for which GetLayerForPolygon returns null are skipped entirely, with no
                // calibration, calculation or Refresh.
                layer = outline.GetLayerForPolygon(product, outline.ContourShape.DmdShapeID);
                if (layer != null)
                {
                    // The overrides are written before the calculation, so they affect the results
                    // computed for this layer.
                    foreach (var param in parameters)
                    {
                        layer.SetCalibrationValue(param.CalibrationParameterName, param.CalibrationParameterValue);
                    }
                    if (optimizationParams.Count > 0)
                    {
                        req.CalculateRequirements(layer, optimizationParams);
                    }
                    else
                        req.CalculateRequirements(layer);
                    // Refresh runs only after the requirements for this layer have been
                    // calculated.
                    layer.Refresh();
                }
            }
        }

        /// <summary>
        /// Calculates one PV accessory product (clamps, rails, rail connectors, brackets or screws)
        /// on every outline in Sequence order, using the plain calculator overload with no limits
        /// or calibration overrides, and refreshes each layer that GetLayerForPolygon returned.
        /// </summary>
        private void OptimizePvAccesories(OptimizingProduct product)
        {
            var parameters = this.productCalibrationParameters.Where(p => p.ProductID == product.OptimizingProductID.ToString()).ToList();

            DmdOutlinesLayer layer = null;
            var req = (DmdObject.Calculator as RequirementsGen);
            if (req == null)
            {
                req = new RequirementsGen(DmdObject);
            }
            foreach (var outline in DmdObject.DmdOutlines.OrderBy(s => s.Sequence.GetValueOrDefault()))
            {
                layer = outline.GetLayerForPolygon(product, outline.ContourShape.DmdShapeID);
                if (layer != null)
                {
                    req.CalculateRequirements(layer);
                    layer.Refresh();
                }
            }
        }

        /// <summary>
        /// Area-style calculation used for cover, ridge, gutter accessory, inline valley and
        /// definitions 8 to 10 in the roofing switch. Outlines without a ContourShape are skipped.
        /// Every other outline's layer receives the default parameters before its requirements are
        /// computed. Outlines are visited in DmdOutlines order, not by Sequence.
        /// </summary>
        private void OptimizeCoverProducts(OptimizingProduct product)
        {
            var req = (DmdObject.Calculator as RequirementsGen);
            if (req == null)
            {
                req = new RequirementsGen(DmdObject);
            }
            foreach (var outline in DmdObject.DmdOutlines)
            {
                if (outline.ContourShape != null)
                {
                    var dmdPolygonID = outline.ContourShape.DmdShapeID;
                    var layer = outline.GetLayerForPolygon(product, dmdPolygonID);
                    SetLayerDefaultParameters(layer);
                    req.CalculateRequirements(layer);
                }
            }
        }
        /// <summary>
        /// Assigns a roof tile accessory to the contour edges whose recognized edge type matches
        /// the product's RoofTileType, then calculates once per outline over the collected
        /// segments. A product whose RoofTileType is None does nothing. An outline with no matching
        /// edge gets no layer and no calculation, because the layer is requested only when the
        /// first qualifying edge is found.
        /// </summary>
        private void OptimizeRoofingAccessories(OptimizingProduct product)
        {
            if (product.RoofTileType != (int)RoofEdgeType.None)
            {
                DmdOutlinesLayer layer = null;
                var req = (DmdObject.Calculator as RequirementsGen);
                if (req == null)
                {
                    req = new RequirementsGen(DmdObject);
                }

                foreach (var outline in DmdObject.DmdOutlines)
                {
                    if (outline.ContourShape != null)
                    {
                        var dmdPolygonID = outline.ContourShape.DmdShapeID;
                        // Reset per outline so that a layer from the previous outline is never
                        // reused or recalculated for this one.
                        layer = null;
                        // The contour is treated as closed: point e pairs with point e+1, and the
                        // last point pairs with point 0. Four points give the edges 0-1, 1-2, 2-3
                        // and 3-0.
                        for (Int32 e = 0; e < outline.ContourShape.DmdPoints.Count; e++)
                        {
                            DmdPoint firstPoint = outline.ContourShape.DmdPoints[e];
                            DmdPoint secondPoint = null;
                            if (e == outline.ContourShape.DmdPoints.Count - 1)
                            {
                                secondPoint = outline.ContourShape.DmdPoints[0];
                            }
                            else
                            {
                                secondPoint = outline.ContourShape.DmdPoints[e + 1];
                            }
                            // Both the recognized edge type and RoofTileType are cast to byte and
                            // tested with IsBitSet. Only edges passing this test are considered
                            // further.
                            if (MathAlgorithms.IsBitSet((byte)outline.RecognizeEdgeType(firstPoint, secondPoint), (byte)product.RoofTileType))
                            {
                                //skip all edges than are used for other outlines
                                if (DmdObject.IsConectedIntoRoof)
                                {
                                    // Only the first roof of the object is consulted for shared
                                    // edges.
                                    DmdObjectRoof roof = DmdObject.DmdObjectRoofs.FirstOrDefault();
                                    if (roof != null)
                                    {
                                        DmdRoofEdge edge = roof.GetEdge(firstPoint, secondPoint, outline);
                                        if (edge != null)
                                        {
                                            // Lists the other outlines that reference this roof
                                            // edge. If any of them already has a layer for this
                                            // product, the edge is skipped, so an edge shared by
                                            // two outlines is counted for the product on only one
                                            // of them.
                                            var otherOutlines = edge.ReferencedOutlineID.Where(k => k != outline.DmdOutlineID).ToList();
                                            if (DmdObject.OutlineLayerByOptimizationProductID(product.OptimizingProductID).Count(p => otherOutlines.Contains(p.DmdOutlineID)) > 0)
                                            {
                                                continue;
                                            }
                                        }
                                    }
                                }

                                // Segments are identified by point IDs of this outline's contour,
                                // not by coordinates.
                                DmdSegment segment = new DmdSegment()
                                {
                                    DmdPoint1ID = firstPoint.DmdPointID,
                                    DmdPoint2ID = secondPoint.DmdPointID,
                                };
                                if (layer == null)
                                {
                                    layer = outline.GetLayerForPolygon(product, dmdPolygonID);
                                }
                                // The duplicate check ignores direction, so 5-7 and 7-5 count as
                                // the same segment. Repeated calls with the same layer therefore
                                // do not add the same segment twice.
                                if (layer.SegmentList.Where(p => (p.DmdPoint1ID == segment.DmdPoint1ID && p.DmdPoint2ID == segment.DmdPoint2ID || p.DmdPoint1ID == segment.DmdPoint2ID && p.DmdPoint2ID == segment.DmdPoint1ID)).FirstOrDefault() == null)
                                {
                                    layer.SegmentList.Add(segment);
                                }
                            }
                        }
                        if (layer != null)
                        {
                            req.CalculateRequirements(layer);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Assigns a flashing product to contour edges chosen by ProductLocation and calculates
        /// once per outline over the collected segments. This follows the roof tile accessory
        /// routine, with two differences: the All location takes every edge regardless of type, and
        /// the shared-edge check compares the actual segments already stored on other outlines'
        /// layers.
        /// </summary>
        private void OptimizeFlashingProducts(OptimizingProduct product)
        {
            // ProductLocation is cast straight to RoofEdgeUnifiedType. None disables the routine,
            // and All later bypasses the edge-type test.
            RoofEdgeUnifiedType ridge = (RoofEdgeUnifiedType)product.ProductLocation;

            if (ridge != RoofEdgeUnifiedType.None)
            {
                DmdOutlinesLayer layer = null;
                var req = (DmdObject.Calculator as RequirementsGen);
                if (req == null)
                {
                    req = new RequirementsGen(DmdObject);
                }

                foreach (var outline in DmdObject.DmdOutlines)
                {
                    if (outline.ContourShape != null)
                    {
                        var dmdPolygonID = outline.ContourShape.DmdShapeID;

                        layer = null;
                        for (Int32 e = 0; e < outline.ContourShape.DmdPoints.Count; e++)
                        {
                            DmdPoint firstPoint = outline.ContourShape.DmdPoints[e];
                            DmdPoint secondPoint = null;
                            if (e == outline.ContourShape.DmdPoints.Count - 1)
                            {
                                secondPoint = outline.ContourShape.DmdPoints[0];
                            }
                            else
                            {
                                secondPoint = outline.ContourShape.DmdPoints[e + 1];
                            }
                            if (MathAlgorithms.IsBitSet((byte)outline.RecognizeEdgeType(firstPoint, secondPoint), (byte)ridge)
                                ||
                                (ridge == RoofEdgeUnifiedType.All)
                                )
                            {
                                //skip all edges than are used for other outlines
                                if (DmdObject.IsConectedIntoRoof)
                                {
                                    DmdObjectRoof roof = DmdObject.DmdObjectRoofs.FirstOrDefault();
                                    if (roof != null)
                                    {
                                        DmdRoofEdge edge = roof.GetEdge(firstPoint, secondPoint, outline);
                                        if (edge != null)
                                        {
                                            // Candidates are this product's layers on the other
                                            // outlines that reference the same roof edge. They are
                                            // only inspected here. Nothing is removed from them.
                                            var otherOutlines = edge.ReferencedOutlineID.Where(k => k != outline.DmdOutlineID).ToList();
                                            var layersToDelete = DmdObject.OutlineLayerByOptimizationProductID(product.OptimizingProductID).Where(z => otherOutlines.Contains(z.DmdOutlineID)).ToList();

                                            var hasTheSameSegment = false;
                                            foreach (var l in layersToDelete)
                                            {
                                                // For each candidate layer, the roof edge's two
                                                // points are mapped to that outline's own point IDs
                                                // through their References. The second reference
                                                // must differ from the first. The edge is skipped
                                                // only if that layer already holds the segment in
                                                // either direction. An outline that references the
                                                // edge but lacks the segment does not block it.
                                                if (edge.BelongsToOutline(l.DmdOutlineID) && edge.BelongsToOutline(outline.DmdOutlineID))
                                                {
                                                    DmdRoofPointRef p1_l = edge.Point1.References.Where(p => p.DmdOutlineID == l.DmdOutlineID).FirstOrDefault();
                                                    if (p1_l != null)
                                                    {
                                                        DmdRoofPointRef p2_l = edge.Point2.References.Where(p => p.DmdOutlineID == l.DmdOutlineID && p.DmdPointID != p1_l.DmdPointID).FirstOrDefault();
                                                        if (p2_l != null)
                                                        {
                                                            var s = l.SegmentList.Where(p => p.DmdPoint1ID == p1_l.DmdPointID && p.DmdPoint2ID == p2_l.DmdPointID || p.DmdPoint1ID == p2_l.DmdPointID && p.DmdPoint2ID == p1_l.DmdPointID).FirstOrDefault();
                                                            if (s != null)
                                                            {
                                                                hasTheSameSegment = true;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            if (hasTheSameSegment)
                                            {
                                                continue;
                                            }
                                        }
                                    }
                                }

                                DmdSegment segment = new DmdSegment()
                                {
                                    DmdPoint1ID = firstPoint.DmdPointID,
                                    DmdPoint2ID = secondPoint.DmdPointID,
                                };
                                // The layer is requested only once an edge survives all checks, so
                                // outlines without qualifying edges get no layer for the product.
                                if (layer == null)
                                {
                                    layer = outline.GetLayerForPolygon(product, dmdPolygonID);
                                }
                                if (layer.SegmentList.Where(p => ((p.DmdPoint1ID == segment.DmdPoint1ID && p.DmdPoint2ID == segment.DmdPoint2ID) || (p.DmdPoint1ID == segment.DmdPoint2ID && p.DmdPoint2ID == segment.DmdPoint1ID))).FirstOrDefault() == null)
                                {
                                    layer.SegmentList.Add(segment);
                                }
                            }
                        }
                        if (layer != null)
                        {
                            req.CalculateRequirements(layer);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Calculates a product on every outline that yields a layer, then sets
        /// ObjectMaterial.AreaProductToAllOutlines to true and refreshes the layer. The gutter
        /// system routes its definition-7 members here. There is no ContourShape check, so each
        /// outline is expected to have one.
        /// </summary>
        private void OptimizeOtherProducts(OptimizingProduct product)
        {
            DmdOutlinesLayer layer = null;
            var req = (DmdObject.Calculator as RequirementsGen);
            if (req == null)
            {
                req = new RequirementsGen(DmdObject);
            }

            foreach (var outline in this.DmdObject.DmdOutlines)
            {
                layer = outline.GetLayerForPolygon(product, outline.ContourShape.DmdShapeID);
                if (layer != null)
                {
                    req.CalculateRequirements(layer);
                    // The flag is set after the calculation, on the material attached to the
                    // layer, and Refresh follows it.
                    layer.ObjectMaterial.AreaProductToAllOutlines = true;
                    layer.Refresh();
                }
            }
        }

        /// <summary>
        /// Same steps as OptimizeOtherProducts: calculate, set AreaProductToAllOutlines and refresh
        /// per outline. The roofing switch routes roof accessories (definition 5) here.
        /// </summary>
        private void OptimizeAccessoriesProducts(OptimizingProduct product)
        {
            DmdOutlinesLayer layer = null;
            var req = (DmdObject.Calculator as RequirementsGen);
            if (req == null)
            {
                req = new RequirementsGen(DmdObject);
            }

            foreach (var outline in this.DmdObject.DmdOutlines)
            {
                layer = outline.GetLayerForPolygon(product, outline.ContourShape.DmdShapeID);
                if (layer != null)
                {
                    req.CalculateRequirements(layer);
                    layer.ObjectMaterial.AreaProductToAllOutlines = true;
                    layer.Refresh();
                }
            }
        }

        /// <summary>
        /// Fills defaultParameters only when the set has a member whose OptimizingProduct has
        /// material definition 8. For each side (bottom, top, left and right) with no definition-11
        /// member of that RoofTileType, the matching USING_..._FINISH key is set to "False".
        /// Example: with one definition-11 member for Bottom, the top, left and right keys become
        /// "False" and USING_BOTTOM_FINISH stays absent. The outer loop does not use its variable,
        /// so repeating it writes the same values again.
        /// </summary>
        private void SetDefaultParametrs(ProductSet productSet)
        {
            List<ProductSetMember> productsId = productSet.ProductSetMembers.Where(p => p.OptimizingProduct != null && p.OptimizingProduct.DmdMaterialDefinitionID == 8).ToList();
            if (productsId != null && productsId.Count > 0)
            {
                foreach (var productMember in productsId)
                {
                    // This filter reads OptimizingProduct of every member in the set, not only the
                    // definition-8 ones.
                    if (productSet.ProductSetMembers.Where(p => (p.OptimizingProduct.DmdMaterialDefinitionID == 11 && p.OptimizingProduct.RoofTileType == (int)RoofEdgeType.Bottom)).Count() == 0)
                    {
                        this.defaultParameters["USING_BOTTOM_FINISH"] = "False";
                    }
                    if (productSet.ProductSetMembers.Where(p => (p.OptimizingProduct.DmdMaterialDefinitionID == 11 && p.OptimizingProduct.RoofTileType == (int)RoofEdgeType.Top)).Count() == 0)
                    {
                        this.defaultParameters["USING_TOP_FINISH"] = "False";
                    }
                    if (productSet.ProductSetMembers.Where(p => (p.OptimizingProduct.DmdMaterialDefinitionID == 11 && p.OptimizingProduct.RoofTileType == (int)RoofEdgeType.Left)).Count() == 0)
                    {
                        this.defaultParameters["USING_LEFT_FINISH"] = "False";
                    }
                    if (productSet.ProductSetMembers.Where(p => (p.OptimizingProduct.DmdMaterialDefinitionID == 11 && p.OptimizingProduct.RoofTileType == (int)RoofEdgeType.Right)).Count() == 0)
                    {
                        this.defaultParameters["USING_RIGHT_FINISH"] = "False";
                    }
                }
            }
        }

        /// <summary>
        /// Processes only selected members with a non-null OptimizingProductRef. A non-empty
        /// CalibrationDef on the member replaces the product's definition before the switch runs.
        /// Material definitions 4, 7 and any ID without a case are skipped.
        /// </summary>
        private void OptimizeRoofingSystems(ProductSet productSet)
        {
            foreach (var productSetMember in productSet.ProductSetMembers)
            {
                if (productSetMember.Selected)
                {
                    var product = productSetMember.OptimizingProductRef;
                    if (product != null)
                    {
                        // The member's definition wins over the product's own definition, and
                        // CalibrationDefList is reset together with it.
                        if (!String.IsNullOrEmpty(productSetMember.CalibrationDef))
                        {
                            product.CalibrationDef = productSetMember.CalibrationDef;
                            product.CalibrationDefList = null;
                        }
                        switch (product.DmdMaterialDefinitionID)
                        {
                            case 1://cover
                                {
                                    OptimizeCoverProducts(product);
                                    break;
                                }
                            case 2://ridge
                                {
                                    OptimizeCoverProducts(product);
                                    break;
                                }
                            case 3://flashings
                                {
                                    OptimizeFlashingProducts(product);
                                    break;
                                }
                            case 4://battens
                                {
                                    break;
                                }
                            case 5://roof accessories
                                {
                                    OptimizeAccessoriesProducts(product);
                                    break;
                                }
                            case 6://gutter accessories
                                {
                                    OptimizeCoverProducts(product);
                                    break;
                                }
                            case 11://roof tiles accessories
                                {
                                    OptimizeRoofingAccessories(product);
                                    break;
                                }
                            case 24://Inline valley
                                {
                                    OptimizeCoverProducts(product);
                                    break;
                                }
                            case 7://other
                                {
                                    break;
                                }
                            // Definitions 8, 9 and 10 use the same area calculation as covers.
                            case 8:
                                {
                                    OptimizeCoverProducts(product);
                                    break;
                                }
                            case 9:
                                {
                                    OptimizeCoverProducts(product);
                                    break;
                                }
                            case 10:
                                {
                                    OptimizeCoverProducts(product);
                                    break;
                                }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Entry point. A new defaultParameters dictionary is built for every call, whatever the
        /// set type. Types 1 and 3 run roofing, 5 gutters, 6 soffits, 7 PV and 8 assembly. A null
        /// or unlisted type only rebuilds the defaults. dataToDelete is passed to the PV routine
        /// only.
        /// </summary>
        public void Optimize(ProductSet productSet, List<string> dataToDelete = null)
        {
            this.defaultParameters = new Dictionary<string, string>();
            SetDefaultParametrs(productSet);

            if (productSet.ProductSetTypeID != null)
            {
                switch (productSet.ProductSetTypeID)
                {
                    case 1:
                    case 3:
                        {
                            this.OptimizeRoofingSystems(productSet);
                            break;
                        }
                    case 5:
                        {
                            this.OptimizeGutterSystems(productSet);
                            break;
                        }
                    case 6:
                        {
                            this.OptimizeSoffitSystem(productSet);
                            break;
                        }
                    case 7:
                        {
                            this.OptimizePVSystem(productSet, dataToDelete);
                            break;
                        }
                    case 8:
                        {
                            this.OptimizeAssemblySystem(productSet);
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Runs OptimizeOtherProducts for each selected member with a product. Selection is checked
        /// here because the gutter system passes its definition-7 members without filtering on
        /// Selected.
        /// </summary>
        private void OptimizeGutterAccessories(List<ProductSetMember> products, ProductSet productSet)
        {
            foreach (var prodMem in products)
            {
                if (prodMem.Selected)
                {
                    var product = prodMem.OptimizingProductRef;
                    if (product != null)
                    {
                        OptimizeOtherProducts(product);
                    }
                }
            }
        }

        /// <summary>
        /// Places gutter endings at corner points found by DmdObjectReader. Each corner symbol is
        /// mapped to the first selected member with the matching GutterEndingType. Each reader item
        /// pointing at a DmdRoofPoint claims one of that point's outline references for the member.
        /// Claimed references are then grouped by outline and member, and calculated with one point
        /// per BatchOptimizationParams.
        /// </summary>
        private void OptimizeGutterEndings(List<ProductSetMember> products, ProductSet productSet)
        {
            // Values may be null when no selected member has that ending type. Corners of that
            // type are then ignored and left unclaimed for later helpers.
            Dictionary<string, ProductSetMember> cornerTypeDictionary = new Dictionary<string, ProductSetMember>();
            cornerTypeDictionary.Add("CORNERTYPE_INSIDECORNER90", products.Where(p => p.OptimizingProductRef.GutterEndingType == GutterEndingType.InnerCorner90 && p.Selected).FirstOrDefault());
            cornerTypeDictionary.Add("CORNERTYPE_INSIDECORNERUNTYPICAL", products.Where(p => p.OptimizingProductRef.GutterEndingType == GutterEndingType.InnerCornerCustom && p.Selected).FirstOrDefault());
            cornerTypeDictionary.Add("CORNERTYPE_OUTSIDECORNER90", products.Where(p => p.OptimizingProductRef.GutterEndingType == GutterEndingType.OuterCorner90 && p.Selected).FirstOrDefault());
            cornerTypeDictionary.Add("CORNERTYPE_OUTSIDECORNERUNTYPICAL", products.Where(p => p.OptimizingProductRef.GutterEndingType == GutterEndingType.OuterCornerCustom && p.Selected).FirstOrDefault());
            cornerTypeDictionary.Add("CORNERTYPE_ENDCAPLEFT", products.Where(p => p.OptimizingProductRef.GutterEndingType == GutterEndingType.LeftCap && p.Selected).FirstOrDefault());
            cornerTypeDictionary.Add("CORNERTYPE_ENDCAPRIGHT", products.Where(p => p.OptimizingProductRef.GutterEndingType == GutterEndingType.RightCap && p.Selected).FirstOrDefault());
            cornerTypeDictionary.Add("CORNERTYPE_ENDCAPLEFTORRIGHT", products.Where(p => p.OptimizingProductRef.GutterEndingType == GutterEndingType.LeftOrRightCap && p.Selected).FirstOrDefault());

            var helper = new DmdObjectReader(DmdObject);
            helper.Read();

            // Only the info elements of the Corners reader kind drive placement. The cap elements
            // looked up below are searched among all info elements.
            List<ObjectItemInfo> helpers = helper.InfoElements.Where(p => p.Reader.ObjectReaderKind == ObjectReaderKind.Corners).ToList();

            // When a left-or-right cap product is selected, a combined helper is built from the
            // items of both the left and right cap readers. It is appended after the reader's own
            // helpers, so it only receives references that the dedicated left or right cap
            // products left unclaimed. For a cap point used by a single outline: with a left cap
            // selected and no right cap, left ends go to the left cap product and right ends go to
            // the combined product.
            if (cornerTypeDictionary["CORNERTYPE_ENDCAPLEFTORRIGHT"] != null)
            {
                ObjectItemInfo endCapLeftOrRightHelper = new ObjectItemInfo(this.DmdObject, new EndCapLeftOrRightReader());
                endCapLeftOrRightHelper.ObjectItemInfoSymbol = "CORNERTYPE_ENDCAPLEFTORRIGHT";
                endCapLeftOrRightHelper.Uom = "szt";

                var endCapLeftHelper = helper.InfoElements.Where(p => p.ObjectItemInfoSymbol == "CORNERTYPE_ENDCAPLEFT").FirstOrDefault();
                if (endCapLeftHelper != null)
                {
                    endCapLeftOrRightHelper.Reader.Items.AddRange(endCapLeftHelper.Reader.Items);
                }
                var endCapRightHelper = helper.InfoElements.Where(p => p.ObjectItemInfoSymbol == "CORNERTYPE_ENDCAPRIGHT").FirstOrDefault();
                if (endCapRightHelper != null)
                {
                    endCapLeftOrRightHelper.Reader.Items.AddRange(endCapRightHelper.Reader.Items);
                }

                helpers.Add(endCapLeftOrRightHelper);
            }

            // Shared across all helpers. Each entry marks one roof point reference (outline, shape
            // and point) as taken, so the same reference is never given two ending products.
            List<MapCorners> mapCorners = new List<MapCorners>();

            //Check existing corner

            var req = (DmdObject.Calculator as RequirementsGen);
            if (req == null)
            {
                req = new RequirementsGen(DmdObject);
            }
            foreach (var helpNode in helpers)
            {
                List<PointOccurrence> prodMemberRoofPoints = new List<PointOccurrence>();
                foreach (var item in helpNode.Reader.Items)
                {
                    var dmdRoofPoint = item.LocalizationPointer as DmdRoofPoint;
                    if (dmdRoofPoint != null)
                    {

                        // Picks the first reference of this roof point that is not yet in
                        // mapCorners. A roof point referenced by two outlines can therefore be
                        // claimed twice, once through each reference.
                        var point = dmdRoofPoint.References.Where(k => !mapCorners.Any(f => f.DmdRoofPoint == dmdRoofPoint && f.OutlineID == k.DmdOutlineID && f.DmdShapeID == k.DmdShapeID && f.DmdPointID == k.DmdPointID)).FirstOrDefault();
                        if (point != null)
                        {
                            // The indexer throws KeyNotFoundException for a helper whose symbol is
                            // not one of the seven keys above, so every Corners info element must
                            // carry one of them.
                            ProductSetMember prodMember = cornerTypeDictionary[helpNode.ObjectItemInfoSymbol];
                            if (prodMember != null)
                            {
                                prodMemberRoofPoints.Add(new PointOccurrence()
                                {
                                    ProductSetMember = prodMember,
                                    OutlineID = point.DmdOutlineID,
                                    DmdPointID = point.DmdPointID
                                });
                                // Recorded only when a product exists for the symbol, so an
                                // unmatched corner stays available to later helpers.
                                mapCorners.Add(new MapCorners()
                                {
                                    DmdRoofPoint = dmdRoofPoint,
                                    OutlineID = point.DmdOutlineID,
                                    DmdPointID = point.DmdPointID,
                                    DmdShapeID = point.DmdShapeID,
                                });
                            }
                        }
                    }
                }

                // One calculation per outline and product. Each BatchOptimizationParams holds a
                // single point taken from the outline's own point by ID, and a point ID that the
                // outline cannot resolve is dropped.
                foreach (var outlineID in prodMemberRoofPoints.Select(k => k.OutlineID).Distinct())
                {
                    var outline = DmdObject.GetOutlineByID(outlineID);
                    foreach (var prodMem in prodMemberRoofPoints.Where(p => p.OutlineID == outlineID).Select(o => o.ProductSetMember).Distinct())
                    {
                        DmdOutlinesLayer outlineLayer = outline.GetLayerForPolygon(prodMem.OptimizingProductRef, outline.ContourShape.DmdShapeID);

                        var positions = prodMemberRoofPoints.Where(p => p.OutlineID == outlineID && p.ProductSetMember == prodMem).Select(j => j.DmdPointID).ToList();
                        List<BatchOptimizationParams> optimizationParams = new List<BatchOptimizationParams>();
                        foreach (var position in positions)
                        {
                            var pointRef = outline.GetPointByID(position);
                            if (pointRef != null)
                            {
                                BatchOptimizationParams p = new BatchOptimizationParams();
                                p.PointsList.Add(new Point(pointRef.X, pointRef.Y));
                                optimizationParams.Add(p);
                            }
                        }
                        req.CalculateRequirements(outlineLayer, optimizationParams);
                    }
                }
            }
            //End of Check existing corner
        }

        /// <summary>
        /// Returns the index of the first point, from start onward, that is not one of the four
        /// corner types while the next point (wrapping to index 0) is one. Example: with types
        /// [corner, plain, plain, corner] and start 0, index 1 fails because its successor is
        /// plain, and index 2 is returned. If nothing matches, the index of the first point is
        /// returned: 0 for a non-empty list and -1 for an empty one.
        /// </summary>
        private int IndexOfPointContinuosEdge(List<DmdRoofPoint> listOfPoints, int start)
        {
            CornerType[] acceptedCornerTypes = new CornerType[] { CornerType.InsideCorner90, CornerType.InsideCornerUntypical, CornerType.OutsideCorner90, CornerType.OutsideCornerUntypical };
            foreach (var point in listOfPoints.Skip(start).Where(p => !acceptedCornerTypes.Contains(p.CornerType)).ToList())
            {
                // IndexOf returns the first occurrence, which gives the position only as long as
                // each point appears once in the list.
                var idxPoint = listOfPoints.IndexOf(point);
                if (acceptedCornerTypes.Contains(listOfPoints[NextIndex(listOfPoints.Count - 1, idxPoint)].CornerType))
                {
                    return idxPoint;
                }
            }
            return listOfPoints.IndexOf(listOfPoints.FirstOrDefault());
        }

        /// <summary>
        /// Cyclic successor. last is the highest valid index, so NextIndex(3, 3) gives 0 and
        /// NextIndex(3, 1) gives 2.
        /// </summary>
        private int NextIndex(int last, int curr)
        {
            if (curr >= last)
            {
                return 0;
            }
            return curr + 1;
        }

        /// <summary>
        /// Cyclic predecessor, the mirror of NextIndex: PrevIndex(3, 0) gives 3 and PrevIndex(3, 2)
        /// gives 1.
        /// </summary>
        private int PrevIndex(int last, int curr)
        {
            if (curr <= 0)
            {
                return last;
            }
            return curr - 1;
        }

        /// <summary>
        /// Finds the roof edge joining the two points in either direction by PID and returns its
        /// HoodOutline. The result is null when no such edge exists or the edge has no hood
        /// outline.
        /// </summary>
        private DmdOutline FindHoodOutline(DmdObjectRoof roof, DmdRoofPoint p1, DmdRoofPoint p2)
        {
            var edge = roof.EdgeList.Where(p => ((p.PID1 == p1.PID) && (p.PID2 == p2.PID) || (p.PID1 == p2.PID) && (p.PID2 == p1.PID))).FirstOrDefault();
            if (edge != null)
            {
                return edge.HoodOutline();
            }
            return null;
        }

        /// <summary>
        /// Walks every contour edge of the roof exactly once, starting where
        /// IndexOfPointContinuosEdge points, and groups the hood outlines of consecutive edges. A
        /// group stays open while an edge touches one of the four corner types and closes after an
        /// edge without a hood outline or without a corner endpoint.
        /// </summary>
        private IEnumerable<List<DmdOutline>> DropOutletOutlines(DmdObjectRoof roof, List<DmdRoofPoint> points)
        {
            CornerType[] acceptedCornerTypes = new CornerType[] { CornerType.InsideCorner90, CornerType.InsideCornerUntypical, CornerType.OutsideCorner90, CornerType.OutsideCornerUntypical };

            List<DmdOutline> outlineList = new List<DmdOutline>();

            // Starting just before a corner point means a run of outlines joined by corners is
            // never split at the wrap from the last point back to the first.
            int firstIdx = IndexOfPointContinuosEdge(points, 0);

            for (int i = 0; i < points.Count; ++i)
            {
                DmdRoofPoint f = points[firstIdx];
                DmdRoofPoint s = points[NextIndex(points.Count - 1, firstIdx)];

                bool isHindidingOtherEdges = acceptedCornerTypes.Contains(f.CornerType) || acceptedCornerTypes.Contains(s.CornerType);

                DmdOutline outline = FindHoodOutline(roof, f, s);
                if (outline != null)
                {
                    outlineList.Add(outline);
                }
                // Example with corner only at P1 and a hood outline on every edge: P0-P1 gives A
                // and P1-P2 gives B, both kept because they touch P1. P2-P3 adds C and closes [A,
                // B, C]. P3-P0 adds D and closes [D].
                if (outline == null || !isHindidingOtherEdges)
                {
                    if (outlineList.Count > 0)
                    {
                        // The same list instance is yielded and then cleared when the iterator
                        // resumes, so a consumer must finish with each group before asking for the
                        // next one and must not keep the reference.
                        yield return outlineList;
                        outlineList.Clear();
                    }
                }

                firstIdx = NextIndex(points.Count - 1, firstIdx);
            }
            if (outlineList.Count > 0)
            {
                yield return outlineList;
                outlineList.Clear();
            }
        }

        /// <summary>
        /// Places drop outlets for the first definition-20 member. LENGTHPERUNIT times 1000 gives
        /// the maximum hood length one outlet serves. Each outline group from DropOutletOutlines is
        /// given outlets by length. Afterwards, every bottom edge not fully on the roof contour
        /// gets one outlet on its hood outline.
        /// </summary>
        private void OptimizeDropOutlets(List<ProductSetMember> products, ProductSet productSet)
        {
            var prodMem = products.Where(p => p.OptimizingProductRef.DmdMaterialDefinitionID == 20).FirstOrDefault();
            if (prodMem == null)
            {
                return;
            }

            var req = DmdObject.Calculator as RequirementsGen;
            if (req == null)
            {
                req = new RequirementsGen(DmdObject);
            }

            double maxLenghtPerUnitInMm = prodMem.OptimizingProductRef.CalibrationDefByName("LENGTHPERUNIT").CalibrationParamValueAsDouble * 1000;
            foreach (var roof in DmdObject.DmdObjectRoofs)
            {
                var points = roof.GetContourPoints();
                List<DmdRoofEdge> edges = new List<DmdRoofEdge>();
                // A bottom edge is collected only when at most one of its endpoints lies among the
                // contour points. Such edges are handled separately after the grouped outlines.
                foreach (var edge in roof.EdgeList.Where(p => p.RoofEdgeType == (byte)RoofEdgeType.Bottom).ToList())
                {
                    if (points.Where(p => p.PID == edge.PID1 || p.PID == edge.PID2).Count() < 2)
                    {
                        edges.Add(edge);
                    }
                }
                // return leaves the whole method, so for a roof with fewer than two contour
                // points, neither it, its collected edges nor any later roof is processed.
                if (points.Count < 2)
                {
                    return;
                }

                foreach (var outlineList in DropOutletOutlines(roof, points))
                {
                    double wholeEdgesLenght = outlineList.Sum(h => h.GetHoodEdgesLenth());

                    // A short group of two outlines gets one outlet on the first hood edge of its
                    // first outline. half is Count/2 - 1, which is 0 for two outlines and -1 for
                    // one, so a single short outline falls through to the distribution below with
                    // one outlet.
                    if (wholeEdgesLenght <= maxLenghtPerUnitInMm && outlineList.Count < 3)
                    {
                        int half = outlineList.Count / 2 - 1;
                        if (half >= 0)
                        {
                            var outline = outlineList[half];
                            var firstHoodEdge = outline.GetHoodEdges().FirstOrDefault();
                            if (firstHoodEdge != null)
                            {
                                List<BatchOptimizationParams> optimizationParams = new List<BatchOptimizationParams>();
                                var coord = new BatchOptimizationParams();

                                coord.Point1 = new Point(firstHoodEdge[0].X, firstHoodEdge[0].Y);
                                coord.Point2 = new Point(firstHoodEdge[1].X, firstHoodEdge[1].Y);
                                coord.Count = 1;
                                optimizationParams.Add(coord);

                                DmdOutlinesLayer layerForOutline = outline.GetLayerForPolygon(prodMem.OptimizingProductRef, outline.ContourShape.DmdShapeID);

                                req.CalculateRequirements(layerForOutline, optimizationParams);
                                continue;
                            }
                        }
                    }

                    // Outlines are handled in pairs. howMany is the total hood length divided by
                    // the maximum, rounded up, and distance spreads those outlets evenly. Example
                    // with maximum 10000 and lengths 12000 and 3000: howMany is 2 and distance
                    // 7500. The first outline gets floor(12000/7500) = 1, leaving sum 4500. The
                    // second is last, so it takes the remaining 1.
                    for (int i = 0; i < outlineList.Count; i = i + 2)
                    {
                        var toProcess = outlineList.Skip(i).Take(2).ToList();
                        double enlensForProcessing = 0;
                        foreach (var pr in toProcess)
                        {
                            enlensForProcessing += pr.GetHoodEdgesLenth();
                        }
                        int howMany = (int)(enlensForProcessing / maxLenghtPerUnitInMm);
                        if ((enlensForProcessing % maxLenghtPerUnitInMm) > 0.0)
                        {
                            howMany++;
                        }
                        var distance = enlensForProcessing / (howMany);
                        double sum = 0;

                        var l = toProcess.ToList();

                        for (int m = 0; m < l.Count; ++m)
                        {
                            var outline = l[m];

                            sum += outline.GetHoodEdgesLenth();
                            int number = (int)(sum / distance);
                            // The last outline of the pair always takes whatever count remains, so
                            // the outlets placed add up to howMany.
                            if (m == l.Count - 1)
                            {
                                number = howMany;
                            }
                            if (number > 0)
                            {
                                var allHoodEdges = outline.GetHoodEdges();
                                List<BatchOptimizationParams> optimizationParams = new List<BatchOptimizationParams>();
                                // Every hood edge of the outline receives a
                                // BatchOptimizationParams carrying the full number, not a share of
                                // it.
                                for (int s = 0; s < allHoodEdges.Count; s++)
                                {
                                    var firstHoodEdge = allHoodEdges[s];
                                    var coord = new BatchOptimizationParams();

                                    coord.Point1 = new Point(firstHoodEdge[0].X, firstHoodEdge[0].Y);
                                    coord.Point2 = new Point(firstHoodEdge[1].X, firstHoodEdge[1].Y);
                                    coord.Count = number;
                                    optimizationParams.Add(coord);
                                }
                                DmdOutlinesLayer layerForOutline = outline.GetLayerForPolygon(prodMem.OptimizingProductRef, outline.ContourShape.DmdShapeID);
                                req.CalculateRequirements(layerForOutline, optimizationParams);
                                howMany = howMany - number;
                                sum = sum - number * distance;
                            }
                        }
                    }
                }
                // Each collected bottom edge whose hood outline exists gets one outlet spanning
                // the edge's own endpoints.
                foreach (var edge in edges)
                {
                    var outline = edge.HoodOutline();
                    if (outline != null)
                    {
                        List<BatchOptimizationParams> optimizationParams = new List<BatchOptimizationParams>();
                        var coord = new BatchOptimizationParams();

                        coord.Point1 = new Point(edge.Point1.X, edge.Point1.Y);
                        coord.Point2 = new Point(edge.Point2.X, edge.Point2.Y);
                        coord.Count = 1;
                        optimizationParams.Add(coord);

                        DmdOutlinesLayer layerForOutline = outline.GetLayerForPolygon(prodMem.OptimizingProductRef, outline.ContourShape.DmdShapeID);
                        req.CalculateRequirements(layerForOutline, optimizationParams);
                    }
                }
            }
        }

        /// <summary>
        /// Lays gutters along every hood edge of each outline, using one multi-layer calculation
        /// across all gutter products. The connection points that calculation produces then drive
        /// the first fastener product (14) and the first definition-13 product. Afterwards, every
        /// object material with Qty zero is deleted, whichever routine created it.
        /// </summary>
        private void OptimizeGutterProducts(List<ProductSetMember> products, ProductSet productSet)
        {
            var req = (DmdObject.Calculator as RequirementsEdgeMultiGen);

            if (req == null)
            {
                req = new RequirementsEdgeMultiGen(DmdObject);
            }
            var gutterProducts = products.Where(p => p.OptimizingProductRef.DmdMaterialDefinitionID == 12).ToList();
            var cornerProducts = products.Where(p => p.OptimizingProductRef.DmdMaterialDefinitionID == 13).ToList();
            var fasteners = products.Where(p => p.OptimizingProductRef.DmdMaterialDefinitionID == 14).ToList();

            foreach (var outline in this.DmdObject.DmdOutlines)
            {
                List<DmdOutlinesLayer> gutterLayers = new List<DmdOutlinesLayer>();
                foreach (var gutter in gutterProducts)
                {
                    // One layer per gutter product on this outline. Every layer receives the same
                    // hood-edge segments.
                    gutterLayers.Add(outline.GetLayerForPolygon(gutter.OptimizingProductRef, outline.ContourShape.DmdShapeID));
                }
                var allHoodEdges = outline.GetHoodEdges();

                List<BatchOptimizationParams> optimizationParams = new List<BatchOptimizationParams>();
                foreach (var firstHoodEdge in allHoodEdges)
                {
                    var segment = new DmdSegment()
                    {
                        DmdPoint1ID = firstHoodEdge[0].DmdPointID,
                        DmdPoint2ID = firstHoodEdge[1].DmdPointID
                    };
                    // PID1 and PID2 carry the hood edge's point IDs along with its coordinates.
                    var coord = new BatchOptimizationParams()
                    {
                        Point1 = new Point(firstHoodEdge[0].X, firstHoodEdge[0].Y),
                        Point2 = new Point(firstHoodEdge[1].X, firstHoodEdge[1].Y),
                        PID1 = firstHoodEdge[0].DmdPointID,
                        PID2 = firstHoodEdge[1].DmdPointID
                    };
                    optimizationParams.Add(coord);
                    // The same DmdSegment instance is added to every gutter layer of the outline.
                    gutterLayers.ForEach(x => x.SegmentList.Add(segment));
                }

                req.CalculateRequirements(gutterLayers, optimizationParams);

                List<BatchOptimizationParams> addFasteners = new List<BatchOptimizationParams>();
                // Connections is read right after this outline's calculation. Each connection
                // becomes one BatchOptimizationParams listing its points, which is where fasteners
                // and connectors are placed.
                foreach (var con in req.Connections)
                {
                    var fa = new BatchOptimizationParams();
                    fa.PointsList.AddRange(con.Points);
                    addFasteners.Add(fa);
                }

                var r = (DmdObject.Calculator as RequirementsGen);
                if (r == null)
                {
                    r = new RequirementsGen(DmdObject);
                }

                // Only the first fastener product and the first connector product are calculated.
                // Additional selected members of those definitions get no layer here.
                var firstProduct = fasteners.FirstOrDefault();
                if (firstProduct != null)
                {
                    DmdOutlinesLayer firstLayer = outline.GetLayerForPolygon(firstProduct.OptimizingProductRef, outline.ContourShape.DmdShapeID);
                    r.CalculateRequirements(firstLayer, addFasteners);
                }
                var secondProduct = cornerProducts.FirstOrDefault();
                if (secondProduct != null)
                {
                    DmdOutlinesLayer secondLayer = outline.GetLayerForPolygon(secondProduct.OptimizingProductRef, outline.ContourShape.DmdShapeID);
                    r.CalculateRequirements(secondLayer, addFasteners);
                }
            }
            // The removal covers all materials of the object, so zero-quantity entries from
            // earlier steps of the same Optimize call are removed as well.
            var toCheck = DmdObject.DmdObjectMaterials.Where(i => i.Qty == 0).ToList();
            {
                foreach (var t in toCheck)
                {
                    DmdObject.DeleteObjectMaterial(t);
                }
            }
        }

        /// <summary>
        /// Hangs downpipes below the positions recorded on each outline's drop outlet layer.
        /// Fastener and connector points are then derived from the downpipe connections. Downpipe
        /// and connector layers that end with no results are deleted, and zero-quantity materials
        /// are removed. This routine always builds a new RequirementsEdgeMultiGen instead of
        /// reusing the object's calculator.
        /// </summary>
        private void OptimizeDownPipes(List<ProductSetMember> products, ProductSet productSet)
        {
            var req = new RequirementsEdgeMultiGen(DmdObject);
            var downPipeProducts = products.Where(p => p.OptimizingProductRef.DmdMaterialDefinitionID == 16 && p.Selected).ToList();
            // The plain connector is the selected definition-18 member whose connector type is the
            // enum's default value. Elbow and bottom connectors are picked by their explicit
            // types.
            var downPipeConnector = products.Where(p => p.OptimizingProductRef.DmdMaterialDefinitionID == 18 && p.OptimizingProductRef.DropdownPipeConnectorType == default(DropdownPipeConnectorType) && p.Selected).FirstOrDefault();
            var downPipeConnectorElbow = products.Where(p => p.OptimizingProductRef.DmdMaterialDefinitionID == 18 && p.OptimizingProductRef.DropdownPipeConnectorType == DropdownPipeConnectorType.Elbow && p.Selected).FirstOrDefault();
            var downPipeConnectorBottom = products.Where(p => p.OptimizingProductRef.DmdMaterialDefinitionID == 18 && p.OptimizingProductRef.DropdownPipeConnectorType == DropdownPipeConnectorType.Bottom && p.Selected).FirstOrDefault();
            var downPipeFasteners = products.Where(p => p.OptimizingProductRef.DmdMaterialDefinitionID == 17 && p.Selected).ToList();
            bool hasBreakPoints = false;
            DmdPoint breakPoint1 = null;
            DmdPoint breakPoint2 = null;
            foreach (var outline in this.DmdObject.DmdOutlines)
            {
                hasBreakPoints = false;
                List<DmdOutlinesLayer> downpipeLayers = new List<DmdOutlinesLayer>();
                downPipeProducts.ForEach(x => downpipeLayers.Add(outline.GetLayerForPolygon(x.OptimizingProductRef, outline.ContourShape.DmdShapeID)));

                var allHoodEdges = outline.GetHoodEdges();
                if (allHoodEdges != null && allHoodEdges.Count > 0)
                {

                    // breakPoint1 and breakPoint2 both take the first point of the first hood
                    // edge. hasBreakPoints becomes true when GetZ() of that point is above zero,
                    // which suppresses downpipe, elbow, plain connector and fastener calculation
                    // for the outline.
                    var firsAllHoodEdges = allHoodEdges.FirstOrDefault();
                    breakPoint1 = firsAllHoodEdges[0];
                    breakPoint2 = firsAllHoodEdges[0];
                    if (breakPoint1.GetZ() > 0.0 && breakPoint2.GetZ() > 0.0)
                    {
                        hasBreakPoints = true;
                    }
                }

                // Downpipes depend on drop outlet results, so OptimizeDropOutlets must already
                // have run for this object. An outline without a drop outlet layer ends with its
                // downpipe layers deleted below.
                DmdOutlinesLayer layerDropOutlets = outline.DmdOutlinesLayers.Where(p => p.OptimizingProductRef != null && p.OptimizingProductRef.DmdMaterialDefinition.DmdMaterialDefinitionID == 20).FirstOrDefault();
                if (layerDropOutlets != null)
                {
                    var corners = layerDropOutlets.ResultsList.Select(g => new Point(g.PositionX, g.PositionY)).ToList();

                    // The variable eave takes outline.Height and h takes outline.Eave. A missing
                    // value counts as 0. An h between 0 and 1000 is raised to 1000.
                    var eave = outline.Height.HasValue ? outline.Height.Value : 0.0m;
                    var h = outline.Eave.HasValue ? outline.Eave.Value : 0.0m;
                    if ((h < 1000 && h > 0.0m))
                    {
                        h = 1000;
                    }

                    // Each outlet position gives a vertical segment from Y minus this height up to
                    // Y. Example: Height 3000 and Eave 400 give h = 1000 and a height of 4000, so
                    // an outlet at (500, 0) becomes (500, -4000) to (500, 0).
                    decimal heightOfDownpipe = eave + h;
                    List<BatchOptimizationParams> optimizationParams = new List<BatchOptimizationParams>();
                    for (int k = 0; k < corners.Count; k++)
                    {
                        var coord = new BatchOptimizationParams();
                        coord.Point1 = new Point(corners[k].X, corners[k].Y - (double)heightOfDownpipe);
                        coord.Point2 = new Point(corners[k].X, corners[k].Y);
                        coord.PID1 = 0;
                        coord.PID2 = 0;
                        optimizationParams.Add(coord);
                    }
                    if (!hasBreakPoints)
                    {
                        req.CalculateRequirements(downpipeLayers, optimizationParams);
                    }

                    var r = (DmdObject.Calculator as RequirementsGen);
                    if (r == null)
                    {
                        r = new RequirementsGen(DmdObject);
                    }

                    var addFasteners = new List<BatchOptimizationParams>();
                    if (!hasBreakPoints)
                    {


                        foreach (var con in req.Connections)
                        {
                            var fa = new BatchOptimizationParams();
                            // When the last step of a connection rises more than h, its end moves
                            // to Y = -h and a point at Y = 0 is appended. Example with h = 1000:
                            // ending (500, -4000), (500, 0) becomes (500, -4000), (500, -1000),
                            // (500, 0). Point is a value type, so the changed copy is put back by
                            // removing and re-adding it.
                            if (h > 0.0m && con.Points.Count > 1)
                            {
                                var lastPoint = con.Points[con.Points.Count - 1];
                                var prevPoint = con.Points[con.Points.Count - 2];
                                if ((lastPoint.Y - prevPoint.Y) > (double)h)
                                {
                                    lastPoint.Y = -(double)h;
                                    con.Points.RemoveAt(con.Points.Count - 1);
                                    con.Points.Add(lastPoint);
                                    con.Points.Add(new Point(lastPoint.X, 0));
                                }
                            }
                            fa.PointsList.AddRange(con.Points);
                            addFasteners.Add(fa);
                        }
                    }
                    else
                    {
                        // With break points, the only fastener input is one entry holding the two
                        // break points.
                        if (breakPoint1 != null && breakPoint2 != null)
                        {
                            var fa = new BatchOptimizationParams();
                            fa.PointsList.Add(new Point(breakPoint2.X, breakPoint2.Y));
                            fa.PointsList.Add(new Point(breakPoint1.X, breakPoint1.Y));
                            addFasteners.Add(fa);
                        }
                    }

                    // Elbows need h above zero. The elbow, plain connector and bottom connector
                    // layers are deleted when the calculation returns no results. Only the bottom
                    // connector is also calculated on outlines with break points.
                    if (h > 0.0m && downPipeConnectorElbow != null && !hasBreakPoints)
                    {
                        DmdOutlinesLayer layerForElbowsDropLink = outline.GetLayerForPolygon(downPipeConnectorElbow.OptimizingProductRef, outline.ContourShape.DmdShapeID);
                        r.CalculateRequirements(layerForElbowsDropLink, addFasteners);
                        if (layerForElbowsDropLink.ResultsList.Count == 0)
                        {
                            outline.DeleteLayer(layerForElbowsDropLink);
                        }
                    }
                    if (downPipeConnector != null && !hasBreakPoints)
                    {
                        DmdOutlinesLayer layerForElbows = outline.GetLayerForPolygon(downPipeConnector.OptimizingProductRef, outline.ContourShape.DmdShapeID);
                        r.CalculateRequirements(layerForElbows, addFasteners);
                        if (layerForElbows.ResultsList.Count == 0)
                        {
                            outline.DeleteLayer(layerForElbows);
                        }
                    }

                    if (downPipeConnectorBottom != null)
                    {
                        DmdOutlinesLayer layerbowsForDropDown = outline.GetLayerForPolygon(downPipeConnectorBottom.OptimizingProductRef, outline.ContourShape.DmdShapeID);
                        r.CalculateRequirements(layerbowsForDropDown, addFasteners);
                        if (layerbowsForDropDown.ResultsList.Count == 0)
                        {
                            outline.DeleteLayer(layerbowsForDropDown);
                        }
                    }

                    if (!hasBreakPoints)
                    {
                        foreach (var item in downPipeFasteners)
                        {
                            DmdOutlinesLayer layerbows = outline.GetLayerForPolygon(item.OptimizingProductRef, outline.ContourShape.DmdShapeID);
                            r.CalculateRequirements(layerbows, addFasteners);
                            if (layerbows.ResultsList.Count == 0)
                            {
                                outline.DeleteLayer(layerbows);
                            }
                        }
                    }
                }

                // Runs for every outline, including those without a drop outlet layer, so any
                // downpipe layer with an empty ResultsList is removed.
                foreach (var toRemove in downpipeLayers)
                {
                    if (toRemove.ResultsList.Count == 0)
                    {
                        outline.DeleteLayer(toRemove);
                    }
                }
            }
            var toCheck = DmdObject.DmdObjectMaterials.Where(i => i.Qty == 0).ToList();
            {
                foreach (var t in toCheck)
                {
                    DmdObject.DeleteObjectMaterial(t);
                }
            }
        }

        /// <summary>
        /// For each selected product and each outline with a contour, the layer from
        /// GetLayerForPolygon gets the default parameters and is calculated. Products are the outer
        /// loop, so one product is finished on all outlines before the next one starts.
        /// </summary>
        private void OptimizeAssemblyProducts(List<ProductSetMember> products, ProductSet productSet)
        {
            var req = (DmdObject.Calculator as RequirementsGen);
            if (req == null)
            {
                req = new RequirementsGen(DmdObject);
            }

            var productsSelected = products.Where(p => p.Selected).ToList();

            foreach (var prod in productsSelected)
            {
                foreach (var outline in this.DmdObject.DmdOutlines)
                {
                    if (outline.ContourShape != null)
                    {
                        List<DmdOutlinesLayer> soffitCoverLayers = new List<DmdOutlinesLayer>();
                        productsSelected.ForEach(x => soffitCoverLayers.Add(outline.GetLayerForPolygon(x.OptimizingProductRef, outline.ContourShape.DmdShapeID)));

                        int pol = outline.ContourShape.DmdShapeID;
                        // The layer is requested with OptimizingProduct, while the loop above it
                        // uses OptimizingProductRef.
                        var layer = outline.GetLayerForPolygon(prod.OptimizingProduct, pol);
                        SetLayerDefaultParameters(layer);
                        req.CalculateRequirements(layer);
                    }
                }
            }
        }
        /// <summary>
        /// Calculates the selected soffit coverboards (definition 21) on every outline with a
        /// contour, applying the default parameters before each calculation. Products are the outer
        /// loop.
        /// </summary>
        private void OptimizeSoffitCoverProducts(List<ProductSetMember> products, ProductSet productSet)
        {
            var soffitCover = products.Where(p => p.OptimizingProductRef.DmdMaterialDefinitionID == 21 && p.Selected).ToList();

            var req = (DmdObject.Calculator as RequirementsGen);
            if (req == null)
            {
                req = new RequirementsGen(DmdObject);
            }

            foreach (var prod in soffitCover)
            {
                foreach (var outline in this.DmdObject.DmdOutlines)
                {
                    if (outline.ContourShape != null)
                    {
                        List<DmdOutlinesLayer> soffitCoverLayers = new List<DmdOutlinesLayer>();
                        soffitCover.ForEach(x => soffitCoverLayers.Add(outline.GetLayerForPolygon(x.OptimizingProductRef, outline.ContourShape.DmdShapeID)));

                        int pol = outline.ContourShape.DmdShapeID;
                        var layer = outline.GetLayerForPolygon(prod.OptimizingProduct, pol);
                        SetLayerDefaultParameters(layer);
                        req.CalculateRequirements(layer);
                    }
                }
            }
        }

        /// <summary>
        /// Calculates the soffit borders passed in on every outline with a contour, then deletes
        /// every object material with Qty zero. Selection is checked by the caller, not here.
        /// </summary>
        private void OptimizeSoffitBorderProducts(List<ProductSetMember> products, ProductSet productSet)
        {
            var req = (DmdObject.Calculator as RequirementsGen);
            if (req == null)
            {
                req = new RequirementsGen(DmdObject);
            }

            foreach (var prod in products)
            {
                foreach (var outline in this.DmdObject.DmdOutlines)
                {
                    if (outline.ContourShape != null)
                    {
                        List<DmdOutlinesLayer> soffitCoverLayers = new List<DmdOutlinesLayer>();
                        products.ForEach(x => soffitCoverLayers.Add(outline.GetLayerForPolygon(x.OptimizingProductRef, outline.ContourShape.DmdShapeID)));

                        int pol = outline.ContourShape.DmdShapeID;
                        var layer = outline.GetLayerForPolygon(prod.OptimizingProduct, pol);
                        SetLayerDefaultParameters(layer);
                        req.CalculateRequirements(layer);
                    }
                }
            }

            var toCheck = DmdObject.DmdObjectMaterials.Where(i => i.Qty == 0).ToList();
            {
                foreach (var t in toCheck)
                {
                    DmdObject.DeleteObjectMaterial(t);
                }
            }
        }

        /// <summary>
        /// Calibration parameters of every member are refreshed from its CalibrationDef before
        /// filtering, including unselected members. Only selected members of definitions 4, 5, 7
        /// and 32 are then calculated.
        /// </summary>
        private void OptimizeAssemblySystem(ProductSet productSet)
        {
            foreach (var productMember in productSet.ProductSetMembers)
            {
                productMember.OptimizingProductRef.UpdateCalibrationParams(productMember.CalibrationDef);
            }

            int?[] productsId = new int?[] { 4/*rafter*/, 5/*Roof Accessories*/, 7/*Other*/, 32/*linits section*/ };
            var productAssemblyMembers = productSet.ProductSetMembers.Where(m => productsId.Contains(m.OptimizingProductRef.DmdMaterialDefinitionID) && m.Selected).ToList();
            if (productAssemblyMembers.Count > 0)
            {
                OptimizeAssemblyProducts(productAssemblyMembers, productSet);
            }
        }

        /// <summary>
        /// Coverboards are calculated before borders. The zero-quantity cleanup at the end of the
        /// border step therefore also removes empty coverboard materials.
        /// </summary>
        private void OptimizeSoffitSystem(ProductSet productSet)
        {
            foreach (var productMember in productSet.ProductSetMembers)
            {
                productMember.OptimizingProductRef.UpdateCalibrationParams(productMember.CalibrationDef);
            }

            int?[] soffitCover = new int?[] { 21/*Soffit Coverboard*/};
            var productSoffitCover = productSet.ProductSetMembers.Where(m => soffitCover.Contains(m.OptimizingProductRef.DmdMaterialDefinitionID) && m.Selected).ToList();
            if (productSoffitCover.Count > 0)
            {
                OptimizeSoffitCoverProducts(productSoffitCover, productSet);
            }

            int?[] soffitBorders = new int?[] { 23/*Soffit Coverboard Borders */};
            var productSoffitBorders = productSet.ProductSetMembers.Where(m => soffitBorders.Contains(m.OptimizingProductRef.DmdMaterialDefinitionID) && m.Selected).ToList();
            if (productSoffitBorders.Count > 0)
            {
                OptimizeSoffitBorderProducts(productSoffitBorders, productSet);
            }
        }

        /// <summary>
        /// Removes individual PV panel results by position. Each entry names an outline and an X/Y
        /// pair. For every PV panel layer on a matching outline, the first result with exactly
        /// equal PositionX and PositionY is removed. RaiseChange is then called on each PV panel
        /// object material once all removals are done.
        /// </summary>
        private void RemovePvPanels(List<string> panelsToDelete, DmdObject obj)
        {
            if (panelsToDelete == null)
            {
                return;
            }
            foreach (var outline in obj.DmdOutlines)
            {
                // The double negation keeps only layers with a non-null product whose material
                // definition is PV_PANEL.
                var layers = outline.DmdOutlinesLayers.Where(p => !(p.OptimizingProductRef == null || p.OptimizingProductRef.DmdMaterialDefinitionID != (int)ProductTypeEnum.PV_PANEL)).ToList();
                foreach (var layer in layers)
                {
                    var ids = layer.ResultsList.Select(x => x.ReqTransportID).ToList();
                    foreach (var position in panelsToDelete)
                    {
                        //AA_3000-0!1020.0000-889.8050
                        var outlineName = position.Substring(3, position.IndexOf("!") - 3);

                        if (outline.OutlineName == outlineName)
                        {
                            // X lies between "!" and the next "-", and Y is everything after that
                            // "-". The sample gives 1020.0000 and 889.8050. Double.Parse reads
                            // them with the current culture's number format.
                            var posX = Double.Parse(position.Substring(position.IndexOf("!") + 1, (position.IndexOf("-", position.IndexOf("!")) - position.IndexOf("!") - 1)));
                            var posY = Double.Parse(position.Substring(position.IndexOf("-", position.IndexOf("!")) + 1));

                            // Positions must match exactly as doubles, and at most one result is
                            // removed per entry and layer.
                            var resToRemove = layer.ResultsList.Where(p => p.PositionX == posX && p.PositionY == posY).FirstOrDefault();

                            if (resToRemove != null)
                            {
                                layer.ResultsList.Remove(resToRemove);
                            }
                        }
                    }
                }
            }
            foreach (var objectMaterial in obj.DmdObjectMaterials.Where(p => p.OptimizingProduct.DmdMaterialDefinitionID == (int)ProductTypeEnum.PV_PANEL))
            {
                objectMaterial.RaiseChange();
            }
        }

        /// <summary>
        /// Panels are placed and trimmed first. The accessory groups then run in this order: clamps,
        /// rails with rail connectors and brackets (which read the rail layer), then screws.
        /// </summary>
        private void OptimizePVSystem(ProductSet productSet, List<string> dataToDelete = null)
        {
            // Every member's product, selected or not, has its calibration refreshed before any PV
            // calculation.
            foreach (var productMember in productSet.ProductSetMembers)
            {
                productMember.OptimizingProductRef.UpdateCalibrationParams(productMember.CalibrationDef);
            }
            int?[] pvPanels = new int?[] { (int)ProductTypeEnum.PV_PANEL };
            var productPvPanels = productSet.ProductSetMembers.Where(m => pvPanels.Contains(m.OptimizingProductRef.DmdMaterialDefinitionID) && m.Selected).ToList();
            if (productPvPanels.Count > 0)
            {
                foreach (var prod in productPvPanels)
                {
                    OptimizePvPanelsProducts(prod.OptimizingProduct);
                }

                // Removal runs only when at least one panel product was calculated, and after all
                // of them, so it trims results produced by this call.
                if (dataToDelete != null && dataToDelete.Count > 0)
                {
                    this.RemovePvPanels(dataToDelete, this.DmdObject);
                }
            }

            int?[] pvPanelDependentAccessories = new int?[] { 27/*Panel Clamp*/ };
            var productPVPanelDependent = productSet.ProductSetMembers.Where(m => pvPanelDependentAccessories.Contains(m.OptimizingProductRef.DmdMaterialDefinitionID) && m.Selected).ToList();

            if (productPVPanelDependent.Count > 0)
            {
                foreach (var prod in productPVPanelDependent)
                {
                    OptimizePvAccesories(prod.OptimizingProduct);
                }
            }

            int?[] pvRailDependentAccessories = new int?[] { (int)ProductTypeEnum.PV_RAIL, 29 /*Rail Connectors*/, (int)ProductTypeEnum.PV_BRACKET };
            var productRailsDependent = productSet.ProductSetMembers.Where(m => pvRailDependentAccessories.Contains(m.OptimizingProductRef.DmdMaterialDefinitionID) && m.Selected).ToList();

            if (productRailsDependent.Count > 0)
            {
                foreach (var prod in productRailsDependent)
                {
                    OptimizePvAccesories(prod.OptimizingProduct);
                }
            }

            int?[] pvScrews = new int?[] { 30/*Screws*/ };
            var pvScrewsFilter = productSet.ProductSetMembers.Where(m => pvScrews.Contains(m.OptimizingProductRef.DmdMaterialDefinitionID) && m.Selected).ToList();

            if (pvScrewsFilter.Count > 0)
            {
                foreach (var prod in pvScrewsFilter)
                {
                    OptimizePvAccesories(prod.OptimizingProduct);
                }
            }
        }

        /// <summary>
        /// Products without an OptimizingProductRef are skipped throughout. Steps run in a fixed
        /// order: gutters, endings, drop outlets, downpipes, then other products. Downpipes come
        /// after drop outlets because they read the drop outlet layer's results.
        /// </summary>
        private void OptimizeGutterSystems(ProductSet productSet)
        {
            foreach (var productMember in productSet.ProductSetMembers)
            {
                if (productMember.OptimizingProductRef != null)
                {
                    productMember.OptimizingProductRef.UpdateCalibrationParams(productMember.CalibrationDef);
                }
            }

            int?[] gutterProducts = new int?[] { 12 /*gutter*/, 13/*gutter connector*/, 14/*gutter fastener*/ };

            var productGutters = productSet.ProductSetMembers.Where(m => m.OptimizingProductRef != null && gutterProducts.Contains(m.OptimizingProductRef.DmdMaterialDefinitionID) && m.Selected).ToList();
            if (productGutters.Count > 0)
            {
                this.OptimizeGutterProducts(productGutters, productSet);
            }

            int?[] cornerProducts = new int?[] { 15/*gutter ending*/};
            var productCorners = productSet.ProductSetMembers.Where(m => m.OptimizingProductRef != null && cornerProducts.Contains(m.OptimizingProductRef.DmdMaterialDefinitionID) && m.Selected).ToList();
            if (productCorners.Count > 0)
            {
                this.OptimizeGutterEndings(productCorners, productSet);
            }

            int?[] dropOutlets = new int?[] { 20/*drop outlet*/};
            var productDropOutlets = productSet.ProductSetMembers.Where(m => m.OptimizingProductRef != null && dropOutlets.Contains(m.OptimizingProductRef.DmdMaterialDefinitionID) && m.Selected).ToList();
            if (productDropOutlets.Count > 0)
            {
                this.OptimizeDropOutlets(productDropOutlets, productSet);
            }

            int?[] downPipeProducts = new int?[] { 16/*downpipe*/, 17 /*Downpipe fastener*/, 18/*connector*/ };
            var productDownpipes = productSet.ProductSetMembers.Where(m => m.OptimizingProductRef != null && downPipeProducts.Contains(m.OptimizingProductRef.DmdMaterialDefinitionID) && m.Selected).ToList();
            if (productDownpipes.Count > 0)
            {
                this.OptimizeDownPipes(productDownpipes, productSet);
            }

            int?[] otherProducts = new int?[] { 7/*other*/};
            // Selected is not checked here. OptimizeGutterAccessories filters on it.
            var productOthers = productSet.ProductSetMembers.Where(m => m.OptimizingProductRef != null && otherProducts.Contains(m.OptimizingProductRef.DmdMaterialDefinitionID)).ToList();

            if (productOthers.Count > 0)
            {
                this.OptimizeGutterAccessories(productOthers, productSet);
            }
        }
    }
}
