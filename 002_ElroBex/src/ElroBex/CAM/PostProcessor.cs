using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using ElroBex.Library;

namespace ElroBex.CAM
{
	/// <summary>
	/// A post processor: the G-code template of one machine control, kept in its own file. The
	/// active item of its collection is the default post processor.
	/// Each section is a template of tokens (PPTokenType): {NAME} a macro (text of the drawing,
	/// operation or tool), {X} (one letter) a register written as letter and value, only when
	/// its value changed for the modal registers X Y Z F S, {DISTANCEMODE} {VELOCITYMODE}
	/// {SPINDLE} {COOLANT} G/M words from the settings, G and M words, comments in ( ) or after
	/// ; and everything else written as it stands. A line left empty by its macros is dropped.
	/// </summary>
	[Serializable]
	[XmlRoot("PostProcessor")]
	public class PostProcessor : CBLibraryItem
	{
		private string _FileName;

		private int _Decimals = 3;

		private int _LineNumberIncrement;

		private DistanceModes _DistanceMode = DistanceModes.Absolute;

		private ArcCenterModes _ArcCenterMode = ArcCenterModes.IncrementalFromP1;

		private ArcOutputOptions _ArcOutput = ArcOutputOptions.Normal;

		private double _ArcToLinesTolerance = 0.01;

		private VelocityModes _VelocityMode = VelocityModes.Undefined;

		private bool _Comments = true;

		private string _Header = string.Empty;

		private string _Footer = string.Empty;

		private string _MOPHeader = string.Empty;

		private string _MOPFooter = string.Empty;

		private string _ToolChange = string.Empty;

		private string _Rapid = "G0 {X}{Y}{Z}";

		private string _Move = "G1 {X}{Y}{Z}{F}";

		private string _ArcCW = "G2 {X}{Y}{Z}{I}{J}{F}";

		private string _ArcCCW = "G3 {X}{Y}{Z}{I}{J}{F}";

		private string _Drill = "G81 {X}{Y}{Z}{R}{F}";

		private string _PeckDrill = "G83 {X}{Y}{Z}{R}{Q}{F}";

		private string _DrillDwell = "G82 {X}{Y}{Z}{R}{P}{F}";

		private string _DrillEnd = "G80";

		public PostProcessor()
		{
		}

		public PostProcessor(string name)
			: base(name)
		{
		}

		public PostProcessor(PostProcessor src)
			: base(src.Name)
		{
			_FileName = src._FileName;
			_Decimals = src._Decimals;
			_LineNumberIncrement = src._LineNumberIncrement;
			_DistanceMode = src._DistanceMode;
			_ArcCenterMode = src._ArcCenterMode;
			_ArcOutput = src._ArcOutput;
			_ArcToLinesTolerance = src._ArcToLinesTolerance;
			_VelocityMode = src._VelocityMode;
			_Comments = src._Comments;
			_Header = src._Header;
			_Footer = src._Footer;
			_MOPHeader = src._MOPHeader;
			_MOPFooter = src._MOPFooter;
			_ToolChange = src._ToolChange;
			_Rapid = src._Rapid;
			_Move = src._Move;
			_ArcCW = src._ArcCW;
			_ArcCCW = src._ArcCCW;
			_Drill = src._Drill;
			_PeckDrill = src._PeckDrill;
			_DrillDwell = src._DrillDwell;
			_DrillEnd = src._DrillEnd;
		}

		/// <summary>
		/// The file the post processor is kept in; its name is the post processor's name.
		/// </summary>
		[XmlIgnore, Browsable(false)]
		public string FileName
		{
			get
			{
				return this._FileName;
			}
			set
			{
				this._FileName = value;
			}
		}

		#region Settings
		[Category("Format"), DefaultValue(3), Description("The number of decimals of coordinates and feedrates.")]
		public int Decimals
		{
			get { return this._Decimals; }
			set { this._Decimals = value; }
		}

		[Category("Format"), DefaultValue(0), Description("The step of the N line numbers; 0 writes none.")]
		public int LineNumberIncrement
		{
			get { return this._LineNumberIncrement; }
			set { this._LineNumberIncrement = value; }
		}

		[Category("Format"), DefaultValue(DistanceModes.Absolute), Description("Absolute (G90) or incremental (G91) coordinates.")]
		public DistanceModes DistanceMode
		{
			get { return this._DistanceMode; }
			set { this._DistanceMode = value; }
		}

