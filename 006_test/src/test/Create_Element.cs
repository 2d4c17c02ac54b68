/*
 * Builds geometry and elements in the active model. Factory methods return line, line-string and
 * curve objects and add them to the model only when asked. Private demo routines each draw one
 * kind of element: a shape and complex shape, text, a cell, a dimension, a B-spline, a cone and a
 * box. Most coordinates are written in master units and multiplied by UorPerMas. Nothing appears
 * in the drawing until AddToModel runs on the built element.
 */
using Bentley.DgnPlatformNET;
using Bentley.DgnPlatformNET.Elements;
using Bentley.GeometryNET;
using Bentley.DgnReport;
using Bentley.MstnPlatformNET;
using Bentley.MstnPlatformNET.InteropServices;
using System;
using System.Collections.Generic;
using System.IO;


namespace test
{
    internal class Create_Element
    {
        /// <summary>
        /// Read once, when the class is first used, from the model active at that moment; later
        /// model switches do not update it. With a UorPerMaster of 10000, a coordinate written as 3
        /// * UorPerMas becomes 30000.
        /// </summary>
        private static double UorPerMas = peldabex.ActiveModel.GetModelInfo().UorPerMaster;

        // Here is the best start: https://communities.bentley.com/other/old_communities/microstation_v8i_programming/f/microstation-v8i-programming-forum/144991/create-ms-lines-elements-using-microstationnet

        public static LineElement Create_Line(DPoint3d pStart, DPoint3d pEnd)
        {
            // Both endpoints pass through peldabex.To_MasterUnit before the segment is built. The
            // element is only constructed, not added; callers must call AddToModel or use the
            // overload with AddToModel.
            DgnModel model = Session.Instance.GetActiveDgnModel();
            DSegment3d geom = new DSegment3d(peldabex.To_MasterUnit(pStart), peldabex.To_MasterUnit(pEnd));
            return new LineElement(model, null, geom);
        }

        public static LineElement Create_Line(DPoint3d pStart, DPoint3d pEnd, bool AddToModel)
        {
            LineElement retval;
            // Delegates to the two-point overload, so the same endpoint conversion applies before
            // the optional add.
            retval = Create_Line(pStart, pEnd);
            if (AddToModel == true)
            {
                retval.AddToModel();
            }
            return retval;
        }

        public static LineStringElement Create_LineString(DPoint3d[] ptArr)
        {
            // The points go to the element exactly as given, with no To_MasterUnit step, unlike
            // Create_Line.
            return new LineStringElement(Session.Instance.GetActiveDgnModel(), null, ptArr);
        }

        public static LineStringElement Create_LineString(DPoint3d[] ptArr, bool AddToModel)
        {
            LineStringElement retval;
            // Builds the same element as Create_LineString(ptArr) and then adds it only when
            // AddToModel is true.
            retval = new LineStringElement(Session.Instance.GetActiveDgnModel(), null, ptArr);
            if (AddToModel == true)
            {
                retval.AddToModel();
            }
            return retval;
        }

        public static void LineAndLineString3(string unparsed)
        {
            DgnModel model = peldabex.ActiveModel;

            // Five vertices from x = 0 to 6 master units, with y going 10, 12, 8, 12, 10, which
            // draws a zigzag.
            CurvePrimitive curvePrim = CurvePrimitive.CreateLineString(new DPoint3d[] {
                                                new DPoint3d(0 * UorPerMas, 10 * UorPerMas, 0 * UorPerMas),
                                                new DPoint3d(1 * UorPerMas, 12 * UorPerMas, 0 * UorPerMas),
                                                new DPoint3d(3 * UorPerMas, 8  * UorPerMas, 0 * UorPerMas),
                                                new DPoint3d(5 * UorPerMas, 12 * UorPerMas, 0 * UorPerMas),
                                                new DPoint3d(6 * UorPerMas, 10 * UorPerMas, 0 * UorPerMas) });

            // ToElement picks an element type that matches the curve geometry; the null argument
            // means no template element supplies symbology.
            Element elementToAdd = DraftingElementSchema.ToElement(model, curvePrim, null);
            elementToAdd.AddToModel();
        }

