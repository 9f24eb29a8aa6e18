/*
 * Lets the user drag existing vertices of the selected point lists and add new ones by clicking.
 * Vertices are indexed by their displayed world-space coordinates in a dictionary whose values are
 * chains of PointReference nodes, so one coordinate shared by several vertices moves as one. A
 * left press near vertices starts a DragPointEditMode: mouse moves rewrite those vertices live,
 * and its OK result rekeys them. Each list is recorded in the undo buffer before its first change,
 * and cancel rolls everything back.
 */
using System;
using System.Collections.Generic;
using ElroBex.CAD;
using ElroBex.UI;
using ElroBex.Geom;
using ElroBex;
using ElroBex.Util;
using System.Windows.Forms;

namespace PointEditing
{
    /// <summary>
    /// Mode that allows the user to move and add points of the selected point lists
    /// </summary>
    class PointDragEditMode : EditMode
    {
        /// <summary>
        /// Set only while a drag is under way. When it is null, mouse moves return false and mouse
        /// ups go to the base class.
        /// </summary>
        protected DragPointEditMode DragPointMode;

        /// <summary>
        /// Used as a set of lists already recorded in the undo buffer. It stays null until the
        /// first change, which is also how ReturnCancel knows whether to roll back.
        /// </summary>
        private Dictionary<PointList, object> _AddedPoints;

        /// <summary>
        /// The keys are the transformed coordinates, not the stored ones, so they match what
        /// OnPaint draws and what DrawingToScreen projects.
        /// </summary>
        private Dictionary<Point3F, PointReference> _AllPoints;
        public Display3DIcons Icon = Display3DIcons.Square;
        public float IconSize = 9.0f;

        private Dictionary<PointList, List<Point3FArray>> _bt;
        private PointList _CurrentFormProp;
        /// <summary>
        /// The index AddPoint gives to the next reference. The constructor resets it for each list,
        /// so it follows each point's position in its list.
        /// </summary>
        private int _Index;

        // a list of points to be moved
        private List<Point3F> _OldPoints;

        /// <summary>
        /// Only PointList entities in the selection are indexed. The first one found becomes the
        /// list that receives points added by clicking away from every vertex.
        /// </summary>
        public PointDragEditMode(ICADView view) : base(view)
        {
            Prompt = TextTranslation.Resource("FormProp.Edit");

            _AllPoints = new Dictionary<Point3F, PointReference>();
            foreach (Entity ent in _ActiveView.Selection)
            {
                if (!(ent is PointList))
                    continue;
                PointList o = ent as PointList;

                if (_CurrentFormProp == null)
                    _CurrentFormProp = o;

                _Index = 0;
                // A point is multiplied by its list's transform only when that transform is not
                // identity, so either way the key is the point as displayed.
                bool b = o.Transform.IsIdentity();
                foreach (Point3F p in o.Points)
                {
                    Point3F p2 = p;
                    if (b == false)
                        p2 *= o.Transform;
                    AddPoint(p2, o);
                }
            }
        }

        /// <summary>
        /// Appends a reference to the end of the chain for a coordinate that is already a key, so
        /// vertices at the same place share one key. Each call uses up one _Index value, duplicates
        /// included.
        /// </summary>
        private void AddPoint(Point3F pt, PointList o)
        {
            if (_AllPoints.ContainsKey(pt))
            {
                PointReference pw = _AllPoints[pt];
                while (true)
                {
                    if (pw.Next == null)
                    {
                        pw.Next = new PointReference(o, _Index++);
                        break;
                    }
                    pw = pw.Next;
                }
            }
            else
                _AllPoints.Add(pt, new PointReference(o, _Index++));
        }

