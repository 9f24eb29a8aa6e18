using System.Drawing;
using System.Windows.Forms;
using ElroBex.UI;
using ElroBex.CAD;
using ElroBex.Geom;

namespace PointEditing
{
	class PointListPolylineMode:ElroBex.CAD.PointListEditMode
	{
		public PointListPolylineMode(ICADView iv) : base(iv)
		{
			Prompt = StringDecoder.bd("RQBuAHQAZQByACAAcABvAGkAbgB0AHMAIAB0AGgAZQBuACAAcAByAGUAcwBzACAAZQBuAHQAZQByACAAbwByACAAZQBzAGMA");
		}
		
		private bool _closed;
		
		// Draw the existing points, and any jig.
		public override void OnPaint(PaintEventArgs e )
		{
			if(_SelectedPoints.Count > 0)
			{
				Graphics g = e.Graphics;
				Pen p;
				PointF[] spts;
				int n;
				
				// allocate the array of screen points.
				// 1 extra point for the current Mouse position.
				spts = new PointF[_SelectedPoints.Count + 1];
				
				// Convert each point from world to screen coords
				// and add to the array.
				n = 0;
				foreach (Point3F pt in _SelectedPoints)
				{
					// Convert the position of the vertex to screen co-ords.
					spts[n++] = _ActiveView.DrawingToScreen(pt);
				}
				
				// add the Mouse position to the array
				spts[n++] = _ActiveView.DrawingToScreen(_emode.CurrentPoint);
				
				// draw the line(s)
				g.Transform = _ActiveView.GetGraphicsTransformMatrix();
				Layer l = _ActiveView.CADFile.ActiveLayer;
				using (p = new Pen(l.Color, l.PenWidth))
				{
					g.DrawLines(p, spts);
				}
			}

			base.OnPaint(e);
		}

		public override void ReturnOK()
		{
			if(_SelectedPoints.Count > 1)
			{
				// a closed line ends where it starts
				if(_closed && _SelectedPoints.Count > 2)
					_SelectedPoints.Add(_SelectedPoints[0]);
				// create the line
				Line l = new Line(_SelectedPoints.Count);
				int n = 0;
				foreach(Point3F pt in _SelectedPoints)
				{
					l.Points[n++] = pt;
				}

				// return the CAD object
				ReturnValue = l;
				_ReturnBaseOK();
			}
			else
			{
				ElroBex.ThisApplication.AddLogMessage(StringDecoder.bd("SQBuAHMAdQBmAGYAaQBjAGkAZQBuAHQAIABwAG8AaQBuAHQAcwAgAGUAbgB0AGUAcgBlAGQA"));
				ReturnStatus = EditMode.ReturnStatusCode.Cancelled;
			}
		}

		public override bool OnKeyDown(object s, KeyEventArgs e)
		{
			if(e.Modifiers == Keys.None)
			{
				switch(e.KeyCode)
				{
						case Keys.C:
						_closed = true;
						ReturnOK();
					break;
				}
			}
			return base.OnKeyDown(s, e);
		}
	}
}
