using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using ElroBex.CAD;
using ElroBex.CAD.IO;
using ElroBex.Geom;
using Xunit;

namespace ElroBex.Tests
{
    public class StepTests
    {
        static string DataFile(string name, [CallerFilePath] string here = "")
        {
            return Path.Combine(Path.GetDirectoryName(here), "data", name);
        }

        static List<Point3F> MeshPoints(Surface s)
        {
            return s.Points.Select(p => p * s.Transform).ToList();
        }

        [Fact]
        public void StepFileOpensAsSurfacesAndEdgesOnOneLayerPerProductInMillimetres()
        {
            // data/two-parts.stp: inch units; PLATE (a planar face whose top edge is a rational
            // B-spline arc) and SHELL (half a cylinder and a rational B-spline patch), SHELL placed
            // at x = 10 in by the assembly ASM. A decimal-comma culture must not change the numbers.
            string path = DataFile("two-parts.stp");
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            CADFile doc = new CADFile();
            try
            {
                CADFileIO io = CADFileIO.CreateHandler(path);
                Assert.IsType<STEPFile>(io);
                Assert.True(io.ReadFile(path));
                Assert.True(io.AddToDocument(doc));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }

            // The empty start layer and the empty assembly layer are gone.
            Assert.Equal(new[] { "PLATE", "SHELL" }, doc.Layers.Select(l => l.Name).OrderBy(n => n).ToArray());

            List<Entity> plate = doc.Layers.Single(l => l.Name == "PLATE").Entities.ToList();
            Assert.Single(plate.OfType<Surface>());
            Assert.Equal(3, plate.OfType<Line>().Count());
            Assert.Single(plate.OfType<Spline>());
            List<Point3F> pp = MeshPoints(plate.OfType<Surface>().Single());
            Assert.Equal(0.0, pp.Min(p => p.X), 3);
            Assert.Equal(50.8, pp.Max(p => p.X), 3);
            // The weighted arc peaks at sqrt(2) in (unweighted it would reach 1.5 in).
            Assert.Equal(25.4 * Math.Sqrt(2), pp.Max(p => p.Y), 1);
            Assert.All(pp, p => Assert.Equal(0.0, p.Z, 6));

            List<Entity> shell = doc.Layers.Single(l => l.Name == "SHELL").Entities.ToList();
            Assert.Equal(2, shell.OfType<Surface>().Count());
            Assert.Equal(2, shell.OfType<Arc>().Count());
            Assert.Equal(6, shell.OfType<Line>().Count());
            // The cylinder: radius 1 in about the axis placed at x = 10 in, on the x >= 10 side.
            List<Point3F> cyl = MeshPoints(shell.OfType<Surface>().First(s => MeshPoints(s).Max(p => p.Z) < 30));
            Assert.All(cyl, p => Assert.Equal(25.4, Math.Sqrt((p.X - 254) * (p.X - 254) + p.Y * p.Y), 2));
            Assert.All(cyl, p => Assert.True(p.X > 254 - 1E-6 && p.Z > -1E-6 && p.Z < 25.4 + 1E-6));
            Assert.Equal(25.4, cyl.Max(p => p.X) - 254, 2);
            // The rational B-spline patch is kept as a face: 1 x 1 in at z = 2 in.
            List<Point3F> patch = MeshPoints(shell.OfType<Surface>().First(s => MeshPoints(s).Max(p => p.Z) > 30));
            Assert.Equal(254.0, patch.Min(p => p.X), 3);
            Assert.Equal(279.4, patch.Max(p => p.X), 3);
            Assert.Equal(25.4, patch.Max(p => p.Y), 3);
            Assert.All(patch, p => Assert.Equal(50.8, p.Z, 3));
        }

