/*
 * Lets the user drag the corners of every PolyRectangle in the current selection, and moves
 * corners that sit at the same position together. The constructor builds one RectangleHandle per
 * rectangle and a map from each corner position to a linked chain of (rectangle, corner) pairs. A
 * left click picks the handles near the cursor and starts a DragPointEditMode. While the mouse
 * moves, MovePoints reshapes the clones without touching the map. When the drag completes,
 * MovePoints runs again with relinking, so the map keys follow the new positions. A left click
 * away from all handles, or a middle click, commits the clones to the source rectangles through
 * ReturnOK, and cancelling a drag cancels the whole mode.
 */
using System;
using System.Collections.Generic;

namespace RectangleEditing {
	
	/// <summary>
	/// Provides an interface for selecting and moving points that are shared by multiple rectangles.
	/// </summary>
	internal class RectangleEditMode : ElroBex.CAD.EditMode {
		///Drag point edit mode.  When defined, this means we are in the drag points mode
		protected ElroBex.CAD.DragPointEditMode DragEdit;
		/// <summary>
		/// The position of a handle in this list is the RectIndex stored in PointLink. The list is
		/// only appended to, in the constructor, so those indexes stay valid.
		/// </summary>
		private List<RectangleHandle> rectangles;
		/// <summary>
		/// Each key is a corner position, and its value is the head of a chain that holds every
		/// rectangle corner found at that position.
		/// </summary>
		private Dictionary<ElroBex.Geom.Point3F,PointLink> pointMap;
        /// <summary>
        /// Replaced on each left click. It stays null until the first click, but MovePoints only
        /// runs once a drag exists, and a drag is created only after this list is filled.
        /// </summary>
        private List<ElroBex.Geom.Point3F> selectedPoints;

		/// <summary>
		/// Icon used to draw the point.
		/// </summary>
		public ElroBex.UI.Display3DIcons HandleIcon=ElroBex.UI.Display3DIcons.Square;

		/// <summary>
		/// Size of the point icon on the screen.
		/// </summary>
		public float HandleSize=10;

		/// <summary>
		/// Rectangles that share a corner position end up in one chain.
		/// </summary>
		public RectangleEditMode(ElroBex.UI.ICADView iv):base(iv)
		{
            Prompt = ap.ci("RAByAGEAZwAgAHIAZQBjAHQAYQBuAGcAbABlACAAcABvAGkAbgB0AHMALAAgAHAAcgBlAHMAcwAgAGUAbgB0AGUAcgAgAG8AcgAgAG0AaQBkAGQAbABlACAAbQBvAHUAcwBlACAAdABvACAAZQBuAGQALAAgAEUAUwBDACAAdABvACAAYwBhAG4AYwBlAGwA");
			rectangles=new List<RectangleHandle>();
			pointMap=new Dictionary<ElroBex.Geom.Point3F,PointLink>();
            foreach (ElroBex.CAD.Entity e in _ActiveView.Selection)
            {
                if (e is ElroBex.CAD.PolyRectangle)
                {
                    // The index the new handle is about to get in rectangles, recorded in each
                    // PointLink for its corners.
                    int rectIndex = rectangles.Count;
                    RectangleHandle frect = new RectangleHandle(e as ElroBex.CAD.PolyRectangle);
                    rectangles.Add(frect);
                    for (int pi = 0; pi < frect.Corners.Length; pi++)
                    {
                        ElroBex.Geom.Point3F p = frect.Corners[pi];
                        // A corner position already in the map came from an earlier rectangle, so
                        // this corner joins that chain instead of getting a key of its own.
                        if (pointMap.ContainsKey(p))
                        {
                            PointLink ind = pointMap[p];
                            // Walks to the tail of the chain and appends. For example, if corner 2
                            // of rectangle 0 and corner 0 of rectangle 1 coincide, the chain
                            // becomes (0,2) then (1,0).
                            while (true)
                            {
                                if (ind.Next == null)
                                {
                                    ind.Next = new PointLink(rectIndex, pi);
                                    break;
                                }
                                else
                                {
                                    ind = ind.Next;
                                }
                            }
                        }
                        else
                        {
                            pointMap.Add(p, new PointLink(rectIndex, pi));
                        }
                    }
                }
            }
		}