		[Category("Arcs"), DefaultValue(ArcCenterModes.IncrementalFromP1), Description("How the arc centre is given in I and J.")]
		public ArcCenterModes ArcCenterMode
		{
			get { return this._ArcCenterMode; }
			set { this._ArcCenterMode = value; }
		}

		[Category("Arcs"), DefaultValue(ArcOutputOptions.Normal), Description("Arcs as G2/G3, or as lines.")]
		public ArcOutputOptions ArcOutput
		{
			get { return this._ArcOutput; }
			set { this._ArcOutput = value; }
		}

		[Category("Arcs"), DefaultValue(0.01), Description("The largest distance of the lines from an arc converted to lines.")]
		public double ArcToLinesTolerance
		{
			get { return this._ArcToLinesTolerance; }
			set { this._ArcToLinesTolerance = value; }
		}

		[Category("Format"), DefaultValue(VelocityModes.Undefined), Description("Exact stop (G61) or constant velocity (G64).")]
		public VelocityModes VelocityMode
		{
			get { return this._VelocityMode; }
			set { this._VelocityMode = value; }
		}

		[Category("Format"), DefaultValue(true), Description("Whether comments are written.")]
		public bool Comments
		{
			get { return this._Comments; }
			set { this._Comments = value; }
		}
		#endregion

		#region Sections
		[Category("Sections"), Editor(typeof(TextPropertyEditor), typeof(UITypeEditor)), Description("Written at the start of the file.")]
		public string Header
		{
			get { return this._Header; }
			set { this._Header = value; }
		}

		[Category("Sections"), Editor(typeof(TextPropertyEditor), typeof(UITypeEditor)), Description("Written at the end of the file.")]
		public string Footer
		{
			get { return this._Footer; }
			set { this._Footer = value; }
		}

		[Category("Sections"), Editor(typeof(TextPropertyEditor), typeof(UITypeEditor)), Description("Written before each machining operation.")]
		public string MOPHeader
		{
			get { return this._MOPHeader; }
			set { this._MOPHeader = value; }
		}

		[Category("Sections"), Editor(typeof(TextPropertyEditor), typeof(UITypeEditor)), Description("Written after each machining operation.")]
		public string MOPFooter
		{
			get { return this._MOPFooter; }
			set { this._MOPFooter = value; }
		}

		[Category("Sections"), Editor(typeof(TextPropertyEditor), typeof(UITypeEditor)), Description("Written when an operation uses another tool than the one before.")]
		public string ToolChange
		{
			get { return this._ToolChange; }
			set { this._ToolChange = value; }
		}

		[Category("Moves")]
		public string Rapid
		{
			get { return this._Rapid; }
			set { this._Rapid = value; }
		}

		[Category("Moves")]
		public string Move
		{
			get { return this._Move; }
			set { this._Move = value; }
		}

		[Category("Moves")]
		public string ArcCW
		{
			get { return this._ArcCW; }
			set { this._ArcCW = value; }
		}

		[Category("Moves")]
		public string ArcCCW
		{
			get { return this._ArcCCW; }
			set { this._ArcCCW = value; }
		}

		[Category("Drilling")]
		public string Drill
		{
			get { return this._Drill; }
			set { this._Drill = value; }
		}

		[Category("Drilling")]
		public string PeckDrill
		{
			get { return this._PeckDrill; }
			set { this._PeckDrill = value; }
		}

		[Category("Drilling")]
		public string DrillDwell
		{
			get { return this._DrillDwell; }
			set { this._DrillDwell = value; }
		}

		[Category("Drilling")]
		public string DrillEnd
		{
			get { return this._DrillEnd; }
			set { this._DrillEnd = value; }
		}
		#endregion