        /// <summary>
        /// Returns bare geometry only; no element is created, so nothing can be added to the model
        /// from here.
        /// </summary>
        public static CurvePrimitive Create_Curve(DPoint3d[] ptArr)
        {
               DgnModel model = peldabex.ActiveModel;

            // https://communities.bentley.com/products/config_management/f/asset-wise-open-ftf-support-forum-_68/141887/how-to-export-the-graphic-element-using-microstation-and-c
            CurvePrimitive curvePrim = CurvePrimitive.CreateLineString(ptArr);
            return curvePrim;
        }

        public static CurvePrimitive Create_Curve(DPoint3d[] ptArr, bool AddToModel)
        {
            DgnModel model = peldabex.ActiveModel;
            CurvePrimitive curvePrim = Create_Curve(ptArr);
            // The element is built even when AddToModel is false. The caller gets the curve
            // primitive back, not this element.
            Element elementToAdd = DraftingElementSchema.ToElement(model, curvePrim, null);
            if (AddToModel)
            {
                elementToAdd.AddToModel();
            }
            return curvePrim;
        }

        // Create only a Line
        private static void Demo_LineAndLineString1(string unparsed)
        {
            // Uses the COM interop API rather than DgnPlatformNET, so the line is added through
            // the COM model reference.
            Bentley.Interop.MicroStationDGN.Application app = Utilities.ComApp;
            Bentley.Interop.MicroStationDGN.Point3d pStart = app.Point3dZero();
            Bentley.Interop.MicroStationDGN.Point3d pEnd = pStart;
            pStart.X = 10;

            Bentley.Interop.MicroStationDGN.LineElement line;

            line = app.CreateLineElement2(null, ref pStart, ref pEnd);
            // Colour index 0 and weight 2 are set on the COM element before it is added, so they
            // are stored with it.
            line.Color = 0;
            line.LineWeight = 2;

            app.ActiveModelReference.AddElement(line);
        }

        private static void Demo_ShapeAndComplexShape(string unparsed)
        {
            DgnModel model = peldabex.ActiveModel;
            // Six vertices trace an L-shaped outline, x from 0 to 4 and y from -6 to -2 master
            // units; the last point does not repeat the first.
            DPoint3d[] Pt = new DPoint3d[6];
            Pt[0] = new DPoint3d(0 * UorPerMas, -6 * UorPerMas, 0);
            Pt[1] = new DPoint3d(0 * UorPerMas, -2 * UorPerMas, 0);
            Pt[2] = new DPoint3d(2 * UorPerMas, -2 * UorPerMas, 0);
            Pt[3] = new DPoint3d(2 * UorPerMas, -4 * UorPerMas, 0);
            Pt[4] = new DPoint3d(4 * UorPerMas, -4 * UorPerMas, 0);
            Pt[5] = new DPoint3d(4 * UorPerMas, -6 * UorPerMas, 0);

            ShapeElement shape = new ShapeElement(model, null, Pt);
            // The setter is applied before AddToModel, so colour and weight are written together
            // with the shape.
            ElementPropertiesSetter propertySetter = new ElementPropertiesSetter();
            propertySetter.SetColor(0); //this is index in Color Table
            propertySetter.SetWeight(2);
            propertySetter.Apply(shape);
            shape.AddToModel();

            // Move the shape over and draw the complex shape.
            for (int i = 0; i < 6; i++)
            {
                // Moves every vertex 5 master units to the right, so the complex shape is drawn
                // beside the plain one.
                Pt[i].X += 5 * UorPerMas;
            }
            CurvePrimitive segment = CurvePrimitive.CreateLineString(Pt);
            // An Outer boundary makes the chain of curves a closed region rather than an open
            // path.
            CurveVector complexCurve = CurveVector.Create(CurveVector.BoundaryType.Outer);
            complexCurve.Add(segment);
            // This Y is scaled by UorPerMas, like every other coordinate here.
            Pt[2].Y = -8 * UorPerMas;
            DEllipse3d ellipse;
            // After the shift, Pt[0] = (5,-6), Pt[5] = (9,-6) and the centre Pt[2] = (7,-8). Both
            // ends lie sqrt(8) from the centre, so a circular arc exists. It runs from the line
            // string's end back to its start and closes the outline. If no arc can be made,
            // nothing from the complex shape is added.
            if (DEllipse3d.TryCircularArcFromCenterStartEnd(Pt[2], Pt[5], Pt[0], out ellipse))
            {
                segment = CurvePrimitive.CreateArc(ellipse);
                complexCurve.Add(segment);

                Element ToComplexComplex = DraftingElementSchema.ToElement(model, complexCurve, null);
                ToComplexComplex.AddToModel();

                // Change the properties.
                propertySetter.SetColor(1);
                propertySetter.SetWeight(2);
                propertySetter.Apply(ToComplexComplex);
                ToComplexComplex.ReplaceInModel(ToComplexComplex);
            }
            
        }

