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
    }
}
