/*
 * Edits a format suffix by wrapping it in a fixed example placeholder for the format setup control
 * and stripping that wrapper when it is read back; a checkbox adds or removes the units suffix.
 */
using System;
using System.Windows.Forms;

namespace Perception.TriggerTableEx
{
	public partial class FormatEditDialog : Form
	{
		const string STR_DSNAME = "{Active.Group1.Recorder_A.Ch_A1!Value,";
		const string STR_UNITS = "!Units";

		public FormatEditDialog()
		{
			InitializeComponent();
		}

		public string FormatString
		{
			get
			{
				string str = this.dataSourceFormatSetup1.PlaceHolder;
				if (str == "{Active.Group1.Recorder_A.Ch_A1!Value!Units}" || str == "{Active.Group1.Recorder_A.Ch_A1!Value}")
					str = string.Empty;
				else
				{
					// Undoes the setter's wrapping by removing the prefix and every closing brace.
					str = str.Replace(STR_DSNAME,"");
					str = str.Replace("}", "");
				}

				if (chkUnits.Checked)
				{
					if (!str.EndsWith(STR_UNITS))
						str = str + STR_UNITS;
				}
				else if (str.EndsWith(STR_UNITS))
				{
					str = str.Replace(STR_UNITS, "");
				}
				return str;
			}
			set
			{
				this.dataSourceFormatSetup1.PlaceHolder = STR_DSNAME + value + "}";
				this.chkUnits.Checked = value.Contains(STR_UNITS);
			}
		}
	}
}
