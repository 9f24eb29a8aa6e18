using System;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;

namespace STEPFileIO
{
    /** 
     * Class STEPFileBaseVisitor<Result>.
     * <p>
     * @param <Result> The return type of the visit operation.
     */
    [GeneratedCode("ANTLR", "4.5.4-SNAPSHOT")]
    [CLSCompliant(false)]
    public class STEPFileBaseVisitor<Result> : AbstractParseTreeVisitor<Result>, ISTEPFileVisitor<Result>
    {
        /**
         * Visit Header Name Structs
         */
        public virtual Result VisitCompileUnit([NotNull] STEPFileParser.CompileUnitContext context) { return VisitChildren(context); }

        public virtual Result VisitHeaderBlock([NotNull] STEPFileParser.HeaderBlockContext context) { return VisitChildren(context); }

        /**
         * Visit Data Section Structs
         */
        public virtual Result VisitDataBlock([NotNull] STEPFileParser.DataBlockContext context) { return VisitChildren(context); }

        public virtual Result VisitDataBlockBody([NotNull] STEPFileParser.DataBlockBodyContext context) { return VisitChildren(context); }

        public virtual Result VisitEntityAssign([NotNull] STEPFileParser.EntityAssignContext context) { return VisitChildren(context); }

        public virtual Result VisitEntityDef([NotNull] STEPFileParser.EntityDefContext context) { return VisitChildren(context); }

        /**
         * Visit Type Definitions
         */
        public virtual Result VisitCartesianPointDef([NotNull] STEPFileParser.CartesianPointDefContext context) { return VisitChildren(context); }

        public virtual Result VisitCoordinate3Def([NotNull] STEPFileParser.Coordinate3DefContext context) { return VisitChildren(context); }

        public virtual Result VisitListDef([NotNull] STEPFileParser.ListDefContext context) { return VisitChildren(context); }

        public virtual Result VisitListListDef([NotNull] STEPFileParser.ListListDefContext context) { return VisitChildren(context); }

        public virtual Result VisitListDoubleDef([NotNull] STEPFileParser.ListDoubleDefContext context) { return VisitChildren(context); }

        public virtual Result VisitListListDoubleDef([NotNull] STEPFileParser.ListListDoubleDefContext context) { return VisitChildren(context); }

        public virtual Result VisitListIntDef([NotNull] STEPFileParser.ListIntDefContext context) { return VisitChildren(context); }

        public virtual Result VisitParameterList([NotNull] STEPFileParser.ParameterListContext context) { return VisitChildren(context); }

        /**
         * Complex Entity Definitions
         */
        public virtual Result VisitCompoundEntityDef([NotNull] STEPFileParser.CompoundEntityDefContext context) { return VisitChildren(context); }

        public virtual Result VisitOrientedEdgeDef([NotNull] STEPFileParser.OrientedEdgeDefContext context) { return VisitChildren(context); }

        public virtual Result VisitEdgeCurveDef([NotNull] STEPFileParser.EdgeCurveDefContext context) { return VisitChildren(context); }

        public virtual Result VisitAxis1PlacementDef([NotNull] STEPFileParser.Axis1PlacementDefContext context) { return VisitChildren(context); }

        public virtual Result VisitAxis2Placement3dDef([NotNull] STEPFileParser.Axis2Placement3dDefContext context) { return VisitChildren(context); }

        public virtual Result VisitCircleDef([NotNull] STEPFileParser.CircleDefContext context) { return VisitChildren(context); }

        public virtual Result VisitEllipseDef([NotNull] STEPFileParser.EllipseDefContext context) { return VisitChildren(context); }

        public virtual Result VisitDirectionDef([NotNull] STEPFileParser.DirectionDefContext context) { return VisitChildren(context); }

        public virtual Result VisitVertexPointDef([NotNull] STEPFileParser.VertexPointDefContext context) { return VisitChildren(context); }

        public virtual Result VisitEdgeLoopDef([NotNull] STEPFileParser.EdgeLoopDefContext context) { return VisitChildren(context); }

        public virtual Result VisitAdvancedFaceDef([NotNull] STEPFileParser.AdvancedFaceDefContext context) { return VisitChildren(context); }

        public virtual Result VisitFaceBoundDef([NotNull] STEPFileParser.FaceBoundDefContext context) { return VisitChildren(context); }

        public virtual Result VisitFaceOuterBoundDef([NotNull] STEPFileParser.FaceOuterBoundDefContext context) { return VisitChildren(context); }

