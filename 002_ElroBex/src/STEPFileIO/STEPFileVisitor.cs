/*
 * Builds objects from an ANTLR parse tree of a STEP (ISO 10303-21) exchange file and collects them
 * by instance number in the public Entities dictionary. VisitEntityAssign is the entry for each
 * instance: it reads the number, visits the definition, and stores what the matching Visit...Def
 * override returns. A definition that nothing here builds is stored as an UnknownStepEntity
 * holding its type token and full text. The overrides strip quotes from strings, dots from
 * enumeration literals and brackets from lists with the static helpers, and keep references to
 * other instances as text or EntityRef without looking them up. Compound instances are visited
 * part by part and merged by CompoundStepEntity.Combine. The caller drives the walk from the tree
 * root and reads Entities afterwards.
 */
using Antlr4.Runtime.Misc;
using System;
using System.Collections.Generic;

namespace STEPFileIO
{
    /// <summary>
    /// Derives from the generated base visitor with object as the result type, so each override
    /// returns the object it built and callers cast as needed. State lives in Entities for the life
    /// of the instance. Visiting a second file with the same visitor adds to the same dictionary,
    /// and an instance number already present there throws.
    /// </summary>
    internal class STEPFileVisitor : STEPFileBaseVisitor<object>
    {
        /// <summary>
        /// Maps each instance number to the object built for it, filled in the order assignments
        /// are visited. Values are typed as object: a specific entity class, an UnknownStepEntity,
        /// or whatever CompoundStepEntity.Combine returns. The stored objects hold their references
        /// only as text or EntityRef, and a reference may name an instance that appears later in
        /// the file, so any linking against this dictionary can only be done once the whole walk is
        /// finished.
        /// </summary>
        public Dictionary<int, object> Entities = new Dictionary<int, object>();

        /// <summary>
        /// Strips one pair of enclosing apostrophes from a STEP string value, so 'Part 1' becomes
        /// Part 1. Null or empty input gives an empty string. Only the outer pair is removed and
        /// nothing inside is unescaped, so 'it''s' comes back as it''s. Text that does not both
        /// start and end with an apostrophe is returned unchanged, so an unset value written $
        /// stays $.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected static string _Str(string s)
        {
            if (string.IsNullOrEmpty(s))
                return string.Empty;

            // The Length > 1 test matters for a lone apostrophe, which both starts and ends with
            // one; without it Substring(1, -1) would throw ArgumentOutOfRangeException.
            if (s.StartsWith("'") && s.EndsWith("'") && s.Length > 1)
            {
                s = s.Substring(1, s.Length - 2);
            }
            return s;
        }

        /// <summary>
        /// Strips the dots around a STEP enumeration literal, so .T. becomes T and .UNSPECIFIED.
        /// becomes UNSPECIFIED. Anything not framed by dots, such as $ or *, comes back unchanged,
        /// and null or empty input gives an empty string. The result stays a string;
        /// _Constant&lt;T&gt; builds on this to produce an enum value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected static string _Constant(string s)
        {
            if (string.IsNullOrEmpty(s))
                return string.Empty;

            // As in _Str, Length > 1 keeps a single '.' from reaching Substring(1, -1).
            if (s.StartsWith(".") && s.EndsWith(".") && s.Length > 1)
            {
                s = s.Substring(1, s.Length - 2);
            }
            return s;
        }

        /// <summary>
        /// Converts a dotted enumeration literal into a value of enum T by member name, after
        /// _Constant has removed the dots. Enum.TryParse in this form is case-sensitive and also
        /// accepts integer text, so .3. gives the value 3. If parsing fails, for example on $, an
        /// empty string or a name T does not define, the result is default(T), the value 0, and no
        /// error is raised. T must be an enum type; for any other struct Enum.TryParse throws
        /// ArgumentException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected static T _Constant<T>(string s) where T : struct
        {
            s = _Constant(s);
            T t;
            if (Enum.TryParse(s, out t))
            {
                return t;
            }
            return default(T);
        }

        /// <summary>
        /// Splits a flat bracketed STEP list into its element texts, so (#1,#2,#3) gives #1, #2 and
        /// #3. One outer pair of parentheses is removed and the rest is split on every comma, with
        /// no regard for nesting, so this suits lists of references or numbers; lists of lists go
        /// through _ListList instead. Null or empty input gives an empty array, but () gives an
        /// array holding one empty string, because splitting an empty string yields one element.
        /// Elements are not trimmed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected static string[] _List(string s)
        {
            if (string.IsNullOrEmpty(s))
                return new string[0];

            if (s.StartsWith("(") && s.EndsWith(")") && s.Length > 1)
            {
                s = s.Substring(1, s.Length - 2);
            }
            // Only the outer pair was removed above, so for (#1,(#2,#3)) the split gives #1, (#2
            // and #3), with the inner brackets left on the pieces.
            string[] list = s.Split(',');
            return list;
        }

        /// <summary>
        /// Wraps each element that _List returns in a typed reference, keeping the element text
        /// exactly as given, so (#10,#11) yields two EntityRef&lt;T&gt; built from #10 and #11. The
        /// list is presized to the element count. Null or empty text gives an empty list, while ()
        /// gives one reference built from an empty string, following _List.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected static List<EntityRef<T>> _EntRefList<T>(string s)
        {
            string[] list = _List(s);
            List<EntityRef<T>> r = new List<EntityRef<T>>(list.Length);
            foreach (string rst in list)
            {
                r.Add(new EntityRef<T>(rst));
            }
            return r;
        }

        /// <summary>
        /// Splits a STEP list of lists, such as a control-point or weight grid, into rows of
        /// element texts. After one outer pair of parentheses is dropped, rows are separated at
        /// each ),( sequence, and each row loses its leading and trailing parentheses before being
        /// split on commas. Worked through: ((#1,#2),(#3,#4)) becomes (#1,#2),(#3,#4), then the
        /// pieces (#1,#2 and #3,#4), then the rows [#1,#2] and [#3,#4].
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected static string[][] _ListList(string s)
        {
            if (string.IsNullOrEmpty(s))
                return new string[0][];

            if (s.StartsWith("(") && s.EndsWith(")") && s.Length > 1)
            {
                s = s.Substring(1, s.Length - 2);
            }

            // RemoveEmptyEntries makes () give no rows at all, whereas (()) gives one row holding
            // a single empty string. The separator has to match exactly, so rows written as ), (
            // with a space are not separated here.
            string[] ss = s.Split(new string[] { "),(" }, StringSplitOptions.RemoveEmptyEntries);
            List<string[]> list = new List<string[]>(ss.Length);

            foreach (string item in ss)
            {
                // Trim removes every leading and trailing parenthesis, not just one. That clears
                // the lone ( left on the first piece and the ) left on the last, and it also
                // strips brackets from a row's first or last element if those elements are
                // themselves bracketed.
                string line = item.Trim(new char[] { '(', ')' });
                list.Add(line.Split(','));
            }

            return list.ToArray();
        }

