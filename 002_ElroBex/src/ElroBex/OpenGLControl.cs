using System.ComponentModel;
using System.ComponentModel.Design;
using OpenTK;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;
using System.Runtime.CompilerServices;
#if W64
using Point = OpenTK.Point;
#endif

namespace ElroBex
{
	/// <summary>
	/// OpenGL display mode
	/// </summary>
	public enum DisplayModes
	{
		/// <summary>
		/// GDI mode, uses the GDI+ graphics subsystem
		/// </summary>
		GDI,
		/// <summary>
		/// OpenGL mode, makes full use of 3D related acceleration provided by the video card, if any.
		/// </summary>
		OpenGL,
		/// <summary>
		/// Legacy OpenGL mode, uses the OpenGL API 1.1 for backwards compatibility reasons.
		/// </summary>
		OpenGL_Legacy = 3,
	}

	/// <summary>
	/// Options for mouse rotation (similar to the design panel of Autodesk Inventor)
	/// </summary>
	[TypeConverter(typeof(ElroBex.Util.EnumWithAttributeTranslateTypeConverter))]
	public enum RotationModes
	{
		[Description("ALT+Left")]ALT_Left,
		[Description("Left+Middle")]Left_Middle,
		[Description("Left+Right")]Left_Right
	}
}
