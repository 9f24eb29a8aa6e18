using System;
using System.Collections;
using System.Windows.Forms;

using ElroBex.CAD;
using ElroBex.UI;
using ElroBex.Geom;
using ElroBex.Util;
using ElroBex;

namespace MoveSelection
{
	class MoveSelectionEditMode : EditMode
	{
		/// <summary>
		/// Generic point picker used to select the points of the move
		/// </summary>
		protected PointSelectEditMode PointSelect;
		/// <summary>
		/// Stores the point clicked by the user as the first point of the move
		/// </summary>
		protected Point3F BasePoint;
		/// <summary>
		/// Stores the point clicked by the user as the second point of the move
		/// </summary>
		protected Point3F TargetPoint;	

		private Hashtable originalTransforms;
		
		/// <summary>
		/// Stores information about whether the edit mode is still accepting points
		/// </summary>
		protected bool IsInputEnabled;

		public MoveSelectionEditMode(ICADView view) : base(view)
		{
			IsInputEnabled = true;
			// The undo point is opened before any entity is recorded, so a cancel rolls back to
			// the state before the move.
			ElroBexUI.MainUI.UndoBuffer.AddUndoPoint(TextTranslation.Resource("Move Points"));

			originalTransforms = new Hashtable();
			foreach(Entity e in _ActiveView.Selection)
			{
				// With auto-apply the whole entity is recorded, since its coordinates may be
				// rewritten; otherwise only its transform is changed.
				if(ElroBexConfig.Defaults.AutoApplyTransformations)
					ElroBexUI.MainUI.UndoBuffer.Add(e);
				else
					ElroBexUI.MainUI.UndoBuffer.Add(e, "Transforms for Moved Entity");
				// A copy of each starting transform, so every preview is computed from the
				// original instead of piling up offsets.
				originalTransforms.Add(e, new Matrix4x4F(e.Transform));
			}
			
			//use the generic point selection editmode
			PointSelect = new PointSelectEditMode(view);
			// If the point picker has already ended, the move never starts and no handlers are
			// attached.
			if (PointSelect.ReturnStatus != ReturnStatusCode.Running)
			{
				//if it's already cancelled don't even start the move
				ReturnStatus = PointSelect.ReturnStatus;
			}
			else
			{
				BasePoint = Point3F.Undefined;
				TargetPoint = Point3F.Undefined;
				Prompt = TextTranslation.Resource("Move Points - Select Base point");
				PointSelect.OnReturnOK += new EventHandler(PointSelect_OnReturnOK);
				PointSelect.OnReturnCancel += new EventHandler(PointSelect_OnReturnCancel);
			}
		}
		
		private void PointSelect_OnReturnOK(object sender, EventArgs e)
		{
			// A null pick is ignored and the mode keeps waiting.
			if (PointSelect.ReturnValue == null) return;
			
			if (BasePoint.IsUndefined)
			{
				//user has just clicked the first point
				BasePoint = (Point3F)PointSelect.ReturnValue;
				Prompt = TextTranslation.Resource("Move Points - Select destination point");
				//the return status is now Running so that the second point can be selected
				PointSelect.ReturnStatus = ReturnStatusCode.Running;
				PointSelect.ConstraintPoint = BasePoint;
			}
			else
			{
				// Set first so later mouse events cannot change the transforms once the move is
				// committed.
				IsInputEnabled = false;
				//user has clicked the second point
				Point3F p2 = (Point3F)PointSelect.ReturnValue;
				TargetPoint = p2;
				
				UpdateTransforms(true);

				//refresh everything
				_ActiveView.RepaintEditMode();
				//pass control back to the calling object
				ReturnOK();
			}
		}
		
		//in this case the cancel event cancels the move
		private void PointSelect_OnReturnCancel(object sender, EventArgs e)
		{
			// Restores every entity recorded in the constructor, which also undoes the preview
			// transforms.
			ElroBexUI.MainUI.UndoBuffer.RollBack();
			ReturnCancel();
		}
		