        /// <summary>
        /// Passes the header to the base visitor, which visits its children in turn and returns the
        /// aggregated result, by default that of the last child. Nothing in this method records
        /// header content or touches Entities.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitHeaderBlock([NotNull] STEPFileParser.HeaderBlockContext context)
        {
            return base.VisitHeaderBlock(context);
        }

        /// <summary>
        /// Handles one instance assignment: it parses the instance number, visits the definition to
        /// build its object, falls back to an UnknownStepEntity when nothing was built, and stores
        /// the result in Entities under that number. The method returns null in every case, so the
        /// built object can only be reached through Entities. An assignment with neither a simple
        /// nor a compound definition adds nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitEntityAssign([NotNull] STEPFileParser.EntityAssignContext context)
        {
            // The id token's text must parse as a plain integer in the current culture. Otherwise
            // int.Parse throws FormatException, or OverflowException for values beyond the Int32
            // range, and the exception leaves the walk.
            int id = int.Parse(context.EntityID.Text);

            if (context.entityDef() != null)
            {
                // VisitEntityDef is not overridden in this class, so the base visitor visits the
                // definition's children and returns the last child's result. When that last child
                // is a token, or a rule with no override here, the result is null, which is why
                // the check below follows.
                object e = VisitEntityDef(context.entityDef());
                if (e == null)
                {
                    // somethimes, eg# 1361, Visit doesn't work. Crappy workaround...
                    STEPFileParser.EntityDefContext c = context.entityDef();
                    // The first child's text serves as the type name of the fallback, and the
                    // whole definition text from GetText is kept with it, so the instance's
                    // content is still available even though no specific class was built.
                    string txtType = c.GetChild(0).GetText();
                    // A definition whose first child is ( is a complex instance written as a
                    // bracketed list of partial entities and has no single type name, so the
                    // fallback is labelled MULTIPLE instead.
                    if (txtType == "(")
                    {
                        // MULTIPLE INHERITANCE Entities, eg #127 
                        Console.WriteLine("SHOULDN'T HAPPEN (1)!!!");
                        txtType = "MULTIPLE";
                    }
                    e = new UnknownStepEntity(txtType, c.GetText());
                }

                // A repeated instance number is rejected with a plain Exception naming the id
                // before anything is added, so the first entry for that number stays in Entities
                // and the exception leaves the walk.
                if (Entities.ContainsKey(id))
                {
                    throw new Exception("Duplicate entity ID : " + id);
                }

                Entities.Add(id, e);
            }
            else if (context.compoundEntityDef() != null)
            {
                // Compound definitions go through VisitCompoundEntityDef below, which visits each
                // part and returns the result of CompoundStepEntity.Combine.
                object e = VisitCompoundEntityDef(context.compoundEntityDef());
                if (e == null)
                {
                    // somethimes, eg# 1361, Visit doesn't work. Crappy workaround...
                    STEPFileParser.EntityDefContext c = context.entityDef();
                    string txtType = c.GetChild(0).GetText();
                    if (txtType == "(")
                    {
                        // MULTIPLE INHERITANCE Entities, eg #127 
                        Console.WriteLine("SHOULDN'T HAPPEN (2)!!!");
                        txtType = "MULTIPLE";
                    }
                    e = new UnknownStepEntity(txtType, c.GetText());
                }
                
                // No ContainsKey check comes before this Add; Dictionary.Add itself throws
                // ArgumentException when id is already present.
                Entities.Add(id, e);
            }


            return null;
        }

        /// <summary>
        /// Collects an oriented edge's fields: the name without quotes, the three referenced
        /// instances as their reference text (for example #12), and the orientation token's text
        /// unchanged, with no _Constant stripping. In STEP the start and end of an oriented edge
        /// are often derived and written *, which is passed through as the text *.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitOrientedEdgeDef([NotNull] STEPFileParser.OrientedEdgeDefContext context)
        {
            string name = _Str(context.name.GetText());
            string edge_start = context.edge_start.GetText();
            string edge_end = context.edge_end.GetText();
            string edge_element = context.edge_element.GetText();
            string orientation = context.orientation.Text;

            return new OrientedEdge(name, edge_start, edge_end, edge_element, orientation);
        }

        /// <summary>
        /// Follows the same pattern as the oriented edge: start and end vertices and the curve
        /// geometry stay as reference text, and same_sense is the raw token text, passed to the
        /// EdgeCurve constructor as a string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitEdgeCurveDef([NotNull] STEPFileParser.EdgeCurveDefContext context)
        {
            string name = _Str(context.name.GetText());
            string edge_start = context.edge_start.GetText();
            string edge_end = context.edge_end.GetText();
            string edge_geometry = context.edge_geometry.GetText();
            string same_sense = context.same_sense.Text;

            return new EdgeCurve(name, edge_start, edge_end, edge_geometry, same_sense);
        }

        /// <summary>
        /// Gets the coordinates from VisitCoordinate3Def, called directly on the nested coordinate
        /// context; the cast to double[] matches what that method returns. For example
        /// ('origin',(0.,0.,1.)) gives the name origin and the coordinates 0, 0 and 1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitCartesianPointDef([NotNull] STEPFileParser.CartesianPointDefContext context)
        {
            double[] coord = (double[])VisitCoordinate3Def(context.coordinate3Def());

            return new CartesianPoint(_Str(context.name.GetText()), coord);
        }

        /// <summary>
        /// Uses the same three-value coordinate rule as a point. The components are stored exactly
        /// as parsed, with no normalisation here, so (0.,0.,2.) stays 0, 0, 2.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitDirectionDef([NotNull] STEPFileParser.DirectionDefContext context)
        {
            double[] dirs = (double[])VisitCoordinate3Def(context.coordinate3Def());

            return new Direction(_Str(context.name.GetText()), dirs);
        }

        /// <summary>
        /// Parses exactly three numeric tokens. double.Parse reads them with the current culture's
        /// number format, so that culture has to use '.' as its decimal separator for STEP reals
        /// such as 1.5 to be read as intended. A token that is not a number, such as $, throws
        /// FormatException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitCoordinate3Def([NotNull] STEPFileParser.Coordinate3DefContext context)
        {
            double x = double.Parse(context.X.Text);
            double y = double.Parse(context.Y.Text);
            double z = double.Parse(context.Z.Text);

            return new double[] { x, y, z };
        }