		/// <summary>
		/// Writes the post processor to FileName; false, with the reason shown, when it cannot.
		/// A renamed post processor moves to the file of its new name in the same folder.
		/// </summary>
		public bool SaveToXml()
		{
			try
			{
				string old = this._FileName;
				string folder = old != null ? Path.GetDirectoryName(Path.GetFullPath(old))
					: (this.Parent is PostProcessorCollection ? ((PostProcessorCollection)this.Parent).Folder : Environment.CurrentDirectory);
				string file = Path.Combine(folder, this.Name + PostProcessorCollection.FileExtension);
				Directory.CreateDirectory(folder);
				XmlSerializer xs = new XmlSerializer(typeof(PostProcessor));
				using (TextWriter str = new StreamWriter(file, false))
				{
					xs.Serialize(str, this);
				}
				this._FileName = file;
				if (old != null && !string.Equals(Path.GetFullPath(old), file) && File.Exists(old))
					File.Delete(old);
			}
			catch (Exception ex)
			{
				ThisApplication.HandleException(ex);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Reads the post processor from FileName; false, with the reason shown, when it cannot.
		/// With reload the settings held are replaced, else only a post processor never read
		/// is read.
		/// </summary>
		public bool ReadFromXml(bool reload)
		{
			PostProcessor pp;
			try
			{
				pp = Read(this._FileName);
			}
			catch (Exception ex)
			{
				ThisApplication.HandleException(ex);
				return false;
			}
			if (reload || !this._Read)
				_CopyFrom(pp);
			return true;
		}

		[NonSerialized]
		private bool _Read;

		private void _CopyFrom(PostProcessor src)
		{
			foreach (System.Reflection.FieldInfo fi in typeof(PostProcessor).GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
				fi.SetValue(this, fi.GetValue(src));
			this._Read = true;
		}

		/// <summary>
		/// Reads a post processor file; its name is the file's name. Throws when the file cannot
		/// be read.
		/// </summary>
		public static PostProcessor Read(string filename)
		{
			XmlSerializer xs = new XmlSerializer(typeof(PostProcessor));
			PostProcessor pp;
			using (TextReader str = new StreamReader(filename))
			{
				pp = (PostProcessor)xs.Deserialize(str);
			}
			pp.Name = Path.GetFileNameWithoutExtension(filename);
			pp._FileName = filename;
			pp._Read = true;
			return pp;
		}

		#region Tokens
		/// <summary>
		/// One token of a section template.
		/// </summary>
		public class PPToken
		{
			public PPTokenType Type;
			public string Text;

			public PPToken(PPTokenType type, string text)
			{
				Type = type;
				Text = text;
			}
		}

		private static readonly string[] _GCodeMacros = { "DISTANCEMODE", "VELOCITYMODE", "SPINDLE", "COOLANT" };

		/// <summary>
		/// Splits a section template into its tokens.
		/// </summary>
		public static List<PPToken> Tokenize(string template)
		{
			List<PPToken> tokens = new List<PPToken>();
			if (string.IsNullOrEmpty(template))
				return tokens;
			string s = template.Replace("\r\n", "\n");
			int i = 0;
			while (i < s.Length)
			{
				char c = s[i];
				int start = i;
				if (c == '\n')
				{
					tokens.Add(new PPToken(PPTokenType.NewLine, "\n"));
					i++;
				}
				else if (c == ' ' || c == '\t')
				{
					while (i < s.Length && (s[i] == ' ' || s[i] == '\t'))
						i++;
					tokens.Add(new PPToken(PPTokenType.Whitespace, s.Substring(start, i - start)));
				}
				else if (c == '{' && s.IndexOf('}', i) > i)
				{
					int end = s.IndexOf('}', i);
					string name = s.Substring(i + 1, end - i - 1).Trim().ToUpperInvariant();
					PPTokenType type = PPTokenType.Macro;
					if (name.Length == 1 && char.IsLetter(name[0]))
						type = PPTokenType.RegisterMacro;
					else if (Array.IndexOf(_GCodeMacros, name) >= 0)
						type = PPTokenType.GCodeMacro;
					tokens.Add(new PPToken(type, name));
					i = end + 1;
				}
				else if (c == '(')
				{
					int end = s.IndexOf(')', i);
					if (end < 0)
						end = s.Length - 1;
					tokens.Add(new PPToken(PPTokenType.Comment, s.Substring(i, end - i + 1)));
					i = end + 1;
				}
				else if (c == ';')
				{
					while (i < s.Length && s[i] != '\n')
						i++;
					tokens.Add(new PPToken(PPTokenType.Comment, s.Substring(start, i - start)));
				}
				else if ((c == 'G' || c == 'g' || c == 'M' || c == 'm') && i + 1 < s.Length && char.IsDigit(s[i + 1]))
				{
					i++;
					while (i < s.Length && (char.IsDigit(s[i]) || s[i] == '.'))
						i++;
					tokens.Add(new PPToken(char.ToUpperInvariant(c) == 'G' ? PPTokenType.GCode : PPTokenType.MCode,
						s.Substring(start, i - start).ToUpperInvariant()));
				}
				else
				{
					while (i < s.Length && " \t\n{(;".IndexOf(s[i]) < 0)
						i++;
					if (i == start)
						i++;
					tokens.Add(new PPToken(PPTokenType.Literal, s.Substring(start, i - start)));
				}
			}
			return tokens;
		}
		#endregion
	}
}