		/// <summary>
		/// Moves the selected points to a new location, updating every rectangle corner
        /// linked to them.
		/// </summary>
		/// <param name="pt">the new point position</param>
        /// <param name="relink">If true, the point links are moved to the new position
        /// as well.  If false, only the rectangle corners are updated.</param>
        private void MovePoints(ElroBex.Geom.Point3F pt, bool relink)
        {
            // Every selected key is processed, because a single click can select several handles
            // that lie close together.
            foreach (ElroBex.Geom.Point3F oldp in selectedPoints)
            {
                // a point moved already as a neighbour of another is no longer under its old key
                if (!ElroBex.Geom.Point3F.Match(oldp, pt) && pointMap.ContainsKey(oldp))
                {
                    PointLink ind = pointMap[oldp];
                    while (ind != null)
                    {
                        if (relink)
                        {
                            // With the map passed in, MoveCorner moves the keys of the corner and
                            // its adjusted neighbours to their new positions.
                            rectangles[ind.RectIndex].MoveCorner(ind.CornerIndex, pt, pointMap, rectangles);
                        }
                        else
                        {
                            // Used while dragging is still in progress. The map is left unchanged,
                            // so each mouse move finds the same starting keys again and reshapes
                            // the corners from them.
                            rectangles[ind.RectIndex].MoveCorner(ind.CornerIndex, pt, null, null);
                        }
                        ind = ind.Next;
                    }
                }
            }
        }

        public override void OnPaint(ElroBex.UI.ICADView oqt, ElroBex.UI.Display3D d3d)
		{
			// Nothing is drawn once the mode has finished or been cancelled.
			if(ReturnStatus!=ElroBex.CAD.EditModeReturnStatus.NotCompleted) return;
			d3d.LineColor=ElroBex.ElroBexConfig.Defaults.SelectColor;
			foreach(RectangleHandle r in rectangles)
			{
				d3d.LineWidth=2;
				// The clone is drawn rather than the source, so the preview shows the edited
				// geometry before it is committed.
				r.Clone.Paint(d3d);
				foreach(ElroBex.Geom.Point3F p in r.Corners)
				{
					d3d.DrawIcon(p,HandleIcon,HandleSize);
				}
			}
			if(DragEdit!=null)
			{
				// The drag mode's own feedback is drawn over the rectangles.
				DragEdit.OnPaint(oqt,d3d);
			}
			base.OnPaint (oqt, d3d);
		}

		public override bool OnMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(DragEdit!=null)
			{
				// The drag mode updates CurrentPoint first, then the selected corners follow it
				// without relinking.
				bool mr=DragEdit.OnMouseMove(sender,e);
                MovePoints(DragEdit.CurrentPoint, false);
				_ActiveView.RepaintEditMode();
				return mr;
			}
			// Without an active drag, mouse movement is left unhandled.
			return false;
        }
        
