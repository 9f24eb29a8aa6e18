using System;
using System.ComponentModel;

namespace ElroBex.CAM
{
	/// <summary>
	/// The G-code output settings of a drawing. OutFile is relative to the drawing's folder
	/// unless rooted.
	/// </summary>
	[Serializable, TypeConverter(typeof(ExpandableObjectConverter))]
	public class MachiningOptions
	{
		private string _OutFile;

		private RebuildToolpathOptions _RebuildToolpathBeforePost = RebuildToolpathOptions.Prompt;

		private string _Origin = "0,0,0";

		public MachiningOptions()
		{
		}

		[Category("Output"), Description("The G-code file to write.")]
		public string OutFile
		{
			get
			{
				return this._OutFile;
			}
			set
			{
				this._OutFile = value;
			}
		}

		[Category("Output"), DefaultValue(RebuildToolpathOptions.Prompt), Description("Whether toolpaths are generated again before G-code is written.")]
		public RebuildToolpathOptions RebuildToolpathBeforePost
		{
			get
			{
				return this._RebuildToolpathBeforePost;
			}
			set
			{
				this._RebuildToolpathBeforePost = value;
			}
		}

		/// <summary>
		/// The drawing point that is the origin of the G-code coordinates ("x,y,z").
		/// </summary>
		[Category("Output"), DefaultValue("0,0,0"), Description("The drawing point the G-code coordinates are measured from.")]
		public string Origin
		{
			get
			{
				return this._Origin;
			}
			set
			{
				this._Origin = value;
			}
		}
	}
}
