/*
 * STEPFile.g4 - ISO 10303-21 (STEP physical file) grammar for the ElroBex STEP importer.
 *
 * Reconstructed from the generated listener/visitor files in 002_ElroBex/src/STEPFileIO
 * (ISTEPFileListener.cs, ISTEPFileVisitor.cs, StepFileBaseListener.cs, STEPFileBaseVisitor.cs)
 * and from the context members used by STEPFileVisitor (STEPFileVisitor.cs).
 *
 * It must define exactly these 108 parser rules (same names), because the hand-kept
 * visitor/listener interfaces name one Visit/Enter/Exit method per rule and the generated
 * contexts call them. Labels that the visitor reads with ".Text" are token labels, labels it
 * reads with ".GetText()" are rule labels.
 *
 * Tool: ANTLR 4 C# target of Tunnel Vision Labs (NuGet Antlr4.CodeGenerator 4.6.6,
 * language CSharp_v4_5), runtime NuGet Antlr4.Runtime 4.6.6. ElroBex.CAD.csproj generates
 * STEPFileParser.cs and STEPFileLexer.cs at build time with the package's C# generator and drops the
 * generated listener/visitor copies (the hand-kept ones in this folder are used). The same output
 * comes from the package's jar:
 *   java -jar antlr4-csharp-4.6.6-complete.jar -Dlanguage=CSharp_v4_5 -package STEPFileIO \
 *        -visitor -listener STEPFile.g4
 * keeping only STEPFileParser.cs and STEPFileLexer.cs.
 *
 * Keywords are implicit literal tokens; entity names that are not keywords lex as ID and are
 * taken by the generic last alternative of entityDef, whose visit gives null, so that
 * STEPFileVisitor.VisitEntityAssign stores them as UnknownStepEntity.
 */
grammar STEPFile;

// ---------------------------------------------------------------- file structure

compileUnit
    : 'ISO-10303-21' ';' headerBlock dataBlock+ 'END-ISO-10303-21' ';' EOF
    ;

headerBlock
    : 'HEADER' ';' ( ID '(' parameterList? ')' ';' )* 'ENDSEC' ';'
    ;

dataBlock
    : 'DATA' ( '(' parameterList ')' )? ';' dataBlockBody 'ENDSEC' ';'
    ;

dataBlockBody
    : entityAssign*
    ;

entityAssign
    : '#' EntityID=INT '=' ( entityDef | compoundEntityDef ) ';'
    ;