        public virtual Result VisitLineDef([NotNull] STEPFileParser.LineDefContext context) { return VisitChildren(context); }

        public virtual Result VisitVectorDef([NotNull] STEPFileParser.VectorDefContext context) { return VisitChildren(context); }

        /**
         *      Surface Type Definitions
         */
        public virtual Result VisitCylindricalSurfaceDef([NotNull] STEPFileParser.CylindricalSurfaceDefContext context) { return VisitChildren(context); }

        public virtual Result VisitToroidalSurfaceDef([NotNull] STEPFileParser.ToroidalSurfaceDefContext context) { return VisitChildren(context); }

        public virtual Result VisitConicalSurfaceDef([NotNull] STEPFileParser.ConicalSurfaceDefContext context) { return VisitChildren(context); }

        public virtual Result VisitSphericalSurfaceDef([NotNull] STEPFileParser.SphericalSurfaceDefContext context) { return VisitChildren(context); }

        public virtual Result VisitSurfaceOfLinearExtrusionDef([NotNull] STEPFileParser.SurfaceOfLinearExtrusionDefContext context) { return VisitChildren(context); }

        public virtual Result VisitSurfaceOfRevolutionDef([NotNull] STEPFileParser.SurfaceOfRevolutionDefContext context) { return VisitChildren(context); }

        public virtual Result VisitPlaneDef([NotNull] STEPFileParser.PlaneDefContext context) { return VisitChildren(context); }

        public virtual Result VisitBSplineCurveWithKnotsDef([NotNull] STEPFileParser.BSplineCurveWithKnotsDefContext context) { return VisitChildren(context); }

        public virtual Result VisitBSplineCurveWithKnotsDef2([NotNull] STEPFileParser.BSplineCurveWithKnotsDef2Context context) { return VisitChildren(context); }

        public virtual Result VisitBSplineCurveDef([NotNull] STEPFileParser.BSplineCurveDefContext context) { return VisitChildren(context); }

        public virtual Result VisitRationalBSplineCurveDef([NotNull] STEPFileParser.RationalBSplineCurveDefContext context) { return VisitChildren(context); }

        public virtual Result VisitRationalBSplineSurfaceDef([NotNull] STEPFileParser.RationalBSplineSurfaceDefContext context) { return VisitChildren(context); }

        public virtual Result VisitSurfaceDef([NotNull] STEPFileParser.SurfaceDefContext context) { return VisitChildren(context); }

        public virtual Result VisitBoundedSurfaceDef([NotNull] STEPFileParser.BoundedSurfaceDefContext context) { return VisitChildren(context); }

        public virtual Result VisitBSplineSurfaceDef([NotNull] STEPFileParser.BSplineSurfaceDefContext context) { return VisitChildren(context); }

        public virtual Result VisitBSplineSurfaceWithKnotsDef([NotNull] STEPFileParser.BSplineSurfaceWithKnotsDefContext context) { return VisitChildren(context); }

        public virtual Result VisitBSplineSurfaceWithKnotsDef2([NotNull] STEPFileParser.BSplineSurfaceWithKnotsDef2Context context) { return VisitChildren(context); }

        public virtual Result VisitShapeRepresentationDef([NotNull] STEPFileParser.ShapeRepresentationDefContext context) { return VisitChildren(context); }

        public virtual Result VisitGeometricallyBoundedShapeRepresentationDef([NotNull] STEPFileParser.GeometricallyBoundedShapeRepresentationDefContext context) { return VisitChildren(context); }

        public virtual Result VisitAdvancedBrepShapeRepresentationDef([NotNull] STEPFileParser.AdvancedBrepShapeRepresentationDefContext context) { return VisitChildren(context); }

        public virtual Result VisitManifoldSurfaceShapeRepresentationDef([NotNull] STEPFileParser.ManifoldSurfaceShapeRepresentationDefContext context) { return VisitChildren(context); }

        public virtual Result VisitShapeRepresentationRelationshipDef([NotNull] STEPFileParser.ShapeRepresentationRelationshipDefContext context) { return VisitChildren(context); }

        public virtual Result VisitShapeRepresentationRelationshipDef2([NotNull] STEPFileParser.ShapeRepresentationRelationshipDef2Context context) { return VisitChildren(context); }

        public virtual Result VisitRepresentationRelationshipDef([NotNull] STEPFileParser.RepresentationRelationshipDefContext context) { return VisitChildren(context); }

