using System;
using Antlr4.Runtime.Misc;
using IErrorNode = Antlr4.Runtime.Tree.IErrorNode;
using ITerminalNode = Antlr4.Runtime.Tree.ITerminalNode;
using IToken = Antlr4.Runtime.IToken;
using ParserRuleContext = Antlr4.Runtime.ParserRuleContext;
using Antlr4.Runtime.Tree;
using DFA = Antlr4.Runtime.Dfa.DFA;

namespace STEPFileIO {
/// <remarks>
/// This interface defines a complete listener for a parse tree produced by
/// <see cref="STEPFileParser"/>.
/// </remarks>
[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.5.4-SNAPSHOT")]
[System.CLSCompliant(false)]
public interface ISTEPFileListener : IParseTreeListener {
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.compileUnit"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterCompileUnit([NotNull] STEPFileParser.CompileUnitContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.compileUnit"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitCompileUnit([NotNull] STEPFileParser.CompileUnitContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.headerBlock"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterHeaderBlock([NotNull] STEPFileParser.HeaderBlockContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.headerBlock"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitHeaderBlock([NotNull] STEPFileParser.HeaderBlockContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.dataBlock"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterDataBlock([NotNull] STEPFileParser.DataBlockContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.dataBlock"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitDataBlock([NotNull] STEPFileParser.DataBlockContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.dataBlockBody"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterDataBlockBody([NotNull] STEPFileParser.DataBlockBodyContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.dataBlockBody"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitDataBlockBody([NotNull] STEPFileParser.DataBlockBodyContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.entityAssign"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterEntityAssign([NotNull] STEPFileParser.EntityAssignContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.entityAssign"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitEntityAssign([NotNull] STEPFileParser.EntityAssignContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.entityDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterEntityDef([NotNull] STEPFileParser.EntityDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.entityDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitEntityDef([NotNull] STEPFileParser.EntityDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.cartesianPointDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterCartesianPointDef([NotNull] STEPFileParser.CartesianPointDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.cartesianPointDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitCartesianPointDef([NotNull] STEPFileParser.CartesianPointDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.coordinate3Def"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterCoordinate3Def([NotNull] STEPFileParser.Coordinate3DefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.coordinate3Def"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitCoordinate3Def([NotNull] STEPFileParser.Coordinate3DefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.listDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterListDef([NotNull] STEPFileParser.ListDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.listDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitListDef([NotNull] STEPFileParser.ListDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.listListDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterListListDef([NotNull] STEPFileParser.ListListDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.listListDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitListListDef([NotNull] STEPFileParser.ListListDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.listDoubleDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterListDoubleDef([NotNull] STEPFileParser.ListDoubleDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.listDoubleDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitListDoubleDef([NotNull] STEPFileParser.ListDoubleDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.listListDoubleDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterListListDoubleDef([NotNull] STEPFileParser.ListListDoubleDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.listListDoubleDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitListListDoubleDef([NotNull] STEPFileParser.ListListDoubleDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.listIntDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterListIntDef([NotNull] STEPFileParser.ListIntDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.listIntDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitListIntDef([NotNull] STEPFileParser.ListIntDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.parameterList"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterParameterList([NotNull] STEPFileParser.ParameterListContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.parameterList"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitParameterList([NotNull] STEPFileParser.ParameterListContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.compoundEntityDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterCompoundEntityDef([NotNull] STEPFileParser.CompoundEntityDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.compoundEntityDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitCompoundEntityDef([NotNull] STEPFileParser.CompoundEntityDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.orientedEdgeDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterOrientedEdgeDef([NotNull] STEPFileParser.OrientedEdgeDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.orientedEdgeDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitOrientedEdgeDef([NotNull] STEPFileParser.OrientedEdgeDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.edgeCurveDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterEdgeCurveDef([NotNull] STEPFileParser.EdgeCurveDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.edgeCurveDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitEdgeCurveDef([NotNull] STEPFileParser.EdgeCurveDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.axis1PlacementDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterAxis1PlacementDef([NotNull] STEPFileParser.Axis1PlacementDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.axis1PlacementDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitAxis1PlacementDef([NotNull] STEPFileParser.Axis1PlacementDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.axis2Placement3dDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterAxis2Placement3dDef([NotNull] STEPFileParser.Axis2Placement3dDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.axis2Placement3dDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitAxis2Placement3dDef([NotNull] STEPFileParser.Axis2Placement3dDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.circleDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterCircleDef([NotNull] STEPFileParser.CircleDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.circleDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitCircleDef([NotNull] STEPFileParser.CircleDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.ellipseDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterEllipseDef([NotNull] STEPFileParser.EllipseDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.ellipseDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitEllipseDef([NotNull] STEPFileParser.EllipseDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.directionDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterDirectionDef([NotNull] STEPFileParser.DirectionDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.directionDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitDirectionDef([NotNull] STEPFileParser.DirectionDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.vertexPointDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterVertexPointDef([NotNull] STEPFileParser.VertexPointDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.vertexPointDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitVertexPointDef([NotNull] STEPFileParser.VertexPointDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.edgeLoopDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterEdgeLoopDef([NotNull] STEPFileParser.EdgeLoopDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.edgeLoopDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitEdgeLoopDef([NotNull] STEPFileParser.EdgeLoopDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.advancedFaceDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterAdvancedFaceDef([NotNull] STEPFileParser.AdvancedFaceDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.advancedFaceDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitAdvancedFaceDef([NotNull] STEPFileParser.AdvancedFaceDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.faceBoundDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterFaceBoundDef([NotNull] STEPFileParser.FaceBoundDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.faceBoundDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitFaceBoundDef([NotNull] STEPFileParser.FaceBoundDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.faceOuterBoundDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterFaceOuterBoundDef([NotNull] STEPFileParser.FaceOuterBoundDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.faceOuterBoundDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitFaceOuterBoundDef([NotNull] STEPFileParser.FaceOuterBoundDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.lineDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterLineDef([NotNull] STEPFileParser.LineDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.lineDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitLineDef([NotNull] STEPFileParser.LineDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.vectorDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterVectorDef([NotNull] STEPFileParser.VectorDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.vectorDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitVectorDef([NotNull] STEPFileParser.VectorDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.cylindricalSurfaceDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterCylindricalSurfaceDef([NotNull] STEPFileParser.CylindricalSurfaceDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.cylindricalSurfaceDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitCylindricalSurfaceDef([NotNull] STEPFileParser.CylindricalSurfaceDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.toroidalSurfaceDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterToroidalSurfaceDef([NotNull] STEPFileParser.ToroidalSurfaceDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.toroidalSurfaceDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitToroidalSurfaceDef([NotNull] STEPFileParser.ToroidalSurfaceDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.conicalSurfaceDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterConicalSurfaceDef([NotNull] STEPFileParser.ConicalSurfaceDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.conicalSurfaceDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitConicalSurfaceDef([NotNull] STEPFileParser.ConicalSurfaceDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.sphericalSurfaceDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterSphericalSurfaceDef([NotNull] STEPFileParser.SphericalSurfaceDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.sphericalSurfaceDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitSphericalSurfaceDef([NotNull] STEPFileParser.SphericalSurfaceDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.surfaceOfLinearExtrusionDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterSurfaceOfLinearExtrusionDef([NotNull] STEPFileParser.SurfaceOfLinearExtrusionDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.surfaceOfLinearExtrusionDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitSurfaceOfLinearExtrusionDef([NotNull] STEPFileParser.SurfaceOfLinearExtrusionDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.surfaceOfRevolutionDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterSurfaceOfRevolutionDef([NotNull] STEPFileParser.SurfaceOfRevolutionDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.surfaceOfRevolutionDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitSurfaceOfRevolutionDef([NotNull] STEPFileParser.SurfaceOfRevolutionDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.planeDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterPlaneDef([NotNull] STEPFileParser.PlaneDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.planeDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitPlaneDef([NotNull] STEPFileParser.PlaneDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.bSplineCurveWithKnotsDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterBSplineCurveWithKnotsDef([NotNull] STEPFileParser.BSplineCurveWithKnotsDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.bSplineCurveWithKnotsDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitBSplineCurveWithKnotsDef([NotNull] STEPFileParser.BSplineCurveWithKnotsDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.bSplineCurveWithKnotsDef2"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterBSplineCurveWithKnotsDef2([NotNull] STEPFileParser.BSplineCurveWithKnotsDef2Context context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.bSplineCurveWithKnotsDef2"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitBSplineCurveWithKnotsDef2([NotNull] STEPFileParser.BSplineCurveWithKnotsDef2Context context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.bSplineCurveDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterBSplineCurveDef([NotNull] STEPFileParser.BSplineCurveDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.bSplineCurveDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitBSplineCurveDef([NotNull] STEPFileParser.BSplineCurveDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.rationalBSplineCurveDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterRationalBSplineCurveDef([NotNull] STEPFileParser.RationalBSplineCurveDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.rationalBSplineCurveDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitRationalBSplineCurveDef([NotNull] STEPFileParser.RationalBSplineCurveDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.rationalBSplineSurfaceDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterRationalBSplineSurfaceDef([NotNull] STEPFileParser.RationalBSplineSurfaceDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.rationalBSplineSurfaceDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitRationalBSplineSurfaceDef([NotNull] STEPFileParser.RationalBSplineSurfaceDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.surfaceDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterSurfaceDef([NotNull] STEPFileParser.SurfaceDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.surfaceDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitSurfaceDef([NotNull] STEPFileParser.SurfaceDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.boundedSurfaceDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterBoundedSurfaceDef([NotNull] STEPFileParser.BoundedSurfaceDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.boundedSurfaceDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitBoundedSurfaceDef([NotNull] STEPFileParser.BoundedSurfaceDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.bSplineSurfaceDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterBSplineSurfaceDef([NotNull] STEPFileParser.BSplineSurfaceDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.bSplineSurfaceDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitBSplineSurfaceDef([NotNull] STEPFileParser.BSplineSurfaceDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.bSplineSurfaceWithKnotsDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterBSplineSurfaceWithKnotsDef([NotNull] STEPFileParser.BSplineSurfaceWithKnotsDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.bSplineSurfaceWithKnotsDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitBSplineSurfaceWithKnotsDef([NotNull] STEPFileParser.BSplineSurfaceWithKnotsDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.bSplineSurfaceWithKnotsDef2"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterBSplineSurfaceWithKnotsDef2([NotNull] STEPFileParser.BSplineSurfaceWithKnotsDef2Context context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.bSplineSurfaceWithKnotsDef2"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitBSplineSurfaceWithKnotsDef2([NotNull] STEPFileParser.BSplineSurfaceWithKnotsDef2Context context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.shapeRepresentationDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterShapeRepresentationDef([NotNull] STEPFileParser.ShapeRepresentationDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.shapeRepresentationDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitShapeRepresentationDef([NotNull] STEPFileParser.ShapeRepresentationDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.geometricallyBoundedShapeRepresentationDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterGeometricallyBoundedShapeRepresentationDef([NotNull] STEPFileParser.GeometricallyBoundedShapeRepresentationDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.geometricallyBoundedShapeRepresentationDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitGeometricallyBoundedShapeRepresentationDef([NotNull] STEPFileParser.GeometricallyBoundedShapeRepresentationDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.advancedBrepShapeRepresentationDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterAdvancedBrepShapeRepresentationDef([NotNull] STEPFileParser.AdvancedBrepShapeRepresentationDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.advancedBrepShapeRepresentationDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitAdvancedBrepShapeRepresentationDef([NotNull] STEPFileParser.AdvancedBrepShapeRepresentationDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.manifoldSurfaceShapeRepresentationDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterManifoldSurfaceShapeRepresentationDef([NotNull] STEPFileParser.ManifoldSurfaceShapeRepresentationDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.manifoldSurfaceShapeRepresentationDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitManifoldSurfaceShapeRepresentationDef([NotNull] STEPFileParser.ManifoldSurfaceShapeRepresentationDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.shapeRepresentationRelationshipDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterShapeRepresentationRelationshipDef([NotNull] STEPFileParser.ShapeRepresentationRelationshipDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.shapeRepresentationRelationshipDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitShapeRepresentationRelationshipDef([NotNull] STEPFileParser.ShapeRepresentationRelationshipDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.shapeRepresentationRelationshipDef2"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterShapeRepresentationRelationshipDef2([NotNull] STEPFileParser.ShapeRepresentationRelationshipDef2Context context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.shapeRepresentationRelationshipDef2"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitShapeRepresentationRelationshipDef2([NotNull] STEPFileParser.ShapeRepresentationRelationshipDef2Context context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.representationRelationshipDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterRepresentationRelationshipDef([NotNull] STEPFileParser.RepresentationRelationshipDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.representationRelationshipDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitRepresentationRelationshipDef([NotNull] STEPFileParser.RepresentationRelationshipDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.representationRelationshipWithTransformationDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterRepresentationRelationshipWithTransformationDef([NotNull] STEPFileParser.RepresentationRelationshipWithTransformationDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.representationRelationshipWithTransformationDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitRepresentationRelationshipWithTransformationDef([NotNull] STEPFileParser.RepresentationRelationshipWithTransformationDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.geometricSetDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterGeometricSetDef([NotNull] STEPFileParser.GeometricSetDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.geometricSetDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitGeometricSetDef([NotNull] STEPFileParser.GeometricSetDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.geometricCurveSetDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterGeometricCurveSetDef([NotNull] STEPFileParser.GeometricCurveSetDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.geometricCurveSetDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitGeometricCurveSetDef([NotNull] STEPFileParser.GeometricCurveSetDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.closedShellDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterClosedShellDef([NotNull] STEPFileParser.ClosedShellDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.closedShellDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitClosedShellDef([NotNull] STEPFileParser.ClosedShellDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.openShellDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterOpenShellDef([NotNull] STEPFileParser.OpenShellDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.openShellDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitOpenShellDef([NotNull] STEPFileParser.OpenShellDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.manifoldSolidBrepDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterManifoldSolidBrepDef([NotNull] STEPFileParser.ManifoldSolidBrepDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.manifoldSolidBrepDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitManifoldSolidBrepDef([NotNull] STEPFileParser.ManifoldSolidBrepDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.shellBasedSurfaceModelDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterShellBasedSurfaceModelDef([NotNull] STEPFileParser.ShellBasedSurfaceModelDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.shellBasedSurfaceModelDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitShellBasedSurfaceModelDef([NotNull] STEPFileParser.ShellBasedSurfaceModelDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.shapeDefinitionRepresentationDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterShapeDefinitionRepresentationDef([NotNull] STEPFileParser.ShapeDefinitionRepresentationDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.shapeDefinitionRepresentationDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitShapeDefinitionRepresentationDef([NotNull] STEPFileParser.ShapeDefinitionRepresentationDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.presentationLayerAssignmentDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterPresentationLayerAssignmentDef([NotNull] STEPFileParser.PresentationLayerAssignmentDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.presentationLayerAssignmentDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitPresentationLayerAssignmentDef([NotNull] STEPFileParser.PresentationLayerAssignmentDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.representationContextDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterRepresentationContextDef([NotNull] STEPFileParser.RepresentationContextDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.representationContextDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitRepresentationContextDef([NotNull] STEPFileParser.RepresentationContextDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.geometricRepresentationContextDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterGeometricRepresentationContextDef([NotNull] STEPFileParser.GeometricRepresentationContextDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.geometricRepresentationContextDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitGeometricRepresentationContextDef([NotNull] STEPFileParser.GeometricRepresentationContextDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.globalUnitAssignedContextDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterGlobalUnitAssignedContextDef([NotNull] STEPFileParser.GlobalUnitAssignedContextDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.globalUnitAssignedContextDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitGlobalUnitAssignedContextDef([NotNull] STEPFileParser.GlobalUnitAssignedContextDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.globalUncertaintyAssignedContextDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterGlobalUncertaintyAssignedContextDef([NotNull] STEPFileParser.GlobalUncertaintyAssignedContextDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.globalUncertaintyAssignedContextDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitGlobalUncertaintyAssignedContextDef([NotNull] STEPFileParser.GlobalUncertaintyAssignedContextDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.boundedCurveDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterBoundedCurveDef([NotNull] STEPFileParser.BoundedCurveDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.boundedCurveDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitBoundedCurveDef([NotNull] STEPFileParser.BoundedCurveDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.curveDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterCurveDef([NotNull] STEPFileParser.CurveDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.curveDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitCurveDef([NotNull] STEPFileParser.CurveDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.parameterValueDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterParameterValueDef([NotNull] STEPFileParser.ParameterValueDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.parameterValueDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitParameterValueDef([NotNull] STEPFileParser.ParameterValueDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.trimmingSelectDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterTrimmingSelectDef([NotNull] STEPFileParser.TrimmingSelectDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.trimmingSelectDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitTrimmingSelectDef([NotNull] STEPFileParser.TrimmingSelectDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.trimmingSelectSetDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterTrimmingSelectSetDef([NotNull] STEPFileParser.TrimmingSelectSetDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.trimmingSelectSetDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitTrimmingSelectSetDef([NotNull] STEPFileParser.TrimmingSelectSetDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.trimmedCurveDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterTrimmedCurveDef([NotNull] STEPFileParser.TrimmedCurveDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.trimmedCurveDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitTrimmedCurveDef([NotNull] STEPFileParser.TrimmedCurveDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.geometricRepresentationItemDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterGeometricRepresentationItemDef([NotNull] STEPFileParser.GeometricRepresentationItemDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.geometricRepresentationItemDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitGeometricRepresentationItemDef([NotNull] STEPFileParser.GeometricRepresentationItemDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.representationItemDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterRepresentationItemDef([NotNull] STEPFileParser.RepresentationItemDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.representationItemDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitRepresentationItemDef([NotNull] STEPFileParser.RepresentationItemDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.itemDefinedTransformationDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterItemDefinedTransformationDef([NotNull] STEPFileParser.ItemDefinedTransformationDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.itemDefinedTransformationDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitItemDefinedTransformationDef([NotNull] STEPFileParser.ItemDefinedTransformationDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.productContextDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterProductContextDef([NotNull] STEPFileParser.ProductContextDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.productContextDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitProductContextDef([NotNull] STEPFileParser.ProductContextDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.productDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterProductDef([NotNull] STEPFileParser.ProductDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.productDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitProductDef([NotNull] STEPFileParser.ProductDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.productDefinitionContextDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterProductDefinitionContextDef([NotNull] STEPFileParser.ProductDefinitionContextDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.productDefinitionContextDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitProductDefinitionContextDef([NotNull] STEPFileParser.ProductDefinitionContextDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.productDefinitionFormationWithSpecifiedSourceDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterProductDefinitionFormationWithSpecifiedSourceDef([NotNull] STEPFileParser.ProductDefinitionFormationWithSpecifiedSourceDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.productDefinitionFormationWithSpecifiedSourceDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitProductDefinitionFormationWithSpecifiedSourceDef([NotNull] STEPFileParser.ProductDefinitionFormationWithSpecifiedSourceDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.productDefinitionFormationDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterProductDefinitionFormationDef([NotNull] STEPFileParser.ProductDefinitionFormationDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.productDefinitionFormationDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitProductDefinitionFormationDef([NotNull] STEPFileParser.ProductDefinitionFormationDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.productDefinitionDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterProductDefinitionDef([NotNull] STEPFileParser.ProductDefinitionDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.productDefinitionDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitProductDefinitionDef([NotNull] STEPFileParser.ProductDefinitionDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.propertyDefinitionDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterPropertyDefinitionDef([NotNull] STEPFileParser.PropertyDefinitionDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.propertyDefinitionDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitPropertyDefinitionDef([NotNull] STEPFileParser.PropertyDefinitionDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.productDefinitionShapeDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterProductDefinitionShapeDef([NotNull] STEPFileParser.ProductDefinitionShapeDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.productDefinitionShapeDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitProductDefinitionShapeDef([NotNull] STEPFileParser.ProductDefinitionShapeDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.nextAssemblyUsageOccurrenceDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterNextAssemblyUsageOccurrenceDef([NotNull] STEPFileParser.NextAssemblyUsageOccurrenceDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.nextAssemblyUsageOccurrenceDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitNextAssemblyUsageOccurrenceDef([NotNull] STEPFileParser.NextAssemblyUsageOccurrenceDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.contextDependentShapeRepresentationDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterContextDependentShapeRepresentationDef([NotNull] STEPFileParser.ContextDependentShapeRepresentationDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.contextDependentShapeRepresentationDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitContextDependentShapeRepresentationDef([NotNull] STEPFileParser.ContextDependentShapeRepresentationDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.shapeAspectDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterShapeAspectDef([NotNull] STEPFileParser.ShapeAspectDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.shapeAspectDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitShapeAspectDef([NotNull] STEPFileParser.ShapeAspectDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.planeAngleMeasureDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterPlaneAngleMeasureDef([NotNull] STEPFileParser.PlaneAngleMeasureDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.planeAngleMeasureDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitPlaneAngleMeasureDef([NotNull] STEPFileParser.PlaneAngleMeasureDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.planeAngleMeasureWithUnitDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterPlaneAngleMeasureWithUnitDef([NotNull] STEPFileParser.PlaneAngleMeasureWithUnitDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.planeAngleMeasureWithUnitDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitPlaneAngleMeasureWithUnitDef([NotNull] STEPFileParser.PlaneAngleMeasureWithUnitDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.lengthMeasureDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterLengthMeasureDef([NotNull] STEPFileParser.LengthMeasureDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.lengthMeasureDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitLengthMeasureDef([NotNull] STEPFileParser.LengthMeasureDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.lengthMeasureWithUnitDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterLengthMeasureWithUnitDef([NotNull] STEPFileParser.LengthMeasureWithUnitDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.lengthMeasureWithUnitDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitLengthMeasureWithUnitDef([NotNull] STEPFileParser.LengthMeasureWithUnitDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.conversionBasedUnitDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterConversionBasedUnitDef([NotNull] STEPFileParser.ConversionBasedUnitDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.conversionBasedUnitDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitConversionBasedUnitDef([NotNull] STEPFileParser.ConversionBasedUnitDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.sIUnitDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterSIUnitDef([NotNull] STEPFileParser.SIUnitDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.sIUnitDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitSIUnitDef([NotNull] STEPFileParser.SIUnitDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.namedUnitDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterNamedUnitDef([NotNull] STEPFileParser.NamedUnitDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.namedUnitDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitNamedUnitDef([NotNull] STEPFileParser.NamedUnitDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.lengthUnitDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterLengthUnitDef([NotNull] STEPFileParser.LengthUnitDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.lengthUnitDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitLengthUnitDef([NotNull] STEPFileParser.LengthUnitDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.planeAngleUnitDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterPlaneAngleUnitDef([NotNull] STEPFileParser.PlaneAngleUnitDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.planeAngleUnitDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitPlaneAngleUnitDef([NotNull] STEPFileParser.PlaneAngleUnitDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.solidAngleUnitDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterSolidAngleUnitDef([NotNull] STEPFileParser.SolidAngleUnitDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.solidAngleUnitDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitSolidAngleUnitDef([NotNull] STEPFileParser.SolidAngleUnitDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.optionalConstantDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterOptionalConstantDef([NotNull] STEPFileParser.OptionalConstantDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.optionalConstantDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitOptionalConstantDef([NotNull] STEPFileParser.OptionalConstantDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.colourRGBDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterColourRGBDef([NotNull] STEPFileParser.ColourRGBDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.colourRGBDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitColourRGBDef([NotNull] STEPFileParser.ColourRGBDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.fillAreaStyleColourDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterFillAreaStyleColourDef([NotNull] STEPFileParser.FillAreaStyleColourDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.fillAreaStyleColourDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitFillAreaStyleColourDef([NotNull] STEPFileParser.FillAreaStyleColourDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.fillAreaStyleDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterFillAreaStyleDef([NotNull] STEPFileParser.FillAreaStyleDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.fillAreaStyleDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitFillAreaStyleDef([NotNull] STEPFileParser.FillAreaStyleDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.surfaceStyleFillAreaDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterSurfaceStyleFillAreaDef([NotNull] STEPFileParser.SurfaceStyleFillAreaDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.surfaceStyleFillAreaDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitSurfaceStyleFillAreaDef([NotNull] STEPFileParser.SurfaceStyleFillAreaDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.surfaceSideStyleDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterSurfaceSideStyleDef([NotNull] STEPFileParser.SurfaceSideStyleDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.surfaceSideStyleDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitSurfaceSideStyleDef([NotNull] STEPFileParser.SurfaceSideStyleDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.surfaceStyleUsageDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterSurfaceStyleUsageDef([NotNull] STEPFileParser.SurfaceStyleUsageDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.surfaceStyleUsageDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitSurfaceStyleUsageDef([NotNull] STEPFileParser.SurfaceStyleUsageDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.presentationStyleAssignmentDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterPresentationStyleAssignmentDef([NotNull] STEPFileParser.PresentationStyleAssignmentDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.presentationStyleAssignmentDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitPresentationStyleAssignmentDef([NotNull] STEPFileParser.PresentationStyleAssignmentDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.styledItemDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterStyledItemDef([NotNull] STEPFileParser.StyledItemDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.styledItemDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitStyledItemDef([NotNull] STEPFileParser.StyledItemDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.entRef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterEntRef([NotNull] STEPFileParser.EntRefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.entRef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitEntRef([NotNull] STEPFileParser.EntRefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.nameDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterNameDef([NotNull] STEPFileParser.NameDefContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.nameDef"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitNameDef([NotNull] STEPFileParser.NameDefContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="STEPFileParser.parameter"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterParameter([NotNull] STEPFileParser.ParameterContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="STEPFileParser.parameter"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitParameter([NotNull] STEPFileParser.ParameterContext context);
}
} // namespace STEPFileIO
