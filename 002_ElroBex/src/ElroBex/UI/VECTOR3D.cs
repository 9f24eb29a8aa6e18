/*
 * IViewGl exposes the current shader program and takes a model transform and a colour;
 * GLSLShaderVersions names two GLSL levels.
 */
namespace ElroBex.UI
{
	using System.Drawing;

	using OpenTK.Platform;
	using OpenTK.Graphics;
	using OpenTK.Graphics.OpenGL;
	using ElroBex.Geom;

	using ElroBex.Util;
	using ElroBex.CAD;
	using ElroBex.Values;

	using System.Windows.Forms;

	public interface IViewGl
	{
		int CurrentProgram { get; }

		void SetModelTransform(Matrix4x4F m);
		void SetModelColor(Color color);
	}

	public enum GLSLShaderVersions
	{
		GLSL_110,
		GLSL_330
	}
}
