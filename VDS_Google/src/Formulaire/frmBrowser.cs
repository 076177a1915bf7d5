/*
 * Dialog for signing in to Google contacts. The caller sets Url before showing it, and the user
 * opens that address through the link or by copying the read-only text. The user then pastes the
 * verification code, and the caller reads CodeVerification after the dialog closes. That result
 * depends only on the DialogResult the form was closed with.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CalreVo.Kernel;

namespace VDS_Google.Formulaire
{
    /// <summary>
    /// Connexion aux contacts Google : montre l'adresse d'autorisation (à ouvrir dans un navigateur,
    /// aucun navigateur intégré ne tourne sous Mono) et reçoit le code de vérification collé par
    /// l'utilisateur.
    /// </summary>
    public class frmBrowser : Form
    {
        #region Attributs
        private TextBox txt_Url;
        private TextBox txt_Code;
        #endregion

        #region Constructeur
        public frmBrowser()
        {
            Label lbl_Explication = new Label { Text = "Ouvrez cette adresse dans votre navigateur, autorisez l'accès à vos contacts Google puis collez ci-dessous le code de vérification affiché.", Location = new Point(12, 12), Size = new Size(460, 34) };
            // Read-only but selectable and multi-line, so a long address wraps and can still be
            // copied by hand.
            txt_Url = new TextBox { Location = new Point(12, 50), Size = new Size(460, 48), Multiline = true, ReadOnly = true };
            LinkLabel lnk_Ouvrir = new LinkLabel { Text = "Ouvrir dans le navigateur", Location = new Point(12, 102), AutoSize = true };
            // Reads the box at click time, so it opens whatever Url was set last.
            lnk_Ouvrir.LinkClicked += (s, e) => claWebClient.Atteindre_URL(txt_Url.Text);
            Label lbl_Code = new Label { Text = "Code de vérification :", Location = new Point(12, 132), AutoSize = true };
            txt_Code = new TextBox { Name = "txt_Code", Location = new Point(150, 129), Size = new Size(322, 20) };
            Button btn_Valider = new Button { Text = "Valider", DialogResult = DialogResult.OK, Location = new Point(316, 162), Size = new Size(75, 25) };
            Button btn_Annuler = new Button { Text = "Annuler", DialogResult = DialogResult.Cancel, Location = new Point(397, 162), Size = new Size(75, 25) };

            this.Controls.AddRange(new Control[] { lbl_Explication, txt_Url, lnk_Ouvrir, lbl_Code, txt_Code, btn_Valider, btn_Annuler });
            this.AcceptButton = btn_Valider;
            this.CancelButton = btn_Annuler;
            // Focus starts in the code box, so the code can be pasted at once and Enter then
            // validates it.
            this.ActiveControl = txt_Code;
            this.ClientSize = new Size(484, 197);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
        }
        #endregion

        #region Propriétés
        public string Url
        {
            set { txt_Url.Text = value; }
        }

        /// <summary>
        /// Le code collé, vide si la fenêtre a été fermée sans le valider.
        /// </summary>
        public string CodeVerification
        {
            // Valider sets OK, while Annuler and the close box leave another result, which gives
            // an empty string. A validated but blank or space-only entry also gives an empty
            // string, so callers have a single value to test.
            get { return this.DialogResult == DialogResult.OK ? txt_Code.Text.Trim() : string.Empty; }
        }
        #endregion
    }
}
