/*
 * Draws a timing-pulley outline in the active CAD view from a tooth count the user enters.
 * GeneratePulley asks for the count, rejects values outside 6 to 999 and calls DrawPulley with a
 * fixed pitch of 5. DrawPulley builds one tooth period from four arcs centred on the origin,
 * rotates a copy of it once per tooth, and joins the copies into closed outlines. Each joined
 * outline is scaled into the file's drawing units, added to the file, and the view is then
 * refreshed once.
 */
namespace TimingPulleyGenerator {
    using System;
    using System.Windows.Forms;
    using ElroBex;
    using ElroBex.CAD;
    using ElroBex.Geom;
    using ElroBex.UI;
    
    internal static class PulleyTool {
        
        private static PointSelectEditMode pointSelectMode;

        static PulleyTool() {

        }
        
        public static void GeneratePulley() {
            object value = ElroBex.ThisApplication.PromptForValue(a.j("TgB1AG0AYgBlAHIAIABvAGYAIABUAGUAZQB0AGgA"), a.j("VABoAGkAcwAgAHAAbAB1AGcAaQBuACAAdwBpAGwAbAAgAGcAZQBuAGUAcgBhAHQAZQAgAGEAIAA1AG0AbQAgAHAAaQB0AGMAaAAgAHQAaQBtAGkAbgBnACAAcAB1AGwAbABlAHkAIABwAHIAbwBmAGkAbABlAC4A"), typeof(int));
            // A null prompt result ends the command with nothing drawn.
            if ((value == null)) {
                return;
            }
            int teethCount = (int)(value);
            // The bounds are inclusive, so 6 and 999 are both accepted.
            if (((teethCount < 6) 
                        || (teethCount > 999))) {
                ElroBex.ThisApplication.AddLogMessage(a.j("VABpAG0AaQBuAGcAIABQAHUAbABsAGUAeQAgAEUAcgByAG8AcgAhACAASQBuAHYAYQBsAGkAZAAgAG4AdQBtAGIAZQByACAAbwBmACAAdABlAGUAdABoAC4AIAAoADYAIAB0AG8AIAA5ADkAOQApAA=="));
                return;
            }
            DrawPulley(5, teethCount, new Point3F(0, 0, 0));
        }
        
        private static void OnPointSelected(object s, EventArgs t) {

        }
        
