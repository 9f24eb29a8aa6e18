using System;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;

using IToken = Antlr4.Runtime.IToken;

  using ISyntaxTree = Antlr4.Runtime.Tree.ISyntaxTree;
  using ParserRuleContext = Antlr4.Runtime.ParserRuleContext;
  using IRuleNode = Antlr4.Runtime.Tree.IRuleNode;
  using ITerminalNode = Antlr4.Runtime.Tree.ITerminalNode;
  using IErrorNode = Antlr4.Runtime.Tree.IErrorNode;
namespace STEPFileIO {
[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.5.4-SNAPSHOT")]
[System.CLSCompliant(false)]
public interface ISTEPFileVisitor<Result> : IParseTreeVisitor<Result> {
	Result VisitCompileUnit([NotNull] STEPFileParser.CompileUnitContext context);

	Result VisitHeaderBlock([NotNull] STEPFileParser.HeaderBlockContext context);

	Result VisitDataBlock([NotNull] STEPFileParser.DataBlockContext context);

	Result VisitDataBlockBody([NotNull] STEPFileParser.DataBlockBodyContext context);

	Result VisitEntityAssign([NotNull] STEPFileParser.EntityAssignContext context);

	Result VisitEntityDef([NotNull] STEPFileParser.EntityDefContext context);

	Result VisitCartesianPointDef([NotNull] STEPFileParser.CartesianPointDefContext context);

	Result VisitCoordinate3Def([NotNull] STEPFileParser.Coordinate3DefContext context);

	Result VisitListDef([NotNull] STEPFileParser.ListDefContext context);

	Result VisitListListDef([NotNull] STEPFileParser.ListListDefContext context);

	Result VisitListDoubleDef([NotNull] STEPFileParser.ListDoubleDefContext context);

	Result VisitListListDoubleDef([NotNull] STEPFileParser.ListListDoubleDefContext context);

	Result VisitListIntDef([NotNull] STEPFileParser.ListIntDefContext context);

	Result VisitParameterList([NotNull] STEPFileParser.ParameterListContext context);

	Result VisitCompoundEntityDef([NotNull] STEPFileParser.CompoundEntityDefContext context);

	Result VisitOrientedEdgeDef([NotNull] STEPFileParser.OrientedEdgeDefContext context);

	Result VisitEdgeCurveDef([NotNull] STEPFileParser.EdgeCurveDefContext context);

	Result VisitAxis1PlacementDef([NotNull] STEPFileParser.Axis1PlacementDefContext context);

	Result VisitAxis2Placement3dDef([NotNull] STEPFileParser.Axis2Placement3dDefContext context);

	Result VisitCircleDef([NotNull] STEPFileParser.CircleDefContext context);

	Result VisitEllipseDef([NotNull] STEPFileParser.EllipseDefContext context);

	Result VisitDirectionDef([NotNull] STEPFileParser.DirectionDefContext context);

	Result VisitVertexPointDef([NotNull] STEPFileParser.VertexPointDefContext context);

	Result VisitEdgeLoopDef([NotNull] STEPFileParser.EdgeLoopDefContext context);

	Result VisitAdvancedFaceDef([NotNull] STEPFileParser.AdvancedFaceDefContext context);

	Result VisitFaceBoundDef([NotNull] STEPFileParser.FaceBoundDefContext context);

	Result VisitFaceOuterBoundDef([NotNull] STEPFileParser.FaceOuterBoundDefContext context);

	Result VisitLineDef([NotNull] STEPFileParser.LineDefContext context);

	Result VisitVectorDef([NotNull] STEPFileParser.VectorDefContext context);

	Result VisitCylindricalSurfaceDef([NotNull] STEPFileParser.CylindricalSurfaceDefContext context);

	Result VisitToroidalSurfaceDef([NotNull] STEPFileParser.ToroidalSurfaceDefContext context);

	Result VisitConicalSurfaceDef([NotNull] STEPFileParser.ConicalSurfaceDefContext context);

	Result VisitSphericalSurfaceDef([NotNull] STEPFileParser.SphericalSurfaceDefContext context);

	Result VisitSurfaceOfLinearExtrusionDef([NotNull] STEPFileParser.SurfaceOfLinearExtrusionDefContext context);

	Result VisitSurfaceOfRevolutionDef([NotNull] STEPFileParser.SurfaceOfRevolutionDefContext context);

	Result VisitPlaneDef([NotNull] STEPFileParser.PlaneDefContext context);

	Result VisitBSplineCurveWithKnotsDef([NotNull] STEPFileParser.BSplineCurveWithKnotsDefContext context);

	Result VisitBSplineCurveWithKnotsDef2([NotNull] STEPFileParser.BSplineCurveWithKnotsDef2Context context);

	Result VisitBSplineCurveDef([NotNull] STEPFileParser.BSplineCurveDefContext context);

	Result VisitRationalBSplineCurveDef([NotNull] STEPFileParser.RationalBSplineCurveDefContext context);

	Result VisitRationalBSplineSurfaceDef([NotNull] STEPFileParser.RationalBSplineSurfaceDefContext context);

	Result VisitSurfaceDef([NotNull] STEPFileParser.SurfaceDefContext context);

	Result VisitBoundedSurfaceDef([NotNull] STEPFileParser.BoundedSurfaceDefContext context);

	Result VisitBSplineSurfaceDef([NotNull] STEPFileParser.BSplineSurfaceDefContext context);

	Result VisitBSplineSurfaceWithKnotsDef([NotNull] STEPFileParser.BSplineSurfaceWithKnotsDefContext context);

	Result VisitBSplineSurfaceWithKnotsDef2([NotNull] STEPFileParser.BSplineSurfaceWithKnotsDef2Context context);

	Result VisitShapeRepresentationDef([NotNull] STEPFileParser.ShapeRepresentationDefContext context);

	Result VisitGeometricallyBoundedShapeRepresentationDef([NotNull] STEPFileParser.GeometricallyBoundedShapeRepresentationDefContext context);

	Result VisitAdvancedBrepShapeRepresentationDef([NotNull] STEPFileParser.AdvancedBrepShapeRepresentationDefContext context);

	Result VisitManifoldSurfaceShapeRepresentationDef([NotNull] STEPFileParser.ManifoldSurfaceShapeRepresentationDefContext context);

	Result VisitShapeRepresentationRelationshipDef([NotNull] STEPFileParser.ShapeRepresentationRelationshipDefContext context);

	Result VisitShapeRepresentationRelationshipDef2([NotNull] STEPFileParser.ShapeRepresentationRelationshipDef2Context context);

	Result VisitRepresentationRelationshipDef([NotNull] STEPFileParser.RepresentationRelationshipDefContext context);

	Result VisitRepresentationRelationshipWithTransformationDef([NotNull] STEPFileParser.RepresentationRelationshipWithTransformationDefContext context);

	Result VisitGeometricSetDef([NotNull] STEPFileParser.GeometricSetDefContext context);

	Result VisitGeometricCurveSetDef([NotNull] STEPFileParser.GeometricCurveSetDefContext context);

	Result VisitClosedShellDef([NotNull] STEPFileParser.ClosedShellDefContext context);

	Result VisitOpenShellDef([NotNull] STEPFileParser.OpenShellDefContext context);

	Result VisitManifoldSolidBrepDef([NotNull] STEPFileParser.ManifoldSolidBrepDefContext context);

	Result VisitShellBasedSurfaceModelDef([NotNull] STEPFileParser.ShellBasedSurfaceModelDefContext context);

	Result VisitShapeDefinitionRepresentationDef([NotNull] STEPFileParser.ShapeDefinitionRepresentationDefContext context);

	Result VisitPresentationLayerAssignmentDef([NotNull] STEPFileParser.PresentationLayerAssignmentDefContext context);

	Result VisitRepresentationContextDef([NotNull] STEPFileParser.RepresentationContextDefContext context);

	Result VisitGeometricRepresentationContextDef([NotNull] STEPFileParser.GeometricRepresentationContextDefContext context);

	Result VisitGlobalUnitAssignedContextDef([NotNull] STEPFileParser.GlobalUnitAssignedContextDefContext context);

	Result VisitGlobalUncertaintyAssignedContextDef([NotNull] STEPFileParser.GlobalUncertaintyAssignedContextDefContext context);

	Result VisitBoundedCurveDef([NotNull] STEPFileParser.BoundedCurveDefContext context);

	Result VisitCurveDef([NotNull] STEPFileParser.CurveDefContext context);

	Result VisitParameterValueDef([NotNull] STEPFileParser.ParameterValueDefContext context);

	Result VisitTrimmingSelectDef([NotNull] STEPFileParser.TrimmingSelectDefContext context);

	Result VisitTrimmingSelectSetDef([NotNull] STEPFileParser.TrimmingSelectSetDefContext context);

	Result VisitTrimmedCurveDef([NotNull] STEPFileParser.TrimmedCurveDefContext context);

	Result VisitGeometricRepresentationItemDef([NotNull] STEPFileParser.GeometricRepresentationItemDefContext context);

	Result VisitRepresentationItemDef([NotNull] STEPFileParser.RepresentationItemDefContext context);

	Result VisitItemDefinedTransformationDef([NotNull] STEPFileParser.ItemDefinedTransformationDefContext context);

	Result VisitProductContextDef([NotNull] STEPFileParser.ProductContextDefContext context);

	Result VisitProductDef([NotNull] STEPFileParser.ProductDefContext context);

	Result VisitProductDefinitionContextDef([NotNull] STEPFileParser.ProductDefinitionContextDefContext context);

	Result VisitProductDefinitionFormationWithSpecifiedSourceDef([NotNull] STEPFileParser.ProductDefinitionFormationWithSpecifiedSourceDefContext context);

	Result VisitProductDefinitionFormationDef([NotNull] STEPFileParser.ProductDefinitionFormationDefContext context);

	Result VisitProductDefinitionDef([NotNull] STEPFileParser.ProductDefinitionDefContext context);

	Result VisitPropertyDefinitionDef([NotNull] STEPFileParser.PropertyDefinitionDefContext context);

	Result VisitProductDefinitionShapeDef([NotNull] STEPFileParser.ProductDefinitionShapeDefContext context);

	Result VisitNextAssemblyUsageOccurrenceDef([NotNull] STEPFileParser.NextAssemblyUsageOccurrenceDefContext context);

	Result VisitContextDependentShapeRepresentationDef([NotNull] STEPFileParser.ContextDependentShapeRepresentationDefContext context);

	Result VisitShapeAspectDef([NotNull] STEPFileParser.ShapeAspectDefContext context);

	Result VisitPlaneAngleMeasureDef([NotNull] STEPFileParser.PlaneAngleMeasureDefContext context);

	Result VisitPlaneAngleMeasureWithUnitDef([NotNull] STEPFileParser.PlaneAngleMeasureWithUnitDefContext context);

	Result VisitLengthMeasureDef([NotNull] STEPFileParser.LengthMeasureDefContext context);

	Result VisitLengthMeasureWithUnitDef([NotNull] STEPFileParser.LengthMeasureWithUnitDefContext context);

	Result VisitConversionBasedUnitDef([NotNull] STEPFileParser.ConversionBasedUnitDefContext context);

	Result VisitSIUnitDef([NotNull] STEPFileParser.SIUnitDefContext context);

	Result VisitNamedUnitDef([NotNull] STEPFileParser.NamedUnitDefContext context);

	Result VisitLengthUnitDef([NotNull] STEPFileParser.LengthUnitDefContext context);

	Result VisitPlaneAngleUnitDef([NotNull] STEPFileParser.PlaneAngleUnitDefContext context);

	Result VisitSolidAngleUnitDef([NotNull] STEPFileParser.SolidAngleUnitDefContext context);

	Result VisitOptionalConstantDef([NotNull] STEPFileParser.OptionalConstantDefContext context);

	Result VisitColourRGBDef([NotNull] STEPFileParser.ColourRGBDefContext context);

	Result VisitFillAreaStyleColourDef([NotNull] STEPFileParser.FillAreaStyleColourDefContext context);

	Result VisitFillAreaStyleDef([NotNull] STEPFileParser.FillAreaStyleDefContext context);

	Result VisitSurfaceStyleFillAreaDef([NotNull] STEPFileParser.SurfaceStyleFillAreaDefContext context);

	Result VisitSurfaceSideStyleDef([NotNull] STEPFileParser.SurfaceSideStyleDefContext context);

	Result VisitSurfaceStyleUsageDef([NotNull] STEPFileParser.SurfaceStyleUsageDefContext context);

	Result VisitPresentationStyleAssignmentDef([NotNull] STEPFileParser.PresentationStyleAssignmentDefContext context);

	Result VisitStyledItemDef([NotNull] STEPFileParser.StyledItemDefContext context);

	Result VisitEntRef([NotNull] STEPFileParser.EntRefContext context);

	Result VisitNameDef([NotNull] STEPFileParser.NameDefContext context);

	Result VisitParameter([NotNull] STEPFileParser.ParameterContext context);
}
} // namespace STEPFileIO