        private static void Demo_TextString(string unparsed)
        {
            DgnFile file = peldabex.ActiveDgnFile;
            DgnModel model = peldabex.ActiveModel;

            TextBlockProperties text_prop = new TextBlockProperties(model);
            // The text block is marked view independent before the element is created from it.
            text_prop.IsViewIndependent = true;
            ParagraphProperties para_prop = new ParagraphProperties(model);
            para_prop.Justification = TextElementJustification.CenterMiddle;
            // Run properties take the file's active text style settings.
            RunProperties run_prop = new RunProperties(DgnTextStyle.GetSettings(file), model);
            TextBlock txt_blk = new TextBlock(text_prop, para_prop, run_prop, model);
            txt_blk.AppendText("This is a textBlock Element");
            TextHandlerBase txt = TextHandlerBase.CreateElement(null, txt_blk);

            // An identity transform with only a translation moves the text by (6, 2, 3) master
            // units without rotating or scaling it.
            DTransform3d rotMatrix = DTransform3d.Identity;
            rotMatrix.Translation = (DPoint3d)new DVector3d(UorPerMas * 6, UorPerMas * 2, UorPerMas * 3);
            TransformInfo transform = new TransformInfo(rotMatrix);
            txt.ApplyTransform(transform);
            txt.AddToModel();
        }

        private static string[] CellNames(string path)
        {
            string[] names = null;
            // Only an empty string triggers expansion of the MS_CELL configuration variable; any
            // other path, including null, is passed on unchanged.
            if (path == "")
            {
                path = peldabex.Workspace_ExpandConfigurationVariable("$(MS_CELL)");
            }
            // The names come back through the out parameter; the array starts as null before the
            // call.
            CellLibraryManager.GetCellNames(out names, path);
            return names;
        }

        private static void Cell(String unparsed)
        {
            DgnModel model = peldabex.ActiveModel;
            // Five points with the last repeating the first give a closed 10 by 10 square from
            // (-15,-5) to (-5,5), centred at (-10,0).
            DPoint3d[] Pt = new DPoint3d[5];
            Pt[0] = new DPoint3d(-15 * UorPerMas, -5 * UorPerMas, 0);
            Pt[1] = new DPoint3d(-15 * UorPerMas, 5 * UorPerMas, 0);
            Pt[2] = new DPoint3d(-5 * UorPerMas, 5 * UorPerMas, 0);
            Pt[3] = new DPoint3d(-5 * UorPerMas, -5 * UorPerMas, 0);
            Pt[4] = new DPoint3d(-15 * UorPerMas, -5 * UorPerMas, 0);

            ShapeElement square = new ShapeElement(model, null, Pt);

            DPlacementZX placement = DPlacementZX.Identity;
            placement.Origin = new DPoint3d(-10 * UorPerMas, 0, 0);

            // Equal radii of 5 and a sweep of 2π make a full circle centred at (-10,0), so it
            // touches each side of the square.
            DEllipse3d ellipse = new DEllipse3d(placement, 5 * UorPerMas, 5 * UorPerMas, Angle.Zero, Angle.TWOPI);
            EllipseElement circle = new EllipseElement(model, null, ellipse);

            List<Element> elemList = new List<Element>();
            elemList.Add(square);
            elemList.Add(circle);
            DPoint3d cellOrigin = new DPoint3d();
            DMatrix3d cellMatrix = DMatrix3d.Identity;
            DPoint3d scale = new DPoint3d(1, 1, 1);

            // Both elements become children of one cell named CellElementSample, with origin
            // (0,0,0) and identity orientation.
            CellHeaderElement cells = new CellHeaderElement(model, "CellElementSample", cellOrigin, cellMatrix, elemList);
            cells.AddToModel();
        }

