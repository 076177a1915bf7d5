using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace CalreVo.Controls
{
	/// <summary>
	/// Case à cocher dont le libellé est LabelText.
	/// </summary>
	public class VSCheckBox : CheckBox
	{
		/// <summary> Libellé affiché à côté de la case</summary>
		public string LabelText
		{
			get { return Text; }
			set { Text = value; }
		}
	}
}
