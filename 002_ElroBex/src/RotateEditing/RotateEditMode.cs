/*
 * Interactive rotate command for the current selection. The constructor records undo state and
 * each selected entity's transform, then hands input to a PointSelectEditMode. Accepted points
 * fill Origin, ReferencePoint and RotatedPoint in that order. Once the first two are set, mouse
 * moves recompute the angle between the reference and cursor directions about Origin, optionally
 * snap it, and preview the result. Each preview rebuilds every entity's transform from its stored
 * original. The third point applies the rotation for good and ends the mode; cancelling rolls the
 * undo buffer back. The X, Y and Z keys choose the axis.
 */
using System;

using ElroBex.CAM;
using ElroBex.CAD;
using ElroBex.UI;
using ElroBex.Util;
using ElroBex.Geom;
using System.Windows.Forms;
using System.Collections;
using System.Drawing;
using ElroBex;

namespace RotateEditing
{
    class RotateEditMode : EditMode
    {
        /// <summary>
        /// Sub-mode that does the point picking; its OK and cancel events drive this mode's state.
        /// </summary>
        protected PointSelectEditMode PointSelector;
        /// <summary>
        /// Centre of rotation; Undefined until the first point is accepted.
        /// </summary>
        protected Point3F Origin;
        
        /// <summary>
        /// Its direction from Origin sets the current angle; it follows the cursor while previewing
        /// and holds the final pick.
        /// </summary>
        protected Point3F RotatedPoint;
        /// <summary>
        /// Its direction from Origin is the zero angle; a middle click after the origin sets it
        /// equal to Origin.
        /// </summary>
        protected Point3F ReferencePoint;
        protected double ReferenceAngle;  // initial angle
        /// <summary>
        /// Radians in [0, 2π), already snapped when snapping is on.
        /// </summary>
        protected double RotationAngle;	// current angle
        protected double RotationDegrees;	// current angle in degrees

        /// <summary>
        /// Axis used by ApplyRotation, changed by the X, Y and Z keys and shown in the prompt.
        /// </summary>
        protected char rotationAxis = 'Z';

        /// <summary>
        /// Cleared once the final point is taken, so later mouse events are ignored while the mode
        /// finishes.
        /// </summary>
        protected bool IsInputEnabled = true;

        /// <summary>
        /// Maps each selected entity to the matrix built from its transform at construction; every
        /// preview starts from it, so rotations do not accumulate.
        /// </summary>
        private Hashtable originalTransforms;

        public RotateEditMode(ICADView iv)
            : base(iv)
        {
            // Undo state is captured before any preview changes a transform;
            // OnPointSelectCancelled rolls back to it.
            ElroBexUI.MainUI.UndoBuffer.AddUndoPoint(TextTranslation.Resource(KeyDecoder.dd("UgBvAHQAYQB0AGUA")));

            originalTransforms = new Hashtable();
            foreach (Entity current in _ActiveView.Selection)
            {
                // With auto-apply on, the whole entity is recorded, because the final step may
                // bake the rotation into its geometry; otherwise the two-argument overload is
                // used.
                if (ElroBexConfig.Defaults.AutoApplyTransformations)
                {
                    ElroBexUI.MainUI.UndoBuffer.Add(current);
                }
                else
                {
                    ElroBexUI.MainUI.UndoBuffer.Add(current, KeyDecoder.dd("XwBUAHIAYQBuAHMAZgBvAHIAbQA="));
                }
                // A new matrix built from the entity's current transform becomes the base for
                // every preview.
                originalTransforms.Add(current, new Matrix4x4F(current.Transform));
            }

            PointSelector = new PointSelectEditMode(iv);
            // If the selector did not start running, this mode takes over its status and returns
            // before the prompt or handlers are set.
            if (PointSelector.ReturnStatus != EditMode.ReturnStatusCode.Running)
            {
                ReturnStatus = PointSelector.ReturnStatus;
                return;
            }
            Origin = Point3F.Undefined;
            ReferencePoint = Point3F.Undefined;
            RotatedPoint = Point3F.Undefined;

            Prompt = TextTranslation.Resource(KeyDecoder.dd("RQBOAFQASQBUAFkAXwBSAE8AVABBAFQARQBfADEA"));

            // Each accepted point raises OnReturnOK, and a cancel raises OnReturnCancel.
            PointSelector.OnReturnOK += new EventHandler(OnPointSelected);
            PointSelector.OnReturnCancel += new EventHandler(OnPointSelectCancelled);
        }