entityDef
    : cartesianPointDef
    | directionDef
    | vectorDef
    | axis1PlacementDef
    | axis2Placement3dDef
    | lineDef
    | circleDef
    | ellipseDef
    | trimmedCurveDef
    | bSplineCurveWithKnotsDef
    | bSplineCurveWithKnotsDef2
    | bSplineCurveDef
    | rationalBSplineCurveDef
    | boundedCurveDef
    | curveDef
    | planeDef
    | cylindricalSurfaceDef
    | conicalSurfaceDef
    | sphericalSurfaceDef
    | toroidalSurfaceDef
    | surfaceOfLinearExtrusionDef
    | surfaceOfRevolutionDef
    | bSplineSurfaceWithKnotsDef
    | bSplineSurfaceWithKnotsDef2
    | bSplineSurfaceDef
    | rationalBSplineSurfaceDef
    | boundedSurfaceDef
    | surfaceDef
    | geometricRepresentationItemDef
    | representationItemDef
    | vertexPointDef
    | edgeCurveDef
    | orientedEdgeDef
    | edgeLoopDef
    | faceBoundDef
    | faceOuterBoundDef
    | advancedFaceDef
    | closedShellDef
    | openShellDef
    | manifoldSolidBrepDef
    | shellBasedSurfaceModelDef
    | geometricSetDef
    | geometricCurveSetDef
    | shapeRepresentationDef
    | geometricallyBoundedShapeRepresentationDef
    | advancedBrepShapeRepresentationDef
    | manifoldSurfaceShapeRepresentationDef
    | shapeRepresentationRelationshipDef
    | shapeRepresentationRelationshipDef2
    | representationRelationshipDef
    | representationRelationshipWithTransformationDef
    | itemDefinedTransformationDef
    | shapeDefinitionRepresentationDef
    | presentationLayerAssignmentDef
    | representationContextDef
    | geometricRepresentationContextDef
    | globalUnitAssignedContextDef
    | globalUncertaintyAssignedContextDef
    | productContextDef
    | productDef
    | productDefinitionContextDef
    | productDefinitionFormationWithSpecifiedSourceDef
    | productDefinitionFormationDef
    | productDefinitionDef
    | propertyDefinitionDef
    | productDefinitionShapeDef
    | nextAssemblyUsageOccurrenceDef
    | contextDependentShapeRepresentationDef
    | shapeAspectDef
    | planeAngleMeasureWithUnitDef
    | lengthMeasureWithUnitDef
    | conversionBasedUnitDef
    | sIUnitDef
    | namedUnitDef
    | lengthUnitDef
    | planeAngleUnitDef
    | solidAngleUnitDef
    | colourRGBDef
    | fillAreaStyleColourDef
    | fillAreaStyleDef
    | surfaceStyleFillAreaDef
    | surfaceSideStyleDef
    | surfaceStyleUsageDef
    | presentationStyleAssignmentDef
    | styledItemDef
    // 2D points and directions (parameter-space pcurves); no typed visit, kept as unknown
    | 'CARTESIAN_POINT' '(' nameDef ',' '(' (REAL | INT) ',' (REAL | INT) ')' ')'
    | 'DIRECTION' '(' nameDef ',' '(' (REAL | INT) ',' (REAL | INT) ')' ')'
    // any other entity: no typed visit, kept as unknown
    | ID '(' parameterList? ')'
    ;

// ---------------------------------------------------------------- values

cartesianPointDef
    : 'CARTESIAN_POINT' '(' name=nameDef ',' coordinate3Def ')'
    ;

coordinate3Def
    : '(' X=(REAL | INT) ',' Y=(REAL | INT) ',' Z=(REAL | INT) ')'
    ;

listDef
    : '(' ( parameter ( ',' parameter )* )? ')'
    ;

listListDef
    : '(' listDef ( ',' listDef )* ')'
    ;

listDoubleDef
    : '(' (REAL | INT) ( ',' (REAL | INT) )* ')'
    ;

listListDoubleDef
    : '(' listDoubleDef ( ',' listDoubleDef )* ')'
    ;

listIntDef
    : '(' INT ( ',' INT )* ')'
    ;

parameterList
    : parameter ( ',' parameter )*
    ;

compoundEntityDef
    : '(' entityDef+ ')'
    ;

// ---------------------------------------------------------------- topology and geometry

orientedEdgeDef
    : 'ORIENTED_EDGE' '(' name=nameDef ',' edge_start=entRef ',' edge_end=entRef ',' edge_element=entRef ',' orientation=ENUM ')'
    ;

edgeCurveDef
    : 'EDGE_CURVE' '(' name=nameDef ',' edge_start=entRef ',' edge_end=entRef ',' edge_geometry=entRef ',' same_sense=ENUM ')'
    ;

axis1PlacementDef
    : 'AXIS1_PLACEMENT' '(' name=nameDef ',' location=entRef ',' axis=entRef ')'
    ;

axis2Placement3dDef
    : 'AXIS2_PLACEMENT_3D' '(' name=nameDef ',' location=entRef ',' axis=entRef ',' ref_direction=entRef ')'
    ;

circleDef
    : 'CIRCLE' '(' name=nameDef ',' position=entRef ',' radius=(REAL | INT) ')'
    ;

ellipseDef
    : 'ELLIPSE' '(' name=nameDef ',' position=entRef ',' semi_axis_1=(REAL | INT) ',' semi_axis_2=(REAL | INT) ')'
    ;

directionDef
    : 'DIRECTION' '(' name=nameDef ',' coordinate3Def ')'
    ;

vertexPointDef
    : 'VERTEX_POINT' '(' name=nameDef ',' vertexGeometry=entRef ')'
    ;