		public override bool OnKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
            return base.OnKeyDown(sender, e);
        }
        
        public override bool OnMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Picking is skipped while the view is being rotated.
            if (e.Button == System.Windows.Forms.MouseButtons.Left && !_ActiveView.IsViewRotate())
            {
                System.Drawing.PointF msp = new System.Drawing.PointF(e.Location.X, e.Location.Y);
                selectedPoints = new List<ElroBex.Geom.Point3F>();

                foreach (ElroBex.Geom.Point3F p in pointMap.Keys)
                {
                    // Each corner key is converted to screen coordinates and hit-tested against a
                    // square that reaches 5 pixels each way from the cursor. Every key inside the
                    // square is selected, so nearby points are dragged together.
                    System.Drawing.PointF icon_point = _ActiveView.DrawingToScreen(p);
                    if ((Math.Abs(icon_point.X - msp.X) <= 5) && (Math.Abs(icon_point.Y - msp.Y) <= 5))
                    {
                        this.selectedPoints.Add(p);
                    }
                }

                if (selectedPoints.Count > 0)
                {
                    // The drag starts from the first point that was hit, and all selected points
                    // then follow the position it reports.
                    DragEdit = new ElroBex.CAD.DragPointEditMode(_ActiveView, this.selectedPoints[0], false);
                    DragEdit.Prompt = string.Empty;
                    DragEdit.Icon = ElroBex.UI.Display3DIcons.Circle;
                    DragEdit.OnReturnOK += OnDragReturnOK;
                    DragEdit.OnReturnCancel += OnDragReturnCancel;
                    return true;
                }
                else
                {
                    // A left click that misses every handle ends the mode and commits the edits.
                    ReturnOK();
                    return true;
                }
            }
            else if (e.Button == System.Windows.Forms.MouseButtons.Middle)
            {
                // A middle click also commits the edits, whether or not a drag is active.
                ReturnOK();
                return true;
            }
            return false;
        }

        private void OnDragReturnOK(object sender, EventArgs e)
        {
            if (DragEdit == null) { return; }
            // A null result leaves DragEdit in place, so the drag mode keeps receiving mouse
            // events.
            if (DragEdit.ReturnValue == null) { return; }
            // Relinking here updates the map, so the next click hit-tests against the moved
            // positions.
            MovePoints((ElroBex.Geom.Point3F)DragEdit.ReturnValue, true);
            _ActiveView.RepaintEditMode();
            // Clearing the drag stops the forwarding of mouse moves and lets the next left click
            // start a new pick.
            DragEdit = null;
        }

        private void OnDragReturnCancel(object sender, EventArgs e)
        {
            // Cancelling one drag cancels the whole mode. The source rectangles are untouched,
            // because only ReturnOK writes the edits to them.
            ReturnCancel();
        }		

		public override void ReturnOK()
		{
			// An undo point is opened before any source rectangle is changed.
			ElroBex.UI.ElroBexUI.MainUI.UndoBuffer.AddUndoPoint(ElroBex.Util.TextTranslation.Resource(ap.ci("")));
			foreach(RectangleHandle r in rectangles)
			{
                //apply the edited geometry back to the original rectangle
                ElroBex.UI.ElroBexUI.MainUI.UndoBuffer.Add(r.Source);
                r.Source.LowerLeft = r.Clone.LowerLeft;
                r.Source.Width = r.Clone.Width;
                r.Source.Height = r.Clone.Height;
                r.Source.CornerRadius = r.Clone.CornerRadius;
                // Update is called after all four fields are copied, so the rectangle is refreshed
                // once with the complete new geometry.
                r.Source.Update();
			}
			base.ReturnOK ();
		}

        public override void ReturnCancel()
        {
            base.ReturnCancel();
        }
        
        public override bool OnMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // While a drag is active, mouse-up events go to the drag mode.
            if (DragEdit != null) return DragEdit.OnMouseUp(sender, e);
            return base.OnMouseUp(sender, e);
        }
        
        public override bool OnMouseWheel(System.Windows.Forms.MouseEventArgs e)
        {
            return base.OnMouseWheel(e);
        }
        
        public override bool AllowRepeatCancel()
        {
            return true;
        }
        
        /// <summary>
        /// Returns false, because OnPaint draws the edited rectangles itself in the select colour.
        /// </summary>
        public override bool PaintSelection
        {
            get { return false; }
        }
        
        //point index data type, pointing to a point of a rectangle and the next item in the linked list.
        private class PointLink {
            /// <summary>
            /// RectIndex indexes the rectangles list, CornerIndex is 0 to 3 within that handle's
            /// Corners, and Next is null at the tail of a chain.
            /// </summary>
            public int RectIndex; public int CornerIndex; public PointLink Next;
            public PointLink(int r, int i) {
                RectIndex=r; CornerIndex=i; Next=null;
            }
        }
        
		/// Stores the original and current values for each rectangle.
		private class RectangleHandle {
			/// <summary>
			/// Source is the entity in the drawing and is written only by ReturnOK. Clone is the
			/// working copy that is reshaped and painted during the edit.
			/// </summary>
			public ElroBex.CAD.PolyRectangle Source;
			public  ElroBex.CAD.PolyRectangle Clone;
            /// <summary>
            /// Corners holds the current handle positions. OriginalCorners holds the key each
            /// corner is currently filed under in the map, and RelinkPoint updates it whenever that
            /// key moves.
            /// </summary>
            public ElroBex.Geom.Point3F[] Corners, OriginalCorners;

            public bool IsIdentity;
            
            public RectangleHandle(ElroBex.CAD.PolyRectangle rect)
            {
				Source=rect;
                Clone = (ElroBex.CAD.PolyRectangle)rect.Clone();
				// Corner order is lower-left, lower-right, upper-right, upper-left, all at the Z
				// of LowerLeft. For example, LowerLeft (1,1) with width 4 and height 2 gives
				// (1,1), (5,1), (5,3), (1,3).
				Corners=new ElroBex.Geom.Point3F[4];
								Corners[0]=new ElroBex.Geom.Point3F(rect.LowerLeft.X,rect.LowerLeft.Y,rect.LowerLeft.Z);
				Corners[1]=new ElroBex.Geom.Point3F(rect.LowerLeft.X+rect.Width,rect.LowerLeft.Y,rect.LowerLeft.Z);
								Corners[2]=new ElroBex.Geom.Point3F(rect.LowerLeft.X+rect.Width,rect.LowerLeft.Y+rect.Height,rect.LowerLeft.Z);
																Corners[3]=new ElroBex.Geom.Point3F(rect.LowerLeft.X,rect.LowerLeft.Y+rect.Height,rect.LowerLeft.Z);

                // When the rectangle has a non-identity transform, each corner is passed through
                // it.
                IsIdentity = rect.Transform.IsIdentity();
                if (!IsIdentity)
                {
                    for (int xi = 0; xi < Corners.Length; xi++)
                    {
                        Corners[xi] = Corners[xi] * rect.Transform;
                    }
                }
				// A separate array, so entries of OriginalCorners can be replaced without changing
				// Corners.
				OriginalCorners=(ElroBex.Geom.Point3F[])Corners.Clone();
			}

            /// Called when a corner has been moved; keeps the rectangle's other corners consistent.
            public void MoveCorner(int index, ElroBex.Geom.Point3F pt, Dictionary<ElroBex.Geom.Point3F, PointLink> pointMap, List<RectangleHandle> changedpts)
            {
                // Every branch below overwrites w and h. Only an index outside 0 to 3 keeps the
                // clone's current size.
                double w = Clone.Width, h = Clone.Height;
                Corners[index] = pt;
                // The moved corner's map key is relinked before the neighbours are adjusted.
                if (pointMap != null) RelinkPoint(changedpts, pointMap, OriginalCorners[index], Corners[index]);
                // Each branch keeps the rectangle axis-aligned and leaves the opposite corner
                // fixed. For example, with corners (0,0), (4,0), (4,2), (0,2), moving corner 0 to
                // (1,-1) gives w=3 and h=3. Corner 3 becomes (1,2), corner 1 becomes (4,-1), and
                // corner 2 stays at (4,2).
                if (index == 0)
                {
                    w = Corners[1].X - Corners[0].X;
                    h = Corners[2].Y - Corners[0].Y;
                    Corners[3].X = Corners[0].X; Corners[3].Y = Corners[0].Y + h;
                    Corners[1].X = Corners[0].X + w; Corners[1].Y = Corners[0].Y;
                    if (pointMap != null)
                    {
                        RelinkPoint(changedpts, pointMap, OriginalCorners[3], Corners[3]);
                        RelinkPoint(changedpts, pointMap, OriginalCorners[1], Corners[1]);
                    }
                }
                else if (index == 1)
                {
                    w = Corners[1].X - Corners[0].X;
                    h = Corners[2].Y - Corners[1].Y;
                    Corners[0].X = Corners[1].X - w; Corners[0].Y = Corners[1].Y;
                    Corners[2].X = Corners[0].X + w; Corners[2].Y = Corners[0].Y + h;
                    if (pointMap != null)
                    {
                        RelinkPoint(changedpts, pointMap, OriginalCorners[0], Corners[0]);
                        RelinkPoint(changedpts, pointMap, OriginalCorners[2], Corners[2]);
                    }
                }
                else if (index == 2)
                {
                    w = Corners[2].X - Corners[0].X;
                    h = Corners[2].Y - Corners[1].Y;
                    Corners[1].X = Corners[0].X + w; Corners[1].Y = Corners[0].Y;
                    Corners[3].X = Corners[0].X; Corners[3].Y = Corners[0].Y + h;
                    if (pointMap != null)
                    {
                        RelinkPoint(changedpts, pointMap, OriginalCorners[1], Corners[1]);
                        RelinkPoint(changedpts, pointMap, OriginalCorners[3], Corners[3]);
                    }
                }
                else if (index == 3)
                {
                    w = Corners[2].X - Corners[3].X;
                    h = Corners[3].Y - Corners[0].Y;
                    Corners[0].X = Corners[3].X; Corners[0].Y = Corners[3].Y - h;
                    Corners[2].X = Corners[0].X + w; Corners[2].Y = Corners[0].Y + h;
                    if (pointMap != null)
                    {
                        RelinkPoint(changedpts, pointMap, OriginalCorners[0], Corners[0]);
                        RelinkPoint(changedpts, pointMap, OriginalCorners[2], Corners[2]);
                    }
                }
				// Taking the minimum of corners 0 and 2 lets a drag past the opposite corner flip
				// the rectangle. For example, moving corner 0 to (6,3) with corner 2 at (4,2)
				// gives w=-2 and h=-1, so LowerLeft becomes (4,2) with width 2 and height 1.
				Clone.LowerLeft=new ElroBex.Geom.Point3F(Math.Min(this.Corners[0].X,this.Corners[2].X),Math.Min(this.Corners[0].Y,this.Corners[2].Y),Clone.LowerLeft.Z);
				Clone.Width=Math.Abs(w);
				Clone.Height=Math.Abs(h);
				Clone.Update();
            }

            /// <summary>
            /// Links the movement of any linked points shared with the first point.
            /// </summary>
            private void RelinkPoint(List<RectangleHandle> _changedpts, Dictionary<ElroBex.Geom.Point3F, PointLink> _dict, ElroBex.Geom.Point3F _old, ElroBex.Geom.Point3F _new)
            {
                // _old must be a current key, because the dictionary indexer throws
                // KeyNotFoundException otherwise.
                PointLink links=_dict[_old];
                _dict.Remove(_old);
                PointLink gv=links;
                // Every corner in the moved chain has its recorded key set to _new, so later
                // relinks of those corners look them up in the right place.
                while(gv!=null)
                {
                    _changedpts[gv.RectIndex].OriginalCorners[gv.CornerIndex]=_new;
                    gv=gv.Next;
                }
                // When _new is already a key, the moved chain is appended to the tail of the
                // existing chain, so points dropped on the same spot become linked from then on.
                if(_dict.ContainsKey(_new))
                {
                    PointLink wp=_dict[_new];
                    while(true)
                    {
                        if(wp.Next==null)
                        {
                            wp.Next=links;
                            break;
                        }
                        else
                        {
                            wp=wp.Next;
                        }
                    }
                }
                else
                {
                    _dict.Add(_new,links);
                }
            }
		}
	}
}
