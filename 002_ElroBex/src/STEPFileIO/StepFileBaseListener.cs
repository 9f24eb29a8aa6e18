using System;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;

namespace STEPFileIO
{
	[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.5.4-SNAPSHOT")]
	[CLSCompliant(false)]
	public class STEPFileBaseListener : ISTEPFileListener {
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterCompileUnit([NotNull] STEPFileParser.CompileUnitContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitCompileUnit([NotNull] STEPFileParser.CompileUnitContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterHeaderBlock([NotNull] STEPFileParser.HeaderBlockContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitHeaderBlock([NotNull] STEPFileParser.HeaderBlockContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterDataBlock([NotNull] STEPFileParser.DataBlockContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitDataBlock([NotNull] STEPFileParser.DataBlockContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterDataBlockBody([NotNull] STEPFileParser.DataBlockBodyContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitDataBlockBody([NotNull] STEPFileParser.DataBlockBodyContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterEntityAssign([NotNull] STEPFileParser.EntityAssignContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitEntityAssign([NotNull] STEPFileParser.EntityAssignContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterEntityDef([NotNull] STEPFileParser.EntityDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitEntityDef([NotNull] STEPFileParser.EntityDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterCartesianPointDef([NotNull] STEPFileParser.CartesianPointDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitCartesianPointDef([NotNull] STEPFileParser.CartesianPointDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterCoordinate3Def([NotNull] STEPFileParser.Coordinate3DefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitCoordinate3Def([NotNull] STEPFileParser.Coordinate3DefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterListDef([NotNull] STEPFileParser.ListDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitListDef([NotNull] STEPFileParser.ListDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterListListDef([NotNull] STEPFileParser.ListListDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitListListDef([NotNull] STEPFileParser.ListListDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterListDoubleDef([NotNull] STEPFileParser.ListDoubleDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitListDoubleDef([NotNull] STEPFileParser.ListDoubleDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterListListDoubleDef([NotNull] STEPFileParser.ListListDoubleDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitListListDoubleDef([NotNull] STEPFileParser.ListListDoubleDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterListIntDef([NotNull] STEPFileParser.ListIntDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitListIntDef([NotNull] STEPFileParser.ListIntDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterParameterList([NotNull] STEPFileParser.ParameterListContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitParameterList([NotNull] STEPFileParser.ParameterListContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterCompoundEntityDef([NotNull] STEPFileParser.CompoundEntityDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitCompoundEntityDef([NotNull] STEPFileParser.CompoundEntityDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterOrientedEdgeDef([NotNull] STEPFileParser.OrientedEdgeDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitOrientedEdgeDef([NotNull] STEPFileParser.OrientedEdgeDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterEdgeCurveDef([NotNull] STEPFileParser.EdgeCurveDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitEdgeCurveDef([NotNull] STEPFileParser.EdgeCurveDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterAxis1PlacementDef([NotNull] STEPFileParser.Axis1PlacementDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitAxis1PlacementDef([NotNull] STEPFileParser.Axis1PlacementDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterAxis2Placement3dDef([NotNull] STEPFileParser.Axis2Placement3dDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitAxis2Placement3dDef([NotNull] STEPFileParser.Axis2Placement3dDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterCircleDef([NotNull] STEPFileParser.CircleDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitCircleDef([NotNull] STEPFileParser.CircleDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterEllipseDef([NotNull] STEPFileParser.EllipseDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitEllipseDef([NotNull] STEPFileParser.EllipseDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterDirectionDef([NotNull] STEPFileParser.DirectionDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitDirectionDef([NotNull] STEPFileParser.DirectionDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterVertexPointDef([NotNull] STEPFileParser.VertexPointDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitVertexPointDef([NotNull] STEPFileParser.VertexPointDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterEdgeLoopDef([NotNull] STEPFileParser.EdgeLoopDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitEdgeLoopDef([NotNull] STEPFileParser.EdgeLoopDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterAdvancedFaceDef([NotNull] STEPFileParser.AdvancedFaceDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitAdvancedFaceDef([NotNull] STEPFileParser.AdvancedFaceDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterFaceBoundDef([NotNull] STEPFileParser.FaceBoundDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitFaceBoundDef([NotNull] STEPFileParser.FaceBoundDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterFaceOuterBoundDef([NotNull] STEPFileParser.FaceOuterBoundDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitFaceOuterBoundDef([NotNull] STEPFileParser.FaceOuterBoundDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterLineDef([NotNull] STEPFileParser.LineDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitLineDef([NotNull] STEPFileParser.LineDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterVectorDef([NotNull] STEPFileParser.VectorDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitVectorDef([NotNull] STEPFileParser.VectorDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterCylindricalSurfaceDef([NotNull] STEPFileParser.CylindricalSurfaceDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitCylindricalSurfaceDef([NotNull] STEPFileParser.CylindricalSurfaceDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterToroidalSurfaceDef([NotNull] STEPFileParser.ToroidalSurfaceDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitToroidalSurfaceDef([NotNull] STEPFileParser.ToroidalSurfaceDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterConicalSurfaceDef([NotNull] STEPFileParser.ConicalSurfaceDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitConicalSurfaceDef([NotNull] STEPFileParser.ConicalSurfaceDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterSphericalSurfaceDef([NotNull] STEPFileParser.SphericalSurfaceDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitSphericalSurfaceDef([NotNull] STEPFileParser.SphericalSurfaceDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterSurfaceOfLinearExtrusionDef([NotNull] STEPFileParser.SurfaceOfLinearExtrusionDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitSurfaceOfLinearExtrusionDef([NotNull] STEPFileParser.SurfaceOfLinearExtrusionDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterSurfaceOfRevolutionDef([NotNull] STEPFileParser.SurfaceOfRevolutionDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitSurfaceOfRevolutionDef([NotNull] STEPFileParser.SurfaceOfRevolutionDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterPlaneDef([NotNull] STEPFileParser.PlaneDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitPlaneDef([NotNull] STEPFileParser.PlaneDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterBSplineCurveWithKnotsDef([NotNull] STEPFileParser.BSplineCurveWithKnotsDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitBSplineCurveWithKnotsDef([NotNull] STEPFileParser.BSplineCurveWithKnotsDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterBSplineCurveWithKnotsDef2([NotNull] STEPFileParser.BSplineCurveWithKnotsDef2Context context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitBSplineCurveWithKnotsDef2([NotNull] STEPFileParser.BSplineCurveWithKnotsDef2Context context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterBSplineCurveDef([NotNull] STEPFileParser.BSplineCurveDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitBSplineCurveDef([NotNull] STEPFileParser.BSplineCurveDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterRationalBSplineCurveDef([NotNull] STEPFileParser.RationalBSplineCurveDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitRationalBSplineCurveDef([NotNull] STEPFileParser.RationalBSplineCurveDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterRationalBSplineSurfaceDef([NotNull] STEPFileParser.RationalBSplineSurfaceDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitRationalBSplineSurfaceDef([NotNull] STEPFileParser.RationalBSplineSurfaceDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterSurfaceDef([NotNull] STEPFileParser.SurfaceDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitSurfaceDef([NotNull] STEPFileParser.SurfaceDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterBoundedSurfaceDef([NotNull] STEPFileParser.BoundedSurfaceDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitBoundedSurfaceDef([NotNull] STEPFileParser.BoundedSurfaceDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterBSplineSurfaceDef([NotNull] STEPFileParser.BSplineSurfaceDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitBSplineSurfaceDef([NotNull] STEPFileParser.BSplineSurfaceDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterBSplineSurfaceWithKnotsDef([NotNull] STEPFileParser.BSplineSurfaceWithKnotsDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitBSplineSurfaceWithKnotsDef([NotNull] STEPFileParser.BSplineSurfaceWithKnotsDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterBSplineSurfaceWithKnotsDef2([NotNull] STEPFileParser.BSplineSurfaceWithKnotsDef2Context context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitBSplineSurfaceWithKnotsDef2([NotNull] STEPFileParser.BSplineSurfaceWithKnotsDef2Context context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterShapeRepresentationDef([NotNull] STEPFileParser.ShapeRepresentationDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitShapeRepresentationDef([NotNull] STEPFileParser.ShapeRepresentationDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterGeometricallyBoundedShapeRepresentationDef([NotNull] STEPFileParser.GeometricallyBoundedShapeRepresentationDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitGeometricallyBoundedShapeRepresentationDef([NotNull] STEPFileParser.GeometricallyBoundedShapeRepresentationDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterAdvancedBrepShapeRepresentationDef([NotNull] STEPFileParser.AdvancedBrepShapeRepresentationDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitAdvancedBrepShapeRepresentationDef([NotNull] STEPFileParser.AdvancedBrepShapeRepresentationDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterManifoldSurfaceShapeRepresentationDef([NotNull] STEPFileParser.ManifoldSurfaceShapeRepresentationDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitManifoldSurfaceShapeRepresentationDef([NotNull] STEPFileParser.ManifoldSurfaceShapeRepresentationDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterShapeRepresentationRelationshipDef([NotNull] STEPFileParser.ShapeRepresentationRelationshipDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitShapeRepresentationRelationshipDef([NotNull] STEPFileParser.ShapeRepresentationRelationshipDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterShapeRepresentationRelationshipDef2([NotNull] STEPFileParser.ShapeRepresentationRelationshipDef2Context context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitShapeRepresentationRelationshipDef2([NotNull] STEPFileParser.ShapeRepresentationRelationshipDef2Context context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterRepresentationRelationshipDef([NotNull] STEPFileParser.RepresentationRelationshipDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitRepresentationRelationshipDef([NotNull] STEPFileParser.RepresentationRelationshipDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterRepresentationRelationshipWithTransformationDef([NotNull] STEPFileParser.RepresentationRelationshipWithTransformationDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitRepresentationRelationshipWithTransformationDef([NotNull] STEPFileParser.RepresentationRelationshipWithTransformationDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterGeometricSetDef([NotNull] STEPFileParser.GeometricSetDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitGeometricSetDef([NotNull] STEPFileParser.GeometricSetDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterGeometricCurveSetDef([NotNull] STEPFileParser.GeometricCurveSetDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitGeometricCurveSetDef([NotNull] STEPFileParser.GeometricCurveSetDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterClosedShellDef([NotNull] STEPFileParser.ClosedShellDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitClosedShellDef([NotNull] STEPFileParser.ClosedShellDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterOpenShellDef([NotNull] STEPFileParser.OpenShellDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitOpenShellDef([NotNull] STEPFileParser.OpenShellDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterManifoldSolidBrepDef([NotNull] STEPFileParser.ManifoldSolidBrepDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitManifoldSolidBrepDef([NotNull] STEPFileParser.ManifoldSolidBrepDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterShellBasedSurfaceModelDef([NotNull] STEPFileParser.ShellBasedSurfaceModelDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitShellBasedSurfaceModelDef([NotNull] STEPFileParser.ShellBasedSurfaceModelDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterShapeDefinitionRepresentationDef([NotNull] STEPFileParser.ShapeDefinitionRepresentationDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitShapeDefinitionRepresentationDef([NotNull] STEPFileParser.ShapeDefinitionRepresentationDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterPresentationLayerAssignmentDef([NotNull] STEPFileParser.PresentationLayerAssignmentDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitPresentationLayerAssignmentDef([NotNull] STEPFileParser.PresentationLayerAssignmentDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterRepresentationContextDef([NotNull] STEPFileParser.RepresentationContextDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitRepresentationContextDef([NotNull] STEPFileParser.RepresentationContextDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterGeometricRepresentationContextDef([NotNull] STEPFileParser.GeometricRepresentationContextDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitGeometricRepresentationContextDef([NotNull] STEPFileParser.GeometricRepresentationContextDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterGlobalUnitAssignedContextDef([NotNull] STEPFileParser.GlobalUnitAssignedContextDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitGlobalUnitAssignedContextDef([NotNull] STEPFileParser.GlobalUnitAssignedContextDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterGlobalUncertaintyAssignedContextDef([NotNull] STEPFileParser.GlobalUncertaintyAssignedContextDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitGlobalUncertaintyAssignedContextDef([NotNull] STEPFileParser.GlobalUncertaintyAssignedContextDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterBoundedCurveDef([NotNull] STEPFileParser.BoundedCurveDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitBoundedCurveDef([NotNull] STEPFileParser.BoundedCurveDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterCurveDef([NotNull] STEPFileParser.CurveDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitCurveDef([NotNull] STEPFileParser.CurveDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterParameterValueDef([NotNull] STEPFileParser.ParameterValueDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitParameterValueDef([NotNull] STEPFileParser.ParameterValueDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterTrimmingSelectDef([NotNull] STEPFileParser.TrimmingSelectDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitTrimmingSelectDef([NotNull] STEPFileParser.TrimmingSelectDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterTrimmingSelectSetDef([NotNull] STEPFileParser.TrimmingSelectSetDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitTrimmingSelectSetDef([NotNull] STEPFileParser.TrimmingSelectSetDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterTrimmedCurveDef([NotNull] STEPFileParser.TrimmedCurveDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitTrimmedCurveDef([NotNull] STEPFileParser.TrimmedCurveDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterGeometricRepresentationItemDef([NotNull] STEPFileParser.GeometricRepresentationItemDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitGeometricRepresentationItemDef([NotNull] STEPFileParser.GeometricRepresentationItemDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterRepresentationItemDef([NotNull] STEPFileParser.RepresentationItemDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitRepresentationItemDef([NotNull] STEPFileParser.RepresentationItemDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterItemDefinedTransformationDef([NotNull] STEPFileParser.ItemDefinedTransformationDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitItemDefinedTransformationDef([NotNull] STEPFileParser.ItemDefinedTransformationDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterProductContextDef([NotNull] STEPFileParser.ProductContextDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitProductContextDef([NotNull] STEPFileParser.ProductContextDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterProductDef([NotNull] STEPFileParser.ProductDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitProductDef([NotNull] STEPFileParser.ProductDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterProductDefinitionContextDef([NotNull] STEPFileParser.ProductDefinitionContextDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitProductDefinitionContextDef([NotNull] STEPFileParser.ProductDefinitionContextDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterProductDefinitionFormationWithSpecifiedSourceDef([NotNull] STEPFileParser.ProductDefinitionFormationWithSpecifiedSourceDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitProductDefinitionFormationWithSpecifiedSourceDef([NotNull] STEPFileParser.ProductDefinitionFormationWithSpecifiedSourceDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterProductDefinitionFormationDef([NotNull] STEPFileParser.ProductDefinitionFormationDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitProductDefinitionFormationDef([NotNull] STEPFileParser.ProductDefinitionFormationDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterProductDefinitionDef([NotNull] STEPFileParser.ProductDefinitionDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitProductDefinitionDef([NotNull] STEPFileParser.ProductDefinitionDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterPropertyDefinitionDef([NotNull] STEPFileParser.PropertyDefinitionDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitPropertyDefinitionDef([NotNull] STEPFileParser.PropertyDefinitionDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterProductDefinitionShapeDef([NotNull] STEPFileParser.ProductDefinitionShapeDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitProductDefinitionShapeDef([NotNull] STEPFileParser.ProductDefinitionShapeDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterNextAssemblyUsageOccurrenceDef([NotNull] STEPFileParser.NextAssemblyUsageOccurrenceDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitNextAssemblyUsageOccurrenceDef([NotNull] STEPFileParser.NextAssemblyUsageOccurrenceDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterContextDependentShapeRepresentationDef([NotNull] STEPFileParser.ContextDependentShapeRepresentationDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitContextDependentShapeRepresentationDef([NotNull] STEPFileParser.ContextDependentShapeRepresentationDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterShapeAspectDef([NotNull] STEPFileParser.ShapeAspectDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitShapeAspectDef([NotNull] STEPFileParser.ShapeAspectDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterPlaneAngleMeasureDef([NotNull] STEPFileParser.PlaneAngleMeasureDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitPlaneAngleMeasureDef([NotNull] STEPFileParser.PlaneAngleMeasureDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterPlaneAngleMeasureWithUnitDef([NotNull] STEPFileParser.PlaneAngleMeasureWithUnitDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitPlaneAngleMeasureWithUnitDef([NotNull] STEPFileParser.PlaneAngleMeasureWithUnitDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterLengthMeasureDef([NotNull] STEPFileParser.LengthMeasureDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitLengthMeasureDef([NotNull] STEPFileParser.LengthMeasureDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterLengthMeasureWithUnitDef([NotNull] STEPFileParser.LengthMeasureWithUnitDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitLengthMeasureWithUnitDef([NotNull] STEPFileParser.LengthMeasureWithUnitDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterConversionBasedUnitDef([NotNull] STEPFileParser.ConversionBasedUnitDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitConversionBasedUnitDef([NotNull] STEPFileParser.ConversionBasedUnitDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterSIUnitDef([NotNull] STEPFileParser.SIUnitDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitSIUnitDef([NotNull] STEPFileParser.SIUnitDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterNamedUnitDef([NotNull] STEPFileParser.NamedUnitDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitNamedUnitDef([NotNull] STEPFileParser.NamedUnitDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterLengthUnitDef([NotNull] STEPFileParser.LengthUnitDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitLengthUnitDef([NotNull] STEPFileParser.LengthUnitDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterPlaneAngleUnitDef([NotNull] STEPFileParser.PlaneAngleUnitDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitPlaneAngleUnitDef([NotNull] STEPFileParser.PlaneAngleUnitDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterSolidAngleUnitDef([NotNull] STEPFileParser.SolidAngleUnitDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitSolidAngleUnitDef([NotNull] STEPFileParser.SolidAngleUnitDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterOptionalConstantDef([NotNull] STEPFileParser.OptionalConstantDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitOptionalConstantDef([NotNull] STEPFileParser.OptionalConstantDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterColourRGBDef([NotNull] STEPFileParser.ColourRGBDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitColourRGBDef([NotNull] STEPFileParser.ColourRGBDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterFillAreaStyleColourDef([NotNull] STEPFileParser.FillAreaStyleColourDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitFillAreaStyleColourDef([NotNull] STEPFileParser.FillAreaStyleColourDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterFillAreaStyleDef([NotNull] STEPFileParser.FillAreaStyleDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitFillAreaStyleDef([NotNull] STEPFileParser.FillAreaStyleDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterSurfaceStyleFillAreaDef([NotNull] STEPFileParser.SurfaceStyleFillAreaDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitSurfaceStyleFillAreaDef([NotNull] STEPFileParser.SurfaceStyleFillAreaDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterSurfaceSideStyleDef([NotNull] STEPFileParser.SurfaceSideStyleDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitSurfaceSideStyleDef([NotNull] STEPFileParser.SurfaceSideStyleDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterSurfaceStyleUsageDef([NotNull] STEPFileParser.SurfaceStyleUsageDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitSurfaceStyleUsageDef([NotNull] STEPFileParser.SurfaceStyleUsageDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterPresentationStyleAssignmentDef([NotNull] STEPFileParser.PresentationStyleAssignmentDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitPresentationStyleAssignmentDef([NotNull] STEPFileParser.PresentationStyleAssignmentDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterStyledItemDef([NotNull] STEPFileParser.StyledItemDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitStyledItemDef([NotNull] STEPFileParser.StyledItemDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterEntRef([NotNull] STEPFileParser.EntRefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitEntRef([NotNull] STEPFileParser.EntRefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterNameDef([NotNull] STEPFileParser.NameDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitNameDef([NotNull] STEPFileParser.NameDefContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterParameter([NotNull] STEPFileParser.ParameterContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitParameter([NotNull] STEPFileParser.ParameterContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void EnterEveryRule([NotNull] Antlr4.Runtime.ParserRuleContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void ExitEveryRule([NotNull] Antlr4.Runtime.ParserRuleContext context) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void VisitTerminal([NotNull] ITerminalNode node) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void VisitErrorNode([NotNull] IErrorNode node) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public STEPFileBaseListener() { }
	}
} // namespace STEPFileIO
