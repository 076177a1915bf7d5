/*
 * Runs the Outlook connector against folders set up by OutlookTestBase. The tests check that
 * Backup copies a folder to a "(VDS Backup)" sibling, and that the folder panel lists, creates,
 * saves and reloads a folder choice. The Collection attribute keeps xUnit from running these in
 * parallel with other classes in the "Outlook" collection. Each theory covers both contacts and
 * events.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using CalreVo.Controls;
using ElriTor;
using TelleZo;
using Xunit;

namespace ElriTor.Tests.Outlook
{
    [Collection("Outlook")]
    public class OutlookDossierTests : OutlookTestBase
    {
        /// <summary>
        /// Counts the items that the source currently reads, as contacts or as events.
        /// </summary>
        private static int Compter(ISource p_Source, eTypeInterface p_eType)
        {
            return p_eType == eTypeInterface.Contacts ? p_Source.Recuperer_Contacts().Count : p_Source.Recuperer_Evenement().Count;
        }

        /// <summary>
        /// La sauvegarde recopie le dossier dans « nom(VDS Backup) » ; la suivante la vide avant de la
        /// remplir de nouveau. Le dossier sauvegardé ne change pas.
        /// </summary>
        [Theory]
        [InlineData(eTypeInterface.Contacts)]
        [InlineData(eTypeInterface.Events)]
        public void LaSauvegardeRecopieLeDossier(eTypeInterface p_eType)
        {
            // Two items are added, then Backup is called twice.
            bool blnEvenements = p_eType == eTypeInterface.Events;
            CreerSousDossier("Travail", blnEvenements);
            for (int i = 1; i <= 2; i++)
            {
                DateTime dte = new DateTime(2030, 3, i, 10, 0, 0);
                if (blnEvenements) Source("Travail", p_eType).Ajouter_Evenement(new claEvenement { Sujet = "Rdv " + i, Date_debut = dte, Date_fin = dte.AddHours(1) });
                else Source("Travail", p_eType).Ajouter_Contact(new claContact { Nom = "Contact " + i });
            }

            Assert.True(Source("Travail", p_eType).Backup());
            Assert.True(Source("Travail", p_eType).Backup());

            // Two, not four: the second backup empties the copy before filling it again.
            Assert.Equal(2, Compter(Source("Travail(VDS Backup)", p_eType), p_eType));
            Assert.Equal(2, Compter(Source("Travail", p_eType), p_eType));
            // Neither backup may report an error.
            Assert.Empty(_lstErreurs);
        }

        /// <summary>
        /// Les contrôles de la règle, comme l'assistant les montre : le dossier par défaut et ses
        /// sous-dossiers, un dossier créé par le dialogue, le choix enregistré puis relu.
        /// </summary>
        [Theory]
        [InlineData(eTypeInterface.Contacts, "Contacts (par défaut)")]
        [InlineData(eTypeInterface.Events, "Agenda (par défaut)")]
        public void LeControleListeCreeEtRelitLeDossier(eTypeInterface p_eType, string p_strDefaut)
        {
            // Goes through the panel as the wizard would, then checks the result through
            // Configure.
            bool blnEvenements = p_eType == eTypeInterface.Events;
            CreerSousDossier("Existant", blnEvenements);
            ISource oSource = new claOutlook();
            VDS_UserControl oControle = blnEvenements ? oSource.getUSerControlEvent() : oSource.getUSerControlContact();
            Assert.True(oControle.Load(new claConfig { TypeInterface = p_eType }));
            VSComboBox oListe = oControle.Controls.OfType<VSComboBox>().Single();
            // The default folder comes first, followed by the existing subfolder.
            Assert.Equal(new[] { p_strDefaut, "Existant" }, oListe.Items.Cast<object>().Select(o => o.ToString()));
            Assert.True(oControle.Validate());

            using (Form oDialogue = blnEvenements ? (Form)new NouveauCalendrierOutlook((UserControlSourceOutlook)oControle) : new NouveauDossierContactOutlook((UserControlContactOutlook)oControle))
            {
                oDialogue.Show();
                oDialogue.Controls.OfType<TextBox>().Single().Text = "Nouveau";
                // The dialog creates "Nouveau" through the panel it was given, so the panel's list
                // gains that folder before Save.
                oDialogue.AcceptButton.PerformClick();
            }
            claConfig oConfig = oControle.Save();

            VDS_UserControl oRelu = blnEvenements ? oSource.getUSerControlEvent() : oSource.getUSerControlContact();
            oRelu.Load(oConfig);
            // A fresh panel loaded from the saved config must select "Nouveau" and list three
            // entries: the default, "Existant" and "Nouveau".
            Assert.Equal("Nouveau", oRelu.Controls.OfType<VSComboBox>().Single().SelectedItem);
            Assert.Equal(3, oRelu.Controls.OfType<VSComboBox>().Single().Items.Count);
            Assert.True(oSource.Configure(oConfig));
            // The new folder is empty.
            Assert.Equal(0, Compter(oSource, p_eType));
            Assert.Equal("Outlook : Nouveau", oSource.Description);
        }

        /// <summary>
        /// Le contrôle construit avec le dossier enregistré, Outlook présent : le dossier est choisi
        /// et la règle existante se valide.
        /// </summary>
        [Theory]
        [InlineData(eTypeInterface.Contacts)]
        [InlineData(eTypeInterface.Events)]
        public void LeControleConstruitAvecSonDossierSeValide(eTypeInterface p_eType)
        {
            // Builds the panel with the folder name already passed to its constructor, then loads
            // a config naming the same folder.
            bool blnEvenements = p_eType == eTypeInterface.Events;
            CreerSousDossier("Existant", blnEvenements);
            VDS_UserControl oControle = blnEvenements ? (VDS_UserControl)new UserControlSourceOutlook("Existant") : new UserControlContactOutlook("Existant");
            Assert.True(oControle.Load(new claConfig { Config = Xml("Existant"), TypeInterface = p_eType }));

            // The saved folder is selected and the panel validates.
            Assert.Equal("Existant", oControle.Controls.OfType<VSComboBox>().Single().SelectedItem);
            Assert.True(oControle.Validate());
        }
    }
}