        /// <summary>
        /// Hands fixed settings to the DimensionElement constructor, which asks for them through
        /// these overrides.
        /// </summary>
        private class CreateDimensionCallbacks : DimensionCreateData
        {
            DimensionStyle m_dimStyle;
            DgnTextStyle m_textStyle;
            Symbology m_symbology;
            LevelId m_levelId;
            DirectionFormatter m_directionFormatter;

            public CreateDimensionCallbacks(DimensionStyle dimStyle, DgnTextStyle textStyle, Symbology symb, LevelId levelId, DirectionFormatter formatter)
            {
                m_dimStyle = dimStyle;
                m_textStyle = textStyle;
                m_symbology = symb;
                m_levelId = levelId;
                m_directionFormatter = formatter;
            }
            public override DimensionStyle GetDimensionStyle() { return m_dimStyle; }
            public override DgnTextStyle GetTextStyle() { return m_textStyle; }
            public override Symbology GetSymbology() { return m_symbology; }
            public override LevelId GetLevelId() { return m_levelId; }
            /// <summary>
            /// View 0 and identity rotations place the dimension in the model's XY plane, with no
            /// view-dependent orientation.
            /// </summary>
            public override int GetViewNumber() { return 0; }
            public override DMatrix3d GetDimensionRotation() { return DMatrix3d.Identity; }
            public override DMatrix3d GetViewRotation() { return DMatrix3d.Identity; }
            public override DirectionFormatter GetDirectionFormatter() { return m_directionFormatter; }
        }

        private static void Dimension(String unparsed)
        {
            DgnFile file = peldabex.ActiveDgnFile;
            DgnModel model = peldabex.ActiveModel;

            double uorPerMasterUnit = model.GetModelInfo().UorPerMaster;

            // Create a DimensionStyle and set things in it.
            DimensionStyle dimStyle = new DimensionStyle("DimStyle", file);
            dimStyle.SetBooleanProp(true, DimStyleProp.ADim_TextPreferWithAbove);
            dimStyle.SetDoubleProp(1.0, DimStyleProp.ADim_ProportionalScaleFactor);
            dimStyle.SetBooleanProp(true, DimStyleProp.ADim_TextLocationVertical);
            dimStyle.SetDistanceProp(0.5 * uorPerMasterUnit, DimStyleProp.ADim_TextEmbededHorizontalCenterOffset, model);
            dimStyle.SetBooleanProp(true, DimStyleProp.ADim_TextLocationHorizontal);
            dimStyle.SetDistanceProp(0.4 * uorPerMasterUnit, DimStyleProp.ADim_TextAboveVerticalSideOffset, model);
            dimStyle.SetBooleanProp(true, DimStyleProp.ADim_RoundOffValue);
            dimStyle.SetDoubleProp(0.01, DimStyleProp.ADim_RoundOffAccuracy);
            dimStyle.SetBooleanProp(true, DimStyleProp.ADim_UseToleranceMode);
            dimStyle.SetAccuracyProp(1, DimStyleProp.ADim_ToleranceAccuracy);
            int mode = 2;
            dimStyle.SetIntegerProp(mode, DimStyleProp.ADim_ToleranceMode);

            int getMode;
            dimStyle.GetIntegerProp(out getMode, DimStyleProp.ADim_ToleranceMode);

            // Create a TextStyle.
            DgnTextStyle textStyle = new DgnTextStyle("TestStyle", file);

            // Create callbacks for creating the element.
            LevelId linearLvl = peldabex.Level_GetLevelIdFromName("Default");
            // A default Symbology and a null direction formatter are passed on as they are; the
            // level is looked up by the name Default.
            CreateDimensionCallbacks callbacks = new CreateDimensionCallbacks(dimStyle, textStyle, default(Symbology), linearLvl, null);

            // MsDim_CreateLinearDimension
            DimensionElement linearDim = new DimensionElement(model, callbacks, DimensionType.SizeArrow);
            // Points are inserted and the element added only when construction succeeded.
            if (linearDim.IsValid)
            {
                DPoint3d pt1 = DPoint3d.Zero;
                // The dimension spans from the origin to 10 master units along X, so it measures a
                // length of 10.
                DPoint3d pt2 = DPoint3d.FromXY(uorPerMasterUnit * 10, uorPerMasterUnit * 0);
                linearDim.InsertPoint(pt1, null, dimStyle, -1);
                linearDim.InsertPoint(pt2, null, dimStyle, -1);
                // The dimension line sits one master unit away from the measured points.
                linearDim.SetHeight(uorPerMasterUnit);
                DMatrix3d lnRotMatrix = DMatrix3d.Identity;
                linearDim.SetRotationMatrix(lnRotMatrix);
                linearDim.AddToModel();
            }   
        }