        // A part PART in millimetres made of one face #102 on surface #105, bounded by loop #106;
        // data gives #105, #106 and what they use. Frame #30 is the origin with Z up and X ref.
        static CADFile ReadOneFace(string data)
        {
            return ReadStepText("ISO-10303-21;\nHEADER;\nFILE_DESCRIPTION((''),'2;1');\nFILE_NAME('','',(''),(''),'','','');\n"
                + "FILE_SCHEMA(('AUTOMOTIVE_DESIGN { 1 0 10303 214 1 1 1 1 }'));\nENDSEC;\nDATA;\n"
                + "#1 = APPLICATION_CONTEXT('');\n#2 = PRODUCT_CONTEXT('',#1,'mechanical');\n#3 = PRODUCT_DEFINITION_CONTEXT('',#1,'design');\n"
                + "#4 = PRODUCT('PART','PART','',(#2));\n#5 = PRODUCT_DEFINITION_FORMATION('','',#4);\n#6 = PRODUCT_DEFINITION('','',#5,#3);\n"
                + "#7 = PRODUCT_DEFINITION_SHAPE('','',#6);\n#8 = SHAPE_DEFINITION_REPRESENTATION(#7,#21);\n"
                + "#16 = ( LENGTH_UNIT() NAMED_UNIT(*) SI_UNIT(.MILLI.,.METRE.) );\n#18 = ( NAMED_UNIT(*) PLANE_ANGLE_UNIT() SI_UNIT($,.RADIAN.) );\n"
                + "#23 = ( GEOMETRIC_REPRESENTATION_CONTEXT(3) GLOBAL_UNIT_ASSIGNED_CONTEXT((#16,#18)) REPRESENTATION_CONTEXT('','') );\n"
                + "#21 = MANIFOLD_SURFACE_SHAPE_REPRESENTATION('PART',(#30,#100),#23);\n#30 = AXIS2_PLACEMENT_3D('',#31,#32,#33);\n"
                + "#31 = CARTESIAN_POINT('',(0.,0.,0.));\n#32 = DIRECTION('',(0.,0.,1.));\n#33 = DIRECTION('',(1.,0.,0.));\n"
                + "#100 = SHELL_BASED_SURFACE_MODEL('',(#101));\n#101 = OPEN_SHELL('',(#102));\n"
                + "#102 = ADVANCED_FACE('',(#104),#105,.T.);\n#104 = FACE_OUTER_BOUND('',#106,.T.);\n"
                + data + "ENDSEC;\nEND-ISO-10303-21;\n");
        }

        // Opens the text as a STEP file through the program's reader, into a new drawing.
        static CADFile ReadStepText(string text)
        {
            string path = Path.Combine(Path.GetTempPath(), "elrobex-step-test.stp");
            File.WriteAllText(path, text);
            try
            {
                CADFile doc = new CADFile();
                CADFileIO io = CADFileIO.CreateHandler(path);
                Assert.True(io.ReadFile(path));
                Assert.True(io.AddToDocument(doc));
                return doc;
            }
            finally
            {
                File.Delete(path);
            }
        }

        static List<Point3F> FaceMesh(CADFile doc)
        {
            return MeshPoints(doc.Layers.Single(l => l.Name == "PART").Entities.OfType<Surface>().Single());
        }

        [Fact]
        public void StepSphereCapStaysAboveItsBoundaryCircle()
        {
            // The cap z >= 5 of a sphere of radius 10, bounded by one whole circle that starts at
            // angle 0, so its flattened points include one at angle 180 degrees on the seam.
            List<Point3F> cap = FaceMesh(ReadOneFace("#105 = SPHERICAL_SURFACE('',#30,10.);\n"
                + "#106 = EDGE_LOOP('',(#107));\n#107 = ORIENTED_EDGE('',*,*,#111,.T.);\n#111 = EDGE_CURVE('',#120,#120,#130,.T.);\n"
                + "#120 = VERTEX_POINT('',#124);\n#124 = CARTESIAN_POINT('',(8.66025403784439,0.,5.));\n"
                + "#130 = CIRCLE('',#135,8.66025403784439);\n#135 = AXIS2_PLACEMENT_3D('',#137,#32,#33);\n#137 = CARTESIAN_POINT('',(0.,0.,5.));\n"));
            Assert.All(cap, p => Assert.True(p.Z > 5 - 1E-6, "below the cap: " + p.Z));
            Assert.Equal(10.0, cap.Max(p => p.Z), 3);
        }

