/*
 * Collects points clicked in a CAD view and, when done, returns them as a single Line. While
 * points are being picked, it draws them as connected segments running to the current cursor
 * point, using the active layer's colour and pen width. Pressing C with no modifiers sets a close
 * flag and finishes at once. Fewer than two points cancels and logs a message instead of returning
 * a line.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ElroBex;
using ElroBex.Geom;
using ElroBex.CAD;
using ElroBex.UI;

namespace PolylineEditing
{
    /// <summary>
    /// Edit mode that collects clicked points and returns them as one Line; an unmodified C key
    /// finishes it closed.
    /// </summary>
    class ClosedPolylineEditMode : PointListEditMode
    {
        /// <summary>
        /// Set only by the C key handler just before ReturnOK, which reads it to decide whether to
        /// repeat the first point.
        /// </summary>
        private bool _closeRequested;

        public ClosedPolylineEditMode(ICADView iv)
            : base (iv)
        {
            this.Prompt = av.cn("RQBuAHQAZQByACAAcABvAGkAbgB0AHMAIAB0AGgAZQBuACAAcAByAGUAcwBzACAAZQBuAHQAZQByACAAbwByACAAZQBzAGMA");
        }

        public override void OnPaint(ICADView view, Display3D disp)
        {
            if (this._SelectedPoints.Count > 0)
            {
                Point3FArray paa = new Point3FArray();
                paa.AddRange((Point3F[])this._SelectedPoints.ToArray(typeof(Point3F)));
                // The cursor point is appended only to this preview copy, so the last segment
                // follows the mouse without being stored.
                paa.Add(this._emode.CurrentPoint);
                Layer l = this._ActiveView.CADFile.EnsureActiveLayer(true);
                disp.LineColor = l.Color;
                disp.LineWidth = l.PenWidth;
                disp.Transform = view.ViewTransform;
                disp.DrawLines(paa);
            }
            base.OnPaint(view, disp);
        }

        public override void ReturnOK()
        {
            if (this._SelectedPoints.Count > 1)
            {
                // A closed line ends where it starts.
                if (this._closeRequested && this._SelectedPoints.Count > 2)
                    this._SelectedPoints.Add(this._SelectedPoints[0]);
                // With three clicked points and close requested, Count is now four, so the Line
                // gets four points ending back at the first.
                Line line = new Line(this._SelectedPoints.Count);
                int pptr = 0;
                foreach (Point3F pt in this._SelectedPoints)
                {
                    line.Points[pptr++] = pt;
                }
                this.ReturnValue = line;
                this._ReturnBaseOK();
            }
            else
            {
                ThisApplication.AddLogMessage(av.cn("SQBuAHMAdQBmAGYAaQBjAGkAZQBuAHQAIABwAG8AaQBuAHQAcwAgAGUAbgB0AGUAcgBlAGQA"));
                this.ReturnStatus = EditMode.ReturnStatusCode.Cancelled;
            }
        }

        public override bool OnKeyDown(Object sender, KeyEventArgs e)
        {
            if ((e.Modifiers == Keys.None)
                && e.KeyCode == Keys.C)
            {
                this._closeRequested = true;
                // ReturnOK runs first, and the key event is still passed to the base handler
                // afterwards.
                this.ReturnOK();
            }
            return base.OnKeyDown(sender, e);
        }

        public override bool AllowRepeatCancel()
        {
            return true;
        }
    }
}
