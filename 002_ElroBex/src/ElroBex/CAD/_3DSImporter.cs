/*
 * Plain data holders for importing a 3DS scene: a material struct with a ready-made default, a
 * mesh holding vertex, face and material arrays with its matrices, and two light classes, where a
 * spotlight adds a target, cone values and a shadow flag to an omni light's name, position and
 * colour.
 */
using System.Drawing;
using ElroBex.Geom;
using System.Runtime.CompilerServices;

namespace ElroBex.CAD
{
	// * * * * * *  Material structure * * * * * *
	struct _3ds_material_property
	{
		public string name;
		public Color ambient;
		public Color diffuse;
		public Color specular;
		public float shininess;
		public float transparency;
		public float reflection;
		public bool self_illum;
		public string tex_map;
		public float tex_strength;
		public string bump_map;
		public float bump_strength;

		/// <summary>
		/// Each read builds a new struct, so a caller can change its copy freely; fields not set
		/// here, such as the texture and bump maps and their strengths, stay null or zero.
		/// </summary>
		public static _3ds_material_property Default
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				_3ds_material_property e = new _3ds_material_property();
				e.name = ElroBex.Util.TextTranslation.Resource("Default");
				e.ambient = Color.White;
				e.diffuse = Color.White;
				e.specular = Color.White;
				e.shininess = 70.0f;
				e.transparency = 0.0f;
				e.reflection = 0.0f;
				e.self_illum = false;
				return e;
			}
		}
	}

	class _3ds_mesh
	{
		/// <summary>
		/// Passing an empty string means a mesh built this way never has a null name.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public _3ds_mesh(): this("")
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public _3ds_mesh(string oname)
		{
			name = oname;
			// Identity is its own inverse, so the pair matches until one is changed.
			matrix = Matrix4x4F.Identity;
			invmatrix = Matrix4x4F.Identity;
		}

		public string name;
		public Point3F[] vertex;
		public _3ds_face[] face;
		public _3ds_material[] mtl;
		public Matrix4x4F matrix, invmatrix;
		public Vector3F center, lengths;
		public bool hidden, shadow;
	}

	
	//// * * * * * * * * * * 3ds Light types * * * * * * * * * *

	class _3ds_omnilight
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public _3ds_omnilight()
		{
		}

		public string name;
		public Point3F pos;
		/// <summary>
		/// A light given no colour stays white.
		/// </summary>
		public Color col = Color.White;
	}

	class _3ds_spotlight : _3ds_omnilight
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public _3ds_spotlight()
		{
		}

		public Point3F target;
		public float hotspot;
		public float falloff;
		public bool shadow_flag;
	}
}