        /// <summary>
        /// Keeps the location and axis as reference text. The axis attribute may be unset in STEP
        /// and written $, which reaches the Axis1Placement constructor unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitAxis1PlacementDef([NotNull] STEPFileParser.Axis1PlacementDefContext context)
        {
            string name = _Str(context.name.GetText());
            string location_reference = context.location.GetText();
            string axis_reference = context.axis.GetText();


            return new Axis1Placement(name, location_reference, axis_reference);
        }

        /// <summary>
        /// Same as Axis1Placement with a third reference for the reference direction. Either
        /// direction may be written $ and is then passed on as that text, not resolved or defaulted
        /// here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitAxis2Placement3dDef([NotNull] STEPFileParser.Axis2Placement3dDefContext context)
        {
            string name = _Str(context.name.GetText());
            string location_reference = context.location.GetText();
            string axis_reference = context.axis.GetText();
            string ref_direction_reference = context.ref_direction.GetText();

            return new Axis2Placement3d(name, location_reference, axis_reference, ref_direction_reference);
        }


        /// <summary>
        /// The radius is taken from a token's Text and passed as a string, not converted to a
        /// number, so a radius of 2.5 reaches the Circle constructor as the text 2.5. The position
        /// is the placement's reference text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitCircleDef([NotNull] STEPFileParser.CircleDefContext context)
        {
            string name = _Str(context.name.GetText());
            string position_reference = context.position.GetText();
            string radius_reference = context.radius.Text;


            return new Circle(name, position_reference, radius_reference);
        }

        /// <summary>
        /// Both semi-axis lengths stay as token text, in the order semi_axis_1, semi_axis_2, beside
        /// the placement's reference text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitEllipseDef([NotNull] STEPFileParser.EllipseDefContext context)
        {
            string name = _Str(context.name.GetText());
            string position_reference = context.position.GetText();
            string semi_axis_1_reference = context.semi_axis_1.Text;
            string semi_axis_2_reference = context.semi_axis_2.Text;


            return new Ellipse(name, position_reference, semi_axis_1_reference, semi_axis_2_reference);
        }

        /// <summary>
        /// The vertex's geometry is kept as the reference text of the point it names.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitVertexPointDef([NotNull] STEPFileParser.VertexPointDefContext context)
        {
            string name = _Str(context.name.GetText());
            string vertex_geometry_reference = context.vertexGeometry.GetText();

            return new VertexPoint(name, vertex_geometry_reference);
        }

        /// <summary>
        /// Reads an edge loop's name and its list of oriented-edge references. The list is cleaned
        /// with its own Trim rather than _List, with the differences noted next.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitEdgeLoopDef([NotNull] STEPFileParser.EdgeLoopDefContext context)
        {
            string name = _Str(context.name.GetText());
            string edgeList = context.edgeList.GetText();
            // Unlike _List, which removes exactly one outer pair, Trim strips every leading and
            // trailing space and parenthesis, so both ( #1,#2) and ((#1,#2)) become #1,#2 before
            // the split. Spaces after commas are not removed and stay on the elements.
            edgeList = edgeList.Trim(new char[] { ' ', '(', ')' });
            return new EdgeLoop(name, edgeList.Split(','));
        }

        /// <summary>
        /// The bounds are a flat reference list split by _List, the face geometry is a single
        /// reference, and the same-sense flag's raw token text is passed to the constructor in the
        /// parameter named about.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitAdvancedFaceDef([NotNull] STEPFileParser.AdvancedFaceDefContext context)
        {
            string name = _Str(context.name.GetText());
            string[] bounds = _List(context.bounds.GetText());
            string faceGeometry = context.faceGeometry.GetText();
            string about = context.same_sense.Text;

            return new AdvancedFace(name, bounds, faceGeometry, about);
        }

        /// <summary>
        /// Reads the loop reference of a face bound and its orientation token text; the orientation
        /// is not stripped of dots or parsed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitFaceBoundDef([NotNull] STEPFileParser.FaceBoundDefContext context)
        {
            string name = _Str(context.name.GetText());
            string bound = context.bound.GetText();
            string orientation = context.orientation.Text;

            return new FaceBound(name, bound, orientation);
        }

        /// <summary>
        /// Same three fields as a plain face bound; building a FaceOuterBound rather than a
        /// FaceBound is the only thing that records that this bound is the outer one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitFaceOuterBoundDef([NotNull] STEPFileParser.FaceOuterBoundDefContext context)
        {
            string name = _Str(context.name.GetText());
            string bound = context.bound.GetText();
            string orientation = context.orientation.Text;

            return new FaceOuterBound(name, bound, orientation);
        }

        /// <summary>
        /// The point and the direction are both kept as reference text; nothing is looked up or
        /// computed from them here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitLineDef([NotNull] STEPFileParser.LineDefContext context)
        {
            string name = _Str(context.name.GetText());
            string pnt = context.pnt.GetText();
            string direction = context.direction.GetText();

            return new Line(name, pnt, direction);
        }

        /// <summary>
        /// The orientation is a reference to another instance, read with GetText, while the
        /// magnitude is the raw token text of a number.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitVectorDef([NotNull] STEPFileParser.VectorDefContext context)
        {
            string name = _Str(context.name.GetText());
            string orientation = context.orientation.GetText();
            string magnitude = context.magnitude.Text;

            return new Vector(name, orientation, magnitude);
        }

        /// <summary>
        /// The position is the placement's reference text and the radius stays as the token's text,
        /// not a number.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitCylindricalSurfaceDef([NotNull] STEPFileParser.CylindricalSurfaceDefContext context)
        {
            string name = _Str(context.name.GetText());
            string position = context.position.GetText();
            string radius = context.radius.Text;

            return new CylindricalSurface(name, position, radius);
        }

        /// <summary>
        /// Major and minor radius are kept as two separate token texts, in that order, after the
        /// placement reference.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitToroidalSurfaceDef([NotNull] STEPFileParser.ToroidalSurfaceDefContext context)
        {
            string name = _Str(context.name.GetText());
            string position = context.position.GetText();
            string major_radius = context.major_radius.Text;
            string minor_radius = context.minor_radius.Text;

            return new ToroidalSurface(name, position, major_radius, minor_radius);
        }

        /// <summary>
        /// The semi-angle is passed as token text like the radius, with no conversion between angle
        /// units here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitConicalSurfaceDef([NotNull] STEPFileParser.ConicalSurfaceDefContext context)
        {
            string name = _Str(context.name.GetText());
            string position = context.position.GetText();
            string radius = context.radius.Text;
            string semi_angle = context.semi_angle.Text;

            return new ConicalSurface(name, position, radius, semi_angle);
        }

