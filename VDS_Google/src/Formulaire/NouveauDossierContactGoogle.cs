/*
 * Dialog that asks for a new Google contact group name and creates it with the access token of the
 * owning control. The click handler trims the name and connects a GoogleApiHelper with that token.
 * It refuses a name for which getGroupByName returns a group, then creates the group, passes the
 * name to the owner's AjoutDansListeDossier and closes with OK. Each failure shows a message and
 * leaves the dialog open for another try.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VDS_Google.Formulaire
{
    /// <summary>
    /// Demande le nom d'un nouveau groupe de contacts, le crée avec le jeton du contrôle appelant
    /// (GoogleApiHelper.CreateContactDirectory) puis l'ajoute et le sélectionne dans sa liste.
    /// </summary>
    public class NouveauDossierContactGoogle : Form
    {
        #region Attributs
        private readonly UserControlContactGoogle _oProprietaire;
        private TextBox txt_Nom;
        #endregion

        #region Constructeur
        public NouveauDossierContactGoogle(string p_strEmail, string p_strIdentifiant, string p_strSecret, UserControlContactGoogle p_oProprietaire)
        {
            _oProprietaire = p_oProprietaire;

            Label lbl_Nom = new Label { Text = "Nom du nouveau groupe :", Location = new Point(12, 15), AutoSize = true };
            txt_Nom = new TextBox { Name = "txt_Nom", Location = new Point(150, 12), Size = new Size(222, 20) };
            // Créer carries no DialogResult, so pressing it never closes the form by itself; only
            // the handler closes it, after a successful creation. Annuler closes the form with
            // Cancel without running any code here.
            Button btn_Creer = new Button { Text = "Créer", Location = new Point(216, 45), Size = new Size(75, 25) };
            Button btn_Annuler = new Button { Text = "Annuler", DialogResult = DialogResult.Cancel, Location = new Point(297, 45), Size = new Size(75, 25) };
            btn_Creer.Click += btn_Creer_Click;

            this.Controls.AddRange(new Control[] { lbl_Nom, txt_Nom, btn_Creer, btn_Annuler });
            this.AcceptButton = btn_Creer;
            this.CancelButton = btn_Annuler;
            this.Text = "Créer un groupe de contacts Google (" + p_strEmail + ")";
            this.ClientSize = new Size(384, 80);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
        }
        #endregion

        #region Evénements
        private void btn_Creer_Click(object sender, EventArgs e)
        {
            string strNom = txt_Nom.Text.Trim();
            if (strNom.Length == 0)
            {
                MessageBox.Show("Veuillez saisir le nom du groupe.", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            try
            {
                GoogleApiHelper oGoogle = new GoogleApiHelper();
                // The connection relies only on the token held by the owning control; the e-mail,
                // identifier and secret given to the constructor are not passed here.
                oGoogle.Connect(string.Empty, string.Empty, string.Empty, string.Empty, _oProprietaire.getToken());
                if (oGoogle.getGroupByName(strNom) != null)
                {
                    MessageBox.Show("Le groupe « " + strNom + " » existe déjà.", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    // Returning inside the try keeps the dialog open with the name still typed, so
                    // the user can change it.
                    return;
                }
                oGoogle.CreateContactDirectory(strNom, string.Empty);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Impossible de créer le groupe « " + strNom + " ».\n\r" + ex.Message, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Reached only when creation did not throw, so the owner's list never gets a name
            // whose creation failed.
            _oProprietaire.AjoutDansListeDossier(strNom);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        #endregion
    }
}