        private void OnPointSelected(object sender, EventArgs e)
        {	// helper_pickCentrePointChanged
            if (PointSelector.ReturnValue == null)
            {
                return;
            }

            // The first accepted point becomes the origin, the second the reference, and the third
            // completes the rotation.
            if (Origin.IsUndefined)
            {
                Origin = (Point3F)PointSelector.ReturnValue;
                Prompt = TextTranslation.Resource(KeyDecoder.dd("RQBOAFQASQBUAFkAXwBSAE8AVABBAFQARQBfADIA"));
                UpdatePrompt(false);
                // Setting the selector back to Running keeps it accepting points after it has
                // reported OK.
                PointSelector.ReturnStatus = ReturnStatusCode.Running;
                _ActiveView.RepaintEditMode();
            }
            else if (ReferencePoint.IsUndefined)
            {
                ReferencePoint = (Point3F)PointSelector.ReturnValue;
                UpdatePrompt(false);
                PointSelector.ReturnStatus = ReturnStatusCode.Running;
                _ActiveView.RepaintEditMode();
            }
            else
            {
                // Input is switched off before the final apply, so no later mouse move can
                // overwrite RotatedPoint.
                IsInputEnabled = false;
                Point3F selectedPoint = (Point3F)PointSelector.ReturnValue;
                RotatedPoint = selectedPoint;
                UpdateRotation();
                ApplyRotation(true);
                _ActiveView.RepaintEditMode();
                ReturnOK();
            }
        }

        private void OnPointSelectCancelled(object sender, EventArgs e)
        {	// helper_pickCentrePointCancelled
            // Previews have already changed transforms, so the buffer filled in the constructor is
            // rolled back before cancelling.
            ElroBexUI.MainUI.UndoBuffer.RollBack();
            ReturnCancel();
        }

        public override void OnPaint(ICADView view, Display3D display)
        {	// onpaint
            // Nothing is drawn once the mode has finished or been cancelled.
            if (ReturnStatus != ReturnStatusCode.Running)
            {
                return;
            }
            // The rubber-band line from the origin uses the view text colour at alpha 100.
            display.LineColor = Color.FromArgb(100, ElroBexConfig.Defaults.XmlViewTextColor.Color);
            display.Transform = view.ViewTransform;
            display.LineWidth = 1f;
            if (!Origin.IsUndefined)
            {
                // Until RotatedPoint is first set, the line follows the selector's cursor; after
                // that it ends at RotatedPoint, which may be the snapped position.
                if (RotatedPoint.IsUndefined)
                {
                    display.DrawLine(Origin, PointSelector.CurrentPoint);
                }
                else
                {
                    display.DrawLine(Origin, RotatedPoint);
                }
            }
            display.LineColor = ElroBexConfig.Defaults.SelectColor;
            foreach (Entity current in _ActiveView.Selection)
            {
                // Only entities whose parent is a visible layer are drawn, each through its own
                // possibly rotated transform; surfaces get a thinner line.
                if (current.Parent is Layer && ((Layer)current.Parent).Visible)
                {
                    display.LineWidth = ((current is Surface) ? 1f : 2f);
                    display.Transform = current.Transform * view.ViewTransform;
                    current.Paint(display);
                }
            }
            // The selector draws its own markers only while the origin or reference is still being
            // picked.
            if (Origin.IsUndefined || ReferencePoint.IsUndefined)
            {
                PointSelector.OnPaint(view, display);
            }
            base.OnPaint(view, display);
        }

        protected void UpdatePrompt(bool repaint)
        {
            if (!Origin.IsUndefined && !ReferencePoint.IsUndefined)
            {
                // Once both points exist, the prompt is rebuilt from the axis letter and the
                // current degrees.
                Prompt = string.Format(TextTranslation.Resource(KeyDecoder.dd("RQBOAFQASQBUAFkAXwBSAE8AVABBAFQARQBfADMA")), rotationAxis.ToString(), RotationDegrees.ToString(KeyDecoder.dd("MAAuADAAMAAwAA==")));
            }
            if (repaint)
            {
                _ActiveView.RepaintEditMode();
            }
        }

        /// <summary>
        /// Degrees a rotation snaps to when SnapToGrid is on: every 30° plus the 45° diagonals.
        /// </summary>
        static readonly double[] snapAngles = new double[]
        {
            0.0, 
            30.0, 
            45.0, 
            60.0, 
            90.0, 
            120.0, 
            135.0, 
            150.0, 
            180.0, 
            210.0, 
            225.0, 
            240.0, 
            270.0, 
            300.0, 
            315.0, 
            330.0
        };

        protected void UpdateRotation()
        {
            // Both angles are measured in the XY plane about Origin, whichever axis is chosen.
            ReferenceAngle = Math.Atan2(ReferencePoint.Y - Origin.Y, ReferencePoint.X - Origin.X);
            RotationAngle = Math.Atan2(RotatedPoint.Y - Origin.Y, RotatedPoint.X - Origin.X) - ReferenceAngle;
            if (RotationAngle < 0.0)
            {
                // A negative difference gets a full turn added. Example: a reference at 90° and a
                // cursor at 0° give -90°, stored as 270°.
                RotationAngle = 6.2831853071795862 + RotationAngle;
            }
            RotationDegrees = RotationAngle / Math.PI * 180.0;
            if (ElroBexConfig.Defaults.SnapToGrid)
            {
                double[] array = RotateEditMode.snapAngles;
                for (int i = 0; i < array.Length; i++)
                {
                    double num = array[i];
                    // The first entry within 1.5° wins. Example: 44.2° snaps to 45, while 43.4° is
                    // 1.6 away and does not snap.
                    if (Math.Abs(num - RotationDegrees) < 1.5)
                    {
                        RotationDegrees = num;
                        RotationAngle = RotationDegrees / 180.0 * Math.PI;
                        double num2 = Point3F.Distance(Origin, RotatedPoint);
                        // RotatedPoint moves onto the snapped direction at its original distance
                        // from Origin and at Origin's Z, so the drawn line matches the snapped
                        // angle.
                        RotatedPoint = new Point3F(Origin.X + num2 * Math.Cos(ReferenceAngle + RotationAngle), Origin.Y + num2 * Math.Sin(ReferenceAngle + RotationAngle), Origin.Z);
                        break;
                    }
                }
            }
            // Repaints, so the prompt and rubber band show the new angle.
            UpdatePrompt(true);
        }