        /// <summary>
        /// The undo point is created only on the first amendment, so one editing session undoes as
        /// a single step. After that, each list is added to the undo buffer once, before it is
        /// changed.
        /// </summary>
        private void PrepareForAmends(PointList ln)
        {
            if (_AddedPoints == null)
            {
                ElroBexUI.MainUI.UndoBuffer.AddUndoPoint(
                    TextTranslation.Resource("FormProp.EditUndo"));
                _AddedPoints = new Dictionary<PointList, object>();
            }
            else if (_AddedPoints.ContainsKey(ln))
                return;
            _AddedPoints.Add(ln, null);
            ElroBexUI.MainUI.UndoBuffer.Add(ln);
        }

        /// <summary>
        /// Moves every vertex reached from the keys in _OldPoints to newLocation, skipping keys
        /// that already match it. With collapse false (live drag) the old keys stay, so each mouse
        /// move finds the same vertices again. With collapse true, each chain is moved to the
        /// newLocation key and appended after any chain already there, so points dropped onto
        /// another vertex move together afterwards.
        /// </summary>
        private void ChangePointLocation(Point3F newLocation, bool collapse)
        {
            Dictionary<PointList, object> lines = new Dictionary<PointList, object>();

            foreach (Point3F pt in _OldPoints)
            {
                if (Point3F.Match(pt, newLocation))
                    continue;

                PointReference ptw = _AllPoints[pt];
                while (ptw != null)
                {
                    PrepareForAmends(ptw.Target);
                    // The new location is in world space, so a transformed list first has its
                    // transform applied. The transform is reset only when ApplyTransformation
                    // reports success.
                    if (!ptw.Target.Transform.IsIdentity())
                    {
                        if (ptw.Target.ApplyTransformation())
                            ptw.Target.Transform = Matrix4x4F.Identity;
                        ElroBexUI.MainUI.ObjectProperties.Refresh();
                    }
                    ptw.Target.Points[ptw.PointIndex] = newLocation;

                    if (!lines.ContainsKey(ptw.Target))
                        lines.Add(ptw.Target, null);

                    ptw = ptw.Next;
                }

                if (collapse)
                {
                    PointReference ptw2 = _AllPoints[pt];
                    _AllPoints.Remove(pt);
                    if (_AllPoints.ContainsKey(newLocation))
                    {
                        PointReference pw = _AllPoints[newLocation];
                        while (true)
                        {
                            if (pw.Next == null)
                            {
                                pw.Next = ptw2;
                                break;
                            }
                            pw = pw.Next;
                        }
                    }
                    else
                        _AllPoints.Add(newLocation, ptw2);
                }
            }

            // Each changed list is updated once, after all of its vertices are set.
            foreach (PointList ln in lines.Keys)
                ln.Update();
        }

        /// <summary>
        /// Commits the drag: a final move with collapse rekeys the moved vertices, and then the
        /// child mode is dropped.
        /// </summary>
        private void Dragpoint_OnReturn(object sender, EventArgs e)
        {
            if (DragPointMode == null)
                return;
            if (DragPointMode.ReturnValue == null)
                return;

            ChangePointLocation((Point3F)DragPointMode.ReturnValue, true);
            _ActiveView.RepaintEditMode();
            DragPointMode = null;
        }

        private void Dragpoint_OnCancel(object sender, EventArgs e)
        {
            ReturnCancel();
        }

        public override void OnPaint(ICADView view, Display3D d)
        {
            if (ReturnStatus != 0)
                return;

            d.LineColor = ElroBexConfig.Defaults.SelectColor;
            foreach (Entity ent in _ActiveView.Selection)
            {
                if (!(ent is PointList))
                    continue;
                PointList ln = ent as PointList;
                // Identity is used here because each point is multiplied by its list's transform
                // explicitly below.
                d.ModelTransform = Matrix4x4F.Identity;
                foreach (Point3F pt in ln.Points)
                    d.DrawIcon(pt * ln.Transform, Icon, IconSize);
            }

            if (DragPointMode != null) DragPointMode.OnPaint(view, d);

            base.OnPaint(view, d);
        }

