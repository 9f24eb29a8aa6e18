/*
 * Builds the outline of a full-depth involute spur gear from diametral pitch, tooth count, pitch
 * diameter and a pressure angle in degrees, and adds it to the active drawing. GenerateGear
 * samples one involute flank as a polyline and trims it between the outside and root circles. It
 * then mirrors the flank about an angle found from its pitch-circle crossing (RadialMirror), and
 * GenerateToothProfile joins the two flanks with a tip arc and a root arc. That tooth is cloned
 * and rotated once per tooth, and the copies are joined. If any of three intersection tests finds
 * nothing, a warning box is shown and nothing is added.
 */
using System;
using ElroBex.UI;
using ElroBex.CAD;
using ElroBex.Geom;
using System.Windows.Forms;
using System.Drawing;

namespace ElroBexPlus_Toolkit
{
    static class InvoluteGearGenerator
    {
        private static PointSelectEditMode _emode;
        private static void PointSelect_OnReturnOK(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Number of sample points on the involute; it also sets the arc length of each step as
        /// base radius / 20.
        /// </summary>
        private const int INVOLUTE_SEGMENTS = 20;
        public static void GenerateGear(double diametralpitch, int num_teeth,double pitchdiameter, double pressureangle, out double outsidediameter, out double maxendmilldiameter)
        {
            //Further information available from Gear Design and Manufacturing By James E. Brunson
            //This assumes a full-depth involute gear, with a 0.157 clearance

            double diam_pitch = diametralpitch;
            int no_teeth = num_teeth;
            double pressure_angle = pressureangle;
            double pitch_diam = pitchdiameter;
            double pitch_rad = pitch_diam / 2.0;
            // Pressure angle is converted from degrees; e.g. pitch diameter 2 at 20° gives a base
            // diameter of about 1.879.
            double base_diam = pitch_diam * Math.Cos(pressure_angle * Math.PI / 180);
            double base_rad = base_diam / 2.0;
            // With diametral pitch 10 the addendum is 0.1 and the dedendum 0.1157, the extra 0.157
            // being the clearance.
            double addendum = 1.0 / diam_pitch;
            double dedendum = 1.157 / diam_pitch;
            double outside_diam = pitch_diam + (addendum * 2.0);
            double outside_rad = pitch_rad + addendum;
            double root_diam = pitch_diam - dedendum * 2.0;
            double root_rad = pitch_rad - dedendum;

            double base_circ_length = Math.PI * base_diam;

            // Section count is 40π ≈ 125.66 whatever the size, so each step turns about 2.865°,
            // and base radius × that angle equals sectionlength.
            double sectionlength = base_rad / INVOLUTE_SEGMENTS;
            double no_of_sections = base_circ_length / sectionlength;
            double involutedegsperseg = 360 / no_of_sections;
            double degsperToothSpace = 360.0 / no_teeth;

            outsidediameter = outside_diam;
            // Root circumference split into 2 × teeth parts; e.g. root diameter 1.7686 with 20
            // teeth gives about 0.139.
            maxendmilldiameter = (root_diam * Math.PI / (no_teeth * 2.0));
            int i;
            


            Point2F[] points_outward = new Point2F[INVOLUTE_SEGMENTS];
            double ang = 0;
            for (i = 0; i < INVOLUTE_SEGMENTS; i++)
            {
                // Angles are measured clockwise from +Y, so sin gives X and cos gives Y.
                points_outward[i].X = Math.Sin(ang * Math.PI / 180) * base_rad;
                points_outward[i].Y = Math.Cos(ang * Math.PI / 180) * base_rad;
                ang += involutedegsperseg;
            }

            Point2F[] points_degen = new Point2F[INVOLUTE_SEGMENTS];
            ang = 0;
            for (i = 0; i < INVOLUTE_SEGMENTS; i++)
            {
                // String length left to unwind is the arc from point i to the last point, so the
                // offset shrinks to zero and the curve ends on the base circle.
                double campos = (INVOLUTE_SEGMENTS - 1 - i) * sectionlength;
                points_degen[i].X = points_outward[i].X + Math.Cos(ang * Math.PI / 180) * campos;
                // (cos, -sin) is the tangent at the base point, at right angles to the radius
                // (sin, cos).
                points_degen[i].Y = points_outward[i].Y - Math.Sin(ang * Math.PI / 180) * campos;
                ang += involutedegsperseg;
            }

            Polyline pl_involute = new Polyline();
            for (i = 0; i < INVOLUTE_SEGMENTS; i++)
                pl_involute.Add(new Point3F(points_degen[i].X, points_degen[i].Y, 0));
            // Running on to the centre lets a root circle smaller than the base circle still cross
            // the curve.
            pl_involute.Add(new Point3F(0, 0, 0));

            Polyline pl_outside_circle = new Circle(0, 0, outside_rad).ToPolyline();
            Polyline pl_rootdiam_circle = new Circle(0, 0, root_rad).ToPolyline();
            Polyline pl_pitch_circle = new Circle(0, 0, pitch_rad).ToPolyline();

            Point2F[] test1 = Polyline.PolylineIntersections(pl_involute, pl_outside_circle, 1e-06);
            if(test1.Length == 0)
            {
                MessageBox.Show("Involute Gear Generator has failed. Please report the parameters used to us for testing (error code: 1).", "Involute Gear Generator", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Points run from the outer end inward, so the piece after the outside-circle crossing
            // is the part inside it.
            Polyline pl_invpolyintersect = pl_involute.SplitAtPoint(test1[0], 1e-06)[1];


            Point2F[] test2 = Polyline.PolylineIntersections(pl_invpolyintersect, pl_rootdiam_circle, 1e-06);
            if (test2.Length == 0)
            {
                MessageBox.Show("Involute Gear Generator has failed. Please report the parameters used to us for testing (error code: 2).", "Involute Gear Generator", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Keeps the flank between the outside circle and the root circle.
            Polyline pl_involute_left = pl_invpolyintersect.SplitAtPoint(test2[0], 1e-06)[0];

            Point2F[] test3 = Polyline.PolylineIntersections(pl_involute_left, pl_pitch_circle, 1e-06);
            if (test3.Length == 0)
            {
                MessageBox.Show("Involute Gear Generator has failed. Please report the parameters used to us for testing (error code: 3).", "Involute Gear Generator", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Mirroring about this angle puts the two pitch-circle crossings half a tooth spacing
            // apart (2m − a = a − spacing/2); e.g. 20 teeth gives 18° spacing and crossings 9°
            // apart.
            double mirrorangle_start = Math.Acos(test3[0].Y / pitch_rad) * 180 / Math.PI - degsperToothSpace / 4;


            //Testing finished, so draw to the screen

            Polyline pl_involute_right = new Polyline();
            RadialMirror(pl_involute_left, pl_involute_right, mirrorangle_start);

            Polyline pl_toothform = new Polyline();
            // The mirrored flank is passed first, so it becomes involute_l inside
            // GenerateToothProfile.
            GenerateToothProfile(pl_involute_right, pl_involute_left, pl_toothform, outside_rad, root_rad, degsperToothSpace);

            Polyline[] all_gear_teeth = new Polyline[no_teeth];
            double ang2 = 0;
            for(i = 0; i < no_teeth; i++)
            {
                Polyline p = (Polyline)pl_toothform.Clone();
                // RotZ receives radians, since the step is converted below.
                p.Transform.RotZ(ang2);
                all_gear_teeth[i] = p;
                ang2 += (degsperToothSpace * Math.PI/180);
            }

            // Teeth whose ends meet within 1e-05 are merged into fewer polylines.
            Polyline[] all_gear_teeth2 = Polyline.Join(all_gear_teeth, 1e-05);
            
            foreach (Polyline poly in all_gear_teeth2)
            {
                // Polylines with fewer than two points are not added.
                if (poly.Points.Count > 1)
                {
                    //Test to see if the polyline has been transformed
                    if(poly.ApplyTransformation())
                        poly.Transform = Matrix4x4F.Identity;
                    ElroBexUI.MainUI.ActiveView.CADFile.Add(poly);
                }
            }
            
            ElroBexUI.MainUI.ActiveView.RefreshView();
        }

        static private void RadialMirror(Polyline original, Polyline mirrorcopy, double degangle)
        {
            //radial mirring code.
            //original = involute_left
            //mirrorcopy = involute_right

            PolylineItemList invlist = original.Points;
            for (int i = 0; i < invlist.Count; i++)
            {
                Point3F p = invlist[i].Point;
                double ang;
                double dist = Math.Sqrt(p.X * p.X + p.Y * p.Y);
                // Acos gives 0–180° from +Y and ignores the sign of X.
                ang = Math.Acos(p.Y / dist) * 180 / Math.PI;
                // Reflects the point's angle about degangle, giving 2·degangle − ang, while the
                // radius is kept.
                ang = degangle - (ang - degangle);
                p.X = Math.Sin(ang * Math.PI / 180) * dist;
                p.Y = Math.Cos(ang * Math.PI / 180) * dist;

                mirrorcopy.Add(p);
            }
        }
        
        
        /// <summary>
        /// Builds one closed tooth span: first flank reversed, a clockwise tip arc on the outside
        /// circle, the second flank, then a root arc to where the next tooth starts.
        /// </summary>
        static private void GenerateToothProfile(Polyline involute_l, Polyline involute_r, Polyline tooth, double outsideradius, double rootradius, double toothspacing)
        {
            PolylineItemList invlist_l = involute_l.Points;
            PolylineItemList invlist_r = involute_r.Points;

            // Copy the left involute line, in reverse order
            for (int i = invlist_l.Count - 1; i >= 0; i--)
            {
                tooth.Add(invlist_l[i].Point);
            }

            //Arc2F(Point2F center, Point2F start, Point2F end, RotationDirection direction)
            Arc2F arc1 = new Arc2F(new Point2F(0, 0), new Point2F(invlist_l[0].Point.X, invlist_l[0].Point.Y), new Point2F(invlist_r[0].Point.X, invlist_r[0].Point.Y), RotationDirection.CW);
            // Arc runs from the first flank's outer end to the second flank's outer end.
            tooth.Add(arc1, 1e-06);

            //Copy the right involute line
            for (int i = 0; i < invlist_r.Count; i++)
            {
                tooth.Add(invlist_r[i].Point);
            }

            // An angle in degrees, not a distance: the first flank's root-end angle, which assumes
            // that point lies on the root circle.
            double dist = Math.Acos(invlist_l[invlist_l.Count - 1].Point.Y / rootradius) * 180 / Math.PI;
            // Adding one tooth spacing makes the root arc end where the next rotated copy's flank
            // begins.
            dist += toothspacing;
            Point2F p = new Point2F();
            p.X = Math.Sin(dist * Math.PI / 180) * rootradius;
            p.Y = Math.Cos(dist * Math.PI / 180) * rootradius;

            Arc2F arc2 = new Arc2F(new Point2F(0, 0), new Point2F(invlist_r[invlist_r.Count - 1].Point.X, invlist_r[invlist_r.Count - 1].Point.Y), new Point2F(p.X, p.Y), RotationDirection.CW);
            tooth.Add(arc2, 1e-06);

        }
    }

}
