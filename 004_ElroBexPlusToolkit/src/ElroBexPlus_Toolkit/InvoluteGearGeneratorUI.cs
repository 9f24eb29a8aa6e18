/*
 * Runs a gear-sizing dialog. The user enters a tooth size (diametral pitch or module), a tooth
 * count and a pitch diameter, and picks a pressure angle. Each Calculate button derives one of the
 * first three values from the other two. Generate validates everything through
 * CheckAndObtainInputs, passes the values to InvoluteGearGenerator.GenerateGear and lists the
 * results in infobox. Internally all arithmetic uses diametral pitch (teeth per unit of pitch
 * diameter): whenever sizetype says the tooth-size box holds a module, readers take the reciprocal
 * first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElroBex.Geom;
using ElroBex.CAD;
using ElroBex.Util;
using ElroBex.Values;

namespace ElroBexPlus_Toolkit
{
	public class InvoluteGearGeneratorUI : System.Windows.Forms.Form
	{
	    /// <summary>
	    /// These constants serve both as toothsizetype combo indices (0 = "Diametral Pitch", 1 =
	    /// "Module") and as values of sizetype.
	    /// </summary>
	    private const int DIAMETRAL_PITCH = 0;
	    private const int MODULE = 1;
	    /// <summary>
	    /// Records the unit of the text currently in toothsize, and every reader of that box checks
	    /// it. It is kept in step with the combo by toothsizetype_SelectedIndexChanged.
	    /// </summary>
	    private int sizetype;
	    private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox teeth;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox pitchdiameter;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Button calcdiametralpitch;
		private System.Windows.Forms.Button calcteeth;
		private System.Windows.Forms.Button calcpitchdiameter;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ComboBox pressureangle;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Button generatebutton;
		private System.Windows.Forms.Button closebutton;
		private System.Windows.Forms.ToolTip tips;
        private System.Windows.Forms.TextBox infobox;
        private System.Windows.Forms.TextBox toothsize;
        private System.Windows.Forms.ComboBox toothsizetype;
        private System.Windows.Forms.Label label3;
		
		public InvoluteGearGeneratorUI()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			
			// Translation runs after InitializeComponent so that the controls and their texts
			// already exist.
			ElroBex.Util.TextTranslation.Translate(this);
		    tips.ToolTipTitle = TextTranslation.Translate(tips.ToolTipTitle);
			// Only the form's direct child controls are walked. Controls with no tooltip are
			// skipped, and the rest have their tooltip replaced with a translated one.
			foreach (Control a in Controls)
			{
				String str = this.tips.GetToolTip(a);
				if ((str != null) && (str.Length > 0))
					this.tips.SetToolTip(a, TextTranslation.Translate(str));
			}
            // Items are replaced in place, so their indices stay the same and the index-based
            // logic elsewhere is unaffected.
            for (int i=0; i<toothsizetype.Items.Count; i++)
                toothsizetype.Items[i] = TextTranslation.Translate(toothsizetype.Items[i].ToString());
            pressureangle.SelectedIndex = 0;
            // This raises SelectedIndexChanged, but sizetype is still 0 (DIAMETRAL_PITCH), so
            // neither branch of the handler fires.
            toothsizetype.SelectedIndex = 0;
            sizetype = DIAMETRAL_PITCH;
		}
		
		private void closebutton_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		private void generatebutton_Click(object sender, System.EventArgs e)
		{
		    double diametralpitch;
		    int teeth;
		    double pitchdiameter;
		    double pressureangle;
		    double outsidediameter;
		    double maxendmill;
		    double module1;
		    // On failure CheckAndObtainInputs has already shown the warning, so the method just
		    // returns.
		    if (!CheckAndObtainInputs(out diametralpitch, out teeth, out pitchdiameter, out pressureangle))
		        return;
		    // Always receives diametral pitch, even in module mode, because CheckAndObtainInputs
		    // converts it.
		    InvoluteGearGenerator.GenerateGear(diametralpitch, teeth, pitchdiameter, pressureangle, out outsidediameter, out maxendmill);
		    
		    // Module is the reciprocal of diametral pitch, so a DP of 10 gives 0.1.
		    module1 = 1 / diametralpitch;
		    // The box is cleared first, and each line ends in CRLF so the multiline box shows one
		    // value per line.
		    infobox.Text = "";
		    infobox.Text += TextTranslation.Translate("Diametral pitch")+": "+ diametralpitch.ToString("F6") + "\r\n";
		    infobox.Text += TextTranslation.Translate("Module")+": "+ module1.ToString("F6") + "\r\n";
		    infobox.Text += TextTranslation.Translate("Teeth")+": "+ teeth.ToString() + "\r\n";
		    infobox.Text += TextTranslation.Translate("Pitch Diameter")+": "+ pitchdiameter.ToString("F6") + "\r\n";
		    infobox.Text += TextTranslation.Translate("Pressure Angle")+": "+ pressureangle.ToString("F6") + " "+TextTranslation.Translate("degrees")+"\r\n";
		    infobox.Text += TextTranslation.Translate("Outside Diameter")+": "+ outsidediameter.ToString("F6") + "\r\n";
		    infobox.Text += TextTranslation.Translate("Maximum Endmill Diameter")+": "+ maxendmill.ToString("F6") + " ("+TextTranslation.Translate("uses a rule of thumb")+")\r\n";
		    // A pressure angle below 14.75 means the 14.5 option. Since validation rejects fewer
		    // than 16 teeth there, this warns for 16–31 teeth. With the 20 option (minimum 13) the
		    // else branch warns for 13–17 teeth.
		    if ((pressureangle < 14.75) && (teeth < 32))
		        infobox.Text += TextTranslation.Translate("Warning: undercutting may occur. Consider increasing teeth.") + "\r\n";
		    else if (teeth < 18)
		        infobox.Text += TextTranslation.Translate("Warning: undercutting may occur. Consider increasing teeth.") + "\r\n";
		    
		}

        /// <summary>
        /// Derives tooth size from teeth and pitch diameter and writes it in the currently selected
        /// unit.
        /// </summary>
        private void calcdiametralpitch_Click(object sender, System.EventArgs e)
        {
            int _teeth;
            double _pitchdiameter;
            double _diametralpitch;
            
            try {
                // Convert.ToInt32 throws on text such as "20.5" or an empty box. The bare catch
                // handles any such exception.
                _teeth = Convert.ToInt32(teeth.Text);
            }
            catch {
                MessageBox.Show(TextTranslation.Translate("Invalid valid for number of teeth. Please enter an integer value and try again."), TextTranslation.Translate("Involute Gear Generator"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            
            try {
                _pitchdiameter = Convert.ToDouble(pitchdiameter.Text);
            }
            catch {
                MessageBox.Show(TextTranslation.Translate("Invalid valid for pitch diameter. Please enter a value and try again."), TextTranslation.Translate("Involute Gear Generator"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            
            // Int divided by double yields a double, so 20 teeth over a 2.0 pitch diameter gives a
            // DP of 10, shown as 0.1 in module mode.
            _diametralpitch = _teeth / _pitchdiameter;
            
            if (sizetype == DIAMETRAL_PITCH)
            {
            	toothsize.Text = _diametralpitch.ToString();
            }
            else if (sizetype == MODULE)
            {
             	_diametralpitch = 1 / _diametralpitch;
            	toothsize.Text = _diametralpitch.ToString();
            }

        }

        /// <summary>
        /// Derives the tooth count as pitch diameter times diametral pitch, and accepts it only if
        /// it is a whole number.
        /// </summary>
        private void calcteeth_Click(object sender, System.EventArgs e)
        {
            double _diametralpitch;
            double _pitchdiameter;
            double _teeth;
            string tmp;
            
            try {
            	_diametralpitch = Convert.ToDouble(toothsize.Text);
                // The inversion sits inside the try, so a parse failure on either unit goes to the
                // same message.
                if (sizetype == MODULE)
                    _diametralpitch = 1/_diametralpitch;
            }
            catch {
                MessageBox.Show(TextTranslation.Translate("Invalid valid for tooth size. Please enter a value and try again."), TextTranslation.Translate("Involute Gear Generator"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            
            try {
                _pitchdiameter = Convert.ToDouble(pitchdiameter.Text);
            }
            catch {
                MessageBox.Show(TextTranslation.Translate("Invalid valid for pitch diameter. Please enter a value and try again."), TextTranslation.Translate("Involute Gear Generator"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            
            _teeth = _pitchdiameter * _diametralpitch;
            
            // Integrality is tested by parsing the double's string form. For example, 2.0 × 10
            // gives "20", which passes, while 2.05 × 10 gives "20.5", which fails, and that string
            // is quoted in the warning.
            tmp = _teeth.ToString();
            try {
                Convert.ToInt32(tmp);
            }
            catch {
                MessageBox.Show(String.Format(TextTranslation.Translate("Calculated value for number of teeth is {0}, which is not an integer. Please adjust the diametral pitch and pitch diameter values and try again."), tmp), TextTranslation.Translate("Involute Gear Generator"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            
            // The teeth box is updated only after the integer check succeeds.
            teeth.Text = tmp;
            
        }

        /// <summary>
        /// Derives pitch diameter as teeth divided by diametral pitch. No integer check is needed
        /// here.
        /// </summary>
        private void calcpitchdiameter_Click(object sender, System.EventArgs e)
        {
            double _diametralpitch;
            int _teeth;
            double _pitchdiameter;
            
            try {
            	_diametralpitch = Convert.ToDouble(toothsize.Text);
                if (sizetype == MODULE)
                    _diametralpitch = 1/_diametralpitch;
            }
            catch {
                MessageBox.Show(TextTranslation.Translate("Invalid valid for tooth size. Please enter a value and try again."), TextTranslation.Translate("Involute Gear Generator"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            
            try {
                _teeth = Convert.ToInt32(teeth.Text);
            }
            catch {
                MessageBox.Show(TextTranslation.Translate("Invalid valid for number of teeth. Please enter an integer value and try again."), TextTranslation.Translate("Involute Gear Generator"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            
            // For example, 20 teeth at DP 10 gives a pitch diameter of 2.
            _pitchdiameter = _teeth / _diametralpitch;
            
            pitchdiameter.Text = _pitchdiameter.ToString();
        }

        /// <summary>
        /// C# requires every out parameter to be assigned before any return, so all four are zeroed
        /// first. Inputs are read in the order tooth size, teeth, pitch diameter. The first one
        /// that fails shows its warning and returns false.
        /// </summary>
        private bool CheckAndObtainInputs(out double _diametralpitch, out int _teeth, out double _pitchdiameter, out double _pressureangle)
        {
            _diametralpitch = 0;
            _teeth = 0;
            _pitchdiameter = 0;
            _pressureangle = 0;

            try {
                _diametralpitch = Convert.ToDouble(toothsize.Text);
                if (sizetype == MODULE)
                    _diametralpitch = 1/_diametralpitch;
            }
            catch {
                MessageBox.Show(TextTranslation.Translate("Invalid valid for tooth size. Please enter a value and try again."), TextTranslation.Translate("Involute Gear Generator"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            
            try {
                _teeth = Convert.ToInt32(teeth.Text);
            }
            catch {
                MessageBox.Show(TextTranslation.Translate("Invalid valid for number of teeth. Please enter an integer value and try again."), TextTranslation.Translate("Involute Gear Generator"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            
            try {
                _pitchdiameter = Convert.ToDouble(pitchdiameter.Text);
            }
            catch {
                MessageBox.Show(TextTranslation.Translate("Invalid valid for pitch diameter. Please enter a value and try again."), TextTranslation.Translate("Involute Gear Generator"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // Index 0 maps to 14.5 degrees with a minimum of 16 teeth, and index 1 maps to 20
            // degrees with a minimum of 13.
            if (pressureangle.SelectedIndex == 0)
            {
                _pressureangle = 14.5;
                if (_teeth < 16)
                {
                MessageBox.Show(TextTranslation.Translate("For a pressure angle of 14.5 deg the minimum number of teeth is 16."), TextTranslation.Translate("Involute Gear Generator"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }
            else if (pressureangle.SelectedIndex == 1)
            {   
                _pressureangle = 20;
                if (_teeth < 13)
                {
                    MessageBox.Show(TextTranslation.Translate("For a pressure angle of 20.0 deg the minimum number of teeth is 13."), TextTranslation.Translate("Involute Gear Generator"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }
            
            // The three values must agree: pitch diameter must be within ±0.00001 of teeth/DP. For
            // example, 20 teeth at DP 10 expects 2.0, so 2.000005 passes and 2.0001 is rejected.
            if ((_pitchdiameter < ((_teeth / _diametralpitch)-0.00001))
            	|| (_pitchdiameter > ((_teeth / _diametralpitch)+0.00001)))
            	{
                        MessageBox.Show(TextTranslation.Translate("Values for diametral pitch, number of teeth and pitch diameter do not match. Please click on one of the Calculate buttons and try again."), TextTranslation.Translate("Involute Gear Generator"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                }
            return true;
        }

        /// <summary>
        /// Switching unit clears the tooth-size text instead of converting it. The sizetype guard
        /// makes re-selecting the current unit a no-op.
        /// </summary>
        private void toothsizetype_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (toothsizetype.SelectedIndex == DIAMETRAL_PITCH && sizetype == MODULE)
            {
                toothsize.Text = "";
                sizetype = DIAMETRAL_PITCH;
            }
            else if (toothsizetype.SelectedIndex == MODULE && sizetype == DIAMETRAL_PITCH)
            {
                toothsize.Text = "";
                sizetype = MODULE;
            }
        }

        /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
		    // The components container owns the ToolTip built in InitializeComponent, so disposing
		    // it releases the tooltip too.
		    if ( disposing )
		    {
		        if(components != null)
		        {
		            components.Dispose();
		        }
		    }
		    base.Dispose( disposing );
		}
		
		#region Windows Form Designer generated code
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
		    this.components = new System.ComponentModel.Container();
		    this.label1 = new System.Windows.Forms.Label();
		    this.label2 = new System.Windows.Forms.Label();
		    this.label4 = new System.Windows.Forms.Label();
		    this.teeth = new System.Windows.Forms.TextBox();
		    this.label5 = new System.Windows.Forms.Label();
		    this.pitchdiameter = new System.Windows.Forms.TextBox();
		    this.label6 = new System.Windows.Forms.Label();
		    this.calcdiametralpitch = new System.Windows.Forms.Button();
		    this.calcteeth = new System.Windows.Forms.Button();
		    this.calcpitchdiameter = new System.Windows.Forms.Button();
		    this.label7 = new System.Windows.Forms.Label();
		    this.pressureangle = new System.Windows.Forms.ComboBox();
		    this.label8 = new System.Windows.Forms.Label();
		    this.generatebutton = new System.Windows.Forms.Button();
		    this.closebutton = new System.Windows.Forms.Button();
		    this.tips = new System.Windows.Forms.ToolTip(this.components);
		    this.toothsize = new System.Windows.Forms.TextBox();
		    this.toothsizetype = new System.Windows.Forms.ComboBox();
		    this.infobox = new System.Windows.Forms.TextBox();
		    this.label3 = new System.Windows.Forms.Label();
		    this.SuspendLayout();
		    // 
		    // label1
		    // 
		    this.label1.Location = new System.Drawing.Point(12, 9);
		    this.label1.Name = "label1";
		    this.label1.Size = new System.Drawing.Size(390, 59);
		    this.label1.TabIndex = 0;
		    this.label1.Tag = "t";
		    this.label1.Text = "Enter any two parameters below and click on \"Calculate\" to generate the third.";
		    // 
		    // label2
		    // 
		    this.label2.AutoSize = true;
		    this.label2.Location = new System.Drawing.Point(10, 76);
		    this.label2.Name = "label2";
		    this.label2.Size = new System.Drawing.Size(61, 13);
		    this.label2.TabIndex = 1;
		    this.label2.Tag = "t";
		    this.label2.Text = "Tooth Size:";
		    // 
		    // label4
		    // 
		    this.label4.AutoSize = true;
		    this.label4.Location = new System.Drawing.Point(10, 102);
		    this.label4.Name = "label4";
		    this.label4.Size = new System.Drawing.Size(90, 13);
		    this.label4.TabIndex = 4;
		    this.label4.Tag = "t";
		    this.label4.Text = "Number of Teeth:";
		    // 
		    // teeth
		    // 
		    this.teeth.Location = new System.Drawing.Point(131, 99);
		    this.teeth.Name = "teeth";
		    this.teeth.Size = new System.Drawing.Size(74, 20);
		    this.teeth.TabIndex = 2;
		    this.tips.SetToolTip(this.teeth, "Number of teeth on the gear. Must be an integer. Minimum of 16 for 14.5 deg pres" +
		            "sure angle and 13 for 20 deg pressure angle.");
		    // 
		    // label5
		    // 
		    this.label5.AutoSize = true;
		    this.label5.Location = new System.Drawing.Point(10, 128);
		    this.label5.Name = "label5";
		    this.label5.Size = new System.Drawing.Size(79, 13);
		    this.label5.TabIndex = 6;
		    this.label5.Tag = "t";
		    this.label5.Text = "Pitch Diameter:";
		    // 
		    // pitchdiameter
		    // 
		    this.pitchdiameter.Location = new System.Drawing.Point(131, 125);
		    this.pitchdiameter.Name = "pitchdiameter";
		    this.pitchdiameter.Size = new System.Drawing.Size(74, 20);
		    this.pitchdiameter.TabIndex = 4;
		    this.tips.SetToolTip(this.pitchdiameter, "The diameter of the pitch circle in the current drawing units");
		    // 
		    // label6
		    // 
		    this.label6.AutoSize = true;
		    this.label6.Location = new System.Drawing.Point(211, 128);
		    this.label6.Name = "label6";
		    this.label6.Size = new System.Drawing.Size(69, 13);
		    this.label6.TabIndex = 8;
		    this.label6.Tag = "t";
		    this.label6.Text = "drawing units";
		    // 
		    // calcdiametralpitch
		    // 
		    this.calcdiametralpitch.Location = new System.Drawing.Point(335, 71);
		    this.calcdiametralpitch.Name = "calcdiametralpitch";
		    this.calcdiametralpitch.Size = new System.Drawing.Size(109, 23);
		    this.calcdiametralpitch.TabIndex = 1;
		    this.calcdiametralpitch.Tag = "t";
		    this.calcdiametralpitch.Text = "Calculate";
		    this.tips.SetToolTip(this.calcdiametralpitch, "Click to calculate the tooth size from the number of teeth and pitch diameter.");
		    this.calcdiametralpitch.UseVisualStyleBackColor = true;
		    this.calcdiametralpitch.Click += new System.EventHandler(this.calcdiametralpitch_Click);
		    // 
		    // calcteeth
		    // 
		    this.calcteeth.Location = new System.Drawing.Point(335, 97);
		    this.calcteeth.Name = "calcteeth";
		    this.calcteeth.Size = new System.Drawing.Size(109, 23);
		    this.calcteeth.TabIndex = 3;
		    this.calcteeth.Tag = "t";
		    this.calcteeth.Text = "Calculate";
		    this.tips.SetToolTip(this.calcteeth, "Click to calculate the number of teeth from the tooth size and pitch diameter.");
		    this.calcteeth.UseVisualStyleBackColor = true;
		    this.calcteeth.Click += new System.EventHandler(this.calcteeth_Click);
		    // 
		    // calcpitchdiameter
		    // 
		    this.calcpitchdiameter.Location = new System.Drawing.Point(335, 123);
		    this.calcpitchdiameter.Name = "calcpitchdiameter";
		    this.calcpitchdiameter.Size = new System.Drawing.Size(109, 23);
		    this.calcpitchdiameter.TabIndex = 5;
		    this.calcpitchdiameter.Tag = "t";
		    this.calcpitchdiameter.Text = "Calculate";
		    this.tips.SetToolTip(this.calcpitchdiameter, "Click to calculate the pitch diameter from the tooth size and number of teeth.");
		    this.calcpitchdiameter.UseVisualStyleBackColor = true;
		    this.calcpitchdiameter.Click += new System.EventHandler(this.calcpitchdiameter_Click);
		    // 
		    // label7
		    // 
		    this.label7.AutoSize = true;
		    this.label7.Location = new System.Drawing.Point(10, 167);
		    this.label7.Name = "label7";
		    this.label7.Size = new System.Drawing.Size(81, 13);
		    this.label7.TabIndex = 12;
		    this.label7.Tag = "t";
		    this.label7.Text = "Pressure Angle:";
		    // 
		    // pressureangle
		    // 
		    this.pressureangle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		    this.pressureangle.FormattingEnabled = true;
		    this.pressureangle.Items.AddRange(new object[] {
		            "14.5",
		            "20.0"});
		    this.pressureangle.Location = new System.Drawing.Point(131, 164);
		    this.pressureangle.Name = "pressureangle";
		    this.pressureangle.Size = new System.Drawing.Size(74, 21);
		    this.pressureangle.TabIndex = 6;
		    this.tips.SetToolTip(this.pressureangle, "Larger = higher load capacity. Smaller = higher contact ratio, smoother, quieter " +
		            "operation. A larger value also allows less teeth without undercutting occurring." +
		            "");
		    // 
		    // label8
		    // 
		    this.label8.AutoSize = true;
		    this.label8.Location = new System.Drawing.Point(211, 167);
		    this.label8.Name = "label8";
		    this.label8.Size = new System.Drawing.Size(45, 13);
		    this.label8.TabIndex = 14;
		    this.label8.Tag = "t";
		    this.label8.Text = "degrees";
		    // 
		    // generatebutton
		    // 
		    this.generatebutton.Location = new System.Drawing.Point(305, 198);
		    this.generatebutton.Name = "generatebutton";
		    this.generatebutton.Size = new System.Drawing.Size(139, 23);
		    this.generatebutton.TabIndex = 7;
		    this.generatebutton.Tag = "t";
		    this.generatebutton.Text = "Generate Gear";
		    this.generatebutton.UseVisualStyleBackColor = true;
		    this.generatebutton.Click += new System.EventHandler(this.generatebutton_Click);
		    // 
		    // closebutton
		    // 
		    this.closebutton.Location = new System.Drawing.Point(194, 198);
		    this.closebutton.Name = "closebutton";
		    this.closebutton.Size = new System.Drawing.Size(104, 23);
		    this.closebutton.TabIndex = 8;
		    this.closebutton.Tag = "t";
		    this.closebutton.Text = "Close";
		    this.closebutton.UseVisualStyleBackColor = true;
		    this.closebutton.Click += new System.EventHandler(this.closebutton_Click);
		    // 
		    // tips
		    // 
		    this.tips.IsBalloon = true;
		    this.tips.Tag = "t";
		    this.tips.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
		    this.tips.ToolTipTitle = "Hint";
		    // 
		    // toothsize
		    // 
		    this.toothsize.Location = new System.Drawing.Point(131, 73);
		    this.toothsize.Name = "toothsize";
		    this.toothsize.Size = new System.Drawing.Size(74, 20);
		    this.toothsize.TabIndex = 0;
		    this.tips.SetToolTip(this.toothsize, "Defines the size of the teeth. Must be the same for gears that mesh. Large values" +
		            " have less backlash.");
		    // 
		    // toothsizetype
		    // 
		    this.toothsizetype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		    this.toothsizetype.FormattingEnabled = true;
		    this.toothsizetype.Items.AddRange(new object[] {
		            "Diametral Pitch",
		            "Module"});
		    this.toothsizetype.Location = new System.Drawing.Point(211, 73);
		    this.toothsizetype.Name = "toothsizetype";
		    this.toothsizetype.Size = new System.Drawing.Size(110, 21);
		    this.toothsizetype.TabIndex = 16;
		    this.tips.SetToolTip(this.toothsizetype, "Ratio type for tooth size. Diametral Pitch = teeth per pitch diameter. Module = p" +
		            "itch diameter per teeth.");
		    this.toothsizetype.SelectedIndexChanged += new System.EventHandler(this.toothsizetype_SelectedIndexChanged);
		    // 
		    // infobox
		    // 
		    this.infobox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
		                | System.Windows.Forms.AnchorStyles.Right)));
		    this.infobox.BackColor = System.Drawing.SystemColors.Info;
		    this.infobox.Location = new System.Drawing.Point(2, 240);
		    this.infobox.Multiline = true;
		    this.infobox.Name = "infobox";
		    this.infobox.ReadOnly = true;
		    this.infobox.Size = new System.Drawing.Size(451, 153);
		    this.infobox.TabIndex = 15;
		    this.tips.SetToolTip(this.infobox, "Gear information. Select and right click to copy to clipboard.");
		    // 
		    // label3
		    // 
		    this.label3.AutoSize = true;
		    this.label3.Location = new System.Drawing.Point(12, 224);
		    this.label3.Name = "label3";
		    this.label3.Size = new System.Drawing.Size(88, 13);
		    this.label3.TabIndex = 17;
		    this.label3.Tag = "t";
		    this.label3.Text = "Gear Information:";
		    // 
		    // InvoluteGearGeneratorUI
		    // 
		    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		    this.ClientSize = new System.Drawing.Size(456, 395);
		    this.Controls.Add(this.infobox);
		    this.Controls.Add(this.label3);
		    this.Controls.Add(this.toothsizetype);
		    this.Controls.Add(this.closebutton);
		    this.Controls.Add(this.generatebutton);
		    this.Controls.Add(this.label8);
		    this.Controls.Add(this.pressureangle);
		    this.Controls.Add(this.label7);
		    this.Controls.Add(this.calcpitchdiameter);
		    this.Controls.Add(this.calcteeth);
		    this.Controls.Add(this.calcdiametralpitch);
		    this.Controls.Add(this.label6);
		    this.Controls.Add(this.pitchdiameter);
		    this.Controls.Add(this.label5);
		    this.Controls.Add(this.teeth);
		    this.Controls.Add(this.label4);
		    this.Controls.Add(this.toothsize);
		    this.Controls.Add(this.label2);
		    this.Controls.Add(this.label1);
		    this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		    this.MaximizeBox = false;
		    this.MinimizeBox = false;
		    this.Name = "InvoluteGearGeneratorUI";
		    this.ShowIcon = false;
		    this.ShowInTaskbar = false;
		    this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		    this.Text = "Involute Gear Generator";
		    this.ResumeLayout(false);
		    this.PerformLayout();
		}
		#endregion
	}
}
