using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using ElroBex.CAD;
using ElroBex.Geom;
using System.Windows.Forms;
using System.Drawing;

namespace ElroBex.CAM
{
	/// <summary>
	/// Defines a lead-in for an entry point for a cut.
	/// </summary>
    [Serializable, TypeConverter(typeof(ExpandableObjectConverter))]
	public class LeadIn
	{
        /// <summary>
        /// Creates a new instance of the <see cref="LeadIn"/> class and
        /// initializes its members to their default values.
        /// </summary>
        public LeadIn()
        {
        }

        /// <summary>
        /// Creates a new instance of the <see cref="LeadIn"/> class 
        /// initialized to the values of the given instance.
        /// </summary>
        /// <param name="src">The instance to initialize values from.  If this
        /// is null, the new instance is set to it's default values.</param>
        public LeadIn( LeadIn src )
        {
            // A null source leaves every field at its default, so copying null gives a plain new
            // lead-in.
            if( src == null )
                return;

            this._type = src._type;
            this._spiral = src._spiral;
            this._tanradius = src._tanradius;
            this._leadinfeedrate = src._leadinfeedrate;
        }

		LeadInTypeOptions _type;
		/// <summary>
		/// Returns or sets the type of lead-in to use when cutting.  The cutter
		/// will descend at an angle, until it reaches the bottom, and then cut.
		/// </summary>
		public LeadInTypeOptions LeadInType
		{
			get
			{ 
				return _type; 
			}
			set
			{ 
				_type = value; 
			}
		}

		double _spiral;
		/// <summary>
		/// Returns or sets the spiral ramp angle.
		/// </summary>
		public double SpiralAngle
		{
			get
			{
				return _spiral;
			}
			set
			{
				_spiral = value;
			}
		}

		double _tanradius;
		/// <summary>
		/// Returns or sets the tangent radius.
		/// </summary>
		public double TangentRadius
		{
			get
			{ 
				return _tanradius;
			}
			set
			{ 
				_tanradius = value;
			}
		}

        double _leadinfeedrate = 0;
        /// <summary>
        /// Returns or sets the lead in feed-rate.
        /// <para/>
        /// The feed-rate to use for the lead in.  If 0 use cutting feed-rate.
        /// </summary>
        [Category("Feedrates"),
        Description("The feed rate to use for the lead in.  If 0 use cutting feedrate."),
        DefaultValue(0)]
        public double LeadInFeedrate
        {
            get
            {
                return _leadinfeedrate;
            }
            set
            {
                _leadinfeedrate = value;
            }
        }

        /// <summary>
        /// Given a toolpath, returns a toolpath with a lead-in.
        /// </summary>
        /// <param name="toolpath">The toolpath to use.</param>
        /// <param name="direction">The direction to use.</param>
        /// <param name="vside">The second vector of the side of the physical 
        /// tool that moves in the positive direction.</param>
        /// <param name="vfeed">The vertical feed-rate.</param>
        /// <param name="hfeed">The horizontal feed-rate.</param>
        /// <param name="stock_surface">The top surface of the stock.</param>
        /// <param name="depth_increment">The depth increment.</param>
        /// <param name="target_depth">The target depth.</param>
        /// <param name="rampangle">The ramp angle.</param>
        /// <param name="dh">Z amount the spiral lead in has to go down.  If
        /// this is 0, use depth increment.</param>
        /// <returns>Returns a new toolpath with a lead in.</returns>
        public Polyline GetLeadInToolPath (Polyline toolpath,
                                           RotationDirection direction,
                                           Vector2F vside,
                                           double vfeed,
                                           double hfeed,
                                           double stock_surface,
                                           double depth_increment,
                                           double target_depth,
                                           double rampangle,
                                           double dh)
        {
            // A dh of 0 means descend by one depth increment. Any lead-in type other than Spiral
            // or Tangent yields null, meaning no lead-in.
            switch (LeadInType)
            {
                case LeadInTypeOptions.Spiral:
                    return GetSpiralToolpath(toolpath,
                                             vfeed,
                                             hfeed,
                                             rampangle,
                                             (dh == 0 ? depth_increment : dh));
                case LeadInTypeOptions.Tangent:
                    if (toolpath.Closed)
                    {
                        return GetTangenToolpath(toolpath,
                                            direction,
                                            vside,
                                            rampangle,
                                            (dh == 0 ? depth_increment : dh));
                    }
                    else
                    {
                        // Open toolpaths pass no direction, so the cut side is worked out from
                        // vside instead.
                        return GetTangenToolpath(toolpath,
                                           RotationDirection.Unknown,
                                           vside,
                                           rampangle,
                                           (dh == 0 ? depth_increment : dh));
                    }
                default:
                    return null;
            }
        }