        /// <summary>
        /// Reads the same three fields as the cylindrical surface: name, placement reference and
        /// radius text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitSphericalSurfaceDef([NotNull] STEPFileParser.SphericalSurfaceDefContext context)
        {
            string name = _Str(context.name.GetText());
            string position = context.position.GetText();
            string radius = context.radius.Text;

            return new SphericalSurface(name, position, radius);
        }

        /// <summary>
        /// The swept curve and the extrusion axis are both references, kept as text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitSurfaceOfLinearExtrusionDef([NotNull] STEPFileParser.SurfaceOfLinearExtrusionDefContext context)
        {
            string name = _Str(context.name.GetText());
            string swept_curve = context.swept_curve.GetText();
            string axis = context.extrusion_axis.GetText();

            return new SurfaceOfLinearExtrusion(name, swept_curve, axis);
        }

        /// <summary>
        /// The swept curve and the axis placement are both references, kept as text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitSurfaceOfRevolutionDef([NotNull] STEPFileParser.SurfaceOfRevolutionDefContext context)
        {
            string name = _Str(context.name.GetText());
            string swept_curve = context.swept_curve.GetText();
            string axis = context.axis_position.GetText();

            return new SurfaceOfRevolution(name, swept_curve, axis);
        }

        /// <summary>
        /// A plane carries only a name and its placement reference.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitPlaneDef([NotNull] STEPFileParser.PlaneDefContext context)
        {
            string name = _Str(context.name.GetText());
            string pos = context.position.GetText();

            return new Plane(name, pos);
        }

        /// <summary>
        /// Only the weights are read here, split by _List into one text per weight, so
        /// (1.,0.707,1.) becomes three strings. None of the curve's other attributes come from this
        /// definition.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitRationalBSplineCurveDef([NotNull] STEPFileParser.RationalBSplineCurveDefContext context)
        {
            string[] weights = _List(context.weights.GetText());

            return new RationalBSplineCurve(weights);
        }

        /// <summary>
        /// No name is read from this definition, so null is passed as the name. The degree stays
        /// text, the control points are split into reference texts, and the curve form and the two
        /// flags lose their dots, so .UNSPECIFIED. and .F. become UNSPECIFIED and F.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitBSplineCurveDef([NotNull] STEPFileParser.BSplineCurveDefContext context)
        {
            string degree = context.degree.Text;
            string[] ctrl_pts = _List(context.control_points.GetText());
            string crv_form = _Constant(context.curve_form.Text);
            string closed = _Constant(context.closed_curve.Text);
            string self_int = _Constant(context.self_intersect.Text);

            return new BSplineCurve(null, degree, ctrl_pts, crv_form, closed, self_int);
        }

        /// <summary>
        /// Reads the full simple form: name, degree, control points, curve form and flags, then the
        /// knot multiplicities and knot values as two position-paired text lists, and the knot type
        /// with its dots removed. In STEP each multiplicity says how often the knot at the same
        /// position repeats, so (4,4) with (0.,1.) describes the knot vector 0,0,0,0,1,1,1,1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitBSplineCurveWithKnotsDef([NotNull] STEPFileParser.BSplineCurveWithKnotsDefContext context)
        {
            string name = _Str(context.name.GetText());
            string degree = context.degree.Text;
            string[] ctrl_pts = _List(context.control_points.GetText());
            string crv_form = _Constant(context.curve_form.Text);
            string closed = _Constant(context.closed_curve.Text);
            string self_int = _Constant(context.self_intersect.Text);
            string[] classes = _List(context.knot_multiplicities.GetText());
            string[] knots = _List(context.knots.GetText());
            string knot_spec = _Constant(context.knot_spec.Text);

            return new BSplineCurveWithKnots(name, degree, ctrl_pts, crv_form, closed, self_int, classes, knots, knot_spec);
        }

        /// <summary>
        /// Reads only the knot data, with the same helpers as the full form, and passes it to the
        /// three-argument BSplineCurveWithKnots constructor; no name, degree or control points come
        /// from this definition.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitBSplineCurveWithKnotsDef2([NotNull] STEPFileParser.BSplineCurveWithKnotsDef2Context context)
        {
            string[] classes = _List(context.knot_multiplicities.GetText());
            string[] knots = _List(context.knots.GetText());
            string knot_spec = _Constant(context.knot_spec.Text);

            return new BSplineCurveWithKnots(classes, knots, knot_spec);
        }

        /// <summary>
        /// Reads nothing from the context; the new Surface only records that this definition was
        /// present, which is how such a part shows up among a compound instance's children.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitSurfaceDef([NotNull] STEPFileParser.SurfaceDefContext context)
        {
            return new Surface();
        }

        /// <summary>
        /// Like VisitSurfaceDef, this builds an empty marker object and reads no fields.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitBoundedSurfaceDef([NotNull] STEPFileParser.BoundedSurfaceDefContext context)
        {
            return new BoundedSurface();
        }

        /// <summary>
        /// Control points form a grid, so _ListList splits them into one row per inner list:
        /// ((#1,#2),(#3,#4)) gives the rows [#1,#2] and [#3,#4]. Degrees stay text, and the surface
        /// form and the three flags lose their dots. No name is read here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitBSplineSurfaceDef([NotNull] STEPFileParser.BSplineSurfaceDefContext context)
        {
            string u_degree = context.u_degree.Text;
            string v_degree = context.v_degree.Text;
            string[][] control_points = _ListList(context.control_points.GetText());
            string surf_form = _Constant(context.surface_form.Text);
            string u_closed = _Constant(context.u_closed.Text);
            string v_closed = _Constant(context.v_closed.Text);
            string self_int = _Constant(context.self_intersect.Text);

            return new BSplineSurface(u_degree, v_degree, control_points, surf_form, u_closed, v_closed, self_int);
        }

        /// <summary>
        /// Reads the full surface form: the grid as in VisitBSplineSurfaceDef, then flat
        /// multiplicity and knot lists for each of the u and v directions, each pair matched by
        /// position as for curves, and finally the knot type with dots removed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitBSplineSurfaceWithKnotsDef([NotNull] STEPFileParser.BSplineSurfaceWithKnotsDefContext context)
        {
            string name = _Str(context.name.GetText());
            string u_degree = context.u_degree.Text;
            string v_degree = context.v_degree.Text;
            string[][] control_points = _ListList(context.control_points.GetText());
            string surf_form = _Constant(context.surface_form.Text);
            string u_closed = _Constant(context.u_closed.Text);
            string v_closed = _Constant(context.v_closed.Text);
            string self_int = _Constant(context.self_intersect.Text);
            string[] u_mults = _List(context.u_multiplicities.GetText());
            string[] v_mults = _List(context.v_multiplicities.GetText());
            string[] u_knots = _List(context.u_knots.GetText());
            string[] v_knots = _List(context.v_knots.GetText());
            string knot_spec = _Constant(context.knot_spec.Text);

            return new BSplineSurfaceWithKnots(name, u_degree, v_degree, control_points, surf_form, u_closed, v_closed, self_int,
                u_mults, v_mults, u_knots, v_knots, knot_spec);
        }

