/*
 * Declares the edit contract that option pages and editors implement, plus the prompt mode for
 * output files. An editor reports a caption, whether it has changes, whether it saves
 * automatically, and applies its edits through Update.
 */
using System.ComponentModel;
using System.Drawing.Printing;
using ElroBex.UI;
using ElroBex.Util;
using ElroBex.CAD;
using ElroBex.CAM;
using ElroBex.Geom;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using ElroBex.Values;
using System.Drawing.Design;

namespace ElroBex
{
	public interface IDataEdit
	{
		bool Update();
		bool HasChanges();
		string Caption { get; }
		bool AutoSave { get; }
	}

	[TypeConverter(typeof(ElroBex.Util.EnumWithAttributeTranslateTypeConverter))]
	public enum OutFilePromptModes : int
	{
		[Description("If Exists")]
		IfExists,
		[Description("Always")]
		Always,
		[Description("Never")]
		Never,
	}
}
