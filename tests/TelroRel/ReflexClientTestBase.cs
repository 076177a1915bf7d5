/*
 * Shared setup for the ReflexClient tests. Each test creates a fresh database with the creation
 * command in a temporary folder named by the environment variable. It builds connector
 * configurations whose password is encrypted with the shared key and vector, and it runs raw SQL
 * to seed or check that database. Messages runs an action while a timer closes every message box
 * the action opens, and returns their texts, so the UI checks run without anyone clicking.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CalreVo.Kernel;
using ElriTor;
using TelroRel;
using TelroRel.Classe_ReflexClient;
using Xunit;

namespace ElriTor.Tests.TelroRel
{
    /// <summary>
    /// Les tests ReflexClient partagent la variable ELRITOR_SQLSERVER_DIR : ils ne tournent pas en
    /// parallèle avec les autres.
    /// </summary>
    [CollectionDefinition("ReflexClient", DisableParallelization = true)]
    public class ReflexClientCollection
    {
    }

    /// <summary>
    /// Chaque test a son dossier de bases et sa base reflexclient7, créée par la commande livrée
    /// (CreerBaseReflexClient 7 secret dupont : id_base 1, environnement 1, admin et dupont).
    /// </summary>
    public abstract class ReflexClientTestBase : IDisposable
    {
        /// <summary>
        /// The plain password given to the creation command. Config stores its encrypted form, and
        /// the tests decrypt stored values to compare with it.
        /// </summary>
        protected const string ctMotDePasse = "secret";
        protected readonly string _strDossier;
        protected readonly List<ErrorEvenArgs> _lstErreurs = new List<ErrorEvenArgs>();

        protected ReflexClientTestBase()
        {
            // The GUID gives each test a folder of its own.
            _strDossier = Path.Combine(Path.GetTempPath(), "reflexclient-" + Guid.NewGuid().ToString("N"));
            // Set before the creation command runs. Dispose clears it again and deletes the
            // folder.
            Environment.SetEnvironmentVariable("ELRITOR_SQLSERVER_DIR", _strDossier);
            // The arguments are the base number, the password and the user name; exit code 0 means
            // the base was created.
            Assert.Equal(0, SqlServerVsw.CreerBase.Main(new[] { "7", ctMotDePasse, "dupont" }));
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("ELRITOR_SQLSERVER_DIR", null);
            Directory.Delete(_strDossier, true);
        }

        /// <summary>
        /// Defaults are contact mask 12 and base "7", the number the fixture creates; automatic
        /// synchronisation is off.
        /// </summary>
        protected static claReflexClientConfig Config(string p_strInfo, int p_intContact = 12, string p_strBase = "7")
        {
            return new claReflexClientConfig
            {
                _sNumeroBaseDeDonne = p_strBase,
                _sInfoComplementaire = p_strInfo,
                _sMotDePasse = Crypto().Get_Chaine_Encryptee(ctMotDePasse),
                Contact = p_intContact,
                Synchro_Automatique = false
            };
        }

        protected static ClaCryptographie Crypto()
        {
            // The tests use the shared key and vector both to encrypt the configured password and
            // to decrypt values read from the base.
            return new ClaCryptographie(ClaCryptographie.CLE_PARTAGEE, ClaCryptographie.VECTEUR_PARTAGE);
        }

        /// <summary>
        /// Une source configurée comme ElriTor le fait.
        /// </summary>
        protected ISource Source(eTypeInterface p_eType, claReflexClientConfig p_oConfig, DateTime? p_dteDebut = null)
        {
            ISource oSource = new claReclexClient();
            oSource.LogError += (s, e) => _lstErreurs.Add(e);
            // The configuration is serialised to XML before Configure receives it.
            claConfig oConfig = new claConfig { Config = new claXmlStream().Serialiser(p_oConfig), TypeInterface = p_eType, Ways = eWaysInterface.TwoWays };
            // The start date limit is set only when a date is given.
            if (p_dteDebut.HasValue)
            {
                oConfig.StartDateLimitation = true;
                oConfig.StartDate = p_dteDebut.Value;
            }
            // If Configure fails, the logged errors are joined into the assertion message.
            Assert.True(oSource.Configure(oConfig), string.Join("\n", _lstErreurs));
            return oSource;
        }

        protected ISource SourceEvenements()
        {
            ISource oSource = Source(eTypeInterface.Events, Config("dupont"));
            // Event sources take the synchronisation lock at once, and the event tests write under
            // it.
            Assert.True(oSource.Poser_Lock_Synchronisation());
            return oSource;
        }

        #region Accès direct à la base

        private static DbConnection Connexion()
        {
            return SqlServerVsw.claServeurSql.Ouvrir(Environment.MachineName + "\\SQLEXPRESS_VSW", "reflexclient7", 5);
        }

        protected static void Sql(string p_strSql)
        {
            // Each statement opens and disposes its own connection, so nothing stays open between
            // helper calls.
            using (DbConnection cnx = Connexion())
            using (DbCommand cmd = cnx.CreateCommand())
            {
                cmd.CommandText = p_strSql;
                cmd.ExecuteNonQuery();
            }
        }

        protected static List<object[]> Lignes(string p_strSql)
        {
            List<object[]> lst = new List<object[]>();
            using (DbConnection cnx = Connexion())
            using (DbCommand cmd = cnx.CreateCommand())
            {
                cmd.CommandText = p_strSql;
                using (DbDataReader rdr = cmd.ExecuteReader())
                {
                    while (rdr.Read())
                    {
                        // Each row is copied into a new array sized to its column count.
                        object[] t = new object[rdr.FieldCount];
                        rdr.GetValues(t);
                        lst.Add(t);
                    }
                }
            }
            return lst;
        }

        protected static string Texte(string p_strSql)
        {
            // Rows are joined with "|" and columns with ",", in invariant culture. For example,
            // rows (2, 9001) and (3, 10) give "2,9001|3,10", a null or DBNull value gives an empty
            // field, and no rows give "".
            return string.Join("|", Lignes(p_strSql).Select(t => string.Join(",", t.Select(v => Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture)))));
        }

        #endregion

        /// <summary>
        /// Lance l'action et ferme chaque boite de message qu'elle ouvre ; rend les textes affichés.
        /// </summary>
        internal static List<string> Messages(Action p_Action)
        {
            List<string> lst = new List<string>();
            // The timer checks every 50 ms on the UI thread, and it can fire while a modal box
            // pumps messages.
            using (Timer oTimer = new Timer { Interval = 50 })
            {
                oTimer.Tick += (s, e) =>
                {
                    // Boxes are found by the runtime type name, and their text is read from a
                    // non-public field. ToList takes a copy first, so closing forms does not
                    // change OpenForms while it is being enumerated.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        lst.Add((string)f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(f));
                        f.Close();
                    }
                };
                oTimer.Start();
                // The action runs synchronously inside the using block, so the timer is stopped
                // and disposed once the action returns.
                p_Action();
            }
            return lst;
        }
    }
}