        private void ApplyRotation(bool isFinal)
        {
            try
            {
                foreach (Entity current in _ActiveView.Selection)
                {
                    Matrix4x4F matrix4x4F = new Matrix4x4F((Matrix4x4F)originalTransforms[current]);
                    // The translations use only Origin's X and Y, with zero Z, around the axis
                    // rotation.
                    matrix4x4F.Translate(-Origin.X, -Origin.Y, 0.0);
                    switch (rotationAxis)
                    {
                        case 'X':
                            matrix4x4F.RotX(RotationAngle);
                            break;
                        case 'Y':
                            matrix4x4F.RotY(RotationAngle);
                            break;
                        case 'Z':
                            matrix4x4F.RotZ(RotationAngle);
                            break;
                    }
                    matrix4x4F.Translate(Origin.X, Origin.Y, 0.0);
                    // Geometry changes only on the final call with auto-apply on. If
                    // ApplyTransformation succeeds, the transform resets to identity; otherwise
                    // the matrix stays as the entity's transform.
                    if (ElroBexConfig.Defaults.AutoApplyTransformations && isFinal)
                    {
                        if (current.ApplyTransformation(matrix4x4F))
                        {
                            current.Transform = Matrix4x4F.Identity;
                        }
                        else
                        {
                            current.Transform = matrix4x4F;
                        }
                    }
                    else
                    {
                        current.Transform = matrix4x4F;
                    }
                }
                if (isFinal)
                {
                    ElroBexUI.MainUI.ObjectProperties.Refresh();
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the loop and only its message is logged; entities already
                // handled keep their new transforms.
                global::ElroBex.ThisApplication.AddLogMessage(ex.Message);
            }
        }

        public override bool OnMouseMove(object sender, MouseEventArgs e)
        {	// onMouseMove
            if (!IsInputEnabled)
            {
                return false;
            }
            // The selector sees every move first, so its current point tracks the cursor.
            bool result = PointSelector.OnMouseMove(sender, e);
            // Previewing starts only after both origin and reference are set.
            if (!Origin.IsUndefined && !ReferencePoint.IsUndefined)
            {
                RotatedPoint = PointSelector.CurrentPoint;
                UpdateRotation();
                ApplyRotation(false);
            }
            _ActiveView.RepaintEditMode();

            return result;
        }

        public override bool OnKeyDown(object sender, KeyEventArgs e)
        {	// onKeyDown
            // Axis keys are handled here and marked handled; every other key goes to the selector.
            switch (e.KeyCode)
            {
                case Keys.X:
                    rotationAxis = 'X';
                    e.Handled = true;
                    UpdatePrompt(true);
                    return true;
                case Keys.Y:
                    rotationAxis = 'Y';
                    e.Handled = true;
                    UpdatePrompt(true);
                    return true;
                case Keys.Z:
                    rotationAxis = 'Z';
                    e.Handled = true;
                    UpdatePrompt(true);
                    return true;
                default:
                    return PointSelector.OnKeyDown(sender, e);
            }
        }

        public override bool OnMouseDown(object sender, MouseEventArgs e)
        {	// onMouseDown
            if (!IsInputEnabled)
            {
                return false;
            }
            // Middle click with the reference unset makes the origin the reference, and the click
            // is not passed on. The reference angle is then atan2(0, 0) = 0, so angles are
            // measured from +X.
            if (!Origin.IsUndefined && ReferencePoint.IsUndefined && e.Button == MouseButtons.Middle)
            {
                ReferencePoint = Origin;
                UpdatePrompt(false);
                return false;
            }
            return PointSelector.OnMouseDown(sender, e);
        }

        public override bool OnMouseUp(object sender, MouseEventArgs e)
        {	// onMouseUp
            if (!IsInputEnabled)
            {
                return false;
            }
            return PointSelector.OnMouseUp(sender, e);
        }

        public override bool OnMouseWheel(MouseEventArgs e)
        {
            if (!IsInputEnabled)
            {
                return false;
            }
            return PointSelector.OnMouseWheel(e);
        }

        public override bool AllowRepeatCancel()
        {
            return true;
        }

        /// <summary>
        /// OnPaint draws the selection itself, so the default selection drawing is turned off.
        /// </summary>
        public override bool PaintSelection
        {
            get
            {
                return false;
            }
        }
    }
}
