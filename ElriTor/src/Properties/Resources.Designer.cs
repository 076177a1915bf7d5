namespace ElriTor.Properties {
    /// <summary>
    ///   Une classe de ressource fortement typée pour la recherche de chaînes localisées, etc.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ElriTor.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        

        internal static System.Drawing.Bitmap Add_16 {
            get {
                object obj = ResourceManager.GetObject("Add 16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        

        internal static System.Drawing.Bitmap agrandir {
            get {
                object obj = ResourceManager.GetObject("agrandir", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        

        internal static System.Drawing.Bitmap application_view_list16 {
            get {
                object obj = ResourceManager.GetObject("application_view_list16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        

        internal static System.Drawing.Bitmap Bottom_Background {
            get {
                object obj = ResourceManager.GetObject("Bottom_Background", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        

        internal static System.Drawing.Bitmap data_creer16 {
            get {
                object obj = ResourceManager.GetObject("data_creer16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        

        internal static System.Drawing.Bitmap data_modifier16 {
            get {
                object obj = ResourceManager.GetObject("data_modifier16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        

        internal static System.Drawing.Bitmap data_supprimer16 {
            get {
                object obj = ResourceManager.GetObject("data_supprimer16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        

        internal static System.Drawing.Bitmap Error {
            get {
                object obj = ResourceManager.GetObject("Error", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        

        internal static System.Drawing.Bitmap fichier_quitter16 {
            get {
                object obj = ResourceManager.GetObject("fichier_quitter16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        

        internal static System.Drawing.Bitmap fleche_set1_Next16 {
            get {
                object obj = ResourceManager.GetObject("fleche_set1_Next16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        

        internal static System.Drawing.Bitmap fleche_set1_Prev16 {
            get {
                object obj = ResourceManager.GetObject("fleche_set1_Prev16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        

        internal static System.Drawing.Bitmap FlecheGaucheDroite {
            get {
                object obj = ResourceManager.GetObject("FlecheGaucheDroite", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        

        internal static System.Drawing.Bitmap gnome_help_16 {
            get {
                object obj = ResourceManager.GetObject("gnome-help 16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        

        internal static System.Drawing.Icon ico_16_Devis {
            get {
                object obj = ResourceManager.GetObject("ico_16_Devis", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        

        internal static System.Drawing.Icon iSync {
            get {
                object obj = ResourceManager.GetObject("iSync", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        

        internal static System.Drawing.Bitmap log {
            get {
                object obj = ResourceManager.GetObject("log", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        

        internal static System.Drawing.Bitmap Ok {
            get {
                object obj = ResourceManager.GetObject("Ok", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Revision {
            get {
                return ResourceManager.GetString("Revision", resourceCulture);
            }
        }
        

        internal static System.Drawing.Bitmap security_high_16 {
            get {
                object obj = ResourceManager.GetObject("security-high 16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        

        internal static System.Drawing.Bitmap security_low_16 {
            get {
                object obj = ResourceManager.GetObject("security-low 16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        

        internal static System.Drawing.Bitmap stop_16 {
            get {
                object obj = ResourceManager.GetObject("stop_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        

        internal static System.Drawing.Icon sync_000 {
            get {
                object obj = ResourceManager.GetObject("sync_000", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        

        internal static System.Drawing.Icon sync_001 {
            get {
                object obj = ResourceManager.GetObject("sync_001", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        

        internal static System.Drawing.Icon sync_002 {
            get {
                object obj = ResourceManager.GetObject("sync_002", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        

        internal static System.Drawing.Icon sync_003 {
            get {
                object obj = ResourceManager.GetObject("sync_003", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        

        internal static System.Drawing.Icon sync_004 {
            get {
                object obj = ResourceManager.GetObject("sync_004", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        

        internal static System.Drawing.Icon sync_005 {
            get {
                object obj = ResourceManager.GetObject("sync_005", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        

        internal static System.Drawing.Icon sync_006 {
            get {
                object obj = ResourceManager.GetObject("sync_006", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        

        internal static System.Drawing.Icon sync_007 {
            get {
                object obj = ResourceManager.GetObject("sync_007", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        

        internal static System.Drawing.Icon sync_008 {
            get {
                object obj = ResourceManager.GetObject("sync_008", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        

        internal static System.Drawing.Icon sync_009 {
            get {
                object obj = ResourceManager.GetObject("sync_009", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        

        internal static System.Drawing.Icon sync_010 {
            get {
                object obj = ResourceManager.GetObject("sync_010", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        

        internal static System.Drawing.Icon sync_011 {
            get {
                object obj = ResourceManager.GetObject("sync_011", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        

        internal static System.Drawing.Icon sync_012 {
            get {
                object obj = ResourceManager.GetObject("sync_012", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        

        internal static System.Drawing.Icon sync_013 {
            get {
                object obj = ResourceManager.GetObject("sync_013", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        

        internal static System.Drawing.Icon sync_014 {
            get {
                object obj = ResourceManager.GetObject("sync_014", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        

        internal static System.Drawing.Icon sync_015 {
            get {
                object obj = ResourceManager.GetObject("sync_015", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        

        internal static System.Drawing.Icon sync_016 {
            get {
                object obj = ResourceManager.GetObject("sync_016", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        

        internal static System.Drawing.Icon sync_017 {
            get {
                object obj = ResourceManager.GetObject("sync_017", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        

        internal static System.Drawing.Icon sync_018 {
            get {
                object obj = ResourceManager.GetObject("sync_018", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        

        internal static System.Drawing.Icon sync_019 {
            get {
                object obj = ResourceManager.GetObject("sync_019", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        

        internal static System.Drawing.Icon sync_020 {
            get {
                object obj = ResourceManager.GetObject("sync_020", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        

        internal static System.Drawing.Icon sync_021 {
            get {
                object obj = ResourceManager.GetObject("sync_021", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        

        internal static System.Drawing.Icon sync_022 {
            get {
                object obj = ResourceManager.GetObject("sync_022", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        

        internal static System.Drawing.Icon sync_023 {
            get {
                object obj = ResourceManager.GetObject("sync_023", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        

        internal static System.Drawing.Icon sync_024 {
            get {
                object obj = ResourceManager.GetObject("sync_024", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        

        internal static System.Drawing.Bitmap syncho_ajouter_16 {
            get {
                object obj = ResourceManager.GetObject("syncho_ajouter_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        

        internal static System.Drawing.Bitmap syncho_modifier_16 {
            get {
                object obj = ResourceManager.GetObject("syncho_modifier_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        

        internal static System.Drawing.Bitmap syncho_supprimer_16 {
            get {
                object obj = ResourceManager.GetObject("syncho_supprimer_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        

        internal static System.Drawing.Bitmap synchro_16 {
            get {
                object obj = ResourceManager.GetObject("synchro_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        

        internal static System.Drawing.Bitmap synchro_32 {
            get {
                object obj = ResourceManager.GetObject("synchro_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        

        internal static System.Drawing.Bitmap synchro_bidirection_16 {
            get {
                object obj = ResourceManager.GetObject("synchro_bidirection_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        

        internal static System.Drawing.Bitmap synchro_monodirection_16 {
            get {
                object obj = ResourceManager.GetObject("synchro_monodirection_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        

        internal static System.Drawing.Bitmap synchro_monodirection_16_2 {
            get {
                object obj = ResourceManager.GetObject("synchro_monodirection_16_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        

        internal static System.Drawing.Bitmap tooloptions {
            get {
                object obj = ResourceManager.GetObject("tooloptions", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        

        internal static System.Drawing.Bitmap Top_Background {
            get {
                object obj = ResourceManager.GetObject("Top_Background", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        

        internal static System.Drawing.Bitmap elritor_128 {
            get {
                object obj = ResourceManager.GetObject("elritor_128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        

        internal static System.Drawing.Bitmap elritor_16 {
            get {
                object obj = ResourceManager.GetObject("elritor_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        

        internal static System.Drawing.Bitmap elritor_32 {
            get {
                object obj = ResourceManager.GetObject("elritor_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        

        internal static System.Drawing.Bitmap elritor_48 {
            get {
                object obj = ResourceManager.GetObject("elritor_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        

        internal static System.Drawing.Bitmap elritor_64 {
            get {
                object obj = ResourceManager.GetObject("elritor_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        

        internal static System.Drawing.Bitmap volume_software {
            get {
                object obj = ResourceManager.GetObject("volume-software", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        

        internal static System.Drawing.Bitmap volume_software1 {
            get {
                object obj = ResourceManager.GetObject("volume-software1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        

        internal static System.Drawing.Bitmap Warning {
            get {
                object obj = ResourceManager.GetObject("Warning", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
