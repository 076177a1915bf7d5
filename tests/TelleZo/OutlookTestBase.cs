using System;
using System.Collections.Generic;
using System.IO;
using CalreVo.Kernel;
using ElriTor;
using TelleZo;
using Xunit;

namespace ElriTor.Tests.Outlook
{
    /// <summary>
    /// Les tests du connecteur Outlook partagent la variable ELRITOR_OUTLOOK_STORE : ils ne tournent
    /// pas en parallèle entre eux.
    /// </summary>
    [CollectionDefinition("Outlook", DisableParallelization = true)]
    public class OutlookCollection
    {
    }

    /// <summary>
    /// Chaque test a sa propre boîte Outlook dans un dossier temporaire.
    /// </summary>
    public abstract class OutlookTestBase : IDisposable
    {
        protected readonly string _strDossier;
        protected readonly List<ErrorEvenArgs> _lstErreurs = new List<ErrorEvenArgs>();

        protected OutlookTestBase()
        {
            _strDossier = Path.Combine(Path.GetTempPath(), "outlook-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_strDossier);
            Environment.SetEnvironmentVariable("ELRITOR_OUTLOOK_STORE", Path.Combine(_strDossier, "Outlook.xml"));
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("ELRITOR_OUTLOOK_STORE", null);
            Directory.Delete(_strDossier, true);
        }

        /// <summary>
        /// Le XML qu'écrivent les contrôles de la règle pour ce dossier.
        /// </summary>
        protected static string Xml(string p_strDossier)
        {
            return new claXmlStream().Serialiser(new claOutlookConfig { NomDossier = p_strDossier });
        }

        /// <summary>
        /// Une source neuve configurée comme ElriTor le fait : chaque appel relit donc la boîte depuis
        /// son fichier.
        /// </summary>
        protected ISource Source(string p_strDossier, eTypeInterface p_eType)
        {
            ISource oSource = new claOutlook();
            oSource.LogError += (s, e) => _lstErreurs.Add(e);
            Assert.True(oSource.Configure(new claConfig { Config = Xml(p_strDossier), TypeInterface = p_eType, Ways = eWaysInterface.TwoWays }));
            return oSource;
        }

        protected static void CreerSousDossier(string p_strNom, bool p_blnEvenements)
        {
            OutlookApiHelper oHelper = new OutlookApiHelper();
            oHelper.Connect();
            if (p_blnEvenements) oHelper.CreateEventDirectory(p_strNom);
            else oHelper.CreateContactDirectory(p_strNom);
        }
    }
}
