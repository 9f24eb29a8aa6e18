using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace ElroBex.CAM
{
	/// <summary>
	/// The feedrate of a stepover move: the plunge or cut feedrate of the operation, or a value of
	/// its own (Option Value). The text "Default" stands for DefaultFeedrate.
	/// </summary>
	[Serializable, TypeConverter(typeof(CBValue_StepoverFeedrateConverter))]
	public class CBValue_StepoverFeedrate
	{
		private StepoverFeedrateOptions _Option = StepoverFeedrateOptions.PlungeFeedrate;

		private double _Feedrate;

		public CBValue_StepoverFeedrate()
		{
		}

		/// <summary>
		/// A null source gives the default feedrate.
		/// </summary>
		public CBValue_StepoverFeedrate(CBValue_StepoverFeedrate src)
		{
			if (src == null)
				return;

			this._Option = src._Option;
			this._Feedrate = src._Feedrate;
		}

		/// <summary>
		/// A new instance on every call, so changing one setting leaves the others alone.
		/// </summary>
		public static CBValue_StepoverFeedrate DefaultFeedrate
		{
			get
			{
				return new CBValue_StepoverFeedrate();
			}
		}

		[XmlAttribute("Option"), DefaultValue(StepoverFeedrateOptions.PlungeFeedrate), Description("Which feedrate the stepover move uses.")]
		public StepoverFeedrateOptions Option
		{
			get
			{
				return this._Option;
			}
			set
			{
				this._Option = value;
			}
		}

		[XmlAttribute("Feedrate"), DefaultValue(0.0), Description("The feedrate used when Option is Value.")]
		public double Feedrate
		{
			get
			{
				return this._Feedrate;
			}
			set
			{
				this._Feedrate = value;
			}
		}

		public override bool Equals(object obj)
		{
			CBValue_StepoverFeedrate other = obj as CBValue_StepoverFeedrate;
			return other != null && other._Option == this._Option && other._Feedrate == this._Feedrate;
		}

		public override int GetHashCode()
		{
			return this._Option.GetHashCode() ^ this._Feedrate.GetHashCode();
		}
	}
}
