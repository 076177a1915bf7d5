/*
 * Dialog that asks for a new Google calendar name and creates it with the OAuth identifier, secret
 * and account given by the owning control. The click handler trims the name and connects a new
 * GoogleApiHelper. It treats a non-empty result from FindUrlGoogleAgenda as an existing calendar,
 * then creates the calendar, calls the owner's AjoutDansListeAgenda and closes with OK. Empty
 * names, duplicates and exceptions show a message and leave the dialog open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VDS_Google.Formulaire
{
    /// <summary>
    /// Demande le nom d'un nouvel agenda, le crée dans le compte Google
    /// (GoogleApiHelper.CreateEventDirectory) puis l'ajoute et le sélectionne dans la liste du
    /// contrôle appelant.
    /// </summary>
    public class NouvelleAgendaGoogle : Form
    {
        #region Attributs
        private readonly string _strIdentifiant;
        private readonly string _strSecret;
        private readonly string _strEmail;
        private readonly UserControlSourceGoogle _oProprietaire;
        private TextBox txt_Nom;
        #endregion

        #region Constructeur
        public NouvelleAgendaGoogle(string p_strIdentifiant, string p_strSecret, string p_strEmail, string p_strInutilise, UserControlSourceGoogle p_oProprietaire)
        {
            // Only the identifier is trimmed; the secret and the e-mail are kept exactly as given.
            // A null identifier throws NullReferenceException here, while the form is being built.
            _strIdentifiant = p_strIdentifiant.Trim();
            _strSecret = p_strSecret;
            _strEmail = p_strEmail;
            _oProprietaire = p_oProprietaire;

            Label lbl_Nom = new Label { Text = "Nom du nouvel agenda :", Location = new Point(12, 15), AutoSize = true };
            txt_Nom = new TextBox { Name = "txt_Nom", Location = new Point(150, 12), Size = new Size(222, 20) };
            // Créer has no DialogResult, so the form closes only through the handler after a
            // successful creation; Annuler closes it with Cancel.
            Button btn_Creer = new Button { Text = "Créer", Location = new Point(216, 45), Size = new Size(75, 25) };
            Button btn_Annuler = new Button { Text = "Annuler", DialogResult = DialogResult.Cancel, Location = new Point(297, 45), Size = new Size(75, 25) };
            btn_Creer.Click += btn_Creer_Click;

            this.Controls.AddRange(new Control[] { lbl_Nom, txt_Nom, btn_Creer, btn_Annuler });
            this.AcceptButton = btn_Creer;
            this.CancelButton = btn_Annuler;
            this.Text = "Créer un agenda Google";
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
                MessageBox.Show("Veuillez saisir le nom de l'agenda.", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            try
            {
                // Connect prend le secret puis l'identifiant client, comme la configuration de l'agenda.
                GoogleApiHelper oGoogle = new GoogleApiHelper();
                oGoogle.Connect(_strSecret, _strIdentifiant, _strEmail, string.Empty);
                // Any non-empty string returned for the name counts as an existing calendar, and
                // the handler stops before creating a second calendar with the same name.
                if (oGoogle.FindUrlGoogleAgenda(strNom).Length > 0)
                {
                    MessageBox.Show("L'agenda « " + strNom + " » existe déjà.", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // Each click makes a new connection, so nothing is kept from one attempt to the
                // next.
                oGoogle.CreateEventDirectory(strNom, string.Empty);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Impossible de créer l'agenda « " + strNom + " ».\n\r" + ex.Message, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Runs only after CreateEventDirectory returned without throwing, so the list is
            // updated only for a calendar that was created.
            _oProprietaire.AjoutDansListeAgenda(strNom);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        #endregion
    }
}
