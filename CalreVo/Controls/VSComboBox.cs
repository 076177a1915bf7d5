/*
 * Shows a ComboBox beside the VSLabelBox label and draws each of its items itself. Every visible
 * item goes through f_DessineElement, which places the ImageList image with the same index before
 * the text and colours item 0 with Item0ForeColor. The inner combo's SelectedIndexChanged is
 * raised again from this control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CalreVo.Controls
{
	/// <summary>
	/// Liste déroulante avec son libellé ; le premier élément est écrit dans la couleur Item0ForeColor.
	/// </summary>
	public class VSComboBox : VSLabelBox
	{
		private Color _clrItem0ForeColor = SystemColors.WindowText;

		/// <summary>
		/// Handlers receive this VSComboBox as sender, not the inner ComboBox.
		/// </summary>
		public event EventHandler SelectedIndexChanged;

		public VSComboBox()
			: base(new ComboBox { DrawMode = DrawMode.OwnerDrawFixed })
		{
			Box.SelectedIndexChanged += (s, e) => { if (SelectedIndexChanged != null) SelectedIndexChanged(this, e); };
			// The OwnerDrawFixed mode set in the base call is what makes DrawItem fire for each
			// item; without it this handler never runs.
			Box.DrawItem += f_DessineElement;
		}

		#region "PROPRIETES"

		private ComboBox Box
		{
			get { return (ComboBox)_ctlBox; }
		}

		/// <summary> Images affichées devant les éléments (index de l'élément = index de l'image)</summary>
		public ImageList ImageList { get; set; }

		/// <summary> Couleur du texte du premier élément</summary>
		public Color Item0ForeColor
		{
			get { return _clrItem0ForeColor; }
			// Invalidate repaints the combo so the new colour shows at once.
			set { _clrItem0ForeColor = value; Box.Invalidate(); }
		}

		public ComboBoxStyle DropDownStyle { get { return Box.DropDownStyle; } set { Box.DropDownStyle = value; } }
		public int DropDownHeight { get { return Box.DropDownHeight; } set { Box.DropDownHeight = value; } }
		public int DropDownWidth { get { return Box.DropDownWidth; } set { Box.DropDownWidth = value; } }

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ComboBox.ObjectCollection Items { get { return Box.Items; } }

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object DataSource { get { return Box.DataSource; } set { Box.DataSource = value; } }
		public string DisplayMember { get { return Box.DisplayMember; } set { Box.DisplayMember = value; } }
		public string ValueMember { get { return Box.ValueMember; } set { Box.ValueMember = value; } }

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object SelectedValue { get { return Box.SelectedValue; } set { Box.SelectedValue = value; } }

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int SelectedIndex { get { return Box.SelectedIndex; } set { Box.SelectedIndex = value; } }

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object SelectedItem { get { return Box.SelectedItem; } set { Box.SelectedItem = value; } }

		/// <summary> Texte de la zone de saisie</summary>
		[Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public override string Text { get { return Box.Text; } set { Box.Text = value; } }
		#endregion

		private void f_DessineElement(object sender, DrawItemEventArgs e)
		{
			e.DrawBackground();
			// Index is -1 when there is no item to draw, and then only the background and focus
			// rectangle are painted.
			if (e.Index >= 0)
			{
				int vX = e.Bounds.X;
				if (ImageList != null && e.Index < ImageList.Images.Count)
				{
					ImageList.Draw(e.Graphics, vX, e.Bounds.Y, e.Index);
					// The text starts 2 pixels after the image. With 16-pixel images and a
					// Bounds.X of 0, the text rectangle starts at 18. Items with no matching image
					// keep vX at Bounds.X.
					vX += ImageList.ImageSize.Width + 2;
				}
				// Item 0 takes Item0ForeColor only while it is not selected, so a highlighted item
				// keeps the selected text colour against the highlight.
				Color vCouleur = (e.Index == 0 && (e.State & DrawItemState.Selected) == 0) ? _clrItem0ForeColor : e.ForeColor;
				// GetItemText applies DisplayMember, so bound items show the chosen member.
				TextRenderer.DrawText(e.Graphics, Box.GetItemText(Box.Items[e.Index]), e.Font,
					new Rectangle(vX, e.Bounds.Y, e.Bounds.Right - vX, e.Bounds.Height), vCouleur, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
			}
			e.DrawFocusRectangle();
		}
	}
}