edgeLoopDef
    : 'EDGE_LOOP' '(' name=nameDef ',' edgeList=listDef ')'
    ;

advancedFaceDef
    : 'ADVANCED_FACE' '(' name=nameDef ',' bounds=listDef ',' faceGeometry=entRef ',' same_sense=ENUM ')'
    ;

faceBoundDef
    : 'FACE_BOUND' '(' name=nameDef ',' bound=entRef ',' orientation=ENUM ')'
    ;

faceOuterBoundDef
    : 'FACE_OUTER_BOUND' '(' name=nameDef ',' bound=entRef ',' orientation=ENUM ')'
    ;

lineDef
    : 'LINE' '(' name=nameDef ',' pnt=entRef ',' direction=entRef ')'
    ;

vectorDef
    : 'VECTOR' '(' name=nameDef ',' orientation=entRef ',' magnitude=(REAL | INT) ')'
    ;

cylindricalSurfaceDef
    : 'CYLINDRICAL_SURFACE' '(' name=nameDef ',' position=entRef ',' radius=(REAL | INT) ')'
    ;

toroidalSurfaceDef
    : 'TOROIDAL_SURFACE' '(' name=nameDef ',' position=entRef ',' major_radius=(REAL | INT) ',' minor_radius=(REAL | INT) ')'
    ;

conicalSurfaceDef
    : 'CONICAL_SURFACE' '(' name=nameDef ',' position=entRef ',' radius=(REAL | INT) ',' semi_angle=(REAL | INT) ')'
    ;

sphericalSurfaceDef
    : 'SPHERICAL_SURFACE' '(' name=nameDef ',' position=entRef ',' radius=(REAL | INT) ')'
    ;

surfaceOfLinearExtrusionDef
    : 'SURFACE_OF_LINEAR_EXTRUSION' '(' name=nameDef ',' swept_curve=entRef ',' extrusion_axis=entRef ')'
    ;

surfaceOfRevolutionDef
    : 'SURFACE_OF_REVOLUTION' '(' name=nameDef ',' swept_curve=entRef ',' axis_position=entRef ')'
    ;

planeDef
    : 'PLANE' '(' name=nameDef ',' position=entRef ')'
    ;

// simple instance
bSplineCurveWithKnotsDef
    : 'B_SPLINE_CURVE_WITH_KNOTS' '(' name=nameDef ',' degree=INT ',' control_points=listDef ','
      curve_form=ENUM ',' closed_curve=ENUM ',' self_intersect=ENUM ','
      knot_multiplicities=listIntDef ',' knots=listDoubleDef ',' knot_spec=ENUM ')'
    ;

// partial instance inside a complex instance (rational B-splines)
bSplineCurveWithKnotsDef2
    : 'B_SPLINE_CURVE_WITH_KNOTS' '(' knot_multiplicities=listIntDef ',' knots=listDoubleDef ',' knot_spec=ENUM ')'
    ;

bSplineCurveDef
    : 'B_SPLINE_CURVE' '(' degree=INT ',' control_points=listDef ',' curve_form=ENUM ',' closed_curve=ENUM ',' self_intersect=ENUM ')'
    ;

rationalBSplineCurveDef
    : 'RATIONAL_B_SPLINE_CURVE' '(' weights=listDoubleDef ')'
    ;

rationalBSplineSurfaceDef
    : 'RATIONAL_B_SPLINE_SURFACE' '(' weights=listListDoubleDef ')'
    ;

surfaceDef
    : 'SURFACE' '(' ')'
    ;

boundedSurfaceDef
    : 'BOUNDED_SURFACE' '(' ')'
    ;

bSplineSurfaceDef
    : 'B_SPLINE_SURFACE' '(' u_degree=INT ',' v_degree=INT ',' control_points=listListDef ','
      surface_form=ENUM ',' u_closed=ENUM ',' v_closed=ENUM ',' self_intersect=ENUM ')'
    ;

