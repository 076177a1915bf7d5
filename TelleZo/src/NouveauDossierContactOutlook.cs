using System;
using System.Windows.Forms;

namespace TelleZo
{
    /// <summary>
    /// Demande le nom d'un nouveau dossier de contact, le crée sous le dossier Contacts par défaut
    /// d'Outlook (OutlookApiHelper.CreateContactDirectory) puis l'ajoute et le sélectionne dans la
    /// liste du contrôle appelant.
    /// </summary>
    public partial class NouveauDossierContactOutlook : Form
    {
        private UserControlContactOutlook _oProprietaire;

        public NouveauDossierContactOutlook(UserControlContactOutlook p_oProprietaire)
        {
            InitializeComponent();
            _oProprietaire = p_oProprietaire;
        }

        private void buttonCreer_Click(object sender, EventArgs e)
        {
            string strNom = this.textBoxNom.Text.Trim();
            if (strNom.Length == 0)
            {
                MessageBox.Show("Veuillez saisir le nom du dossier de contact.", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            try
            {
                OutlookApiHelper oOutlook = new OutlookApiHelper();
                oOutlook.Connect();
                oOutlook.CreateContactDirectory(strNom);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Impossible de créer le dossier de contact « " + strNom + " ».\n\r" + ex.Message, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            _oProprietaire.AjoutDossierTache(strNom);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