		public override void OnPaint(ICADView view, Display3D d3d)
		{
			if (ReturnStatus != ReturnStatusCode.Running)
				return;

			d3d.LineColor = ElroBexConfig.Defaults.SelectColor;
			
			foreach(Entity ent in _ActiveView.Selection)
			{
				// Entities whose parent is not a layer are skipped as well as those on hidden
				// layers.
				if (!(ent.Parent is Layer && ((Layer)ent.Parent).Visible))
					continue;
				//draw surfaces thinner so the wireframe shows through
				d3d.LineWidth = (ent is ElroBex.CAD.Surface) ? 1 : 2;
				// Each entity is drawn with its current preview transform.
				d3d.ModelTransform = ent.Transform;
				ent.Paint(d3d);
			}
			
			//draw the snap point
			PointSelect.OnPaint(view, d3d);
			
			base.OnPaint(view, d3d);
		}
		
		
		private void UpdateTransforms(bool actualSettingOfTransform)
		{
			foreach (Entity e in _ActiveView.Selection)
			{
				// Copied again so Translate leaves the stored original untouched. Example: base
				// (10,5) and target (13,9) translate by (3,4,0); Z is never moved.
				Matrix4x4F original = new Matrix4x4F((Matrix4x4F)originalTransforms[e]);
				original.Translate(TargetPoint.X - BasePoint.X, TargetPoint.Y - BasePoint.Y, 0);

				// Entities are rewritten only on the final call; mouse-move previews only set the
				// transform.
				if (ElroBexConfig.Defaults.AutoApplyTransformations && actualSettingOfTransform != false)
				{
					if (e.ApplyTransformation(original))
					{
						//entity was able to update all its coordinates so it doesn't need an individual transform
						e.Transform = Matrix4x4F.Identity;
					}
					else
					{
						//ok, the entity wasn't able to accomodate its own transform
						//so set an transform for it
						e.Transform = original;
					}
				}
				else
				{
					//no need to mess around, simply set the new matrix
					e.Transform = original;
				}
			}
			
			if (actualSettingOfTransform)
			{
				//refresh the previews and such everywhere
				ElroBexUI.MainUI.ObjectProperties.Refresh();
			}
		}
		
		public override bool OnMouseMove(object sender, MouseEventArgs e)
		{
			// After the destination is picked, input is refused so the committed transforms stay
			// fixed.
			if (!IsInputEnabled)
				return false;
			
			//pass control to the generic point picker to get the next point
			//(which will also snap) and also allow coordinate entry
			bool result = PointSelect.OnMouseMove(sender, e);
			//once the base point has been chosen (BasePoint)
			if (!BasePoint.IsUndefined)
			{
				// Until a base point exists, the selection is not moved.
				TargetPoint = PointSelect.CurrentPoint;
				UpdateTransforms(false);
			}

			//redraw
			_ActiveView.RepaintEditMode();
			return result;
		}
		
		//pass any key commands to the generic point picker
		public override bool OnKeyDown(object sender, KeyEventArgs e)
		{
			return PointSelect.OnKeyDown(sender, e);
		}
		
		//pass to the generic point selector
		public override bool OnMouseDown(object sender, MouseEventArgs e)
		{
			if (!IsInputEnabled)
				return false;
			
			return PointSelect.OnMouseDown(sender, e);
		}
		
		//pass mouse up events to hidden edit mode
		public override bool OnMouseUp(object sender, MouseEventArgs e)
		{
			if (!IsInputEnabled)
				return false;
			
			return PointSelect.OnMouseUp(sender, e);
		}
		
		public override bool OnMouseWheel(MouseEventArgs e)
		{
			if (!IsInputEnabled)
				return false;
				
			return PointSelect.OnMouseWheel(e);
		}
		
		/// <summary>
		/// False because OnPaint draws the selection itself with the preview transforms.
		/// </summary>
		public override bool PaintSelection { get { return false; } }
	}
}
