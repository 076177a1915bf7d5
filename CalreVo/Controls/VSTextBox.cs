using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace CalreVo.Controls
{
	/// <summary>
	/// Zone de texte avec son libellé ; en mode Numerical seuls les chiffres sont acceptés.
	/// </summary>
	public class VSTextBox : VSLabelBox
	{
		public VSTextBox()
			: base(new TextBox())
		{
			Box.TextChanged += (s, e) => OnTextChanged(e);
			Box.KeyPress += f_FiltreTouche;
		}

		#region "PROPRIETES"

		private TextBox Box
		{
			get { return (TextBox)_ctlBox; }
		}

		/// <summary> Texte saisi</summary>
		public string BoxText
		{
			get { return Box.Text; }
			set { Box.Text = value; }
		}

		/// <summary> Texte saisi (identique à BoxText)</summary>
		[Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override string Text
		{
			get { return BoxText; }
			set { BoxText = value; }
		}

		public bool Autoscaling { get; set; }

		public char PasswordChar { get { return Box.PasswordChar; } set { Box.PasswordChar = value; } }

		public bool ReadOnly { get { return Box.ReadOnly; } set { Box.ReadOnly = value; } }

		public eTextBoxDataType BoxDataType { get; set; }

		public int MinValue { get; set; }

		public int MaxValue { get; set; }

		/// <summary> Valeur numérique du texte saisi (0 s'il n'est pas un nombre)</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public decimal Value
		{
			get
			{
				decimal vValeur;
				return decimal.TryParse(BoxText, NumberStyles.Number, CultureInfo.CurrentCulture, out vValeur) ? vValeur : 0;
			}
			set { BoxText = value.ToString(CultureInfo.CurrentCulture); }
		}
		#endregion

		private void f_FiltreTouche(object sender, KeyPressEventArgs e)
		{
			if (BoxDataType == eTextBoxDataType.Numerical && !char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != '-')
			{
				e.Handled = true;
			}
		}
	}
}