		#region lead in TANGENT
		protected Polyline GetTangenToolpath( Polyline toolpath,
											  RotationDirection direction,
											  Vector2F vside,
											  double rampangle,
											  double dh )
		{
			//  This routine uses the positive Z axis to determine the 'LEFT' side
			//  of the cutter.

			if( toolpath.Points.Count < 2 )
			{
				return null;
			}
			// With a zero tangent radius the lead-in is a straight ramp back along the first
			// segment. For dh 1 at 30 degrees it starts about 1.732 back and 1 above the start.
			double rampRadians = rampangle / 180 * Math.PI;

			Point3F toolstart = toolpath.Points[0].Point;
			object entity = toolpath.GetSegment(0);
			Vector2F vstart = Vector2F.Undefined;
			if( entity is Line2F )
				vstart = new Vector2F( (Line2F)entity );
			else if( entity is Arc2F )
				vstart = ((Arc2F)entity).P1Tangent();
			else
				return null;

			vstart = vstart.Unit();

			// A zero dh gives nothing to ramp, so no lead-in is made.
			if( TangentRadius == 0.0 )
			{
				//  Special case of triangle
				if( dh == 0.0 || rampRadians == 0.0 )
				{
					//  No height?
					return null;
				}

				double dx = Math.Abs( dh / Math.Tan( rampRadians ) );
				Polyline rslt = new Polyline();
				rslt.Add( toolstart.X - dx * vstart.X, toolstart.Y - dx * vstart.Y, toolstart.Z + dh );
				rslt.Add( toolstart );
				return rslt;
			}

			//  Determine direction of cut.
			if( direction == RotationDirection.Unknown )
			{
				//  Can't be done, so just assume direction.
				double d = Vector2F.Determinant( vstart, vside );
				// The sign of the determinant tells which side of the start direction vside lies
				// on, and that side sets the arc direction.
				direction = d < 0 ? RotationDirection.CW : RotationDirection.CCW;
			}

			Vector2F dhat = vstart.Normal();
			double det2 = Vector2F.Determinant( vstart, dhat );
			// The normal is flipped when needed so the arc centre lies on the side matching the
			// cut direction.
			if( Math.Sign( det2 ) != Math.Sign( (int)direction ) )
			{
				dhat.X = -dhat.X;
				dhat.Y = -dhat.Y;
			}
			dhat.X = dhat.X * TangentRadius;
			dhat.Y = dhat.Y * TangentRadius;

			Point2F arcstart = (Point2F)toolstart;
			Point2F center = new Point2F( arcstart.X + dhat.X, arcstart.Y + dhat.Y );
			Polyline rlist = new Polyline();

			if (rampRadians == 0)
			{
				//  Arc lead in
				//  Need one more point to tangent to the line we're going to cut.
				Point2F arcend = new Point2F( center.X - vstart.X * TangentRadius, center.Y - vstart.Y * TangentRadius );
				Arc2F a2f = new Arc2F(center, arcend, arcstart, RotationDirection.CCW);
				// An arc built counter-clockwise can take the long way round; a sweep over 100
				// means that happened, so it is turned clockwise to keep the short arc.
				if (a2f.Sweep > 100)
				{
					a2f.Direction = RotationDirection.CW;
				}
				rlist.Add( new Point3F(arcend.X, arcend.Y, toolstart.Z), a2f.Bulge );
				rlist.Add( toolstart, 0 );

				//  Now we want the last point to be at depth and spaced so it looks
				//  like it does a complete spiral.
				double perimeter = rlist.GetPerimeter();
				// Only the arc's start point is raised, so the lead-in climbs along its length at
				// the ramp angle.
				double length = perimeter * Math.Sin( rampangle / 180 * Math.PI );
				PolylineItem pli = rlist.Points[0];
				pli.Point.Z += length;
				rlist.Points[0] = new PolylineItem( pli.Point, pli.Bulge );
			}
			else
			{
				double h = Math.Abs( dh / Math.Tan( rampRadians ) );
				double circle_circum = 2 * Math.PI * TangentRadius;
				// Each full turn is split into 3 arcs of 120 degrees. With ramp length h equal to
				// 2.5 turns, steps is 7 full arcs and the remainder makes a partial final arc.
				double sstep = 3;
				double ang_step = 360 / sstep;
				int steps = (int)(sstep * h / circle_circum);
				double steps_rem = (sstep * h) % circle_circum;

				//  Find out what angle vstart is at.
				double ang = Math.Atan2( -dhat.Y, -dhat.X );
				ang = ang * 180 / Math.PI;

				if( direction == RotationDirection.CCW )
					ang_step = -ang_step;

				for( int i = 0; i < steps; i++ )
				{
					Arc2F a2f = new Arc2F( center, TangentRadius, ang, ang_step );
					rlist.Add( a2f, (double)(ElroBexConfig.Defaults.GeneralTolerance) );
					ang = ang + ang_step;
				}

				//  Final arc.
				Arc2F a2f2 = new Arc2F( center, TangentRadius, ang, (ang_step * steps_rem / circle_circum) );
				rlist.Add( a2f2, (double)(ElroBexConfig.Defaults.GeneralTolerance) );

				if( rlist == null || rlist.Points.Count < 2 )
				{
					return null;
				}

				// The arcs are built outward from the toolpath start and then reversed, so the
				// path ends where the cut begins.
				rlist.Reverse();

				//  Need to adjust Z steps
				circle_circum = rlist.GetPerimeter();
				double m = circle_circum;
				for( int i = 0; i < rlist.Points.Count; i++ )
				{
					PolylineItem pi = rlist.Points[i];
					// Z falls with the length still left to the end. The first point sits dh above
					// the start and the last reaches toolstart.Z.
					rlist.Points[i] = new PolylineItem( pi.Point.X, pi.Point.Y, toolstart.Z + (dh * m / circle_circum), pi.Bulge );
					m -= rlist.SegmentLength( i );
				}
				rlist.Update();
			}

			//  Extend our tool path to include the lead in.
			return rlist;
		}
		#endregion