        /// <summary>
        /// The radius used for every arc is half of the pitch diameter less two tooth widths. With
        /// 20 teeth at pitch 5, the pitch diameter is 100/π ≈ 31.831 and the reduced diameter is
        /// 31.831 − 1.143 = 30.688, giving a radius of 15.344.
        /// </summary>
        private static void DrawPulley(double beltPitch, int teethCount, Point3F center) {
            
            // Pitch diameter
            double totalLength = (teethCount * beltPitch / Math.PI);
            
            // Tooth width
            double toothWidth = 0;
            
            // Check the pitch to get the width
            if ((beltPitch == 3)) {
                toothWidth = 0.381;
            }
            else if ((beltPitch == 5)) {
                toothWidth = 0.5715;
            }
            else if ((beltPitch == 8)) {
                toothWidth = 0.6858;
            }
            
            // Unknown pitch.
            if ((toothWidth == 0)) {
                // Any pitch other than 3, 5 or 8 leaves the width at zero and returns silently,
                // with no log message.
                return;
            }
            
            // Outside diameter
            double remainingLength = (totalLength - (2 * toothWidth));
            
            // Create a polyline
            Polyline cog = new Polyline();
            
            // Draw the tooth
            Arc2F leftToothArc = new Arc2F(new Point2F(((remainingLength / 2) 
                                - (0.6 - 0)), 0), 1.5, -90, -180);
            
            // Force belt corner
            double cornerSmoothingAngle = Math.Asin((1.5 / ((remainingLength / 2) 
                                - (0.6 - 0))));
            // Both smoothing angles are found in radians and then converted to degrees, because
            // the arc angles are given in degrees. With the 20-tooth example, asin(1.5/14.744) ≈
            // 0.1019 rad ≈ 5.84°.
            cornerSmoothingAngle = ((cornerSmoothingAngle / Math.PI) * 180);
            
            // Force belt corner
            double idlerSmoothingAngle = (0.4 / (remainingLength / 2));
            // 0.4/15.344 ≈ 0.0261 rad ≈ 1.49°.
            idlerSmoothingAngle = ((idlerSmoothingAngle / Math.PI) * 180);
            
            // Cog radius
            double cogStartAngle = (cornerSmoothingAngle + idlerSmoothingAngle);
            // The root arc takes whatever is left of one tooth's share of the circle after both
            // pairs of smoothing angles. For 20 teeth this is 18° − 11.68° − 2.99° ≈ 3.33°,
            // starting at 7.33°.
            double cogSweepAngle = ((360d / teethCount) 
                        - (2 * cornerSmoothingAngle) 
                        - (2 * idlerSmoothingAngle));
            Arc2F bottomRadii = new Arc2F(new Point2F(0, 0), (remainingLength / 2), cogStartAngle, cogSweepAngle);
            
            // First arc smoothing
            Arc2F leftArcSmoothing = new Arc2F(leftToothArc.P2, bottomRadii.P1, 100);
            
            // Last arc smoothing
            Arc2F rightArcSmoothing = new Arc2F(new Point2F(bottomRadii.P1.X, (0 - bottomRadii.P1.Y)), leftToothArc.P1
                        , 100);
            
            // Draw the arcs
            cog.Add(rightArcSmoothing, 0.00001);
            // The arcs are added in boundary order so that each one starts at the previous arc's
            // end within the 0.00001 tolerance.
            cog.Add(leftToothArc, 0.00001);
            cog.Add(leftArcSmoothing, 0.00001);
            cog.Add(bottomRadii, 0.00001);
            
            // Draw each tooth
            Polyline[] teeth = new Polyline[teethCount];
            
            // Create cogs
            double toothCounter;
            double angleRotation;
            Polyline newColor;
            
            // toothCounter is a double, so (toothCounter − 1)/teethCount divides in floating
            // point. Tooth 3 of 20 gets 2/20 × 2π ≈ 0.628 rad.
            for (toothCounter = 1; (toothCounter <= teethCount); toothCounter++) {
                
                // Get the angle
                angleRotation = (((toothCounter - 1) 
                            / teethCount) 
                            * (2 * Math.PI));
                
                // Clone the cog
                newColor = ((Polyline)(cog.Clone()));
                // The template cog is never rotated itself; each rotation is set on the object
                // that Clone returns.
                newColor.Transform.RotZ(angleRotation);

                // Store the cog
                teeth[((int)(toothCounter - 1))] = newColor;
            }
            
            // Join the cogs
            Polyline[] cogs = Polyline.Join(teeth, 0.00001);
            
            // Draw to the view
            double scalingFactor;
            
            // Loop
            foreach (Polyline singlePolyline in cogs) {
                
                // Add only if valid polyline
                if ((singlePolyline.Points.Count > 1)) {
                    
                    // Get the scalingFactor
                    scalingFactor = (1 / (ElroBex.CAD.Unit.GetFactor(ElroBexUI.MainUI.ActiveView.CADFile.DrawingUnits)));
                    
                    // Transform the entity
                    if ((scalingFactor != 1)) {
                        // The scale factor is the reciprocal of the drawing unit's factor, applied
                        // in X and Y only.
                        singlePolyline.Transform.Scale(scalingFactor, scalingFactor, 1);
                    }
                    
                    // Apply the transform
                    if (singlePolyline.ApplyTransformation()) {
                        // When ApplyTransformation reports success, the transform is reset to
                        // identity, so the polyline is added with no pending transform.
                        singlePolyline.Transform = Matrix4x4F.Identity;
                    }
                    
                    // Draw to the view
                    ElroBexUI.MainUI.ActiveView.CADFile.Add(singlePolyline);
                }
            }
            
            // Redraw the view
            ElroBexUI.MainUI.ActiveView.RefreshView();
        }
    }
}