        public virtual Result VisitRepresentationRelationshipWithTransformationDef([NotNull] STEPFileParser.RepresentationRelationshipWithTransformationDefContext context) { return VisitChildren(context); }

        public virtual Result VisitGeometricSetDef([NotNull] STEPFileParser.GeometricSetDefContext context) { return VisitChildren(context); }

        public virtual Result VisitGeometricCurveSetDef([NotNull] STEPFileParser.GeometricCurveSetDefContext context) { return VisitChildren(context); }

        public virtual Result VisitClosedShellDef([NotNull] STEPFileParser.ClosedShellDefContext context) { return VisitChildren(context); }

        public virtual Result VisitOpenShellDef([NotNull] STEPFileParser.OpenShellDefContext context) { return VisitChildren(context); }

        public virtual Result VisitManifoldSolidBrepDef([NotNull] STEPFileParser.ManifoldSolidBrepDefContext context) { return VisitChildren(context); }

        public virtual Result VisitShellBasedSurfaceModelDef([NotNull] STEPFileParser.ShellBasedSurfaceModelDefContext context) { return VisitChildren(context); }

        public virtual Result VisitShapeDefinitionRepresentationDef([NotNull] STEPFileParser.ShapeDefinitionRepresentationDefContext context) { return VisitChildren(context); }

        public virtual Result VisitPresentationLayerAssignmentDef([NotNull] STEPFileParser.PresentationLayerAssignmentDefContext context) { return VisitChildren(context); }

        public virtual Result VisitRepresentationContextDef([NotNull] STEPFileParser.RepresentationContextDefContext context) { return VisitChildren(context); }

        public virtual Result VisitGeometricRepresentationContextDef([NotNull] STEPFileParser.GeometricRepresentationContextDefContext context) { return VisitChildren(context); }

        public virtual Result VisitGlobalUnitAssignedContextDef([NotNull] STEPFileParser.GlobalUnitAssignedContextDefContext context) { return VisitChildren(context); }

        public virtual Result VisitGlobalUncertaintyAssignedContextDef([NotNull] STEPFileParser.GlobalUncertaintyAssignedContextDefContext context) { return VisitChildren(context); }

        public virtual Result VisitBoundedCurveDef([NotNull] STEPFileParser.BoundedCurveDefContext context) { return VisitChildren(context); }

        public virtual Result VisitCurveDef([NotNull] STEPFileParser.CurveDefContext context) { return VisitChildren(context); }

        public virtual Result VisitParameterValueDef([NotNull] STEPFileParser.ParameterValueDefContext context) { return VisitChildren(context); }

        public virtual Result VisitTrimmingSelectDef([NotNull] STEPFileParser.TrimmingSelectDefContext context) { return VisitChildren(context); }

        public virtual Result VisitTrimmingSelectSetDef([NotNull] STEPFileParser.TrimmingSelectSetDefContext context) { return VisitChildren(context); }

        public virtual Result VisitTrimmedCurveDef([NotNull] STEPFileParser.TrimmedCurveDefContext context) { return VisitChildren(context); }

        public virtual Result VisitGeometricRepresentationItemDef([NotNull] STEPFileParser.GeometricRepresentationItemDefContext context) { return VisitChildren(context); }

        public virtual Result VisitRepresentationItemDef([NotNull] STEPFileParser.RepresentationItemDefContext context) { return VisitChildren(context); }

        public virtual Result VisitItemDefinedTransformationDef([NotNull] STEPFileParser.ItemDefinedTransformationDefContext context) { return VisitChildren(context); }

        public virtual Result VisitProductContextDef([NotNull] STEPFileParser.ProductContextDefContext context) { return VisitChildren(context); }

        public virtual Result VisitProductDef([NotNull] STEPFileParser.ProductDefContext context) { return VisitChildren(context); }

        public virtual Result VisitProductDefinitionContextDef([NotNull] STEPFileParser.ProductDefinitionContextDefContext context) { return VisitChildren(context); }

        public virtual Result VisitProductDefinitionFormationWithSpecifiedSourceDef([NotNull] STEPFileParser.ProductDefinitionFormationWithSpecifiedSourceDefContext context) { return VisitChildren(context); }

        public virtual Result VisitProductDefinitionFormationDef([NotNull] STEPFileParser.ProductDefinitionFormationDefContext context) { return VisitChildren(context); }

