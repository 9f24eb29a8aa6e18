/*
 * Prompts for a tooth count and draws a 5 mm pitch timing pulley outline, centred at the origin,
 * into the active CAD drawing. The public GeneratePulley validates the input and passes it to the
 * private overload. That overload builds one tooth outline from four arcs, copies it around the
 * circle once per tooth, and joins the copies. It then scales the joined outline to the drawing's
 * units and adds it to the file.
 */
using System;
using ElroBex.CAD;
using ElroBex.Geom;
using ElroBex.UI;

namespace ElroBexPlus_Toolkit
{
    static class TimingPulleyGenerator
    {
        static PointSelectEditMode _emode;

        public static void GeneratePulley()
        {
            object oVal = ElroBex.ThisApplication.PromptForValue("Number of Teeth",
                "This plugin will generate a 5mm pitch timing pulley profile.",
                typeof(Int32));

            if (oVal == null)
                return;

            // The cast assumes the prompt hands back a boxed Int32; a null result has already
            // returned early.
            int num_teeth = (int)oVal;
            // Both limits are inclusive, so 6 and 999 teeth are accepted.
            if (num_teeth < 6 || num_teeth > 999)
            {
                ElroBex.ThisApplication.AddLogMessage(
                    ("Timing Pulley Error! Invalid number of teeth. (6 to 999)"));

                return;
            }

            GeneratePulley(5.0, num_teeth, new Point3F(0.0, 0.0, 0.0));
        }

        private static void PointSelect_OnReturnOK(object sender, EventArgs e)
        {
        }

        static void GeneratePulley(double pitch, int num_teeth, Point3F location)
        {
            // Despite the name, this is teeth × pitch / π, the pitch diameter; for example, 20
            // teeth at pitch 5 gives 100/π ≈ 31.83.
            double circumference = num_teeth * pitch / Math.PI;

            double S2 = 0;
            
            //Get the H0.5 tooth profile factor.
            if (pitch == 3)
                S2 = 0.381;
            else if (pitch == 5)
                S2 = 0.5715;
            else if (pitch == 8)
                S2 = 0.6858;

            // Any pitch other than 3, 5 or 8 leaves S2 at zero, and nothing is drawn.
            if (S2 == 0)
                return;

            // With 20 teeth at pitch 5, RD = 31.83 − 1.143 ≈ 30.69, so the outer arc radius RD/2
            // is about 15.34.
            double RD = circumference - (2 * S2);

            Polyline tooth_profile = new Polyline();

            Arc2F top_right_tooth = new Arc2F(new Point2F((RD/2)-0.6, 0.0), 1.5, -90, -180);
            double r_top_mid_angle = Math.Asin(1.5 / ((RD / 2) - 0.6));
            r_top_mid_angle = r_top_mid_angle / Math.PI * 180;

            // This is the angle in radians that a 0.4 length of arc spans on radius RD/2,
            // converted to degrees on the next line.
            double outer_arc_rad_angle = 0.4 / (RD / 2);
            outer_arc_rad_angle = outer_arc_rad_angle / Math.PI * 180;
            double outer_arc_start_angle = r_top_mid_angle + outer_arc_rad_angle;

            // The outer arc fills whatever is left of one tooth's share of 360° after the tooth
            // arc and the two 0.4 gaps on either side.
            double outer_arc_angle = (360.0 / num_teeth) - (2 * r_top_mid_angle) - (2 * outer_arc_rad_angle); 

            Arc2F top_right_profile = new Arc2F(new Point2F(0,0), RD/2, outer_arc_start_angle, outer_arc_angle);

            // The first link starts at the outer arc's P1 mirrored across the X axis and ends at
            // the tooth arc's P1.
            Arc2F r = new Arc2F(new Point2F(top_right_profile.P1.X, -top_right_profile.P1.Y), top_right_tooth.P1, 100);
            Arc2F l = new Arc2F(top_right_tooth.P2, top_right_profile.P1, 100);

            tooth_profile.Add(r, 0.00001);
            tooth_profile.Add(top_right_tooth, 0.00001);
            tooth_profile.Add(l, 0.00001);
            tooth_profile.Add(top_right_profile, 0.00001);

            Polyline[] teeth = new Polyline[num_teeth];

            for (int i = 1; i <= num_teeth; i++)
            {
                // Using i − 1 leaves the first copy unrotated, and the angle is in radians.
                double rotation = ((i - 1) / (double)num_teeth) * (2*Math.PI);
                Polyline polyline = ((Polyline)tooth_profile.Clone());
                polyline.Transform.RotZ(rotation);
                teeth[i - 1] = polyline;
            }
            
            foreach(Polyline p1 in Polyline.Join(teeth, 0.00001))
            {
                // Joined results with a single point are not added to the drawing.
                if (p1.Points.Count > 1)
                {
                    //apply a transformation to scale the entity if
                    //the file units are not millimetres.
                    double ratio = 1 / Unit.GetFactor(ElroBexUI.MainUI.ActiveView.CADFile.DrawingUnits);

                    //apply the scale transformation.
                    if (ratio != 1)
                        p1.Transform.Scale(ratio, ratio, 1);
                    // After the scale has been applied to the points, the transform is reset to
                    // identity.
                    if (p1.ApplyTransformation() == true)
                        p1.Transform = Matrix4x4F.Identity;

                    //Add the polyline to the CAD drawing
                    ElroBexUI.MainUI.ActiveView.CADFile.Add(p1);
                }
            }
            
            // The view is redrawn once, after all outlines have been added.
            ElroBexUI.MainUI.ActiveView.RefreshView();
        }
    }
}
