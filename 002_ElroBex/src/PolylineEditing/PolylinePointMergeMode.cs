/*
 * Lets the user drag coincident vertices of the selected polylines as one. The constructor indexes
 * every vertex by its position after the polyline's Transform, chaining entries that share a
 * position. A left click picks every indexed position within 5 units of the click and starts a
 * DragPointEditMode from the first; each mouse move sets all vertices at the picked positions to
 * the drag's current point, and a finished drag moves them once more and re-keys the index. The
 * first change opens an undo point, and cancelling rolls everything back.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using ElroBex.CAD;
using ElroBex.Geom;
using ElroBex.UI;
using ElroBex.Util;

namespace PolylineEditing {
    /// <summary>
    /// Allow conjoined points to be edited together
    /// </summary>
    class PolylinePointMergeMode : EditMode {
        /// <summary>
        /// Current dragpoint editing mode
        /// </summary>
        protected DragPointEditMode _dragMode;

        /// <summary>
        /// Entities that have changed
        /// </summary>
        private Dictionary<Polyline, Object> _changed;

        /// <summary>
        /// A dictionary of points to lists of polylines/polylineitem indexes
        /// </summary>
        private Dictionary<Point3F, PolylinePointEntry> _pointMap;

        /// <summary>
        /// Points picked for dragging
        /// </summary>
        private List<Point3F> _pickedPoints;

        /// <summary>
        /// Node of a singly linked list whose head is stored in _pointMap; Next chains further
        /// vertices, from the same or other polylines, at the same position.
        /// </summary>
        class PolylinePointEntry {
            /// <summary>
            /// Polyline
            /// </summary>
            public Polyline Owner;

            /// <summary>
            /// Index into polyline's points 
            /// </summary>
            public int ItemIndex;

            /// <summary>
            /// Next entry
            /// </summary>
            public PolylinePointEntry Next;

            /// <summary>
            /// Constructs an item
            /// </summary>
            public PolylinePointEntry(Polyline p, int i) {
                Owner = p;
                ItemIndex = i;
                Next = null;
            }
        }

        /// <summary>
        /// Point being roam-edited
        /// </summary>
        protected Point3F RoamPoint;

        /// <summary>
        /// Other point being edited
        /// </summary>
        protected Point3F LastPoint;

        /// <summary>
        /// Icon for editing points
        /// </summary>
        public Display3DIcons PointIcon = Display3DIcons.Square;

        /// <summary>
        /// Icon size for editing points
        /// </summary>
        public float PointIconSize = 10f;


        /// <summary>
        /// Constructs a new object
        /// </summary>
        public PolylinePointMergeMode(ICADView iv)
            : base(iv) {
            Prompt = TextTranslation.Resource(KeyDecoder.dd("RQBEAEkAVABfAFAATwBMAFkAXwAxAA=="));
            _pointMap = new Dictionary<Point3F, PolylinePointEntry>();
            foreach (Entity e in _ActiveView.Selection) {
                if (e is Polyline) {
                    Polyline p = e as Polyline;
                    int i = 0;
                    // Points of a polyline with a non-identity Transform are mapped through it so
                    // they can coincide with points of other polylines; keys then share a chain
                    // only when Point3F's own equality treats them as equal.
                    bool t = p.Transform.IsIdentity();

                    foreach (PolylineItem pt in p.Points) {
                        Point3F p3f = pt.Point;
                        if (!t) {
                            p3f = p3f * p.Transform;
                        }
                        // Exactly one branch runs per vertex and each increments i, so ItemIndex
                        // equals the vertex's position in p.Points.
                        if (_pointMap.ContainsKey(p3f)) {
                            PolylinePointEntry x = _pointMap[p3f];
                            while (true) {
                                if (x.Next == null) {
                                    x.Next = new PolylinePointEntry(p, i++);
                                    break;
                                } else {
                                    x = x.Next;
                                }
                            }
                        } else {
                            _pointMap.Add(p3f, new PolylinePointEntry(p, i++));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds undo point for object
        /// </summary>
        private void AddUndo(Polyline a) {
            // The first call opens one undo point for the whole session; later calls add each
            // polyline to the buffer only once, before MovePoints changes it.
            if (_changed == null) {
                ElroBex.UI.ElroBexUI.MainUI.UndoBuffer.AddUndoPoint(TextTranslation.Resource(KeyDecoder.dd("")));
                _changed = new Dictionary<Polyline, object>();
            } else if (_changed.ContainsKey(a)) {
                return;
            }
            _changed.Add(a, null);
            ElroBexUI.MainUI.UndoBuffer.Add(a);
        }

        /// <summary>
        /// Moves the points
        /// </summary>
        private void MovePoints(Point3F a, bool b) {
            // c collects each touched polyline so Update runs once per polyline after all its
            // vertices are set.
            Dictionary<Polyline, object> c = new Dictionary<Polyline, object>();
            foreach (Point3F p in _pickedPoints) {
                // Positions already matching the target are skipped, including their re-keying
                // below.
                if (!Point3F.Match(p, a)) {
                    PolylinePointEntry x;
                    for (x = _pointMap[p]; x != null; x = x.Next) {
                        AddUndo(x.Owner);
                        // The target is in the same coordinates as the map keys, so a polyline
                        // with its own Transform has it applied to its points and reset to
                        // identity before the vertex is overwritten; the vertex keeps its bulge.
                        if (!x.Owner.Transform.IsIdentity()) {
                            if (x.Owner.ApplyTransformation()) {
                                x.Owner.Transform = Matrix4x4F.Identity;
                            }
                            ElroBexUI.MainUI.ObjectProperties.Refresh();
                        }
                        x.Owner.Points[x.ItemIndex] = new PolylineItem(a, x.Owner.Points[x.ItemIndex].Bulge);
                        if (!c.ContainsKey(x.Owner)) {
                            c.Add(x.Owner, null);
                        }
                    }
                    // While dragging (b false) keys stay at their pre-drag positions, so each move
                    // re-sets the same entries. On commit the chain moves to the target key,
                    // appended to any chain already there, so vertices dropped onto another vertex
                    // move together afterwards: picked P and Q dropped on T give one chain at T
                    // holding P's, then Q's entries.
                    if (b) {
                        PolylinePointEntry y = _pointMap[p];
                        _pointMap.Remove(p);
                        if (_pointMap.ContainsKey(a)) {
                            x = _pointMap[a];
                            while (true) {
                                if (x.Next == null) {
                                    x.Next = y;
                                    break;
                                } else {
                                    x = x.Next;
                                }
                            }
                        } else {
                            _pointMap.Add(a, y);
                        }
                    }
                }
            }
            foreach (Polyline q in c.Keys) {
                q.Update();
            }
        }

        /// <summary>
        /// End of drag during edit
        /// </summary>
        private void DragEnded(object a, EventArgs b) {
            if (_dragMode == null) return;
            if (_dragMode.ReturnValue == null) return;
            MovePoints((Point3F)_dragMode.ReturnValue, true);
            _ActiveView.RepaintEditMode();
            // Clearing the drag stops OnMouseMove from moving points until the next left click.
            _dragMode = null;
        }

        /// <summary>
        /// User cancelled drag during edit
        /// </summary>
        private void DragCancelled(object a, EventArgs b) {
            // Cancelling the drag cancels the whole mode, and the ReturnCancel override rolls back
            // every move since the first undo point, not only this drag.
            ReturnCancel();
        }

        public override void OnPaint(ICADView a, Display3D b) {
            if (ReturnStatus != ReturnStatusCode.Running) {
                return;
            }
            b.LineColor = ElroBex.ElroBexConfig.Defaults.SelectColor;
            foreach (Entity e in _ActiveView.Selection) {
                if (e is Polyline) {
                    Polyline p = e as Polyline;
                    b.LineWidth = 2;
                    // The polyline is drawn in its own coordinates under its Transform combined
                    // with the view transform, then the view transform alone is restored for the
                    // icons at each transformed vertex.
                    b.Transform = p.Transform * a.ViewTransform;
                    p.Paint(b);
                    b.Transform = a.ViewTransform;

                    foreach (PolylineItem pt in p.Points) {
                        b.DrawIcon(pt.Point * p.Transform, PointIcon, PointIconSize);
                    }
                }
            }
            if (_dragMode != null) {
                _dragMode.OnPaint(a, b);
            }
            base.OnPaint(a, b);
        }

        public override bool OnMouseMove(object a, MouseEventArgs b) {
            if (_dragMode == null) return false;
            // The drag mode handles the move first so CurrentPoint is up to date before the
            // preview move, which does not re-key the map.
            bool r = _dragMode.OnMouseMove(a, b);
            MovePoints(_dragMode.CurrentPoint, false);
            _ActiveView.RepaintEditMode();
            return r;
        }

        public override bool OnKeyDown(object a, KeyEventArgs b) {
            return base.OnKeyDown(a, b);
        }

        public override bool OnMouseDown(object a, MouseEventArgs b) {
            if (b.Button == MouseButtons.Left && !_ActiveView.IsViewRotate()) {
                // The click is mapped through the inverse of GetGraphicsTransformMatrix(1f) and
                // compared with DrawingToScreen of each key; both coordinates within 5 count as a
                // pick, so a click mapped to (100,100) picks a key at (103,96) but not one at
                // (106,100).
                Matrix m = _ActiveView.GetGraphicsTransformMatrix(1f);
                m.Invert();
                PointF[] fsm = new PointF[] { new PointF(b.Location.X, b.Location.Y) };
                m.TransformPoints(fsm);
                _pickedPoints = new List<Point3F>();
                foreach (Point3F p in _pointMap.Keys) {
                    PointF pf = _ActiveView.DrawingToScreen(p);
                    if (Math.Abs(pf.X - fsm[0].X) <= 5f && Math.Abs(pf.Y - fsm[0].Y) <= 5f) {
                        _pickedPoints.Add(p);
                    }
                }
                if (_pickedPoints.Count > 0) {
                    // The drag tracks the first picked position; the others follow because
                    // MovePoints moves every picked position to the same point.
                    _dragMode = new DragPointEditMode(_ActiveView, _pickedPoints[0], false);
                    _dragMode.Prompt = string.Empty;
                    _dragMode.Icon = Display3DIcons.Circle;
                    _dragMode.OnReturnOK += DragEnded;
                    _dragMode.OnReturnCancel += DragCancelled;
                    return true;
                } else {
                    // A left click that picks nothing ends the mode with OK, as does a middle
                    // click.
                    ReturnOK();
                    return true;
                }
            } else if (b.Button == MouseButtons.Middle) {
                ReturnOK();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Undoes changes made
        /// </summary>
        public override void ReturnCancel() {
            // _changed is set only once an undo point exists, so a session with no moves rolls
            // nothing back.
            if (_changed != null) {
                ElroBexUI.MainUI.UndoBuffer.RollBack();
            }
            base.ReturnCancel();
        }

        public override bool OnMouseUp(object a, MouseEventArgs b) {
            if (_dragMode != null) {
                return _dragMode.OnMouseUp(a, b);
            }
            return base.OnMouseUp(a, b);
        }

        public override bool OnMouseWheel(MouseEventArgs a) {
            return base.OnMouseWheel(a);
        }

        public override bool AllowRepeatCancel() {
            return true;
        }

        public override bool PaintSelection {
            get {
                // OnPaint draws the selected polylines itself.
                return false;
            }
        }
    }
}
