using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using ElroBex.Util;

namespace ElroBex.CAM
{
	/// <summary>
	/// The speeds and feeds calculator: from the tool diameter, the cutting speed (m/min), the
	/// number of flutes and the chip load (mm per tooth) it shows the spindle speed and the feed
	/// rate; OK gives them to the operation.
	/// </summary>
	internal class SpeedsAndFeedsForm : Form
	{
		private readonly NumericUpDown _Diameter = _Field(0.001m, 1000m, 3);
		private readonly NumericUpDown _CuttingSpeed = _Field(1m, 10000m, 0);
		private readonly NumericUpDown _Flutes = _Field(1m, 20m, 0);
		private readonly NumericUpDown _ChipLoad = _Field(0.001m, 10m, 3);
		private readonly Label _Result = new Label();

		public SpeedsAndFeedsForm(double diameter)
		{
			Text = TextTranslation.Translate("Speeds and feeds calculator");
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(340, 230);
			_Diameter.Value = Math.Max(_Diameter.Minimum, Math.Min(_Diameter.Maximum, (decimal)(diameter > 0 ? diameter : 6.0)));
			_CuttingSpeed.Value = 200m;
			_Flutes.Value = 2m;
			_ChipLoad.Value = 0.05m;
			_Row(0, "Tool diameter (mm)", _Diameter);
			_Row(1, "Cutting speed (m/min)", _CuttingSpeed);
			_Row(2, "Flutes", _Flutes);
			_Row(3, "Chip load (mm/tooth)", _ChipLoad);
			_Result.SetBounds(10, 130, 320, 40);
			Controls.Add(_Result);
			Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
			ok.SetBounds(170, 190, 75, 28);
			Button cancel = new Button { Text = TextTranslation.Translate("Cancel"), DialogResult = DialogResult.Cancel };
			cancel.SetBounds(255, 190, 75, 28);
			Controls.Add(ok);
			Controls.Add(cancel);
			AcceptButton = ok;
			CancelButton = cancel;
			foreach (NumericUpDown f in new NumericUpDown[] { _Diameter, _CuttingSpeed, _Flutes, _ChipLoad })
				f.ValueChanged += delegate { _Update(); };
			_Update();
		}

		public int SpindleSpeed
		{
			get { return CAMUtils.SpindleSpeedFor((double)_CuttingSpeed.Value, (double)_Diameter.Value); }
		}

		/// <summary>
		/// Spindle speed × flutes × chip load, in mm/min.
		/// </summary>
		public double Feedrate
		{
			get { return Math.Round(SpindleSpeed * (double)_Flutes.Value * (double)_ChipLoad.Value, 1); }
		}

		private void _Update()
		{
			_Result.Text = string.Format(CultureInfo.CurrentCulture, TextTranslation.Translate("Spindle speed: {0} rpm\nFeed rate: {1} mm/min"), SpindleSpeed, Feedrate);
		}

		private void _Row(int i, string label, NumericUpDown field)
		{
			Label l = new Label { Text = TextTranslation.Translate(label) };
			l.SetBounds(10, 12 + i * 28, 180, 22);
			field.SetBounds(200, 10 + i * 28, 130, 22);
			Controls.Add(l);
			Controls.Add(field);
		}

		private static NumericUpDown _Field(decimal min, decimal max, int decimals)
		{
			return new NumericUpDown { Minimum = min, Maximum = max, DecimalPlaces = decimals, Increment = decimals > 0 ? 0.01m : 1m };
		}
	}
}
