using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CalreVo.Controls
{
	/// <summary>
	/// Base des contrôles VS : un libellé à gauche, une zone de saisie à droite (largeur BoxWidth).
	/// </summary>
	[ToolboxItem(false)]
	public class VSLabelBox : UserControl
	{
		protected Label _lblLibelle;
		protected Control _ctlBox;
		private int _intBoxWidth = 100;

		protected VSLabelBox(Control p_ctlBox)
		{
			_lblLibelle = new Label { AutoSize = false, TextAlign = ContentAlignment.MiddleLeft };
			_ctlBox = p_ctlBox;
			Controls.Add(_lblLibelle);
			Controls.Add(_ctlBox);
		}

		#region "PROPRIETES"

		/// <summary> Texte du libellé</summary>
		public string LabelText
		{
			get { return _lblLibelle.Text; }
			set { _lblLibelle.Text = value; }
		}

		/// <summary> Police du libellé</summary>
		public Font LabelFont
		{
			get { return _lblLibelle.Font; }
			set { _lblLibelle.Font = value; }
		}

		/// <summary> Alignement horizontal du libellé</summary>
		public StringAlignment LabelAlignment
		{
			get
			{
				return _lblLibelle.TextAlign == ContentAlignment.MiddleCenter ? StringAlignment.Center
					: _lblLibelle.TextAlign == ContentAlignment.MiddleRight ? StringAlignment.Far : StringAlignment.Near;
			}
			set
			{
				_lblLibelle.TextAlign = value == StringAlignment.Center ? ContentAlignment.MiddleCenter
					: value == StringAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
			}
		}

		/// <summary> Largeur de la zone de saisie (le reste de la largeur revient au libellé)</summary>
		public int BoxWidth
		{
			get { return _intBoxWidth; }
			set
			{
				_intBoxWidth = value;
				PerformLayout();
			}
		}
		#endregion

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			if (_ctlBox == null)
			{
				return;
			}
			int vLargeurBox = Math.Min(_intBoxWidth, Width);
			_lblLibelle.SetBounds(0, 0, Width - vLargeurBox, Height);
			_ctlBox.SetBounds(Width - vLargeurBox, Math.Max(0, (Height - _ctlBox.Height) / 2), vLargeurBox, _ctlBox.Height);
		}
	}
}