		#region lead in SPIRAL
		protected Polyline GetSpiralToolpath( Polyline toolpath,
											  double vfeed,
											  double hfeed,
											  double rampangle,
											  double dh )
		{
			//  If we go in a straight line at the right angle, we will end up at depth
			//  just before the drill bit end point hits the workpiece.
			//  Need to extrapolate back to a toolstart point (depth), then spin up a helix.

			if( toolpath.Points.Count < 2 )
			{
				return null;
			}

			double rampRadians = rampangle / 180 * Math.PI;

			// A zero ramp angle is taken from the feed ratio when both feeds are given, otherwise
			// it defaults to 10 degrees.
			if( rampRadians == 0 && vfeed != 0 && hfeed != 0 )
			{
				rampRadians = Math.Atan2( vfeed, hfeed );
			}
            if (rampRadians == 0)
            {
                // default to a 10 degree spiral if no values were set
                rampRadians = Math.PI / 18;
            }

			double h = Math.Abs( dh / Math.Tan( rampRadians ) );

			double tplen = toolpath.GetPerimeter();

			// A ramp too short or too shallow to matter gives no lead-in.
			if( h <= ElroBexConfig.Defaults.GeneralTolerance ||
				rampRadians <= ElroBexConfig.Defaults.GeneralTolerance )
			{
				//  Nothing to do really, no lead in
				return null;
			}

			Polyline rslt = null;
            List<Polyline> rlist = new List<Polyline>();

			if( toolpath.Closed )
			{
				// Pieces are taken backward from the end of the closed path, each at most one full
				// lap, until the ramp length h is covered. A remainder under tolerance becomes a
				// full lap so no tiny piece is made.
				while( true )
				{
					double l = h % tplen;
					if( l < ElroBexConfig.Defaults.GeneralTolerance )
					{
						l = tplen;  //  To avoid really small steps
					}

					Polyline pl = toolpath.GetSegment( tplen - l, tplen );
					if( pl == null || pl.Points.Count < 2 )
					{
						break;
					}

					rlist.Add( pl );
					if( h - ElroBexConfig.Defaults.GeneralTolerance <= tplen )
					{
						break;
					}

					h -= l;
				}
			}
			else
			{
				//  Open toolpath
				//  Going in and out of a straight line type toolpath is a lot easier,
				//  just loop back and forth.
				int i = 0;
				while( true )
				{
					Polyline pl = null;
					double l = Math.Min( tplen, h );
					// On an open path the pieces alternate from the start and from the end, so the
					// cutter runs back and forth along the line.
					if( i % 2 == 0 )
					{
						pl = toolpath.GetSegment( 0, l );
					}
					else
					{
						pl = toolpath.GetSegment( tplen - l, tplen );
					}
					if( pl == null || pl.Points.Count < 2 )
					{
						break;
					}

					rlist.Add( pl );

					if( h - ElroBexConfig.Defaults.GeneralTolerance <= tplen )
					{
						break;
					}

					h -= l;
					i++;
				}
			}

			if( rlist.Count == 0 )
			{
				return null;
			}

			rslt = rlist[0];
			if( rlist.Count > 1 )
			{
				for( int i = 1; i < rlist.Count; i++ )
				{
					Polyline pl = rlist[i];
					if( pl.Points.Count > 0 )
					{
						for( int j = 0; j < pl.Points.Count; j++ )
						{
							rslt.Points.Add( pl.Points[j] );
						}
					}
				}
				// Joining pieces repeats the shared end points, so duplicates are removed.
				rslt.RemoveDuplicatePoints( ElroBexConfig.Defaults.GeneralTolerance );
			}

			if( rslt == null || rslt.Points.Count < 2 )
			{
				return null;
			}

			if( !toolpath.Closed )
			{
				rslt.Reverse();
			}

			//  Setup vertical for entire toolpath.
			tplen = rslt.GetPerimeter();
			double mod = tplen;
			// Heights are added to each point's own Z in proportion to the length still to go. The
			// last point is left as it was, so the lead-in ends at the toolpath depth.
			for( int i = 0; i < rslt.Points.Count - 1; i++ )
			{
				PolylineItem pli = rslt.Points[i];
				rslt.Points[i] = new PolylineItem( pli.Point.X, pli.Point.Y, pli.Point.Z + dh * mod / tplen, pli.Bulge );
				mod -= rslt.SegmentLength( i );
			}
			rslt.Update();

			return rslt;
		}
		#endregion

		public override string ToString()
        {
            string rslt = LeadInType.ToString();
            return rslt;
        }
	}
}