bSplineSurfaceWithKnotsDef
    : 'B_SPLINE_SURFACE_WITH_KNOTS' '(' name=nameDef ',' u_degree=INT ',' v_degree=INT ',' control_points=listListDef ','
      surface_form=ENUM ',' u_closed=ENUM ',' v_closed=ENUM ',' self_intersect=ENUM ','
      u_multiplicities=listIntDef ',' v_multiplicities=listIntDef ','
      u_knots=listDoubleDef ',' v_knots=listDoubleDef ',' knot_spec=ENUM ')'
    ;

bSplineSurfaceWithKnotsDef2
    : 'B_SPLINE_SURFACE_WITH_KNOTS' '(' u_multiplicities=listIntDef ',' v_multiplicities=listIntDef ','
      u_knots=listDoubleDef ',' v_knots=listDoubleDef ',' knot_spec=ENUM ')'
    ;

// ---------------------------------------------------------------- representations

shapeRepresentationDef
    : 'SHAPE_REPRESENTATION' '(' name=nameDef ',' items=listDef ',' context_of_items=entRef ')'
    ;

geometricallyBoundedShapeRepresentationDef
    : 'GEOMETRICALLY_BOUNDED_SURFACE_SHAPE_REPRESENTATION' '(' name=nameDef ',' items=listDef ',' context_of_items=entRef ')'
    ;

advancedBrepShapeRepresentationDef
    : 'ADVANCED_BREP_SHAPE_REPRESENTATION' '(' name=nameDef ',' items=listDef ',' context_of_items=entRef ')'
    ;

manifoldSurfaceShapeRepresentationDef
    : 'MANIFOLD_SURFACE_SHAPE_REPRESENTATION' '(' name=nameDef ',' items=listDef ',' context_of_items=entRef ')'
    ;

shapeRepresentationRelationshipDef
    : 'SHAPE_REPRESENTATION_RELATIONSHIP' '(' name=nameDef ',' description=nameDef ',' rep_1=entRef ',' rep_2=entRef ')'
    ;

// partial instance inside a complex instance
shapeRepresentationRelationshipDef2
    : 'SHAPE_REPRESENTATION_RELATIONSHIP' '(' ')'
    ;

representationRelationshipDef
    : 'REPRESENTATION_RELATIONSHIP' '(' name=nameDef ',' description=nameDef ',' rep_1=entRef ',' rep_2=entRef ')'
    ;

representationRelationshipWithTransformationDef
    : 'REPRESENTATION_RELATIONSHIP_WITH_TRANSFORMATION' '(' transformation_operator=entRef ')'
    ;

geometricSetDef
    : 'GEOMETRIC_SET' '(' name=nameDef ',' elements=listDef ')'
    ;

geometricCurveSetDef
    : 'GEOMETRIC_CURVE_SET' '(' name=nameDef ',' elements=listDef ')'
    ;

closedShellDef
    : 'CLOSED_SHELL' '(' name=nameDef ',' cfs_faces=listDef ')'
    ;

openShellDef
    : 'OPEN_SHELL' '(' name=nameDef ',' cfs_faces=listDef ')'
    ;

manifoldSolidBrepDef
    : 'MANIFOLD_SOLID_BREP' '(' name=nameDef ',' outer=entRef ')'
    ;

shellBasedSurfaceModelDef
    : 'SHELL_BASED_SURFACE_MODEL' '(' name=nameDef ',' sbsm_boundary=listDef ')'
    ;

shapeDefinitionRepresentationDef
    : 'SHAPE_DEFINITION_REPRESENTATION' '(' definition=entRef ',' used_representation=entRef ')'
    ;

presentationLayerAssignmentDef
    : 'PRESENTATION_LAYER_ASSIGNMENT' '(' name=nameDef ',' description=nameDef ',' assigned_items=listDef ')'
    ;

representationContextDef
    : 'REPRESENTATION_CONTEXT' '(' context_identifier=nameDef ',' context_type=nameDef ')'
    ;

geometricRepresentationContextDef
    : 'GEOMETRIC_REPRESENTATION_CONTEXT' '(' dimension=INT ')'
    ;

