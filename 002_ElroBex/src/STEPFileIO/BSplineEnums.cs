/*
 * Curve and surface form codes as in STEP B-spline entities; UNSPECIFIED is 0, the default of
 * each.
 */
namespace STEPFileIO
{
	public enum BSplineCurveForm
	{
		UNSPECIFIED,
		POLYLINE_FORM,
		CIRCULAR_ARC,
		ELLIPTIC_ARC,
		PARABOLIC_ARC,
		HYPERBOLIC_ARC,
	}

	public enum BSplineSurfaceForm
	{
		UNSPECIFIED,
	    PLANE_SURF,
	    CYLINDRICAL_SURF,
	    CONICAL_SURF,
	    SPHERICAL_SURF,
	    TOROIDAL_SURF,
	    SURF_OF_REVOLUTION,
	    RULED_SURF,
	    GENERALISED_CONE,
	    QUADRIC_SURF,
	    SURF_OF_LINEAR_EXTRUSION,
	};
}
