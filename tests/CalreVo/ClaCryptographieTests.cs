/*
 * Tests string encryption in ClaCryptographie and the encrypted-file base claFichier, using a
 * small subclass that stores one UTF-8 string. On save the subclass writes its text into
 * _stmFinal, and on load it reads the text back from _stmFinal. A second subclass replaces the key
 * and vector in f_Construit_Cle, so a file it writes should not load with the default ones. The
 * tests cover round trips, check that the plaintext does not appear on disk, check that a wrong
 * key fails to load, and check that a failed save leaves the earlier file in place with no extra
 * files beside it.
 */
using System;
using System.IO;
using System.Text;
using CalreVo.Kernel;
using Xunit;

namespace ElriTor.Tests.Bibliotheque
{
    public class ClaCryptographieTests
    {
        /// <summary> Fichier crypté minimal : une chaine de texte.</summary>
        internal class claFichierTexte : claFichier
        {
            public string Contenu = "";
            /// <summary>
            /// When set, f_Sauvegarde_Fichier returns false before writing anything, so a test can
            /// simulate a failed save over an existing file.
            /// </summary>
            public bool EchecSauvegarde = false;

            protected override bool f_Sauvegarde_Fichier()
            {
                if (EchecSauvegarde)
                {
                    return false;
                }
                // The bytes go into _stmFinal and the base class takes the stream from there; the
                // test at the end of the second case expects the file on disk not to contain these
                // bytes in clear.
                byte[] vOctets = Encoding.UTF8.GetBytes(Contenu);
                _stmFinal.Write(vOctets, 0, vOctets.Length);
                return true;
            }

            protected override bool f_Chargement_Fichier()
            {
                // ToArray copies the whole buffer whatever the stream position is, so the text is
                // read in full even if the base class left the position at the end.
                Contenu = Encoding.UTF8.GetString(_stmFinal.ToArray());
                return true;
            }
        }

        /// <summary> Le même fichier, écrit avec une autre clé.</summary>
        private class claFichierAutreCle : claFichierTexte
        {
            protected override void f_Construit_Cle()
            {
                // These values differ from the ones the base class builds, so a file written by
                // this subclass cannot be read by a plain claFichierTexte.
                CONST_CLE = "UneAutreCleDe24Ocarteres";
                CONST_VECTEUR = "Autre-IV";
            }
        }

        private static string DossierTemp()
        {
            // Each call makes a new folder with a unique name under the temp path, so tests never
            // see each other's files; the folder is not deleted afterwards.
            string strDossier = Path.Combine(Path.GetTempPath(), "calrevo-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(strDossier);
            return strDossier;
        }

        [Fact]
        public void ChaineCrypteeParUneInstanceEstLueParUneAutreAvecLaCleCommune()
        {
            // Accents, braces and a backslash check that non-ASCII and escape-like characters
            // survive both encryption and decryption.
            const string strTexte = "Mot de passe : éàç {}\\ 123";
            string strCryptee = new ClaCryptographie(ClaCryptographie.CLE_PARTAGEE, ClaCryptographie.VECTEUR_PARTAGE).Get_Chaine_Encryptee(strTexte);

            Assert.NotEqual("", strCryptee);
            Assert.NotEqual(strTexte, strCryptee);
            Assert.Equal(strTexte, new ClaCryptographie(ClaCryptographie.CLE_PARTAGEE, ClaCryptographie.VECTEUR_PARTAGE).Get_Chaine_Decryptee(strCryptee));
            // Only inequality is checked, so a wrong key may return either garbage or an empty
            // string.
            Assert.NotEqual(strTexte, new ClaCryptographie("UneAutreCleDe24Ocarteres", "Autre-IV").Get_Chaine_Decryptee(strCryptee));
        }

        [Fact]
        public void FichierSauvegardePuisChargeRendLeContenuSansLeLaisserEnClair()
        {
            // The subfolder does not exist yet, so Sauvegarde has to create it before writing.
            string strChemin = Path.Combine(DossierTemp(), "sous-dossier", "ref.xml");
            string strContenu = "<referentiel>Réunion du lundi</referentiel>";

            claFichierTexte oFichier = new claFichierTexte { Contenu = strContenu };
            Assert.True(oFichier.Sauvegarde(strChemin), oFichier.Message_Erreur);
            Assert.DoesNotContain("Réunion", File.ReadAllText(strChemin, Encoding.UTF8));

            claFichierTexte oRelu = new claFichierTexte();
            Assert.True(oRelu.Chargement(strChemin), oRelu.Message_Erreur);
            Assert.Equal(strContenu, oRelu.Contenu);
        }

        [Fact]
        public void FichierEcritAvecUneAutreCleNeSeChargePas()
        {
            string strChemin = Path.Combine(DossierTemp(), "ref.xml");
            claFichierAutreCle oFichier = new claFichierAutreCle { Contenu = "<referentiel><ligne id=\"1\" /></referentiel>" };
            Assert.True(oFichier.Sauvegarde(strChemin), oFichier.Message_Erreur);

            claFichierTexte oRelu = new claFichierTexte();
            // Loading with the default key must fail, and Contenu must not end up holding the text
            // that was written.
            Assert.False(oRelu.Chargement(strChemin));
            Assert.NotEqual(oFichier.Contenu, oRelu.Contenu);
        }

        [Fact]
        public void SauvegardeEnEchecLaisseLeFichierExistantEnPlace()
        {
            string strChemin = Path.Combine(DossierTemp(), "ref.xml");
            Assert.True(new claFichierTexte { Contenu = "<referentiel>ancien</referentiel>" }.Sauvegarde(strChemin));

            // The forced failure happens over a file that already exists; the next lines show that
            // the old content is still readable.
            Assert.False(new claFichierTexte { Contenu = "<referentiel>nouveau</referentiel>", EchecSauvegarde = true }.Sauvegarde(strChemin));

            claFichierTexte oRelu = new claFichierTexte();
            Assert.True(oRelu.Chargement(strChemin), oRelu.Message_Erreur);
            Assert.Equal("<referentiel>ancien</referentiel>", oRelu.Contenu);

            Assert.True(new claFichierTexte { Contenu = "<referentiel>nouveau</referentiel>" }.Sauvegarde(strChemin));
            Assert.True(oRelu.Chargement(strChemin), oRelu.Message_Erreur);
            Assert.Equal("<referentiel>nouveau</referentiel>", oRelu.Contenu);
            // After one failed save and one successful save, the folder holds exactly one file, so
            // neither save leaves a temporary or backup copy behind.
            Assert.Single(Directory.GetFiles(Path.GetDirectoryName(strChemin)));
        }
    }
}
