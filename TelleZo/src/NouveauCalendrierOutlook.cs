using System;
using System.Windows.Forms;

namespace TelleZo
{
    /// <summary>
    /// Demande le nom d'un nouveau calendrier, le crée sous le calendrier par défaut d'Outlook
    /// (OutlookApiHelper.CreateEventDirectory) puis l'ajoute et le sélectionne dans la liste du
    /// contrôle appelant.
    /// </summary>
    public partial class NouveauCalendrierOutlook : Form
    {
        private UserControlSourceOutlook _oProprietaire;

        public NouveauCalendrierOutlook(UserControlSourceOutlook p_oProprietaire)
        {
            InitializeComponent();
            _oProprietaire = p_oProprietaire;
        }

        private void buttonCreer_Click(object sender, EventArgs e)
        {
            string strNom = this.textBoxNom.Text.Trim();
            if (strNom.Length == 0)
            {
                MessageBox.Show("Veuillez saisir le nom du calendrier.", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            try
            {
                OutlookApiHelper oOutlook = new OutlookApiHelper();
                oOutlook.Connect();
                // CreateEventDirectory rend le calendrier existant du même nom : il n'est pas ajouté deux fois.
                if (oOutlook.getCurEventFolder(strNom) != null)
                {
                    MessageBox.Show("Le calendrier « " + strNom + " » existe déjà.", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                oOutlook.CreateEventDirectory(strNom);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Impossible de créer le calendrier « " + strNom + " ».\n\r" + ex.Message, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            _oProprietaire.AjoutAgenda(strNom);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
