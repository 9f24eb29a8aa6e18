namespace ElroBex.Util
{
	using System.Collections.Generic;
	using System.Windows.Forms;

	/// <summary>
	/// Text lookup for the user interface. Resource keys passed as plain text have an English
	/// entry; any other key comes back as it was given. There are no language files, so
	/// Translate hands its text back unchanged.
	/// </summary>
	public static class TextTranslation
	{
		private static readonly Dictionary<string, string> _English = new Dictionary<string, string>
		{
			{ "ADMIN_RESTART", "ElroBex needs write access to its program folder. Restart ElroBex as administrator?" },
			{ "Add_Holding_Tab", "Add Holding Tab" },
			{ "Remove_Holding_Tab", "Remove Holding Tab" },
			{ "Autocalc_Holding_Tabs", "Calculate Holding Tabs" },
			{ "Set_Active_Layer", "Set Active Layer" },
			{ "Hide_Layer", "Hide Layer" },
			{ "Hide_All_But_This_Layer", "Hide All But This Layer" },
			{ "Show_Layer", "Show Layer" },
			{ "Show_All_Layers", "Show All Layers" },
			{ "Clear_Layer", "Clear Layer" },
			{ "REMOVE_PRIMS_IN_LAYER", "Remove every object on layer {0}?" },
			{ "Set_Active_Part", "Set Active Part" },
			{ "Toggle_Part_State", "Enable / Disable Part" },
			{ "Select_MOP_Entities", "Select Machining Operation Objects" },
			{ "FormProp.Edit", "Drag a point to move it, click to add a point, middle click to finish" },
			{ "FormProp.EditUndo", "Edit Points" },
			{ "FormProps.SelectObjects", "Select a point list" },
			{ "Show_hide_axis", "Show / hide axis" },
			{ "Show_hide_grid", "Show / hide grid" },
			{ "_3D_Profile", "3D Profile" },
			{ "Import_gcode", "Import gcode" },
			{ "SELECT_OBJECTS_FIRST", "Select the objects to work on first." },
			{ "SELECT_CLOSED_SHAPES", "Select one or more regions or closed shapes first." },
			{ "SELECT_POLYLINE_AND_POINT", "Select the closed polylines and a point list whose first point marks the new start." },
			{ "POINTLIST_TOO_FEW_NUMBERS", "A line of the point file holds too few numbers; nothing was imported." },
			{ "EVALUATION_EXPIRED", "The evaluation period has expired." },
			{ "ERR_SCRIPT_LINE", "Script error on line {0}: {1}" },
			{ "ERR_SCRIPT_UNKNOWN_OBJECT", "Unknown object {0} in {1} script" },
		};

		public static string Resource(string key)
		{
			string text;
			if (key != null && _English.TryGetValue(key, out text))
				return text;
			return key;
		}

		public static string Translate(string text)
		{
			return text;
		}

		/// <summary>
		/// Translates the text of the control and of every control it holds.
		/// </summary>
		public static void Translate(Control control)
		{
			control.Text = Translate(control.Text);
			foreach (Control child in control.Controls)
				Translate(child);
		}
	}
}
