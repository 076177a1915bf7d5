/*
 * Builds a small progress dialog in code that can't be closed by the user: a bold title, a step
 * label and a 0 to 100 bar. Titre sets both the title label and the window caption, and
 * ModifierProgression1 moves the bar, sets the step text and repaints.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CalreVo.Kernel
{
	/// <summary>
	/// Fenêtre de progression d'un traitement.
	/// </summary>
	public class frmProgression : Form
	{
		private Label lbl_Titre;
		private Label lbl_Etape;
		private ProgressBar pgb_Progression1;

		public frmProgression()
		{
			lbl_Titre = new Label { Location = new Point(12, 10), Size = new Size(376, 20), Font = new Font(Font, FontStyle.Bold) };
			lbl_Etape = new Label { Location = new Point(12, 36), Size = new Size(376, 20) };
			pgb_Progression1 = new ProgressBar { Location = new Point(12, 62), Size = new Size(376, 20), Minimum = 0, Maximum = 100 };

			ClientSize = new Size(400, 96);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			ControlBox = false;
			ShowInTaskbar = false;
			Controls.AddRange(new Control[] { lbl_Titre, lbl_Etape, pgb_Progression1 });
		}

		/// <summary> Titre de la fenêtre</summary>
		public string Titre
		{
			get { return lbl_Titre.Text; }
			set
			{
				lbl_Titre.Text = value;
				Text = value;
			}
		}

		/// <summary>
		/// Positionne la barre de progression (0 à 100) et le libellé de l'étape.
		/// </summary>
		public void ModifierProgression1(int p_intPourcentage, string p_strEtape)
		{
			// The percentage is clamped so that ProgressBar.Value never throws: 130 becomes 100
			// and -5 becomes 0.
			pgb_Progression1.Value = Math.Max(pgb_Progression1.Minimum, Math.Min(pgb_Progression1.Maximum, p_intPourcentage));
			lbl_Etape.Text = p_strEtape;
			// Refresh repaints the form straight away instead of waiting for queued paint
			// messages.
			Refresh();
		}
	}
}