        /// <summary>
        /// Reads only the u and v multiplicity and knot lists and the knot type, and passes them to
        /// the five-argument BSplineSurfaceWithKnots constructor.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitBSplineSurfaceWithKnotsDef2([NotNull] STEPFileParser.BSplineSurfaceWithKnotsDef2Context context)
        {
            string[] u_mults = _List(context.u_multiplicities.GetText());
            string[] v_mults = _List(context.v_multiplicities.GetText());
            string[] u_knots = _List(context.u_knots.GetText());
            string[] v_knots = _List(context.v_knots.GetText());
            string knot_spec = _Constant(context.knot_spec.Text);

            return new BSplineSurfaceWithKnots(u_mults, v_mults, u_knots, v_knots, knot_spec);
        }

        /// <summary>
        /// The weights form a grid with one value per control point, so they are split into rows
        /// with _ListList, and ((1.,1.),(1.,1.)) gives two rows of two texts each.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitRationalBSplineSurfaceDef([NotNull] STEPFileParser.RationalBSplineSurfaceDefContext context)
        {
            string[][] weights = _ListList(context.weights.GetText());

            return new RationalBSplineSurface(weights);
        }

        /// <summary>
        /// The items list is split into reference texts by _List, and the context of items is kept
        /// as a single reference.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitShapeRepresentationDef([NotNull] STEPFileParser.ShapeRepresentationDefContext context)
        {
            string name = _Str(context.name.GetText());
            string[] items = _List(context.items.GetText());
            string context_of_items = context.context_of_items.GetText();

            return new ShapeRepresentation(name, items, context_of_items);
        }

        /// <summary>
        /// Reads the same three fields as a plain shape representation and builds a
        /// GeometricallyBoundedSurfaceShapeRepresentation from them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitGeometricallyBoundedShapeRepresentationDef([NotNull] STEPFileParser.GeometricallyBoundedShapeRepresentationDefContext context)
        {
            string name = _Str(context.name.GetText());
            string[] items = _List(context.items.GetText());
            string context_of_items = context.context_of_items.GetText();

            return new GeometricallyBoundedSurfaceShapeRepresentation(name, items, context_of_items);
        }

        /// <summary>
        /// Reads the same three fields as a plain shape representation; only the resulting class
        /// differs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitAdvancedBrepShapeRepresentationDef([NotNull] STEPFileParser.AdvancedBrepShapeRepresentationDefContext context)
        {
            string name = _Str(context.name.GetText());
            string[] items = _List(context.items.GetText());
            string context_of_items = context.context_of_items.GetText();

            return new AdvancedBrepShapeRepresentation(name, items, context_of_items);
        }