        [Fact]
        public void StepExtrusionAlongAVectorOfLength5CoversItsEdges()
        {
            // A 10 x 5 strip: the line (0,0,0)-(10,0,0), as a B-spline, extruded by VECTOR(+Z, 5).
            List<Point3F> strip = FaceMesh(ReadOneFace("#105 = SURFACE_OF_LINEAR_EXTRUSION('',#140,#141);\n#141 = VECTOR('',#32,5.);\n"
                + "#140 = B_SPLINE_CURVE_WITH_KNOTS('',1,(#150,#152),.POLYLINE_FORM.,.F.,.F.,(2,2),(0.,1.),.UNSPECIFIED.);\n"
                + "#150 = CARTESIAN_POINT('',(0.,0.,0.));\n#151 = CARTESIAN_POINT('',(0.,0.,5.));\n"
                + "#152 = CARTESIAN_POINT('',(10.,0.,0.));\n#153 = CARTESIAN_POINT('',(10.,0.,5.));\n"
                + "#160 = VERTEX_POINT('',#150);\n#161 = VERTEX_POINT('',#151);\n#162 = VERTEX_POINT('',#152);\n#163 = VERTEX_POINT('',#153);\n"
                + "#170 = EDGE_CURVE('',#160,#162,#180,.T.);\n#171 = EDGE_CURVE('',#162,#163,#181,.T.);\n"
                + "#172 = EDGE_CURVE('',#161,#163,#182,.T.);\n#173 = EDGE_CURVE('',#161,#160,#183,.T.);\n"
                + "#180 = LINE('',#150,#193);\n#181 = LINE('',#152,#190);\n#182 = LINE('',#151,#193);\n#183 = LINE('',#151,#191);\n"
                + "#190 = VECTOR('',#32,5.);\n#191 = VECTOR('',#192,5.);\n#192 = DIRECTION('',(0.,0.,-1.));\n#193 = VECTOR('',#33,10.);\n"
                + "#106 = EDGE_LOOP('',(#201,#202,#203,#204));\n#201 = ORIENTED_EDGE('',*,*,#170,.T.);\n#202 = ORIENTED_EDGE('',*,*,#171,.T.);\n"
                + "#203 = ORIENTED_EDGE('',*,*,#172,.F.);\n#204 = ORIENTED_EDGE('',*,*,#173,.T.);\n"));
            Assert.Equal(0.0, strip.Min(p => p.X), 6);
            Assert.Equal(10.0, strip.Max(p => p.X), 6);
            Assert.Equal(0.0, strip.Min(p => p.Z), 6);
            Assert.Equal(5.0, strip.Max(p => p.Z), 6);
        }

