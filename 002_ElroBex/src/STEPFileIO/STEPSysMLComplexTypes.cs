/*
 * Declares STEP entity classes for ADVANCED_FACE, CLOSED_SHELL, OPEN_SHELL and SOLID_MODEL, each
 * labelled with its entity keyword through DisplayName. Every constructor only forwards its
 * arguments to the base class, so parsing and storage live in the bases.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using System.Xml.Schema;
using ElroBex.Geom;

namespace STEPFileIO
{
	[DisplayName("ADVANCED_FACE")]
	public class AdvancedFace : FaceSurface
	{
		/// <summary>
		/// NoInlining keeps the JIT from inlining this constructor into callers.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public AdvancedFace() { }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public AdvancedFace(string name)
			: base(name)
		{
		}

		/// <summary>
		/// Arguments follow the attribute order of a STEP ADVANCED_FACE: name, bounds, face
		/// geometry and same-sense flag, all passed as the raw strings from the record.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public AdvancedFace(string name, string[] bounds, string face_geometry, string same_sense)
			: base(name, bounds, face_geometry, same_sense)
		{
		}

	}

	/// <summary>
	/// ClosedShell and OpenShell share ConnectedFaceSet and differ only in the keyword they carry.
	/// </summary>
	[DisplayName("CLOSED_SHELL")]
	public class ClosedShell : ConnectedFaceSet
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ClosedShell() { }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ClosedShell(string name)
			: base(name)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ClosedShell(string name, string[] cfs_faces)
			: base(name, cfs_faces)
		{
		}

	}

	[DisplayName("OPEN_SHELL")]
	public class OpenShell : ConnectedFaceSet
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public OpenShell() { }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public OpenShell(string name)
			: base(name)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public OpenShell(string name, string[] cfs_faces)
			: base(name, cfs_faces)
		{
		}

	}

	/// <summary>
	/// Only a name is taken; no other attributes are handled here.
	/// </summary>
	[DisplayName("SOLID_MODEL")]
	public class SolidModel : GeometricRepresentationItem
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SolidModel() { }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SolidModel(string name)
			: base(name)
		{
		}

	}
}