globalUnitAssignedContextDef
    : 'GLOBAL_UNIT_ASSIGNED_CONTEXT' '(' units=listDef ')'
    ;

globalUncertaintyAssignedContextDef
    : 'GLOBAL_UNCERTAINTY_ASSIGNED_CONTEXT' '(' uncertainty=listDef ')'
    ;

boundedCurveDef
    : 'BOUNDED_CURVE' '(' ')'
    ;

curveDef
    : 'CURVE' '(' ')'
    ;

parameterValueDef
    : 'PARAMETER_VALUE' '(' (REAL | INT) ')'
    ;

trimmingSelectDef
    : entRef
    | parameterValueDef
    ;

trimmingSelectSetDef
    : '(' trimmingSelectDef ( ',' trimmingSelectDef )* ')'
    ;

trimmedCurveDef
    : 'TRIMMED_CURVE' '(' name=nameDef ',' basis_curve=entRef ',' trim_1=trimmingSelectSetDef ',' trim_2=trimmingSelectSetDef ','
      sense_agreement=ENUM ',' master_representation=ENUM ')'
    ;

geometricRepresentationItemDef
    : 'GEOMETRIC_REPRESENTATION_ITEM' '(' ')'
    ;

representationItemDef
    : 'REPRESENTATION_ITEM' '(' name=nameDef ')'
    ;

itemDefinedTransformationDef
    : 'ITEM_DEFINED_TRANSFORMATION' '(' name=nameDef ',' description=nameDef ',' transform_item_1=entRef ',' transform_item_2=entRef ')'
    ;

// ---------------------------------------------------------------- product structure

productContextDef
    : 'PRODUCT_CONTEXT' '(' name=nameDef ',' frame_of_reference=entRef ',' discipline_type=nameDef ')'
    ;

productDef
    : 'PRODUCT' '(' id=nameDef ',' name=nameDef ',' description=nameDef ',' frame_of_reference=listDef ')'
    ;

productDefinitionContextDef
    : 'PRODUCT_DEFINITION_CONTEXT' '(' name=nameDef ',' frame_of_reference=entRef ',' life_cycle_stage=nameDef ')'
    ;

productDefinitionFormationWithSpecifiedSourceDef
    : 'PRODUCT_DEFINITION_FORMATION_WITH_SPECIFIED_SOURCE' '(' id=nameDef ',' description=nameDef ',' product=entRef ',' source=ENUM ')'
    ;

productDefinitionFormationDef
    : 'PRODUCT_DEFINITION_FORMATION' '(' id=nameDef ',' description=nameDef ',' product=entRef ')'
    ;

productDefinitionDef
    : 'PRODUCT_DEFINITION' '(' id=nameDef ',' description=nameDef ',' formation=entRef ',' frame_of_reference=entRef ')'
    ;

propertyDefinitionDef
    : 'PROPERTY_DEFINITION' '(' name=nameDef ',' description=nameDef ',' definition=entRef ')'
    ;

productDefinitionShapeDef
    : 'PRODUCT_DEFINITION_SHAPE' '(' name=nameDef ',' description=nameDef ',' definition=entRef ')'
    ;

nextAssemblyUsageOccurrenceDef
    : 'NEXT_ASSEMBLY_USAGE_OCCURRENCE' '(' id=nameDef ',' name=nameDef ',' description=nameDef ','
      relating_product_definition=entRef ',' related_product_definition=entRef ',' reference_designator=nameDef ')'
    ;

contextDependentShapeRepresentationDef
    : 'CONTEXT_DEPENDENT_SHAPE_REPRESENTATION' '(' representation_relation=entRef ',' represented_product_relation=entRef ')'
    ;

shapeAspectDef
    : 'SHAPE_ASPECT' '(' name=nameDef ',' description=nameDef ',' of_shape=entRef ',' product_definitional=ENUM ')'
    ;

// ---------------------------------------------------------------- measures and units

planeAngleMeasureDef
    : 'PLANE_ANGLE_MEASURE' '(' measure=(REAL | INT) ')'
    ;