        [Theory]
        [InlineData("#201,#202,#203,#204")]
        [InlineData("#203,#204,#201,#202")]
        public void StepRevolvedFaceCoversTheArcBetweenItsEdges(string loop)
        {
            // A line at radius 10, z 0..5, revolved about Z from 0 to 120 degrees; the loop runs the
            // bottom arc from 0 to 120, up, the top arc back, down, and is started at either arc.
            List<Point3F> rev = FaceMesh(ReadOneFace("#105 = SURFACE_OF_REVOLUTION('',#140,#141);\n#141 = AXIS1_PLACEMENT('',#31,#32);\n"
                + "#140 = B_SPLINE_CURVE_WITH_KNOTS('',1,(#150,#151),.POLYLINE_FORM.,.F.,.F.,(2,2),(0.,1.),.UNSPECIFIED.);\n"
                + "#150 = CARTESIAN_POINT('',(10.,0.,0.));\n#151 = CARTESIAN_POINT('',(10.,0.,5.));\n"
                + "#152 = CARTESIAN_POINT('',(-5.,8.66025403784439,0.));\n#153 = CARTESIAN_POINT('',(-5.,8.66025403784439,5.));\n"
                + "#160 = VERTEX_POINT('',#150);\n#161 = VERTEX_POINT('',#151);\n#162 = VERTEX_POINT('',#152);\n#163 = VERTEX_POINT('',#153);\n"
                + "#170 = EDGE_CURVE('',#160,#162,#180,.T.);\n#171 = EDGE_CURVE('',#162,#163,#181,.T.);\n"
                + "#172 = EDGE_CURVE('',#161,#163,#182,.T.);\n#173 = EDGE_CURVE('',#161,#160,#183,.T.);\n"
                + "#180 = CIRCLE('',#30,10.);\n#181 = LINE('',#152,#190);\n#182 = CIRCLE('',#184,10.);\n#183 = LINE('',#151,#191);\n"
                + "#184 = AXIS2_PLACEMENT_3D('',#185,#32,#33);\n#185 = CARTESIAN_POINT('',(0.,0.,5.));\n"
                + "#190 = VECTOR('',#32,5.);\n#191 = VECTOR('',#192,5.);\n#192 = DIRECTION('',(0.,0.,-1.));\n"
                + "#106 = EDGE_LOOP('',(" + loop + "));\n#201 = ORIENTED_EDGE('',*,*,#170,.T.);\n#202 = ORIENTED_EDGE('',*,*,#171,.T.);\n"
                + "#203 = ORIENTED_EDGE('',*,*,#172,.F.);\n#204 = ORIENTED_EDGE('',*,*,#173,.T.);\n"));
            List<double> degrees = rev.Select(p => Math.Atan2(p.Y, p.X) * 180 / Math.PI).ToList();
            Assert.Equal(0.0, degrees.Min(), 3);
            Assert.Equal(120.0, degrees.Max(), 3);
        }

        [Fact]
        public void StepSyntaxErrorStopsTheReadWithItsLine()
        {
            string path = Path.Combine(Path.GetTempPath(), "elrobex-step-syntax-error.stp");
            File.WriteAllText(path, "ISO-10303-21;\nHEADER;\nENDSEC;\nDATA;\n#1 = CARTESIAN_POINT('',(0.,0.,0.));\n"
                + "#2 = PRODUCT_DEFINITION_FORMATION('','' #1);\nENDSEC;\nEND-ISO-10303-21;\n");
            try
            {
                CADFileIO io = CADFileIO.CreateHandler(path);
                Exception ex = Assert.Throws<Exception>(() => io.ReadFile(path));
                Assert.StartsWith("line 6:", ex.Message);
                // Nothing was read, so nothing is added.
                CADFile doc = new CADFile();
                Assert.False(io.AddToDocument(doc));
                Assert.Empty(doc.Layers[0].Entities);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void StepItemStyledTwiceStillOpens()
        {
            // Two STYLED_ITEMs name the same solid (#40 of data/two-parts.stp), as exporters often
            // write; the file opens and PLATE takes their colour.
            string styles = "#300 = STYLED_ITEM('',(#301),#40);\n#302 = STYLED_ITEM('',(#301),#40);\n"
                + "#301 = PRESENTATION_STYLE_ASSIGNMENT((#303));\n#303 = SURFACE_STYLE_USAGE(.BOTH.,#304);\n"
                + "#304 = SURFACE_SIDE_STYLE('',(#305));\n#305 = SURFACE_STYLE_FILL_AREA(#306);\n"
                + "#306 = FILL_AREA_STYLE('',(#307));\n#307 = FILL_AREA_STYLE_COLOUR('',#308);\n"
                + "#308 = COLOUR_RGB('',1.,0.,0.);\n";
            CADFile doc = ReadStepText(File.ReadAllText(DataFile("two-parts.stp")).Replace("ENDSEC;\nEND-ISO", styles + "ENDSEC;\nEND-ISO"));
            Assert.Equal(new[] { "PLATE", "SHELL" }, doc.Layers.Select(l => l.Name).OrderBy(n => n).ToArray());
            Assert.Equal(System.Drawing.Color.FromArgb(255, 255, 0, 0).ToArgb(), doc.Layers.Single(l => l.Name == "PLATE").Color.ToArgb());
        }
    }
}