        public virtual Result VisitProductDefinitionDef([NotNull] STEPFileParser.ProductDefinitionDefContext context) { return VisitChildren(context); }

        public virtual Result VisitPropertyDefinitionDef([NotNull] STEPFileParser.PropertyDefinitionDefContext context) { return VisitChildren(context); }

        public virtual Result VisitProductDefinitionShapeDef([NotNull] STEPFileParser.ProductDefinitionShapeDefContext context) { return VisitChildren(context); }

        public virtual Result VisitNextAssemblyUsageOccurrenceDef([NotNull] STEPFileParser.NextAssemblyUsageOccurrenceDefContext context) { return VisitChildren(context); }

        public virtual Result VisitContextDependentShapeRepresentationDef([NotNull] STEPFileParser.ContextDependentShapeRepresentationDefContext context) { return VisitChildren(context); }

        public virtual Result VisitShapeAspectDef([NotNull] STEPFileParser.ShapeAspectDefContext context) { return VisitChildren(context); }

        public virtual Result VisitPlaneAngleMeasureDef([NotNull] STEPFileParser.PlaneAngleMeasureDefContext context) { return VisitChildren(context); }

        public virtual Result VisitPlaneAngleMeasureWithUnitDef([NotNull] STEPFileParser.PlaneAngleMeasureWithUnitDefContext context) { return VisitChildren(context); }

        public virtual Result VisitLengthMeasureDef([NotNull] STEPFileParser.LengthMeasureDefContext context) { return VisitChildren(context); }

        public virtual Result VisitLengthMeasureWithUnitDef([NotNull] STEPFileParser.LengthMeasureWithUnitDefContext context) { return VisitChildren(context); }

        public virtual Result VisitConversionBasedUnitDef([NotNull] STEPFileParser.ConversionBasedUnitDefContext context) { return VisitChildren(context); }

        public virtual Result VisitSIUnitDef([NotNull] STEPFileParser.SIUnitDefContext context) { return VisitChildren(context); }

        public virtual Result VisitNamedUnitDef([NotNull] STEPFileParser.NamedUnitDefContext context) { return VisitChildren(context); }

        public virtual Result VisitLengthUnitDef([NotNull] STEPFileParser.LengthUnitDefContext context) { return VisitChildren(context); }

        public virtual Result VisitPlaneAngleUnitDef([NotNull] STEPFileParser.PlaneAngleUnitDefContext context) { return VisitChildren(context); }

        public virtual Result VisitSolidAngleUnitDef([NotNull] STEPFileParser.SolidAngleUnitDefContext context) { return VisitChildren(context); }

        public virtual Result VisitOptionalConstantDef([NotNull] STEPFileParser.OptionalConstantDefContext context) { return VisitChildren(context); }

        public virtual Result VisitColourRGBDef([NotNull] STEPFileParser.ColourRGBDefContext context) { return VisitChildren(context); }

        public virtual Result VisitFillAreaStyleColourDef([NotNull] STEPFileParser.FillAreaStyleColourDefContext context) { return VisitChildren(context); }

        public virtual Result VisitFillAreaStyleDef([NotNull] STEPFileParser.FillAreaStyleDefContext context) { return VisitChildren(context); }

        public virtual Result VisitSurfaceStyleFillAreaDef([NotNull] STEPFileParser.SurfaceStyleFillAreaDefContext context) { return VisitChildren(context); }

        public virtual Result VisitSurfaceSideStyleDef([NotNull] STEPFileParser.SurfaceSideStyleDefContext context) { return VisitChildren(context); }

        public virtual Result VisitSurfaceStyleUsageDef([NotNull] STEPFileParser.SurfaceStyleUsageDefContext context) { return VisitChildren(context); }

        public virtual Result VisitPresentationStyleAssignmentDef([NotNull] STEPFileParser.PresentationStyleAssignmentDefContext context) { return VisitChildren(context); }

        public virtual Result VisitStyledItemDef([NotNull] STEPFileParser.StyledItemDefContext context) { return VisitChildren(context); }

        public virtual Result VisitEntRef([NotNull] STEPFileParser.EntRefContext context) { return VisitChildren(context); }

        public virtual Result VisitNameDef([NotNull] STEPFileParser.NameDefContext context) { return VisitChildren(context); }

        public virtual Result VisitParameter([NotNull] STEPFileParser.ParameterContext context) { return VisitChildren(context); }
    }
}
