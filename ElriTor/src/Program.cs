using System;
using System.Linq;
using System.Windows.Forms;

namespace ElriTor
{
    static class Program
    {
        /// <summary>
        /// Point d'entrée de l'application. L'argument /batch exécute toutes les règles une fois
        /// puis ferme l'application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Les erreurs non interceptées vont dans un fichier d'erreur horodaté.
            Application.ThreadException += (sender, e) => new claGestion_Des_Erreurs(e.Exception.ToString());
            Application.Run(new frmMain(args.Any(a => a.Equals("/batch", StringComparison.OrdinalIgnoreCase))));
        }
    }
}
