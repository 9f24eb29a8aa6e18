/*
 * Collects two 3D points from the user by forwarding mouse input to an inner point selector, then
 * returns them as a two-element array. Each mouse handler passes the event to the selector first
 * and then calls UpdatePoints. UpdatePoints stores the first accepted point, makes it the
 * selector's constraint point and restarts the selector, and on the second accepted point finishes
 * the mode. While running, painting draws the first point and a rubber-band line to the selector's
 * current point. Repeat resets both points and both statuses so the same instance can gather
 * another pair.
 */
namespace TwoPointEdit
{
    using ElroBex.CAD;
    using ElroBex.Geom;
    using ElroBex.UI;
    using System.Windows.Forms;

    internal class TwoPointEditMode : EditMode
    {
        /// <summary>
        /// Inner mode that does the actual picking; its ReturnStatus and ReturnValue are read after
        /// every forwarded mouse event.
        /// </summary>
        protected PointSelectEditMode PointSelector;
        /// <summary>
        /// Stays Point3F.Undefined until the first pick, and whether it is defined decides if the
        /// next pick counts as first or second.
        /// </summary>
        protected Point3F FirstPoint;
        protected Point3F SecondPoint;

        public TwoPointEditMode(ICADView iv) : base(iv)
        {
            this.PointSelector = new PointSelectEditMode(iv);
            // If the selector could not start, its status is copied so this mode ends the same
            // way.
            if (this.PointSelector.ReturnStatus != ReturnStatusCode.Running)
            {
                base.ReturnStatus = this.PointSelector.ReturnStatus;
            }
            else
            {
                this.FirstPoint = Point3F.Undefined;
                this.SecondPoint = Point3F.Undefined;
                base.Prompt = TextDecoder.bx("RQBuAHQAZQByACAAZgBpAHIAcwB0ACAAbQBlAGEAcwB1AHIAZQAgAHAAbwBpAG4AdAA=");
            }
        }

        public override void OnPaint(ICADView v, Display3D d)
        {
            if (base.ReturnStatus == ReturnStatusCode.Running)
            {
                if (!this.FirstPoint.IsUndefined)
                {
                    Layer layer = base._ActiveView.CADFile.EnsureActiveLayer(true);
                    d.Transform = v.ViewTransform;
                    d.LineColor = layer.Color;
                    d.LineWidth = layer.PenWidth;
                    d.DrawPoint(this.FirstPoint, 3f);
                    // The rubber-band line appears only once the selector has a current point.
                    if (!this.PointSelector.CurrentPoint.IsUndefined)
                    {
                        d.DrawLine(this.FirstPoint, this.PointSelector.CurrentPoint);
                    }
                }
                // The selector paints after the line, so its own feedback is drawn on top.
                this.PointSelector.OnPaint(v, d);
                base.OnPaint(v, d);
            }
        }

        private void UpdatePoints()
        {
            // Acts only on a finished pick whose value is a Point3F; any other return value is
            // ignored.
            if ((this.PointSelector.ReturnStatus == ReturnStatusCode.OK) && (this.PointSelector.ReturnValue is Point3F))
            {
                if (this.FirstPoint.IsUndefined)
                {
                    this.FirstPoint = (Point3F) this.PointSelector.ReturnValue;
                    // Constraining to the first point and setting the status back to Running keeps
                    // the selector active for the second pick instead of letting it end.
                    this.PointSelector.ConstraintPoint = this.FirstPoint;
                    this.PointSelector.ReturnStatus = ReturnStatusCode.Running;
                }
                else
                {
                    this.SecondPoint = (Point3F) this.PointSelector.ReturnValue;
                    // Calls this class's ReturnOK override, which packs both points into the
                    // result.
                    this.ReturnOK();
                }
            }
            // A cancel in the selector also cancels this mode.
            if (this.PointSelector.ReturnStatus == ReturnStatusCode.Cancelled)
            {
                base.ReturnStatus = ReturnStatusCode.Cancelled;
            }
        }

        public override bool OnKeyDown(object sender, KeyEventArgs e)
        {
            bool flag = base.OnKeyDown(sender, e);
            if (base.ReturnStatus != ReturnStatusCode.OK)
            {
                if (base.ReturnStatus == ReturnStatusCode.Cancelled)
                {
                    // Clears any partial result on cancel, so callers see null.
                    base.ReturnValue = null;
                }
                return flag;
            }
            return flag;
        }

        public override bool OnMouseDown(object sender, MouseEventArgs e)
        {
            // The middle button cancels the whole mode before the selector sees the event.
            if (e.Button == MouseButtons.Middle)
            {
                this.ReturnCancel();
                return true;
            }
            bool flag = this.PointSelector.OnMouseDown(sender, e);
            this.UpdatePoints();
            // The base handler runs only when the selector did not handle the event, because ||
            // short-circuits.
            return (flag || base.OnMouseDown(sender, e));
        }

        public override bool OnMouseMove(object sender, MouseEventArgs e)
        {
            bool flag = this.PointSelector.OnMouseMove(sender, e);
            this.UpdatePoints();
            return (flag || base.OnMouseMove(sender, e));
        }

        public override bool OnMouseUp(object sender, MouseEventArgs e)
        {
            bool flag = this.PointSelector.OnMouseUp(sender, e);
            this.UpdatePoints();
            return (flag || base.OnMouseUp(sender, e));
        }

        public override bool Repeat()
        {
            this.FirstPoint = Point3F.Undefined;
            this.SecondPoint = Point3F.Undefined;
            base.Prompt = TextDecoder.bx("RQBuAHQAZQByACAAZgBpAHIAcwB0ACAAbQBlAGEAcwB1AHIAZQAgAHAAbwBpAG4AdAA=");
            base.ReturnStatus = EditMode.ReturnStatusCode.Running;
            // The selector is restarted too, since it ended with OK after the second pick.
            this.PointSelector.ReturnStatus = ReturnStatusCode.Running;
            return true;
        }

        public override void ReturnOK()
        {
            base.ReturnValue = new Point3F[] { this.FirstPoint, this.SecondPoint };
            base.ReturnOK();
        }

        /// <summary>
        /// Lets subclasses finish through EditMode.ReturnOK without the override that sets the
        /// point array.
        /// </summary>
        protected void BaseReturnOK()
        {
            base.ReturnOK();
        }

        public override bool AllowRepeatCancel()
        {
            return true;
        }
    }
}