        private static void BsplineCurve(string unparsed)
        {
            DgnModel model = peldabex.ActiveModel;
            // Five poles alternate between y = 15 and y = 25 over x = 0 to 20 master units; order
            // 3 is passed with no weights or knots.
            CurvePrimitive complexChain = CurvePrimitive.CreateBsplineCurve(
                                                                MSBsplineCurve.CreateFromPoles(
                                                                new DPoint3d[] {
                                                                new DPoint3d(0 * UorPerMas, 15 * UorPerMas, 0 * UorPerMas),
                                                                new DPoint3d(5 * UorPerMas, 25 * UorPerMas, 0 * UorPerMas),
                                                                new DPoint3d(10 * UorPerMas, 15 * UorPerMas, 0 * UorPerMas),
                                                                new DPoint3d(15 * UorPerMas, 25 * UorPerMas, 0 * UorPerMas),
                                                                new DPoint3d(20 * UorPerMas, 15 * UorPerMas, 0 * UorPerMas) }
                                                                , null, null, 3, false, true));
            DraftingElementSchema.ToElement(model, complexChain, null).AddToModel();
        }

        private static void Cone(string unparsed)
        {
            DgnModel model = peldabex.ActiveModel;
            // Both centres sit at (2,-15), so the cone's axis is vertical and 3 master units tall.
            // The two radii are 2 and 1 master units.
            DPoint3d centerA = new DPoint3d(2 * UorPerMas, -15 * UorPerMas, 0 * UorPerMas);
            DPoint3d centerB = new DPoint3d(2 * UorPerMas, -15 * UorPerMas, 3 * UorPerMas);
            DMatrix3d rotation = DMatrix3d.Identity;
            ConeElement cone = new ConeElement(model, null, 2 * UorPerMas, 1 * UorPerMas, centerA, centerB, rotation, true);
            cone.AddToModel();
        }

        private static void Slab()
        {
            DgnModel model = peldabex.ActiveModel;
            // Unlike the other demos, these values are not multiplied by UorPerMas, so they are
            // raw units.
            DPoint3d baseOrigin = new DPoint3d(0  , 0  , 0);
            DPoint3d extenOrigin = new DPoint3d(0 , 0  , 2);
            DVector3d baseXExtent = new DVector3d(1, 0, 0);
            DVector3d yExtent = new DVector3d(0, 1, 0);
            double xExtent = 5;
            double topXextent = 6;
            double zExtent = 5;
            double topYextent = 6;
            // Arguments reach DgnBoxDetail by position, so its own parameter order decides their
            // meaning, not the local variable names. The second origin lies 2 units up Z from the
            // first, and the four sizes passed are 5, 6, 5 and 6.
            SolidPrimitive box = SolidPrimitive.CreateDgnBox(new DgnBoxDetail(baseOrigin, extenOrigin, baseXExtent, yExtent, xExtent, topXextent, zExtent, topYextent, true));
            DraftingElementSchema.ToElement(model, box, null).AddToModel();
        }
    }
}
