/*
 * Lets the user drag the corners of every selected PolyRectangle while each one stays a rectangle,
 * then writes the results back with an undo point. The constructor wraps each rectangle in a
 * TrackedRectangle that holds a working clone and its four corners in drawing coordinates. It also
 * builds CornerLinks, which maps each corner position to a chain of (rectangle, corner) pairs, so
 * corners that coincide move together. OnMouseDown picks the corners under the cursor and starts a
 * DragPointEditMode. Mouse moves preview the change, the drag's OK re-keys the links, and ReturnOK
 * copies the working geometry onto the originals.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ElroBex.CAD;
using ElroBex.Geom;
using ElroBex.UI;

namespace RectangleCornerEditing
{
	internal class RectangleCornerEditMode : ElroBex.CAD.EditMode
	{
		#region Classes

		protected DragPointEditMode ActiveDragEdit;

		List<TrackedRectangle> Rectangles;
		class TrackedRectangle
		{
			/// <summary>
			/// The selected rectangle; ReturnOK changes it only when the edit is committed.
			/// </summary>
			public PolyRectangle Original;
			/// <summary>
			/// Clone that is reshaped during the drag and painted in its place.
			/// </summary>
			public PolyRectangle Working;
			/// <summary>
			/// Current corners in drawing coordinates, ordered lower-left, lower-right,
			/// upper-right, upper-left in the rectangle's own frame.
			/// </summary>
			public Point3F[] Corners;
			/// <summary>
			/// Corner positions that are currently the keys in CornerLinks; MoveLink updates them
			/// when the links are re-keyed.
			/// </summary>
			public Point3F[] OriginalCorners;
			/// <summary>
			/// Unit edge directions from corner 0, fixed at construction; SetCorner projects onto
			/// them so the edges keep their directions.
			/// </summary>
			public Vector3F AxisX;
			public Vector3F AxisY;
			public bool IsIdentityTransform;

			/// <summary>
			/// Maps drawing coordinates back to the rectangle's local frame for UpdateWorking; it
			/// stays identity when the transform is identity.
			/// </summary>
			Matrix4x4F InverseTransform = Matrix4x4F.Identity;

			public TrackedRectangle(PolyRectangle rect)
			{
				Original = rect;
				// clone the rect
				Working = (PolyRectangle)rect.Clone();
				// set the points
				Corners = new Point3F[4];
				Corners[0] = new Point3F(rect.LowerLeft.X,
					rect.LowerLeft.Y, rect.LowerLeft.Z);
				Corners[1] = new Point3F(
					rect.LowerLeft.X + rect.Width,
					rect.LowerLeft.Y, rect.LowerLeft.Z);
				Corners[2] = new Point3F(
					rect.LowerLeft.X + rect.Width,
					rect.LowerLeft.Y + rect.Height, rect.LowerLeft.Z);
				Corners[3] = new Point3F(
					rect.LowerLeft.X, rect.LowerLeft.Y + rect.Height, rect.LowerLeft.Z);
				// transform the points

				IsIdentityTransform = rect.Transform.IsIdentity();
				if (!IsIdentityTransform)
				{
					InverseTransform = Original.Transform.Invert();
					for (int i = 0; i < Corners.Length; i++)
						Corners[i] *= rect.Transform;
				}
				// vectors
				AxisX = new Vector3F(Corners[0], Corners[1]).Unit();
				AxisY = new Vector3F(Corners[0], Corners[3]).Unit();
				// update points
				OriginalCorners = (Point3F[])Corners.Clone();
			}

			/// <summary>
			/// Moves corner idx to point and holds the opposite corner fixed. The two neighbours
			/// slide along the fixed axes. Example for an axis-aligned 10x5 rectangle at the
			/// origin: corner 0 moved to (2,1) gives vector (-8,-4) from corner 2, so corner 3
			/// becomes (2,5) and corner 1 becomes (10,1). With xpoints null the links and
			/// OriginalCorners stay unchanged, which is how previews work.
			/// </summary>
			public void SetCorner(int idx, Point3F point, Dictionary<Point3F,
				PointLink> xpoints, List<TrackedRectangle> items)
			{
				Corners[idx] = point;

				if (xpoints != null)
					MoveLink(xpoints, OriginalCorners[idx], Corners[idx], items);

				int index = 0;
				int index1 = 0;
				int index2 = 0;

				// index is the diagonally opposite corner, index1 is reached from it along AxisX,
				// and index2 is reached along AxisY.
				if (idx == 0)
				{
					index = 2;
					index1 = 3;
					index2 = 1;
				}
				else if (idx == 1)
				{
					index = 3;
					index1 = 2;
					index2 = 0;
				}
				else if (idx == 2)
				{
					index = 0;
					index1 = 1;
					index2 = 3;
				}
				else if (idx == 3)
				{
					index = 1;
					index1 = 0;
					index2 = 2;
				}

				Vector3F vector = new Vector3F(Corners[index], Corners[idx]);
				double num = Vector3F.DotProduct(vector, AxisX);
				double num1 = Vector3F.DotProduct(vector, AxisY);

				Corners[index1] = new Point3F(Corners[index].X + AxisX.X * num,
					Corners[index].Y + AxisX.Y * num, Corners[index1].Z);
				Corners[index2] = new Point3F(Corners[index].X + AxisY.X * num1,
					Corners[index].Y + AxisY.Y * num1, Corners[index2].Z);

				if (xpoints != null)
				{
					MoveLink(xpoints, OriginalCorners[index1], Corners[index1], items);
					MoveLink(xpoints, OriginalCorners[index2], Corners[index2], items);
				}
				UpdateWorking();
			}

			/// <summary>
			/// Rebuilds the working rectangle from corners 0-2 in the local frame. Continuing the
			/// example: width 8, height 4, lower-left (2,1). Taking the minimum keeps LowerLeft
			/// correct if the drag crosses over the opposite corner.
			/// </summary>
			private void UpdateWorking()
			{
				Point3F p0 = Corners[0];
				Point3F p1 = Corners[1];
				Point3F p2 = Corners[2];
				if (!IsIdentityTransform)
				{
					p0 *= InverseTransform;
					p1 *= InverseTransform;
					p2 *= InverseTransform;
				}
				// update the rectangle
				Working.Width = Point3F.Distance(p0, p1);
				Working.Height = Point3F.Distance(p1, p2);
				Working.LowerLeft = new Point3F(
					Math.Min(p0.X, p2.X), Math.Min(p0.Y, p2.Y), p0.Z);
				Working.Update();
			}

			/// <summary>
			/// Takes the whole chain stored under key, points every linked corner's OriginalCorners
			/// at pt, and files the chain under pt. If pt is already a key, the chain is appended
			/// to that one, merging corners that now coincide.
			/// </summary>
			private void MoveLink(Dictionary<Point3F, PointLink> xpoints,
				Point3F key, Point3F pt, List<TrackedRectangle> items)
			{
				PointLink link = xpoints[key];
				xpoints.Remove(key);

				for (PointLink n = link; n != null; n = n.Next)
					items[n.PolyIndex].OriginalCorners[n.PointIndex] = pt;

				if (xpoints.ContainsKey(pt))
				{
					PointLink link1 = xpoints[pt];
					while (true)
					{
						if (link1.Next == null)
						{
							link1.Next = link;
							return;
						}
						link1 = link1.Next;
					}
				}
				else
				{
					xpoints.Add(pt, link);
				}
			}
		}

		/// <summary>
		/// Node of a singly linked chain naming one corner (corner index within the rectangle at
		/// that index in Rectangles).
		/// </summary>
		class PointLink
		{
			public int PolyIndex;
			public int PointIndex;
			public PointLink Next;

			public PointLink(int r, int i)
			{
				PolyIndex = r;
				PointIndex = i;
				// next is null
				Next = null;
			}
		}
		#endregion
		#region Vars

		public Display3DIcons PointIcon = Display3DIcons.Square;
		public float PointIconSize = 10f;

		/// <summary>
		/// Corner position in drawing coordinates mapped to every tracked corner sitting exactly
		/// there.
		/// </summary>
		Dictionary<Point3F, PointLink> CornerLinks;

		/// <summary>
		/// Keys found under the cursor at mouse-down; all of them follow the drag.
		/// </summary>
		List<Point3F> DraggedPoints;
		#endregion

		public RectangleCornerEditMode(ICADView iv)
			: base(iv)
		{
			Prompt = ElroBex.Util.TextTranslation.Resource(StringCodec.cv("RQBEAEkAVABfAFIARQBDAFQAXwAxAA=="));

			// loop through selected items and pull out PolyRectangles
			Rectangles = new List<TrackedRectangle>();
			CornerLinks = new Dictionary<Point3F, PointLink>();
			foreach (Entity e in _ActiveView.Selection)
				if (e is PolyRectangle)
				{
					// index into links array
					int idx = Rectangles.Count;
					// create our special rect
					TrackedRectangle special =
						new TrackedRectangle(e as PolyRectangle);
					Rectangles.Add(special);
					// add the points to our dictionary
					for (int i = 0; i < special.Corners.Length; i++)
					{
						Point3F pt = special.Corners[i];
						// A corner shared with an earlier rectangle joins that chain rather than
						// getting its own key.
						if (CornerLinks.ContainsKey(pt))
						{
							PointLink link = CornerLinks[pt];
							while (link.Next != null)
								link = link.Next;
							link.Next = new PointLink(idx, i);
						}
						else
						{
							CornerLinks.Add(pt, new PointLink(idx, i));
						}
					}
				}
		}

		/// <summary>
		/// With create false the corners are only moved for preview. With create true SetCorner
		/// also re-keys CornerLinks so later hit tests find the new positions.
		/// </summary>
		private void MoveCorners(Point3F point, Boolean create)
		{
			foreach(Point3F p0 in DraggedPoints)
				// a corner moved already as a neighbour of another is no longer under its old key
				if (!Point3F.Match(p0, point) && CornerLinks.ContainsKey(p0))
				{
					// find and move the indicated point on each of the rects
					for (PointLink link = CornerLinks[p0];
						link != null; link = link.Next)
					{
						if (create)
						{
							Rectangles[link.PolyIndex].SetCorner(link.PointIndex, point, CornerLinks, Rectangles);
						}
						else
						{
							Rectangles[link.PolyIndex].SetCorner(link.PointIndex, point, null, null);
						}
					}
				}
		}

		private void DragEdit_ReturnOK(object a, EventArgs b)
		{
			if (ActiveDragEdit == null) return;
			if (ActiveDragEdit.ReturnValue == null) return;
			// Commit the drag so the links follow the final point, then drop the drag mode.
			MoveCorners((Point3F)ActiveDragEdit.ReturnValue, true);
			_ActiveView.RepaintEditMode();
			ActiveDragEdit = null;
		}

		private void DragEdit_ReturnCancel(object a, EventArgs b)
		{
			// Cancelling the drag cancels this whole mode.
			ReturnCancel();
		}

		public override void OnPaint(ElroBex.UI.ICADView a, ElroBex.UI.Display3D b)
		{
			if (ReturnStatus != ReturnStatusCode.Running) return;
			// colour
			b.LineColor = ElroBex.ElroBexConfig.Defaults.SelectColor;
			
			foreach (TrackedRectangle d in Rectangles)
			{
				b.LineWidth = 2;
				// draw the clone
				b.ModelTransform = d.Working.Transform;
				d.Working.Paint(b);
				b.ModelTransform = Matrix4x4F.Identity;
				// draw the icons
				foreach (Point3F p in d.Corners)
					b.DrawIcon(p, PointIcon, PointIconSize);
			}

			if (ActiveDragEdit != null) ActiveDragEdit.OnPaint(a, b);

			base.OnPaint(a, b);
		}

		public override bool OnMouseMove(object a, MouseEventArgs b)
		{
			if (ActiveDragEdit == null)
				return false;
			Boolean result = ActiveDragEdit.OnMouseMove(a, b);
			// Preview only; CornerLinks keeps the pre-drag keys until the drag returns OK.
			MoveCorners(ActiveDragEdit.CurrentPoint, false);
			_ActiveView.RepaintEditMode();
			return result;
		}

		public override bool OnKeyDown(object ob, KeyEventArgs e)
		{
			return base.OnKeyDown(ob, e);
		}

		public override bool OnMouseDown(object a, MouseEventArgs b)
		{
			if (b.Button == MouseButtons.Left && !_ActiveView.IsViewRotate())
			{
				Point point = b.Location;
				// Hit test is a box reaching 5 pixels from each corner's screen position on both
				// axes.
				PointF pt = new PointF(point.X, b.Location.Y);
				DraggedPoints = new List<Point3F>();
				// try and find a point
				foreach (Point3F p0 in CornerLinks.Keys)
				{
					PointF p = _ActiveView.DrawingToScreen(p0);
					if (Math.Abs(p.X - pt.X) <= 5 && Math.Abs(p.Y - pt.Y) <= 5)
						DraggedPoints.Add(p0);
				}
				if (DraggedPoints.Count > 0)
				{
					// start dragging the found point
					ActiveDragEdit = new DragPointEditMode(_ActiveView, DraggedPoints[0], false);
					ActiveDragEdit.Prompt = string.Empty;
					ActiveDragEdit.Icon = Display3DIcons.Circle;
					ActiveDragEdit.OnReturnOK += new EventHandler(DragEdit_ReturnOK);
					ActiveDragEdit.OnReturnCancel += new EventHandler(DragEdit_ReturnCancel);
					return true;
				}
				else
				{
					// Clicking away from every corner, or pressing the middle button, commits all
					// edits.
					ReturnOK();
					return true;
				}
			}
			else if (b.Button == MouseButtons.Middle)
			{
				ReturnOK();
				return true;
			}
			return false;
		}

		public override void ReturnOK()
		{
			ElroBex.UI.ElroBexUI.MainUI.UndoBuffer.AddUndoPoint(
				ElroBex.Util.TextTranslation.Resource(StringCodec.cv("")));
			// commit the changes
			foreach (TrackedRectangle d in Rectangles)
			{
				// Each original is added to the undo buffer before it is changed, so the undo
				// point holds the old geometry.
				ElroBex.UI.ElroBexUI.MainUI.UndoBuffer.Add(d.Original);
				// update the original
				d.Original.LowerLeft = d.Working.LowerLeft;
				d.Original.Width = d.Working.Width;
				d.Original.Height = d.Working.Height;
				d.Original.Update();
			}
			base.ReturnOK();
		}

		public override void ReturnCancel()
		{
			base.ReturnCancel();
		}

		public override bool OnMouseUp(object a, MouseEventArgs b)
		{
			// While a drag is active the mouse-up goes to it, which lets it finish and raise its
			// OK or cancel event.
			if (ActiveDragEdit != null)
				return ActiveDragEdit.OnMouseUp(a, b);
			return base.OnMouseUp(a, b);
		}

		public override bool OnMouseWheel(MouseEventArgs a)
		{
			return base.OnMouseWheel(a);
		}

		public override bool AllowRepeatCancel()
		{
			return false;
		}

		/// <summary>
		/// Returns false; OnPaint draws the working copies and corner icons itself.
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