planeAngleMeasureWithUnitDef
    : 'PLANE_ANGLE_MEASURE_WITH_UNIT' '(' planeAngleMeasureDef ',' unit_component=entRef ')'
    ;

lengthMeasureDef
    : 'LENGTH_MEASURE' '(' measure=(REAL | INT) ')'
    ;

lengthMeasureWithUnitDef
    : 'LENGTH_MEASURE_WITH_UNIT' '(' lengthMeasureDef ',' unit_component=entRef ')'
    ;

conversionBasedUnitDef
    : 'CONVERSION_BASED_UNIT' '(' name=nameDef ',' conversion_factor=entRef ')'
    ;

// partial instance (complex unit); the simple instance also carries the derived dimensions '*'
sIUnitDef
    : 'SI_UNIT' '(' ( '*' ',' )? prefix=optionalConstantDef ',' name=ENUM ')'
    ;

namedUnitDef
    : 'NAMED_UNIT' '(' dimensions=entRef ')'
    ;

lengthUnitDef
    : 'LENGTH_UNIT' '(' ')'
    ;

planeAngleUnitDef
    : 'PLANE_ANGLE_UNIT' '(' ')'
    ;

solidAngleUnitDef
    : 'SOLID_ANGLE_UNIT' '(' ')'
    ;

optionalConstantDef
    : ENUM
    | '$'
    ;

// ---------------------------------------------------------------- presentation

colourRGBDef
    : 'COLOUR_RGB' '(' name=nameDef ',' red=(REAL | INT) ',' green=(REAL | INT) ',' blue=(REAL | INT) ')'
    ;

fillAreaStyleColourDef
    : 'FILL_AREA_STYLE_COLOUR' '(' name=nameDef ',' fill_colour=entRef ')'
    ;

fillAreaStyleDef
    : 'FILL_AREA_STYLE' '(' name=nameDef ',' fill_styles=listDef ')'
    ;

surfaceStyleFillAreaDef
    : 'SURFACE_STYLE_FILL_AREA' '(' fill_area=entRef ')'
    ;

surfaceSideStyleDef
    : 'SURFACE_SIDE_STYLE' '(' name=nameDef ',' styles=listDef ')'
    ;

surfaceStyleUsageDef
    : 'SURFACE_STYLE_USAGE' '(' side=ENUM ',' style=entRef ')'
    ;

presentationStyleAssignmentDef
    : 'PRESENTATION_STYLE_ASSIGNMENT' '(' styles=listDef ')'
    ;

styledItemDef
    : 'STYLED_ITEM' '(' name=nameDef ',' styles=listDef ',' item=entRef ')'
    ;

// ---------------------------------------------------------------- leaves

// "#12", or "$" (unset) / "*" (derived); EntityRef<T>(string) accepts all three
entRef
    : '#' INT
    | '$'
    | '*'
    ;

nameDef
    : STRING
    | '$'
    | '*'
    ;

parameter
    : entRef
    | STRING
    | ENUM
    | REAL
    | INT
    | BINARY
    | listDef
    | ( ID | 'LENGTH_MEASURE' | 'PLANE_ANGLE_MEASURE' | 'PARAMETER_VALUE' ) '(' parameterList? ')'
    ;

// ---------------------------------------------------------------- lexer

REAL    : SIGN? DIGIT+ '.' DIGIT* EXPONENT?
        | SIGN? DIGIT+ EXPONENT
        ;
INT     : SIGN? DIGIT+ ;
ENUM    : '.' [A-Za-z_] [A-Za-z0-9_]* '.' ;
STRING  : '\'' ( ~'\'' | '\'\'' )* '\'' ;
BINARY  : '"' [0-3] [0-9A-Fa-f]* '"' ;
ID      : [A-Za-z_] [A-Za-z0-9_]* ;

COMMENT : '/*' .*? '*/' -> skip ;
WS      : [ \t\r\n\f\uFEFF]+ -> skip ;

fragment EXPONENT : [eE] SIGN? DIGIT+ ;
fragment SIGN  : [+-] ;
fragment DIGIT : [0-9] ;
