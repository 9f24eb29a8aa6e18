/*
 * IIcon supplies active and inactive icons by key or as images; IRenderGl draws into an IViewGl
 * and reports whether it uses texture and lighting.
 */
namespace ElroBex.UI
{
	using System.Drawing;
	using System.Drawing.Design;

	using ElroBex.Geom;
	using ElroBex.Util;

	public interface IIcon
	{
		string ActiveIconKey { get; }
		string InactiveIconKey { get; }
		Image ActiveIconImage { get; }
		Image InactiveIconImage { get; }
	}

	public interface IRenderGl
	{
		void RenderGl(IViewGl view);
		bool HasTexture { get; }
		bool UseLighting { get; }
	}
}
