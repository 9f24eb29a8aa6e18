/*
 * Defines the point and curve entity classes as geometric representation items that only forward
 * their constructors to the base.
 */
using System.ComponentModel;

namespace STEPFileIO
{
	[DisplayName("POINT")]
	public class Point : GeometricRepresentationItem
	{
		public Point()
			:base()
		{
			
		}
		public Point(string name)
			: base(name)
		{

		}
	}

	[DisplayName("CURVE")]
	public class Curve : GeometricRepresentationItem
	{
		public Curve()
			:base()
		{ 
			
		}
		public Curve(string name)
			: base(name)
		{ 

		}
	}
}