        /// <summary>
        /// Reads the same three fields as a plain shape representation; only the resulting class
        /// differs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitManifoldSurfaceShapeRepresentationDef([NotNull] STEPFileParser.ManifoldSurfaceShapeRepresentationDefContext context)
        {
            string name = _Str(context.name.GetText());
            string[] items = _List(context.items.GetText());
            string context_of_items = context.context_of_items.GetText();

            return new ManifoldSurfaceShapeRepresentation(name, items, context_of_items);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitShapeRepresentationRelationshipDef([NotNull] STEPFileParser.ShapeRepresentationRelationshipDefContext context)
        {
            string description = _Str(context.name.GetText());
            string name = _Str(context.name.GetText());
            // The two related representations are kept as reference text in the order they appear,
            // rep_1 before rep_2.
            string rep_1 = context.rep_1.GetText();
            string rep_2 = context.rep_2.GetText();

            return new ShapeRepresentationRelationship(description, name, rep_1, rep_2);
        }

        /// <summary>
        /// Reads nothing from the context and returns a relationship built by the parameterless
        /// constructor.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitShapeRepresentationRelationshipDef2([NotNull] STEPFileParser.ShapeRepresentationRelationshipDef2Context context)
        {
            return new ShapeRepresentationRelationship();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitRepresentationRelationshipDef([NotNull] STEPFileParser.RepresentationRelationshipDefContext context)
        {
            string description = _Str(context.name.GetText());
            string name = _Str(context.name.GetText());
            string rep_1 = context.rep_1.GetText();
            string rep_2 = context.rep_2.GetText();

            return new RepresentationRelationship(description, name, rep_1, rep_2);
        }

        /// <summary>
        /// Only the transformation operator is read, wrapped in EntityRef&lt;StepEntity&gt;, so the
        /// reference is not narrowed to one transformation type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitRepresentationRelationshipWithTransformationDef([NotNull] STEPFileParser.RepresentationRelationshipWithTransformationDefContext context)
        {
            return new RepresentationRelationshipWithTransformation
            {
                TransformationOperator = new EntityRef<StepEntity>(context.transformation_operator.GetText())
            };
        }

        /// <summary>
        /// The definition and the used representation are both kept as raw reference text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitShapeDefinitionRepresentationDef([NotNull] STEPFileParser.ShapeDefinitionRepresentationDefContext context)
        {
            string definition = context.definition.GetText();
            string used_rep = context.used_representation.GetText();

            return new ShapeDefinitionRepresentation(definition, used_rep);
        }

        /// <summary>
        /// The elements are a flat reference list split by _List.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitGeometricSetDef([NotNull] STEPFileParser.GeometricSetDefContext context)
        {
            string name = _Str(context.name.GetText());
            string[] items = _List(context.elements.GetText());

            return new GeometricSet(name, items);
        }

        /// <summary>
        /// Same as a geometric set: name plus a flat list of element references.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitGeometricCurveSetDef([NotNull] STEPFileParser.GeometricCurveSetDefContext context)
        {
            string name = _Str(context.name.GetText());
            string[] items = _List(context.elements.GetText());

            return new GeometricCurveSet(name, items);
        }

        /// <summary>
        /// The faces are a flat reference list split by _List.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitClosedShellDef([NotNull] STEPFileParser.ClosedShellDefContext context)
        {
            string name = _Str(context.name.GetText());
            string[] items = _List(context.cfs_faces.GetText());

            return new ClosedShell(name, items);
        }

        /// <summary>
        /// Same fields as a closed shell; only the resulting class differs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitOpenShellDef([NotNull] STEPFileParser.OpenShellDefContext context)
        {
            string name = _Str(context.name.GetText());
            string[] items = _List(context.cfs_faces.GetText());

            return new OpenShell(name, items);
        }

        /// <summary>
        /// The outer shell is a single reference, kept as text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitManifoldSolidBrepDef([NotNull] STEPFileParser.ManifoldSolidBrepDefContext context)
        {
            string name = _Str(context.name.GetText());
            string outerShell = context.outer.GetText();

            return new ManifoldSolidBrep(name, outerShell);
        }

        /// <summary>
        /// The boundary is a flat list of shell references split by _List.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitShellBasedSurfaceModelDef([NotNull] STEPFileParser.ShellBasedSurfaceModelDefContext context)
        {
            string name = _Str(context.name.GetText());
            string[] sbsm_boundary = _List(context.sbsm_boundary.GetText());

            return new ShellBasedSurfaceModel(name, sbsm_boundary);
        }

        /// <summary>
        /// Name and description both lose their enclosing apostrophes, and the assigned items are
        /// split into reference texts.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitPresentationLayerAssignmentDef([NotNull] STEPFileParser.PresentationLayerAssignmentDefContext context)
        {
            string name = _Str(context.name.GetText());
            string description = _Str(context.description.GetText());
            string[] items = _List(context.assigned_items.GetText());

            return new PresentationLayerAssignment(name, description, items);
        }

        /// <summary>
        /// Both fields are taken with GetText and not passed through _Str, so the identifier and
        /// the type keep their enclosing apostrophes, unlike the names in most other definitions
        /// here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitRepresentationContextDef([NotNull] STEPFileParser.RepresentationContextDefContext context)
        {
            string context_identifier = context.context_identifier.GetText();
            string context_type = context.context_type.GetText();

            return new RepresentationContext(context_identifier, context_type);
        }

        /// <summary>
        /// The dimension count is the token's text, such as 3, passed as a string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitGeometricRepresentationContextDef([NotNull] STEPFileParser.GeometricRepresentationContextDefContext context)
        {
            string dimension_count = context.dimension.Text;

            return new GeometricRepresentationContext(dimension_count);
        }

        /// <summary>
        /// The units are a flat reference list split by _List.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitGlobalUnitAssignedContextDef([NotNull] STEPFileParser.GlobalUnitAssignedContextDefContext context)
        {
            string[] units = _List(context.units.GetText());

            return new GlobalUnitAssignedContext(units);
        }

        /// <summary>
        /// The uncertainty measures are a flat reference list split by _List.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitGlobalUncertaintyAssignedContextDef([NotNull] STEPFileParser.GlobalUncertaintyAssignedContextDefContext context)
        {
            string[] items = _List(context.uncertainty.GetText());

            return new GlobalUncertaintyAssignedContext(items);
        }

        /// <summary>
        /// Builds an empty marker object; no fields are read.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitBoundedCurveDef([NotNull] STEPFileParser.BoundedCurveDefContext context)
        {
            return new BoundedCurve();
        }

        /// <summary>
        /// Builds an empty marker object; no fields are read.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitCurveDef([NotNull] STEPFileParser.CurveDefContext context)
        {
            return new Curve();
        }

        /// <summary>
        /// Turns a STEP trimming select list into a mixed list, in file order, of
        /// EntityRef&lt;StepEntity&gt; for # references and boxed doubles for PARAMETER_VALUE
        /// entries. For (#5,PARAMETER_VALUE(0.25)), _List gives #5 and PARAMETER_VALUE(0.25), and
        /// the result is a reference to #5 followed by 0.25.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected List<object> _TrimmingSet(string ss)
        {
            string[] items = _List(ss);

            List<object> r = new List<object>();

            // Elements matching neither form are skipped without error, so the result can hold
            // fewer entries than the list had.
            foreach (string item in items)
            {
                if (item.StartsWith("#"))
                {
                    r.Add(new EntityRef<StepEntity>(item));
                }
                else if (item.StartsWith("PARAMETER_VALUE"))
                {
                    // 15 is the length of the prefix PARAMETER_VALUE, so for PARAMETER_VALUE(0.25)
                    // the substring is (0.25), Trim removes the brackets, and double.Parse reads
                    // 0.25 with the current culture.
                    string s = item.Substring(15);
                    s = s.Trim(new char[] { '(', ')' });
                    r.Add(double.Parse(s));
                }
            }
            return r;
        }

        /// <summary>
        /// Trim1 and Trim2 are mixed lists from _TrimmingSet holding EntityRef and double entries,
        /// so a reader has to check each entry's type. The master representation is the dotted
        /// literal parsed into TrimmingPreference by name, with the zero value when nothing
        /// matches.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitTrimmedCurveDef([NotNull] STEPFileParser.TrimmedCurveDefContext context)
        {
            return new TrimmedCurve
            {
                Name = _Str(context.name.GetText()),
                BasisCurve = new EntityRef<Curve>(context.basis_curve.GetText()),
                Trim1 = _TrimmingSet(context.trim_1.GetText()),
                Trim2 = _TrimmingSet(context.trim_2.GetText()),
                SenseAgreement = StepBoolean.Parse(context.sense_agreement.Text),
                MasterRepresentation = _Constant<TrimmingPreference>(context.master_representation.Text),
            };

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitGeometricRepresentationItemDef([NotNull] STEPFileParser.GeometricRepresentationItemDefContext context)
        {
            // Builds an empty marker object; no fields are read.
            return new GeometricRepresentationItem();
        }

        /// <summary>
        /// Only the name is read, with its apostrophes removed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitRepresentationItemDef([NotNull] STEPFileParser.RepresentationItemDefContext context)
        {
            return new RepresentationItem(_Str(context.name.GetText()));
        }

        /// <summary>
        /// Name and description lose their apostrophes, and the two transformed items are
        /// references typed as RepresentationItem.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitItemDefinedTransformationDef([NotNull] STEPFileParser.ItemDefinedTransformationDefContext context)
        {
            return new ItemDefinedTransformation
            {
                Name = _Str(context.name.GetText()),
                Description = _Str(context.description.GetText()),
                TransformItem1 = new EntityRef<RepresentationItem>(context.transform_item_1.GetText()),
                TransformItem2 = new EntityRef<RepresentationItem>(context.transform_item_2.GetText()),
            };
        }

        /// <summary>
        /// The frame of reference is one reference typed as ApplicationContext; the discipline type
        /// is a plain string without its apostrophes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitProductContextDef([NotNull] STEPFileParser.ProductContextDefContext context)
        {
            return new ProductContext
            {
                Name = _Str(context.name.GetText()),
                FrameOfReference = new EntityRef<ApplicationContext>(context.frame_of_reference.GetText()),
                DisciplineType = _Str(context.discipline_type.GetText())
            };
        }

        /// <summary>
        /// The frame of reference here is a list, split by _EntRefList, so (#5,#6) gives two
        /// references, while the other product-related definitions here take a single frame
        /// reference.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitProductDef([NotNull] STEPFileParser.ProductDefContext context)
        {
            return new Product
            {
                ID = _Str(context.id.GetText()),
                Name = _Str(context.name.GetText()),
                Description = _Str(context.description.GetText()),
                FrameOfReference = _EntRefList<ProductContext>(context.frame_of_reference.GetText())
            };
        }

        /// <summary>
        /// The frame of reference is a single ApplicationContext reference; the life cycle stage is
        /// a plain string without its apostrophes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitProductDefinitionContextDef([NotNull] STEPFileParser.ProductDefinitionContextDefContext context)
        {
            return new ProductDefinitionContext
            {
                Name = _Str(context.name.GetText()),
                FrameOfReference = new EntityRef<ApplicationContext>(context.frame_of_reference.GetText()),
                LifeCycleStage = _Str(context.life_cycle_stage.GetText())
            };
        }

        /// <summary>
        /// Source is an enumeration literal kept as a string after its dots are removed, not parsed
        /// into an enum.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitProductDefinitionFormationWithSpecifiedSourceDef([NotNull] STEPFileParser.ProductDefinitionFormationWithSpecifiedSourceDefContext context)
        {
            return new ProductDefinitionFormationWithSpecifiedSource
            {
                ID = _Str(context.id.GetText()),
                Description = _Str(context.description.GetText()),
                Product = new EntityRef<Product>(context.product.GetText()),
                Source = _Constant(context.source.Text)
            };
        }

        /// <summary>
        /// Same as the with-source form minus the source field.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitProductDefinitionFormationDef([NotNull] STEPFileParser.ProductDefinitionFormationDefContext context)
        {
            return new ProductDefinitionFormation
            {
                ID = _Str(context.id.GetText()),
                Description = _Str(context.description.GetText()),
                Product = new EntityRef<Product>(context.product.GetText())
            };
        }

        /// <summary>
        /// The formation and the frame of reference are single typed references; the instance
        /// carries an id and description but no name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitProductDefinitionDef([NotNull] STEPFileParser.ProductDefinitionDefContext context)
        {
            return new ProductDefinition
            {
                ID = _Str(context.id.GetText()),
                Description = _Str(context.description.GetText()),
                Formation = new EntityRef<ProductDefinitionFormation>(context.formation.GetText()),
                FrameOfReference = new EntityRef<ProductDefinitionContext>(context.frame_of_reference.GetText()),
            };
        }

        /// <summary>
        /// Both related product definitions are untyped references. The reference designator goes
        /// through _Str like the names, so an unset value written $ stays $.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitNextAssemblyUsageOccurrenceDef([NotNull] STEPFileParser.NextAssemblyUsageOccurrenceDefContext context)
        {
            return new NextAssemblyUsageOccurrence
            {
                ID = _Str(context.id.GetText()),
                Name = _Str(context.name.GetText()),
                Description = _Str(context.description.GetText()),
                RelatingProductDefinition = new EntityRef<StepEntity>(context.relating_product_definition.GetText()),
                RelatedProductDefinition = new EntityRef<StepEntity>(context.related_product_definition.GetText()),
                ReferenceDesignator = _Str(context.reference_designator.GetText())
            };
        }

        /// <summary>
        /// Reads only the two references, one to the representation relationship and one to the
        /// product definition shape.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitContextDependentShapeRepresentationDef([NotNull] STEPFileParser.ContextDependentShapeRepresentationDefContext context)
        {
            return new ContextDependentShapeRepresentation
            {
                RepresentationRelation = new EntityRef<RepresentationRelationship>(context.representation_relation.GetText()),
                RepresentedProductRelation = new EntityRef<ProductDefinitionShape>(context.represented_product_relation.GetText())
            };
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitProductDefinitionShapeDef([NotNull] STEPFileParser.ProductDefinitionShapeDefContext context)
        {
            // The definition is an untyped reference, since it is wrapped in
            // EntityRef<StepEntity>.
            return new ProductDefinitionShape
            {
                Name = _Str(context.name.GetText()),
                Description = _Str(context.description.GetText()),
                Definition = new EntityRef<StepEntity>(context.definition.GetText())
            };

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitPropertyDefinitionDef([NotNull] STEPFileParser.PropertyDefinitionDefContext context)
        {
            // Same three fields as a product definition shape; the definition is an untyped
            // reference.
            return new PropertyDefinition
            {
                Name = _Str(context.name.GetText()),
                Description = _Str(context.description.GetText()),
                Definition = new EntityRef<StepEntity>(context.definition.GetText())
            };
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitShapeAspectDef([NotNull] STEPFileParser.ShapeAspectDefContext context)
        {
            // The product-definitional flag is parsed from its raw token text by
            // StepBoolean.ParseLogical, while the shape it belongs to is a typed reference.
            return new ShapeAspect
            {
                Name = _Str(context.name.GetText()),
                Description = _Str(context.description.GetText()),
                OfShape = new EntityRef<ProductDefinitionShape>(context.of_shape.GetText()),
                ProductDefinitional = StepBoolean.ParseLogical(context.product_definitional.Text)
            };
        }

        /// <summary>
        /// Returns a boxed double rather than an entity. VisitPlaneAngleMeasureWithUnitDef calls it
        /// directly and unboxes with a (double) cast, which works only because the boxed value is
        /// exactly a double.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitPlaneAngleMeasureDef([NotNull] STEPFileParser.PlaneAngleMeasureDefContext context)
        {
            return double.Parse(context.measure.Text);
        }

        /// <summary>
        /// The value comes from the nested measure via the method above; the unit is a StepUnit
        /// reference.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitPlaneAngleMeasureWithUnitDef([NotNull] STEPFileParser.PlaneAngleMeasureWithUnitDefContext context)
        {
            return new PlaneAngleMeasureWithUnit
            {
                ValueComponent = (double)this.VisitPlaneAngleMeasureDef(context.planeAngleMeasureDef()),
                UnitComponent = new EntityRef<StepUnit>(context.unit_component.GetText())
            };
        }

        /// <summary>
        /// Returns a boxed double, in the same way as the plane angle measure.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitLengthMeasureDef([NotNull] STEPFileParser.LengthMeasureDefContext context)
        {
            return double.Parse(context.measure.Text);
        }

        /// <summary>
        /// Same shape as the plane angle version: a value unboxed from VisitLengthMeasureDef plus a
        /// unit reference.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitLengthMeasureWithUnitDef([NotNull] STEPFileParser.LengthMeasureWithUnitDefContext context)
        {
            return new LengthMeasureWithUnit
            {
                ValueComponent = (double)this.VisitLengthMeasureDef(context.lengthMeasureDef()),
                UnitComponent = new EntityRef<StepUnit>(context.unit_component.GetText())
            };
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitConversionBasedUnitDef([NotNull] STEPFileParser.ConversionBasedUnitDefContext context)
        {
            // The name is taken with GetText and not through _Str, so it keeps its enclosing
            // apostrophes; the conversion factor is a measure-with-unit reference.
            return new ConversionBasedUnit { Name = context.name.GetText(), ConversionFactor = new EntityRef<MeasureWithUnit>(context.conversion_factor.GetText()) };
        }

        /// <summary>
        /// Both parts go through _Constant&lt;T&gt;; the prefix is read with GetText from a rule
        /// context, and the name from a token. An unset prefix written $ does not match any name,
        /// so Prefix falls back to default(SIPrefix), the value 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitSIUnitDef([NotNull] STEPFileParser.SIUnitDefContext context)
        {
            return new SIUnit
            {
                Prefix = _Constant<SIPrefix>(context.prefix.GetText()),
                Name = _Constant<SIUnitName>(context.name.Text)
            };
        }

        /// <summary>
        /// Only the dimensional exponents reference is read.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitNamedUnitDef([NotNull] STEPFileParser.NamedUnitDefContext context)
        {
            return new NamedUnit
            {
                Dimensions = new EntityRef<DimensionalExponents>(context.dimensions.GetText())
            };
        }

        /// <summary>
        /// Builds a marker for the unit kind; nothing is read from the context.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitLengthUnitDef([NotNull] STEPFileParser.LengthUnitDefContext context)
        {
            return new LengthUnit();
        }

        /// <summary>
        /// Builds a marker for the unit kind; nothing is read from the context.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitPlaneAngleUnitDef([NotNull] STEPFileParser.PlaneAngleUnitDefContext context)
        {
            return new PlaneAngleUnit();
        }

        /// <summary>
        /// Builds a marker for the unit kind; nothing is read from the context.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitSolidAngleUnitDef([NotNull] STEPFileParser.SolidAngleUnitDefContext context)
        {
            return new SolidAngleUnit();
        }

        /// <summary>
        /// The three components are parsed as doubles with the current culture, as coordinates are,
        /// and are not range-checked here, so whatever the file gives, such as 0.8, is stored as it
        /// is.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitColourRGBDef([NotNull] STEPFileParser.ColourRGBDefContext context)
        {
            return new ColourRGB
            {
                Name = _Str(context.name.GetText()),
                Red = double.Parse(context.red.Text),
                Green = double.Parse(context.green.Text),
                Blue = double.Parse(context.blue.Text)
            };

        }
        /// <summary>
        /// The fill colour is a single reference typed as ColourSpecification.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitFillAreaStyleColourDef([NotNull] STEPFileParser.FillAreaStyleColourDefContext context)
        {
            return new FillAreaStyleColour
            {
                Name = _Str(context.name.GetText()),
                FillColour = new EntityRef<ColourSpecification>(context.fill_colour.GetText())
            };
        }
        /// <summary>
        /// The fill styles are a flat list split into untyped references.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitFillAreaStyleDef([NotNull] STEPFileParser.FillAreaStyleDefContext context)
        {
            return new FillAreaStyle
            {
                Name = _Str(context.name.GetText()),
                FillStyles = _EntRefList<StepEntity>(context.fill_styles.GetText())
            };
        }
        /// <summary>
        /// Only the fill area reference is read.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitSurfaceStyleFillAreaDef([NotNull] STEPFileParser.SurfaceStyleFillAreaDefContext context)
        {
            return new SurfaceStyleFillArea
            {
                FillArea = new EntityRef<FillAreaStyle>(context.fill_area.GetText())
            };
        }
        /// <summary>
        /// The styles are a flat list split into untyped references.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitSurfaceSideStyleDef([NotNull] STEPFileParser.SurfaceSideStyleDefContext context)
        {
            return new SurfaceSideStyle
            {
                Name = _Str(context.name.GetText()),
                Styles = _EntRefList<StepEntity>(context.styles.GetText())
            };
        }
        /// <summary>
        /// The side is parsed into SurfaceSide by name after its dots are removed, falling back to
        /// the zero value on no match; the style is an untyped reference.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitSurfaceStyleUsageDef([NotNull] STEPFileParser.SurfaceStyleUsageDefContext context)
        {
            return new SurfaceStyleUsage
            {
                Side = _Constant<SurfaceSide>(context.side.Text),
                Style = new EntityRef<StepEntity>(context.style.GetText())
            };
        }
        /// <summary>
        /// The styles are a flat list split into untyped references.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitPresentationStyleAssignmentDef([NotNull] STEPFileParser.PresentationStyleAssignmentDefContext context)
        {
            return new PresentationStyleAssignment
            {
                Styles = _EntRefList<StepEntity>(context.styles.GetText())
            };
        }
        /// <summary>
        /// The styles become a list of untyped references, and the styled item is one untyped
        /// reference.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitStyledItemDef([NotNull] STEPFileParser.StyledItemDefContext context)
        {
            return new StyledItem
            {
                Name = _Str(context.name.GetText()),
                Styles = _EntRefList<StepEntity>(context.styles.GetText()),
                Item = new EntityRef<StepEntity>(context.item.GetText())
            };
        }
        /// <summary>
        /// Builds one object from a compound instance by visiting each partial definition in order,
        /// adding the results to a CompoundStepEntity, and returning what Combine makes of them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object VisitCompoundEntityDef([NotNull] STEPFileParser.CompoundEntityDefContext context)
        {
            CompoundStepEntity r = new CompoundStepEntity();

            foreach (var item in context.children)
            {
                // Only EntityDefContext children are visited; tokens and other child kinds are
                // skipped, so brackets do not produce entries.
                if (item is STEPFileParser.EntityDefContext)
                {
                    object o = VisitEntityDef(item as STEPFileParser.EntityDefContext);
                    // A part with no result is stored as an UnknownStepEntity built from its first
                    // child's text and its full text, matching the fallback in VisitEntityAssign.
                    if (o == null)
                        o = new UnknownStepEntity(item.GetChild(0).GetText(), item.GetText());
                    // The cast throws InvalidCastException for a part whose visitor returned
                    // something that is not a StepEntity.
                    r.Children.Add((StepEntity)o);
                }
            }
            return r.Combine();
        }
    }
}