        public override bool OnMouseMove(object sender, MouseEventArgs e)
        {
            if (DragPointMode == null)
                return false;

            // The child mode updates CurrentPoint first, and the vertices then follow it on every
            // move without being rekeyed.
            bool result = DragPointMode.OnMouseMove(sender, e);
            ChangePointLocation(DragPointMode.CurrentPoint, false);
            _ActiveView.RepaintEditMode();
            return result;
        }

        public override bool OnKeyDown(object sender, KeyEventArgs e)
        {
            return base.OnKeyDown(sender, e);
        }

        public override bool OnMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left
                && !_ActiveView.IsViewRotate())
            {
                System.Drawing.PointF p2 =
                    new System.Drawing.PointF(e.Location.X, e.Location.Y);

                _OldPoints = new List<Point3F>();

                foreach (Point3F pt in _AllPoints.Keys)
                {
                    System.Drawing.PointF p3 =
                        _ActiveView.DrawingToScreen(pt);
                    // A vertex is hit when its screen projection lies within 5 pixels of the
                    // cursor on both axes. All hits are collected, so overlapping vertices drag
                    // together. Example: with the cursor at (100,100), a vertex at (104,95) is hit
                    // but one at (106,100) is not.
                    if (Math.Abs(p3.X - p2.X) > 5 || Math.Abs(p3.Y - p2.Y) > 5)
                        continue;
                    _OldPoints.Add(pt);
                }

                if (_OldPoints.Count > 0)
                {
                    // The drag starts from the first hit, and ChangePointLocation then moves every
                    // hit to the same location.
                    DragPointMode = new DragPointEditMode(_ActiveView, _OldPoints[0], false);
                    DragPointMode.Prompt = "";
                    DragPointMode.Icon = Display3DIcons.Circle;
                    DragPointMode.OnReturnOK += Dragpoint_OnReturn;
                    DragPointMode.OnReturnCancel += Dragpoint_OnCancel;
                    return true;
                }
                else
                {
                    Point3F pt = _ActiveView.GetSelectionPoint(e.Location);
                    PrepareForAmends(_CurrentFormProp);
                    if (_CurrentFormProp.ApplyTransformation())
                        _CurrentFormProp.Transform = Matrix4x4F.Identity;
                    _CurrentFormProp.Points.Add(pt);
                    // _Index is set to the new point's position so that AddPoint stores the right
                    // index for it.
                    _Index = _CurrentFormProp.Points.Count - 1;
                    AddPoint(pt, _CurrentFormProp);
                    _ActiveView.RepaintEditMode();
                    return true;
                }
            }
            else if (e.Button == MouseButtons.Middle)
            {
                // A middle click accepts the edits and ends the mode.
                ReturnOK();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Called by the main window when the escape key is pressed
        /// </summary>
        public override void ReturnCancel()
        {
            // Rolls back only if PrepareForAmends has recorded something, which it signals by
            // creating _AddedPoints.
            if (_AddedPoints != null)
                ElroBexUI.MainUI.UndoBuffer.RollBack();
            base.ReturnCancel();
        }

        public override bool OnMouseUp(object sender, MouseEventArgs e)
        {
            if (DragPointMode != null) return DragPointMode.OnMouseUp(sender, e);
            return base.OnMouseUp(sender, e);
        }

        public override bool OnMouseWheel(MouseEventArgs e)
        {
            return base.OnMouseWheel(e);
        }

        public override bool AllowRepeatCancel()
        {
            return true;
        }

        public override bool PaintSelection
        {
            get { return false; }
        }

        /// <summary>
        /// A singly linked node that names one vertex by list and index. Next chains further
        /// vertices at the same coordinate.
        /// </summary>
        private class PointReference
        {
            public PointList Target;
            public int PointIndex;
            public PointReference Next;

            public PointReference(PointList ln, int ptindex)
            {
                Target = ln;
                PointIndex = ptindex;
                Next = null;
            }
        }

    }
}
