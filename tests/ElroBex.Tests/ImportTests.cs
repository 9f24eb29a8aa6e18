using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using ElroBex.CAD;
using ElroBex.CAD.DXF;
using ElroBex.CAD.Print;
using ElroBex.Geom;
using Xunit;

namespace ElroBex.Tests
{
    public class ImportTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "elrobex-import-" + Guid.NewGuid().ToString("N"));

        public ImportTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        private string Write(string name, string text)
        {
            string path = Path.Combine(_dir, name);
            File.WriteAllText(path, text.Replace("\r", ""));
            return path;
        }

        [Fact]
        public void TextFilePointsFollowTheAskedPattern()
        {
            ElroBex.UI.ElroBexUI ui = ElroBex.UI.ElroBexUI.MainUI;
            System.Windows.Forms.Form top = ElroBex.ThisApplication.TopWindow;
            ElroBex.UI.ElroBexUI.MainUI = new ElroBex.UI.ElroBexUI();
            ElroBex.ThisApplication.TopWindow = null;
            try
            {
                string file = Write("points.txt", "1.5,2,3\n-4,5.25,0\n");
                EditModeTests.Answer(@"\s*{$f},{$f},{$f}");
                PointList points = ParsePoints(file);
                Assert.Equal(2, points.Points.Count);
                Assert.Equal(new Point3F(-4, 5.25, 0), points.Points[1]);

                // a line with fewer numbers than the pattern's two is no point list
                file = Write("short.txt", "7\n");
                EditModeTests.Answer(@"{$f}");
                Assert.Null(ParsePoints(file));
            }
            finally
            {
                ElroBex.UI.ElroBexUI.MainUI = ui;
                ElroBex.ThisApplication.TopWindow = top;
            }
        }

        // the reader is internal to the library, as the menu's handler uses it
        private static PointList ParsePoints(string file)
        {
            Type reader = typeof(PointList).Assembly.GetType("ElroBex.CAD.TextFileToPointList");
            object r = Activator.CreateInstance(reader, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, new object[] { file }, null);
            return (PointList)reader.GetMethod("ParsePoints").Invoke(r, null);
        }

        private static string Dxf(params string[] pairs)
        {
            return string.Join("\n", pairs) + "\n";
        }

        private static List<Entity> On(CADFile doc, string layer)
        {
            foreach (Layer l in doc.Layers)
            {
                if (l.Name == layer)
                {
                    return l.Entities.Cast<Entity>().ToList();
                }
            }
            return null;
        }

        /// <summary>
        /// Opened by extension through CADFileIO, as File > Open does.
        /// </summary>
        private static CADFile Open(string path)
        {
            CADFile doc = new CADFile();
            Assert.True(CADFileIO.ImportFile(path, doc));
            return doc;
        }

        [Fact]
        public void DxfEntitiesLandOnTheirLayers()
        {
            string path = Write("a.dxf", Dxf(
                "0", "SECTION", "2", "HEADER", "9", "$ACADVER", "1", "AC1009", "0", "ENDSEC",
                "0", "SECTION", "2", "TABLES", "0", "TABLE", "2", "LAYER", "0", "LAYER", "2", "Holes", "70", "0", "0", "ENDTAB", "0", "ENDSEC",
                "0", "SECTION", "2", "BLOCKS",
                "0", "BLOCK", "8", "0", "2", "B", "10", "1", "20", "0", "30", "0",
                "0", "LINE", "8", "0", "10", "1", "20", "0", "30", "0", "11", "2", "21", "0", "31", "0",
                "0", "ENDBLK", "0", "ENDSEC",
                "0", "SECTION", "2", "ENTITIES",
                "0", "LINE", "8", "Outline", "10", "0", "20", "0", "30", "0", "11", "10", "21", "0", "31", "0",
                "0", "ARC", "8", "Outline", "10", "0", "20", "0", "30", "0", "40", "5", "50", "350", "51", "10",
                "0", "LWPOLYLINE", "8", "Outline", "90", "3", "70", "1", "10", "0", "20", "0", "42", "0.5", "10", "10", "20", "0", "10", "10", "20", "10",
                "0", "POLYLINE", "8", "Outline", "66", "1", "70", "8",
                "0", "VERTEX", "8", "Outline", "10", "1", "20", "2", "30", "3",
                "0", "VERTEX", "8", "Outline", "10", "4", "20", "5", "30", "6", "42", "-1",
                "0", "SEQEND",
                "0", "SPLINE", "8", "Outline", "70", "8", "71", "2", "40", "0", "40", "0", "40", "0", "40", "1", "40", "1", "40", "1",
                "10", "0", "20", "0", "30", "0", "10", "1", "20", "1", "30", "0", "10", "2", "20", "0", "30", "0",
                "0", "TEXT", "8", "Outline", "10", "1", "20", "2", "30", "0", "40", "3.5", "1", "Hello",
                "0", "MTEXT", "8", "Outline", "10", "0", "20", "0", "30", "0", "40", "2", "3", "one\\P", "1", "two",
                "0", "ARC", "8", "Outline", "10", "2", "20", "0", "30", "0", "40", "1", "50", "0", "51", "90", "210", "0", "220", "0", "230", "-1",
                "0", "POINT", "8", "Holes", "10", "7", "20", "8", "30", "9",
                "0", "CIRCLE", "8", "Holes", "10", "5", "20", "5", "30", "0", "40", "2.5",
                "0", "INSERT", "8", "Holes", "2", "B", "10", "10", "20", "10", "30", "0", "50", "90",
                "0", "ENDSEC", "0", "EOF"));
            CADFile doc = Open(path);

            List<Entity> outline = On(doc, "Outline");
            Line line = (Line)outline[0];
            Assert.Equal(10.0, line.Points[1].X);
            Arc arc = (Arc)outline[1];
            Assert.Equal(350.0, arc.Start);
            Assert.Equal(20.0, arc.Sweep, 9); // across 0 degrees, counter-clockwise
            Polyline lw = (Polyline)outline[2];
            Assert.True(lw.Closed);
            Assert.Equal(3, lw.Points.Count);
            Assert.Equal(0.5, lw.Points[0].Bulge);
            Assert.Equal(10.0, lw.Points[2].Point.Y);
            Polyline pl = (Polyline)outline[3];
            Assert.False(pl.Closed);
            Assert.Equal(new Point3F(4, 5, 6), pl.Points[1].Point);
            Assert.Equal(-1.0, pl.Points[1].Bulge);
            Spline spline = (Spline)outline[4];
            Assert.Equal(2, spline.Degree);
            Assert.Equal(6, spline.Knots.Length);
            Assert.Equal(new Point3F(1, 1, 0), spline.ControlPoints[1]);
            Assert.Equal("Hello", ((MText)outline[5]).Text);
            Assert.Equal(3.5, ((MText)outline[5]).Height);
            Assert.Equal("one\r\ntwo", ((MText)outline[6]).Text);

            // Drawn seen from below: centre (-2,0), from 90 to 180 degrees.
            Arc below = (Arc)outline[7];
            Assert.Equal(-2.0, below.Point.X);
            Assert.Equal(90.0, below.Start);
            Assert.Equal(90.0, below.Sweep);

            List<Entity> holes = On(doc, "Holes");
            Assert.Equal(new Point3F(7, 8, 9), ((PointList)holes[0]).Points[0]);
            Assert.Equal(2.5, ((Circle)holes[1]).Radius);
            // The block line (1,0)-(2,0) about base (1,0), turned 90 degrees and put at (10,10),
            // lands on the INSERT's layer.
            Line inserted = (Line)holes[2];
            Assert.Equal(10.0, inserted.Points[0].X, 9);
            Assert.Equal(10.0, inserted.Points[0].Y, 9);
            Assert.Equal(10.0, inserted.Points[1].X, 9);
            Assert.Equal(11.0, inserted.Points[1].Y, 9);
            Assert.Equal("0", doc.ActiveLayer.Name);
        }

        [Fact]
        public void MalformedDxfNamesTheLine()
        {
            string path = Write("bad.dxf", Dxf("0", "SECTION", "2", "ENTITIES", "0", "LINE", "10", "abc"));
            FormatException ex = Assert.Throws<FormatException>(() => CADFileIO.ImportFile(path, new CADFile()));
            Assert.Contains("line 8", ex.Message);
            path = Write("bad2.dxf", Dxf("0", "SECTION", "x", "ENTITIES"));
            ex = Assert.Throws<FormatException>(() => new DXFFile().ReadFile(path));
            Assert.Contains("line 3", ex.Message);
            // No reader takes the extension.
            Assert.False(CADFileIO.ImportFile(Write("a.txt", "0\nEOF\n"), new CADFile()));
        }

        [Fact]
        public void DxfWrittenReadsBack()
        {
            CADFile src = new CADFile();
            src.CreateLayer("Cut");
            src.SetActiveLayer("Cut");
            Polyline p = new Polyline();
            p.Add(new Point3F(0, 0, -1), 1.0);
            p.Add(new Point3F(10, 0, -1), 0.0);
            p.Closed = true;
            src.Add(p);
            Arc cw = new Arc();
            cw.Point = new Point3F(0, 0, 0);
            cw.Radius = 3;
            cw.Start = 90;
            cw.Sweep = -90; // clockwise from 90 to 0: in DXF counter-clockwise from 0 to 90
            src.Add(cw);
            Line moved = new Line(new Point3F(0, 0, 0), new Point3F(1, 0, 0));
            Matrix4x4F m = new Matrix4x4F();
            m.Translate(5, 5, 0);
            moved.Transform = m;
            src.Add(moved);
            string path = Path.Combine(_dir, "out.dxf");
            Assert.True(new DXFWriter().WriteFile(path, src.ActiveLayer.Entities.Cast<Entity>()));

            List<Entity> back = On(Open(path), "Cut");
            Polyline q = (Polyline)back[0];
            Assert.True(q.Closed);
            Assert.Equal(1.0, q.Points[0].Bulge);
            Assert.Equal(new Point3F(10, 0, -1), q.Points[1].Point);
            Arc a = (Arc)back[1];
            Assert.Equal(0.0, a.Start, 9);
            Assert.Equal(90.0, a.Sweep, 9);
            Assert.Equal(6.0, ((Line)back[2]).Points[1].X, 9);
        }

        private static readonly float[][] Tetra =
        {
            new float[] { 0, 0, 0, 1, 0, 0, 0, 1, 0 },
            new float[] { 0, 0, 0, 0, 0, 1, 1, 0, 0 },
            new float[] { 0, 0, 0, 0, 1, 0, 0, 0, 1 },
            new float[] { 1, 0, 0, 0, 0, 1, 0, 1, 0 },
        };

        [Fact]
        public void StlAsciiAndBinaryGiveFourFaces()
        {
            string ascii = "solid t\n";
            foreach (float[] f in Tetra)
            {
                ascii += "facet normal 0 0 0\n outer loop\n";
                for (int i = 0; i < 9; i += 3)
                {
                    ascii += string.Format(System.Globalization.CultureInfo.InvariantCulture, "  vertex {0} {1} {2}\n", f[i], f[i + 1], f[i + 2]);
                }
                ascii += " endloop\nendfacet\n";
            }
            string asciiPath = Write("t.stl", ascii + "endsolid t\n");

            string binPath = Path.Combine(_dir, "b.stl");
            using (BinaryWriter w = new BinaryWriter(File.Create(binPath)))
            {
                // A binary header may itself start with "solid".
                w.Write(System.Text.Encoding.ASCII.GetBytes("solid binary".PadRight(80)));
                w.Write((uint)Tetra.Length);
                foreach (float[] f in Tetra)
                {
                    w.Write(0f); w.Write(0f); w.Write(0f);
                    foreach (float v in f)
                    {
                        w.Write(v);
                    }
                    w.Write((ushort)0);
                }
            }

            foreach (string path in new[] { asciiPath, binPath })
            {
                STLFile stl = new STLFile(path);
                Assert.True(stl.ReadFile(path));
                CADFile doc = new CADFile();
                Assert.True(stl.AddToDocument(doc));
                Surface s = (Surface)doc.ActiveLayer.Entities[0];
                Assert.Equal(4, s.Faces.Length);
                Assert.Equal(new Point3F(0, 0, 1), s.GetFace(1).B);
            }
        }

        private static byte[] Chunk(ushort tag, params byte[][] parts)
        {
            MemoryStream body = new MemoryStream();
            foreach (byte[] p in parts)
            {
                body.Write(p, 0, p.Length);
            }
            MemoryStream ms = new MemoryStream();
            BinaryWriter w = new BinaryWriter(ms);
            w.Write(tag);
            w.Write((uint)(6 + body.Length));
            w.Write(body.ToArray());
            return ms.ToArray();
        }

        [Fact]
        public void ThreeDSMeshesBecomeSurfaces()
        {
            MemoryStream v = new MemoryStream();
            MemoryStream f = new MemoryStream();
            BinaryWriter vw = new BinaryWriter(v);
            BinaryWriter fw = new BinaryWriter(f);
            vw.Write((ushort)4);
            foreach (float c in new float[] { 0, 0, 0, 1, 0, 0, 0, 1, 0, 0, 0, 1 })
            {
                vw.Write(c);
            }
            fw.Write((ushort)Tetra.Length);
            foreach (ushort[] t in new[] { new ushort[] { 0, 1, 2 }, new ushort[] { 0, 3, 1 }, new ushort[] { 0, 2, 3 }, new ushort[] { 1, 3, 2 } })
            {
                fw.Write(t[0]); fw.Write(t[1]); fw.Write(t[2]); fw.Write((ushort)0);
            }
            byte[] mesh = Chunk(0x4100, Chunk(0x4110, v.ToArray()), Chunk(0x4120, f.ToArray(), Chunk(0x4130, System.Text.Encoding.ASCII.GetBytes("red\0"), new byte[] { 1, 0, 3, 0 })));
            // A chunk the reader does not know (a light) is passed over.
            byte[] obj = Chunk(0x4000, System.Text.Encoding.ASCII.GetBytes("Tet\0"), Chunk(0x4600, new byte[12]), mesh);
            string path = Path.Combine(_dir, "t.3ds");
            File.WriteAllBytes(path, Chunk(0x4D4D, Chunk(0x0002, new byte[4]), Chunk(0x3D3D, obj)));

            _3DSFile io = new _3DSFile(path);
            Assert.True(io.ReadFile(path));
            CADFile doc = new CADFile();
            Assert.True(io.AddToDocument(doc));
            Surface s = (Surface)doc.ActiveLayer.Entities[0];
            Assert.Equal("Tet", s.Name);
            Assert.Equal(4, s.Faces.Length);
            Assert.Equal(new Point3F(0, 0, 1), s.GetFace(1).B);
        }

        [Fact]
        public void BitmapBrightnessIsHeight()
        {
            string path = Path.Combine(_dir, "h.png");
            using (Bitmap bmp = new Bitmap(3, 2))
            {
                for (int x = 0; x < 3; x++)
                {
                    bmp.SetPixel(x, 0, Color.White);
                    bmp.SetPixel(x, 1, Color.Black);
                }
                bmp.SetPixel(2, 1, Color.FromArgb(128, 128, 128));
                bmp.Save(path, System.Drawing.Imaging.ImageFormat.Png);
            }
            Surface s = new BitmapToSurface(path).ParseSurface(0.5, 4.0);
            Assert.Equal(6, s.Points.Count);
            Assert.Equal(4, s.Faces.Length);
            // The top row is the far side: pixel (0,0) sits at y = 0.5, white at full height.
            Assert.Equal(new Point3F(0, 0.5, 4), s.Points[0]);
            Assert.Equal(new Point3F(0.5, 0, 0), s.Points[4]);
            Assert.Equal(4.0 * 128 / 255, s.Points[5].Z, 6);
            for (int i = 0; i < s.Faces.Length; i++)
            {
                Assert.True(s.Normal(i).Z > 0, "face " + i + " faces down");
            }
        }

        [Fact]
        public void PrintScales()
        {
            CADFile doc = new CADFile();
            doc.Add(new Line(new Point3F(0, 0, 0), new Point3F(100, 50, 0)));
            PrintFile pf = new PrintFile(doc);
            // A4 portrait less 10 mm margins is 190 x 277 mm.
            Assert.Equal(1.9, pf.Scale, 9);
            Assert.Equal(new Point2F(50, 25), pf.Center);
            pf.Orientation = PageOrientationOptions.Landscape;
            pf.ScaleToFit();
            Assert.Equal(2.77, pf.Scale, 6);
            pf.ScaleActualSize();
            Assert.Equal(1.0, pf.Scale);
            pf.ScaleCustom(0.25);
            Assert.Equal(0.25, pf.Scale);
            pf.ScaleFromView(new Point3F(20, 30, 0), new Point3F(10, 10, 0));
            Assert.Equal(9.5, pf.Scale, 9);
            Assert.Equal(new Point2F(15, 20), pf.Center);
            pf.Color = PrintColorOptions.BlackAndWhite;
            Assert.Equal(Color.Black.ToArgb(), pf.PenColor(Color.Red).ToArgb());
            pf.Color = PrintColorOptions.Monochrome;
            Assert.Equal(Color.FromArgb(76, 76, 76).ToArgb(), pf.PenColor(Color.Red).ToArgb());
        }

        [Fact]
        public void LandscapePreviewShowsTheWholeDrawing()
        {
            // Mono reads the paper only from an installed printer (README: Print Preview).
            if (!new System.Drawing.Printing.PrinterSettings().IsValid)
                return;
            CADFile doc = new CADFile();
            doc.Add(new Line(new Point3F(0, 0, 0), new Point3F(100, 0, 0)));
            PrintFile pf = new PrintFile(doc);
            pf.Orientation = PageOrientationOptions.Landscape;
            pf.ScaleToFit();
            var preview = new System.Drawing.Printing.PreviewPrintController();
            pf.Document.PrintController = preview;
            pf.Document.Print();
            Bitmap sheet = (Bitmap)preview.GetPreviewPageInfo()[0].Image;
            // the line is the page's width less the margins long, across the middle of the page
            bool across = sheet.Width > sheet.Height;
            int mid = (across ? sheet.Height : sheet.Width) / 2, length = across ? sheet.Width : sheet.Height;
            foreach (int at in new[] { length / 10, length / 2, length * 9 / 10 })
            {
                Assert.Contains(Enumerable.Range(mid - 8, 16), m => (across ? sheet.GetPixel(at, m) : sheet.GetPixel(m, at)).R < 128);
            }
        }
    }
}
