namespace ElriTor.Datasets {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlRootAttribute("ds_DataSetDataContact")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class ds_DataSetDataContact : global::System.Data.DataSet {

        private dt_REFERENTIEL_SYNCHRONISATION_CONTACTDataTable tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT;

        public ds_DataSetDataContact() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public dt_REFERENTIEL_SYNCHRONISATION_CONTACTDataTable dt_REFERENTIEL_SYNCHRONISATION_CONTACT {
            get { return this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT; }
        }

        private void InitClass() {
            this.DataSetName = "ds_DataSetDataContact";
            this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT = new dt_REFERENTIEL_SYNCHRONISATION_CONTACTDataTable();
            base.Tables.Add(this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT);
        }

        public delegate void dt_REFERENTIEL_SYNCHRONISATION_CONTACTRowChangeEventHandler(object sender, dt_REFERENTIEL_SYNCHRONISATION_CONTACTRowChangeEvent e);

        /// <summary>
        ///Row event argument class
        ///</summary>
        public class dt_REFERENTIEL_SYNCHRONISATION_CONTACTRowChangeEvent : global::System.EventArgs {
            private dt_REFERENTIEL_SYNCHRONISATION_CONTACTRow eventRow;
            private global::System.Data.DataRowAction eventAction;

            public dt_REFERENTIEL_SYNCHRONISATION_CONTACTRowChangeEvent(dt_REFERENTIEL_SYNCHRONISATION_CONTACTRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            public dt_REFERENTIEL_SYNCHRONISATION_CONTACTRow Row {
                get { return this.eventRow; }
            }

            public global::System.Data.DataRowAction Action {
                get { return this.eventAction; }
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class dt_REFERENTIEL_SYNCHRONISATION_CONTACTDataTable : global::System.Data.TypedTableBase<dt_REFERENTIEL_SYNCHRONISATION_CONTACTRow> {
            internal global::System.Data.DataColumn columnid_agenda_sync;
            internal global::System.Data.DataColumn columnid_regle_sync;
            internal global::System.Data.DataColumn columnid_Contact_source1;
            internal global::System.Data.DataColumn columnid_Contact_source2;
            internal global::System.Data.DataColumn columnsupprime_source1;
            internal global::System.Data.DataColumn columnsupprime_source2;
            internal global::System.Data.DataColumn columnNom_S1;
            internal global::System.Data.DataColumn columnNom_S2;
            internal global::System.Data.DataColumn columnNom_REF;
            internal global::System.Data.DataColumn columnPrenom_S1;
            internal global::System.Data.DataColumn columnPrenom_S2;
            internal global::System.Data.DataColumn columnPrenom_REF;
            internal global::System.Data.DataColumn columnEmail_S1;
            internal global::System.Data.DataColumn columnEmail_S2;
            internal global::System.Data.DataColumn columnEmail_REF;
            internal global::System.Data.DataColumn columnEmail2_S1;
            internal global::System.Data.DataColumn columnEmail2_S2;
            internal global::System.Data.DataColumn columnEmail2_REF;
            internal global::System.Data.DataColumn columnEmail3_S1;
            internal global::System.Data.DataColumn columnEmail3_S2;
            internal global::System.Data.DataColumn columnEmail3_REF;
            internal global::System.Data.DataColumn columnNote_S1;
            internal global::System.Data.DataColumn columnNote_S2;
            internal global::System.Data.DataColumn columnNote_REF;
            internal global::System.Data.DataColumn columnSociete_REF;
            internal global::System.Data.DataColumn columnSociete_S1;
            internal global::System.Data.DataColumn columnSociete_S2;
            internal global::System.Data.DataColumn columnFonction_REF;
            internal global::System.Data.DataColumn columnFonction_S1;
            internal global::System.Data.DataColumn columnFonction_S2;
            internal global::System.Data.DataColumn columnNumero_Tel_S1;
            internal global::System.Data.DataColumn columnNumero_Tel_S2;
            internal global::System.Data.DataColumn columnNumero_Tel_REF;
            internal global::System.Data.DataColumn columnNumero_Tel2_S1;
            internal global::System.Data.DataColumn columnNumero_Tel2_S2;
            internal global::System.Data.DataColumn columnNumero_Tel2_REF;
            internal global::System.Data.DataColumn columnNumero_Tel3_S1;
            internal global::System.Data.DataColumn columnNumero_Tel3_S2;
            internal global::System.Data.DataColumn columnNumero_Tel3_REF;
            internal global::System.Data.DataColumn columnNumero_Tel4_S1;
            internal global::System.Data.DataColumn columnNumero_Tel4_S2;
            internal global::System.Data.DataColumn columnNumero_Tel4_REF;
            internal global::System.Data.DataColumn columnNumero_Tel5_REF;
            internal global::System.Data.DataColumn columnNumero_Tel5_S1;
            internal global::System.Data.DataColumn columnNumero_Tel5_S2;
            internal global::System.Data.DataColumn columnNumero_Tel6_REF;
            internal global::System.Data.DataColumn columnNumero_Tel6_S1;
            internal global::System.Data.DataColumn columnNumero_Tel6_S2;
            internal global::System.Data.DataColumn columnNumero_Tel7_REF;
            internal global::System.Data.DataColumn columnNumero_Tel7_S1;
            internal global::System.Data.DataColumn columnNumero_Tel7_S2;
            internal global::System.Data.DataColumn columnAdresse_Bureau_rue_REF;
            internal global::System.Data.DataColumn columnAdresse_Bureau_rue_S1;
            internal global::System.Data.DataColumn columnAdresse_Bureau_rue_S2;
            internal global::System.Data.DataColumn columnAdresse_Bureau_CodePostal_REF;
            internal global::System.Data.DataColumn columnAdresse_Bureau_CodePostal_S1;
            internal global::System.Data.DataColumn columnAdresse_Bureau_CodePostal_S2;
            internal global::System.Data.DataColumn columnAdresse_Bureau_Ville_REF;
            internal global::System.Data.DataColumn columnAdresse_Bureau_Ville_S1;
            internal global::System.Data.DataColumn columnAdresse_Bureau_Ville_S2;
            internal global::System.Data.DataColumn columnAdresse_Bureau_Pays_REF;
            internal global::System.Data.DataColumn columnAdresse_Bureau_Pays_S1;
            internal global::System.Data.DataColumn columnAdresse_Bureau_Pays_S2;
            internal global::System.Data.DataColumn columnAdresse_Domicile_rue_REF;
            internal global::System.Data.DataColumn columnAdresse_Domicile_rue_S1;
            internal global::System.Data.DataColumn columnAdresse_Domicile_rue_S2;
            internal global::System.Data.DataColumn columnAdresse_Domicile_CodePostal_REF;
            internal global::System.Data.DataColumn columnAdresse_Domicile_CodePostal_S1;
            internal global::System.Data.DataColumn columnAdresse_Domicile_CodePostal_S2;
            internal global::System.Data.DataColumn columnAdresse_Domicile_Ville_REF;
            internal global::System.Data.DataColumn columnAdresse_Domicile_Ville_S1;
            internal global::System.Data.DataColumn columnAdresse_Domicile_Ville_S2;
            internal global::System.Data.DataColumn columnAdresse_Domicile_Pays_REF;
            internal global::System.Data.DataColumn columnAdresse_Domicile_Pays_S1;
            internal global::System.Data.DataColumn columnAdresse_Domicile_Pays_S2;
            internal global::System.Data.DataColumn columnAdresse_Autre_rue_REF;
            internal global::System.Data.DataColumn columnAdresse_Autre_rue_S1;
            internal global::System.Data.DataColumn columnAdresse_Autre_rue_S2;
            internal global::System.Data.DataColumn columnAdresse_Autre_CodePostal_REF;
            internal global::System.Data.DataColumn columnAdresse_Autre_CodePostal_S1;
            internal global::System.Data.DataColumn columnAdresse_Autre_CodePostal_S2;
            internal global::System.Data.DataColumn columnAdresse_Autre_Ville_REF;
            internal global::System.Data.DataColumn columnAdresse_Autre_Ville_S1;
            internal global::System.Data.DataColumn columnAdresse_Autre_Ville_S2;
            internal global::System.Data.DataColumn columnAdresse_Autre_Pays_REF;
            internal global::System.Data.DataColumn columnAdresse_Autre_Pays_S1;
            internal global::System.Data.DataColumn columnAdresse_Autre_Pays_S2;

            public dt_REFERENTIEL_SYNCHRONISATION_CONTACTDataTable() {
                this.TableName = "dt_REFERENTIEL_SYNCHRONISATION_CONTACT";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get { return this.Rows.Count; }
            }

            public dt_REFERENTIEL_SYNCHRONISATION_CONTACTRow this[int index] {
                get { return ((dt_REFERENTIEL_SYNCHRONISATION_CONTACTRow)(this.Rows[index])); }
            }

            public dt_REFERENTIEL_SYNCHRONISATION_CONTACTRow Newdt_REFERENTIEL_SYNCHRONISATION_CONTACTRow() {
                return ((dt_REFERENTIEL_SYNCHRONISATION_CONTACTRow)(this.NewRow()));
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new dt_REFERENTIEL_SYNCHRONISATION_CONTACTRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(dt_REFERENTIEL_SYNCHRONISATION_CONTACTRow);
            }

            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.dt_REFERENTIEL_SYNCHRONISATION_CONTACTRowChanged != null)) {
                    this.dt_REFERENTIEL_SYNCHRONISATION_CONTACTRowChanged(this, new dt_REFERENTIEL_SYNCHRONISATION_CONTACTRowChangeEvent(((dt_REFERENTIEL_SYNCHRONISATION_CONTACTRow)(e.Row)), e.Action));
                }
            }

            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.dt_REFERENTIEL_SYNCHRONISATION_CONTACTRowChanging != null)) {
                    this.dt_REFERENTIEL_SYNCHRONISATION_CONTACTRowChanging(this, new dt_REFERENTIEL_SYNCHRONISATION_CONTACTRowChangeEvent(((dt_REFERENTIEL_SYNCHRONISATION_CONTACTRow)(e.Row)), e.Action));
                }
            }

            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.dt_REFERENTIEL_SYNCHRONISATION_CONTACTRowDeleted != null)) {
                    this.dt_REFERENTIEL_SYNCHRONISATION_CONTACTRowDeleted(this, new dt_REFERENTIEL_SYNCHRONISATION_CONTACTRowChangeEvent(((dt_REFERENTIEL_SYNCHRONISATION_CONTACTRow)(e.Row)), e.Action));
                }
            }

            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.dt_REFERENTIEL_SYNCHRONISATION_CONTACTRowDeleting != null)) {
                    this.dt_REFERENTIEL_SYNCHRONISATION_CONTACTRowDeleting(this, new dt_REFERENTIEL_SYNCHRONISATION_CONTACTRowChangeEvent(((dt_REFERENTIEL_SYNCHRONISATION_CONTACTRow)(e.Row)), e.Action));
                }
            }

            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public event dt_REFERENTIEL_SYNCHRONISATION_CONTACTRowChangeEventHandler dt_REFERENTIEL_SYNCHRONISATION_CONTACTRowChanging;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public event dt_REFERENTIEL_SYNCHRONISATION_CONTACTRowChangeEventHandler dt_REFERENTIEL_SYNCHRONISATION_CONTACTRowChanged;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public event dt_REFERENTIEL_SYNCHRONISATION_CONTACTRowChangeEventHandler dt_REFERENTIEL_SYNCHRONISATION_CONTACTRowDeleting;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public event dt_REFERENTIEL_SYNCHRONISATION_CONTACTRowChangeEventHandler dt_REFERENTIEL_SYNCHRONISATION_CONTACTRowDeleted;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Adddt_REFERENTIEL_SYNCHRONISATION_CONTACTRow(dt_REFERENTIEL_SYNCHRONISATION_CONTACTRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public dt_REFERENTIEL_SYNCHRONISATION_CONTACTRow Adddt_REFERENTIEL_SYNCHRONISATION_CONTACTRow(int id_regle_sync, string id_Contact_source1, string id_Contact_source2, bool supprime_source1, bool supprime_source2, string Nom_S1, string Nom_S2, string Nom_REF, string Prenom_S1, string Prenom_S2, string Prenom_REF, string Email_S1, string Email_S2, string Email_REF, string Email2_S1, string Email2_S2, string Email2_REF, string Email3_S1, string Email3_S2, string Email3_REF, string Note_S1, string Note_S2, string Note_REF, string Societe_REF, string Societe_S1, string Societe_S2, string Fonction_REF, string Fonction_S1, string Fonction_S2, string Numero_Tel_S1, string Numero_Tel_S2, string Numero_Tel_REF, string Numero_Tel2_S1, string Numero_Tel2_S2, string Numero_Tel2_REF, string Numero_Tel3_S1, string Numero_Tel3_S2, string Numero_Tel3_REF, string Numero_Tel4_S1, string Numero_Tel4_S2, string Numero_Tel4_REF, string Numero_Tel5_REF, string Numero_Tel5_S1, string Numero_Tel5_S2, string Numero_Tel6_REF, string Numero_Tel6_S1, string Numero_Tel6_S2, string Numero_Tel7_REF, string Numero_Tel7_S1, string Numero_Tel7_S2, string Adresse_Bureau_rue_REF, string Adresse_Bureau_rue_S1, string Adresse_Bureau_rue_S2, string Adresse_Bureau_CodePostal_REF, string Adresse_Bureau_CodePostal_S1, string Adresse_Bureau_CodePostal_S2, string Adresse_Bureau_Ville_REF, string Adresse_Bureau_Ville_S1, string Adresse_Bureau_Ville_S2, string Adresse_Bureau_Pays_REF, string Adresse_Bureau_Pays_S1, string Adresse_Bureau_Pays_S2, string Adresse_Domicile_rue_REF, string Adresse_Domicile_rue_S1, string Adresse_Domicile_rue_S2, string Adresse_Domicile_CodePostal_REF, string Adresse_Domicile_CodePostal_S1, string Adresse_Domicile_CodePostal_S2, string Adresse_Domicile_Ville_REF, string Adresse_Domicile_Ville_S1, string Adresse_Domicile_Ville_S2, string Adresse_Domicile_Pays_REF, string Adresse_Domicile_Pays_S1, string Adresse_Domicile_Pays_S2, string Adresse_Autre_rue_REF, string Adresse_Autre_rue_S1, string Adresse_Autre_rue_S2, string Adresse_Autre_CodePostal_REF, string Adresse_Autre_CodePostal_S1, string Adresse_Autre_CodePostal_S2, string Adresse_Autre_Ville_REF, string Adresse_Autre_Ville_S1, string Adresse_Autre_Ville_S2, string Adresse_Autre_Pays_REF, string Adresse_Autre_Pays_S1, string Adresse_Autre_Pays_S2) {
                dt_REFERENTIEL_SYNCHRONISATION_CONTACTRow rowdt_REFERENTIEL_SYNCHRONISATION_CONTACTRow = ((dt_REFERENTIEL_SYNCHRONISATION_CONTACTRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        null,
                        id_regle_sync,
                        null,
                        null,
                        supprime_source1,
                        supprime_source2,
                        Nom_S1,
                        Nom_S2,
                        Nom_REF,
                        Prenom_S1,
                        Prenom_S2,
                        Prenom_REF,
                        Email_S1,
                        Email_S2,
                        Email_REF,
                        Email2_S1,
                        Email2_S2,
                        Email2_REF,
                        Email3_S1,
                        Email3_S2,
                        Email3_REF,
                        Note_S1,
                        Note_S2,
                        Note_REF,
                        Societe_REF,
                        Societe_S1,
                        Societe_S2,
                        Fonction_REF,
                        Fonction_S1,
                        Fonction_S2,
                        Numero_Tel_S1,
                        Numero_Tel_S2,
                        Numero_Tel_REF,
                        Numero_Tel2_S1,
                        Numero_Tel2_S2,
                        Numero_Tel2_REF,
                        Numero_Tel3_S1,
                        Numero_Tel3_S2,
                        Numero_Tel3_REF,
                        Numero_Tel4_S1,
                        Numero_Tel4_S2,
                        Numero_Tel4_REF,
                        Numero_Tel5_REF,
                        Numero_Tel5_S1,
                        Numero_Tel5_S2,
                        Numero_Tel6_REF,
                        Numero_Tel6_S1,
                        Numero_Tel6_S2,
                        Numero_Tel7_REF,
                        Numero_Tel7_S1,
                        Numero_Tel7_S2,
                        Adresse_Bureau_rue_REF,
                        Adresse_Bureau_rue_S1,
                        Adresse_Bureau_rue_S2,
                        Adresse_Bureau_CodePostal_REF,
                        Adresse_Bureau_CodePostal_S1,
                        Adresse_Bureau_CodePostal_S2,
                        Adresse_Bureau_Ville_REF,
                        Adresse_Bureau_Ville_S1,
                        Adresse_Bureau_Ville_S2,
                        Adresse_Bureau_Pays_REF,
                        Adresse_Bureau_Pays_S1,
                        Adresse_Bureau_Pays_S2,
                        Adresse_Domicile_rue_REF,
                        Adresse_Domicile_rue_S1,
                        Adresse_Domicile_rue_S2,
                        Adresse_Domicile_CodePostal_REF,
                        Adresse_Domicile_CodePostal_S1,
                        Adresse_Domicile_CodePostal_S2,
                        Adresse_Domicile_Ville_REF,
                        Adresse_Domicile_Ville_S1,
                        Adresse_Domicile_Ville_S2,
                        Adresse_Domicile_Pays_REF,
                        Adresse_Domicile_Pays_S1,
                        Adresse_Domicile_Pays_S2,
                        Adresse_Autre_rue_REF,
                        Adresse_Autre_rue_S1,
                        Adresse_Autre_rue_S2,
                        Adresse_Autre_CodePostal_REF,
                        Adresse_Autre_CodePostal_S1,
                        Adresse_Autre_CodePostal_S2,
                        Adresse_Autre_Ville_REF,
                        Adresse_Autre_Ville_S1,
                        Adresse_Autre_Ville_S2,
                        Adresse_Autre_Pays_REF,
                        Adresse_Autre_Pays_S1,
                        Adresse_Autre_Pays_S2};
                if ((id_Contact_source1 != null)) {
                    columnValuesArray[2] = id_Contact_source1;
                }
                if ((id_Contact_source2 != null)) {
                    columnValuesArray[3] = id_Contact_source2;
                }
                rowdt_REFERENTIEL_SYNCHRONISATION_CONTACTRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowdt_REFERENTIEL_SYNCHRONISATION_CONTACTRow);
                return rowdt_REFERENTIEL_SYNCHRONISATION_CONTACTRow;
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public dt_REFERENTIEL_SYNCHRONISATION_CONTACTRow FindByid_agenda_sync(int id_agenda_sync) {
                return ((dt_REFERENTIEL_SYNCHRONISATION_CONTACTRow)(this.Rows.Find(new object[] {
                            id_agenda_sync})));
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                dt_REFERENTIEL_SYNCHRONISATION_CONTACTDataTable cln = ((dt_REFERENTIEL_SYNCHRONISATION_CONTACTDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new dt_REFERENTIEL_SYNCHRONISATION_CONTACTDataTable();
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnid_agenda_sync = base.Columns["id_agenda_sync"];
                this.columnid_regle_sync = base.Columns["id_regle_sync"];
                this.columnid_Contact_source1 = base.Columns["id_Contact_source1"];
                this.columnid_Contact_source2 = base.Columns["id_Contact_source2"];
                this.columnsupprime_source1 = base.Columns["supprime_source1"];
                this.columnsupprime_source2 = base.Columns["supprime_source2"];
                this.columnNom_S1 = base.Columns["Nom_S1"];
                this.columnNom_S2 = base.Columns["Nom_S2"];
                this.columnNom_REF = base.Columns["Nom_REF"];
                this.columnPrenom_S1 = base.Columns["Prenom_S1"];
                this.columnPrenom_S2 = base.Columns["Prenom_S2"];
                this.columnPrenom_REF = base.Columns["Prenom_REF"];
                this.columnEmail_S1 = base.Columns["Email_S1"];
                this.columnEmail_S2 = base.Columns["Email_S2"];
                this.columnEmail_REF = base.Columns["Email_REF"];
                this.columnEmail2_S1 = base.Columns["Email2_S1"];
                this.columnEmail2_S2 = base.Columns["Email2_S2"];
                this.columnEmail2_REF = base.Columns["Email2_REF"];
                this.columnEmail3_S1 = base.Columns["Email3_S1"];
                this.columnEmail3_S2 = base.Columns["Email3_S2"];
                this.columnEmail3_REF = base.Columns["Email3_REF"];
                this.columnNote_S1 = base.Columns["Note_S1"];
                this.columnNote_S2 = base.Columns["Note_S2"];
                this.columnNote_REF = base.Columns["Note_REF"];
                this.columnSociete_REF = base.Columns["Societe_REF"];
                this.columnSociete_S1 = base.Columns["Societe_S1"];
                this.columnSociete_S2 = base.Columns["Societe_S2"];
                this.columnFonction_REF = base.Columns["Fonction_REF"];
                this.columnFonction_S1 = base.Columns["Fonction_S1"];
                this.columnFonction_S2 = base.Columns["Fonction_S2"];
                this.columnNumero_Tel_S1 = base.Columns["Numero_Tel_S1"];
                this.columnNumero_Tel_S2 = base.Columns["Numero_Tel_S2"];
                this.columnNumero_Tel_REF = base.Columns["Numero_Tel_REF"];
                this.columnNumero_Tel2_S1 = base.Columns["Numero_Tel2_S1"];
                this.columnNumero_Tel2_S2 = base.Columns["Numero_Tel2_S2"];
                this.columnNumero_Tel2_REF = base.Columns["Numero_Tel2_REF"];
                this.columnNumero_Tel3_S1 = base.Columns["Numero_Tel3_S1"];
                this.columnNumero_Tel3_S2 = base.Columns["Numero_Tel3_S2"];
                this.columnNumero_Tel3_REF = base.Columns["Numero_Tel3_REF"];
                this.columnNumero_Tel4_S1 = base.Columns["Numero_Tel4_S1"];
                this.columnNumero_Tel4_S2 = base.Columns["Numero_Tel4_S2"];
                this.columnNumero_Tel4_REF = base.Columns["Numero_Tel4_REF"];
                this.columnNumero_Tel5_REF = base.Columns["Numero_Tel5_REF"];
                this.columnNumero_Tel5_S1 = base.Columns["Numero_Tel5_S1"];
                this.columnNumero_Tel5_S2 = base.Columns["Numero_Tel5_S2"];
                this.columnNumero_Tel6_REF = base.Columns["Numero_Tel6_REF"];
                this.columnNumero_Tel6_S1 = base.Columns["Numero_Tel6_S1"];
                this.columnNumero_Tel6_S2 = base.Columns["Numero_Tel6_S2"];
                this.columnNumero_Tel7_REF = base.Columns["Numero_Tel7_REF"];
                this.columnNumero_Tel7_S1 = base.Columns["Numero_Tel7_S1"];
                this.columnNumero_Tel7_S2 = base.Columns["Numero_Tel7_S2"];
                this.columnAdresse_Bureau_rue_REF = base.Columns["Adresse_Bureau_rue_REF"];
                this.columnAdresse_Bureau_rue_S1 = base.Columns["Adresse_Bureau_rue_S1"];
                this.columnAdresse_Bureau_rue_S2 = base.Columns["Adresse_Bureau_rue_S2"];
                this.columnAdresse_Bureau_CodePostal_REF = base.Columns["Adresse_Bureau_CodePostal_REF"];
                this.columnAdresse_Bureau_CodePostal_S1 = base.Columns["Adresse_Bureau_CodePostal_S1"];
                this.columnAdresse_Bureau_CodePostal_S2 = base.Columns["Adresse_Bureau_CodePostal_S2"];
                this.columnAdresse_Bureau_Ville_REF = base.Columns["Adresse_Bureau_Ville_REF"];
                this.columnAdresse_Bureau_Ville_S1 = base.Columns["Adresse_Bureau_Ville_S1"];
                this.columnAdresse_Bureau_Ville_S2 = base.Columns["Adresse_Bureau_Ville_S2"];
                this.columnAdresse_Bureau_Pays_REF = base.Columns["Adresse_Bureau_Pays_REF"];
                this.columnAdresse_Bureau_Pays_S1 = base.Columns["Adresse_Bureau_Pays_S1"];
                this.columnAdresse_Bureau_Pays_S2 = base.Columns["Adresse_Bureau_Pays_S2"];
                this.columnAdresse_Domicile_rue_REF = base.Columns["Adresse_Domicile_rue_REF"];
                this.columnAdresse_Domicile_rue_S1 = base.Columns["Adresse_Domicile_rue_S1"];
                this.columnAdresse_Domicile_rue_S2 = base.Columns["Adresse_Domicile_rue_S2"];
                this.columnAdresse_Domicile_CodePostal_REF = base.Columns["Adresse_Domicile_CodePostal_REF"];
                this.columnAdresse_Domicile_CodePostal_S1 = base.Columns["Adresse_Domicile_CodePostal_S1"];
                this.columnAdresse_Domicile_CodePostal_S2 = base.Columns["Adresse_Domicile_CodePostal_S2"];
                this.columnAdresse_Domicile_Ville_REF = base.Columns["Adresse_Domicile_Ville_REF"];
                this.columnAdresse_Domicile_Ville_S1 = base.Columns["Adresse_Domicile_Ville_S1"];
                this.columnAdresse_Domicile_Ville_S2 = base.Columns["Adresse_Domicile_Ville_S2"];
                this.columnAdresse_Domicile_Pays_REF = base.Columns["Adresse_Domicile_Pays_REF"];
                this.columnAdresse_Domicile_Pays_S1 = base.Columns["Adresse_Domicile_Pays_S1"];
                this.columnAdresse_Domicile_Pays_S2 = base.Columns["Adresse_Domicile_Pays_S2"];
                this.columnAdresse_Autre_rue_REF = base.Columns["Adresse_Autre_rue_REF"];
                this.columnAdresse_Autre_rue_S1 = base.Columns["Adresse_Autre_rue_S1"];
                this.columnAdresse_Autre_rue_S2 = base.Columns["Adresse_Autre_rue_S2"];
                this.columnAdresse_Autre_CodePostal_REF = base.Columns["Adresse_Autre_CodePostal_REF"];
                this.columnAdresse_Autre_CodePostal_S1 = base.Columns["Adresse_Autre_CodePostal_S1"];
                this.columnAdresse_Autre_CodePostal_S2 = base.Columns["Adresse_Autre_CodePostal_S2"];
                this.columnAdresse_Autre_Ville_REF = base.Columns["Adresse_Autre_Ville_REF"];
                this.columnAdresse_Autre_Ville_S1 = base.Columns["Adresse_Autre_Ville_S1"];
                this.columnAdresse_Autre_Ville_S2 = base.Columns["Adresse_Autre_Ville_S2"];
                this.columnAdresse_Autre_Pays_REF = base.Columns["Adresse_Autre_Pays_REF"];
                this.columnAdresse_Autre_Pays_S1 = base.Columns["Adresse_Autre_Pays_S1"];
                this.columnAdresse_Autre_Pays_S2 = base.Columns["Adresse_Autre_Pays_S2"];
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class dt_REFERENTIEL_SYNCHRONISATION_CONTACTRow : global::System.Data.DataRow {

            private dt_REFERENTIEL_SYNCHRONISATION_CONTACTDataTable tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT;

            internal dt_REFERENTIEL_SYNCHRONISATION_CONTACTRow(global::System.Data.DataRowBuilder rb) :
                    base(rb) {
                this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT = ((dt_REFERENTIEL_SYNCHRONISATION_CONTACTDataTable)(this.Table));
            }

            public int id_agenda_sync {
                get { return ((int)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnid_agenda_sync])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnid_agenda_sync] = value; }
            }

            public int id_regle_sync {
                get { return ((int)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnid_regle_sync])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnid_regle_sync] = value; }
            }

            public string id_Contact_source1 {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnid_Contact_source1])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnid_Contact_source1] = value; }
            }

            public string id_Contact_source2 {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnid_Contact_source2])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnid_Contact_source2] = value; }
            }

            public bool supprime_source1 {
                get { return ((bool)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnsupprime_source1])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnsupprime_source1] = value; }
            }

            public bool supprime_source2 {
                get { return ((bool)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnsupprime_source2])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnsupprime_source2] = value; }
            }

            public string Nom_S1 {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnNom_S1])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnNom_S1] = value; }
            }

            public string Nom_S2 {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnNom_S2])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnNom_S2] = value; }
            }

            public string Nom_REF {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnNom_REF])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnNom_REF] = value; }
            }

            public string Prenom_S1 {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnPrenom_S1])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnPrenom_S1] = value; }
            }

            public string Prenom_S2 {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnPrenom_S2])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnPrenom_S2] = value; }
            }

            public string Prenom_REF {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnPrenom_REF])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnPrenom_REF] = value; }
            }

            public string Email_S1 {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnEmail_S1])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnEmail_S1] = value; }
            }

            public string Email_S2 {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnEmail_S2])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnEmail_S2] = value; }
            }

            public string Email_REF {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnEmail_REF])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnEmail_REF] = value; }
            }

            public string Email2_S1 {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnEmail2_S1])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnEmail2_S1] = value; }
            }

            public string Email2_S2 {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnEmail2_S2])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnEmail2_S2] = value; }
            }

            public string Email2_REF {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnEmail2_REF])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnEmail2_REF] = value; }
            }

            public string Email3_S1 {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnEmail3_S1])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnEmail3_S1] = value; }
            }

            public string Email3_S2 {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnEmail3_S2])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnEmail3_S2] = value; }
            }

            public string Email3_REF {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnEmail3_REF])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnEmail3_REF] = value; }
            }

            public string Note_S1 {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnNote_S1])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnNote_S1] = value; }
            }

            public string Note_S2 {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnNote_S2])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnNote_S2] = value; }
            }

            public string Note_REF {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnNote_REF])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnNote_REF] = value; }
            }

            public string Societe_REF {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnSociete_REF])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnSociete_REF] = value; }
            }

            public string Societe_S1 {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnSociete_S1])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnSociete_S1] = value; }
            }

            public string Societe_S2 {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnSociete_S2])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnSociete_S2] = value; }
            }

            public string Fonction_REF {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnFonction_REF])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnFonction_REF] = value; }
            }

            public string Fonction_S1 {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnFonction_S1])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnFonction_S1] = value; }
            }

            public string Fonction_S2 {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnFonction_S2])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnFonction_S2] = value; }
            }

            public string Numero_Tel_S1 {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnNumero_Tel_S1])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnNumero_Tel_S1] = value; }
            }

            public string Numero_Tel_S2 {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnNumero_Tel_S2])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnNumero_Tel_S2] = value; }
            }

            public string Numero_Tel_REF {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnNumero_Tel_REF])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnNumero_Tel_REF] = value; }
            }

            public string Numero_Tel2_S1 {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnNumero_Tel2_S1])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnNumero_Tel2_S1] = value; }
            }

            public string Numero_Tel2_S2 {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnNumero_Tel2_S2])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnNumero_Tel2_S2] = value; }
            }

            public string Numero_Tel2_REF {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnNumero_Tel2_REF])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnNumero_Tel2_REF] = value; }
            }

            public string Numero_Tel3_S1 {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnNumero_Tel3_S1])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnNumero_Tel3_S1] = value; }
            }

            public string Numero_Tel3_S2 {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnNumero_Tel3_S2])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnNumero_Tel3_S2] = value; }
            }

            public string Numero_Tel3_REF {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnNumero_Tel3_REF])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnNumero_Tel3_REF] = value; }
            }

            public string Numero_Tel4_S1 {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnNumero_Tel4_S1])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnNumero_Tel4_S1] = value; }
            }

            public string Numero_Tel4_S2 {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnNumero_Tel4_S2])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnNumero_Tel4_S2] = value; }
            }

            public string Numero_Tel4_REF {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnNumero_Tel4_REF])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnNumero_Tel4_REF] = value; }
            }

            public string Numero_Tel5_REF {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnNumero_Tel5_REF])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnNumero_Tel5_REF] = value; }
            }

            public string Numero_Tel5_S1 {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnNumero_Tel5_S1])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnNumero_Tel5_S1] = value; }
            }

            public string Numero_Tel5_S2 {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnNumero_Tel5_S2])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnNumero_Tel5_S2] = value; }
            }

            public string Numero_Tel6_REF {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnNumero_Tel6_REF])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnNumero_Tel6_REF] = value; }
            }

            public string Numero_Tel6_S1 {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnNumero_Tel6_S1])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnNumero_Tel6_S1] = value; }
            }

            public string Numero_Tel6_S2 {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnNumero_Tel6_S2])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnNumero_Tel6_S2] = value; }
            }

            public string Numero_Tel7_REF {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnNumero_Tel7_REF])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnNumero_Tel7_REF] = value; }
            }

            public string Numero_Tel7_S1 {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnNumero_Tel7_S1])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnNumero_Tel7_S1] = value; }
            }

            public string Numero_Tel7_S2 {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnNumero_Tel7_S2])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnNumero_Tel7_S2] = value; }
            }

            public string Adresse_Bureau_rue_REF {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnAdresse_Bureau_rue_REF])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnAdresse_Bureau_rue_REF] = value; }
            }

            public string Adresse_Bureau_rue_S1 {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnAdresse_Bureau_rue_S1])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnAdresse_Bureau_rue_S1] = value; }
            }

            public string Adresse_Bureau_rue_S2 {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnAdresse_Bureau_rue_S2])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnAdresse_Bureau_rue_S2] = value; }
            }

            public string Adresse_Bureau_CodePostal_REF {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnAdresse_Bureau_CodePostal_REF])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnAdresse_Bureau_CodePostal_REF] = value; }
            }

            public string Adresse_Bureau_CodePostal_S1 {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnAdresse_Bureau_CodePostal_S1])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnAdresse_Bureau_CodePostal_S1] = value; }
            }

            public string Adresse_Bureau_CodePostal_S2 {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnAdresse_Bureau_CodePostal_S2])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnAdresse_Bureau_CodePostal_S2] = value; }
            }

            public string Adresse_Bureau_Ville_REF {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnAdresse_Bureau_Ville_REF])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnAdresse_Bureau_Ville_REF] = value; }
            }

            public string Adresse_Bureau_Ville_S1 {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnAdresse_Bureau_Ville_S1])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnAdresse_Bureau_Ville_S1] = value; }
            }

            public string Adresse_Bureau_Ville_S2 {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnAdresse_Bureau_Ville_S2])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnAdresse_Bureau_Ville_S2] = value; }
            }

            public string Adresse_Bureau_Pays_REF {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnAdresse_Bureau_Pays_REF])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnAdresse_Bureau_Pays_REF] = value; }
            }

            public string Adresse_Bureau_Pays_S1 {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnAdresse_Bureau_Pays_S1])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnAdresse_Bureau_Pays_S1] = value; }
            }

            public string Adresse_Bureau_Pays_S2 {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnAdresse_Bureau_Pays_S2])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnAdresse_Bureau_Pays_S2] = value; }
            }

            public string Adresse_Domicile_rue_REF {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnAdresse_Domicile_rue_REF])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnAdresse_Domicile_rue_REF] = value; }
            }

            public string Adresse_Domicile_rue_S1 {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnAdresse_Domicile_rue_S1])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnAdresse_Domicile_rue_S1] = value; }
            }

            public string Adresse_Domicile_rue_S2 {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnAdresse_Domicile_rue_S2])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnAdresse_Domicile_rue_S2] = value; }
            }

            public string Adresse_Domicile_CodePostal_REF {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnAdresse_Domicile_CodePostal_REF])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnAdresse_Domicile_CodePostal_REF] = value; }
            }

            public string Adresse_Domicile_CodePostal_S1 {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnAdresse_Domicile_CodePostal_S1])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnAdresse_Domicile_CodePostal_S1] = value; }
            }

            public string Adresse_Domicile_CodePostal_S2 {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnAdresse_Domicile_CodePostal_S2])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnAdresse_Domicile_CodePostal_S2] = value; }
            }

            public string Adresse_Domicile_Ville_REF {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnAdresse_Domicile_Ville_REF])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnAdresse_Domicile_Ville_REF] = value; }
            }

            public string Adresse_Domicile_Ville_S1 {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnAdresse_Domicile_Ville_S1])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnAdresse_Domicile_Ville_S1] = value; }
            }

            public string Adresse_Domicile_Ville_S2 {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnAdresse_Domicile_Ville_S2])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnAdresse_Domicile_Ville_S2] = value; }
            }

            public string Adresse_Domicile_Pays_REF {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnAdresse_Domicile_Pays_REF])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnAdresse_Domicile_Pays_REF] = value; }
            }

            public string Adresse_Domicile_Pays_S1 {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnAdresse_Domicile_Pays_S1])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnAdresse_Domicile_Pays_S1] = value; }
            }

            public string Adresse_Domicile_Pays_S2 {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnAdresse_Domicile_Pays_S2])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnAdresse_Domicile_Pays_S2] = value; }
            }

            public string Adresse_Autre_rue_REF {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnAdresse_Autre_rue_REF])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnAdresse_Autre_rue_REF] = value; }
            }

            public string Adresse_Autre_rue_S1 {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnAdresse_Autre_rue_S1])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnAdresse_Autre_rue_S1] = value; }
            }

            public string Adresse_Autre_rue_S2 {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnAdresse_Autre_rue_S2])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnAdresse_Autre_rue_S2] = value; }
            }

            public string Adresse_Autre_CodePostal_REF {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnAdresse_Autre_CodePostal_REF])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnAdresse_Autre_CodePostal_REF] = value; }
            }

            public string Adresse_Autre_CodePostal_S1 {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnAdresse_Autre_CodePostal_S1])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnAdresse_Autre_CodePostal_S1] = value; }
            }

            public string Adresse_Autre_CodePostal_S2 {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnAdresse_Autre_CodePostal_S2])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnAdresse_Autre_CodePostal_S2] = value; }
            }

            public string Adresse_Autre_Ville_REF {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnAdresse_Autre_Ville_REF])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnAdresse_Autre_Ville_REF] = value; }
            }

            public string Adresse_Autre_Ville_S1 {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnAdresse_Autre_Ville_S1])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnAdresse_Autre_Ville_S1] = value; }
            }

            public string Adresse_Autre_Ville_S2 {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnAdresse_Autre_Ville_S2])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnAdresse_Autre_Ville_S2] = value; }
            }

            public string Adresse_Autre_Pays_REF {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnAdresse_Autre_Pays_REF])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnAdresse_Autre_Pays_REF] = value; }
            }

            public string Adresse_Autre_Pays_S1 {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnAdresse_Autre_Pays_S1])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnAdresse_Autre_Pays_S1] = value; }
            }

            public string Adresse_Autre_Pays_S2 {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnAdresse_Autre_Pays_S2])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnAdresse_Autre_Pays_S2] = value; }
            }

            public bool Isid_regle_syncNull() {
                return this.IsNull(this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnid_regle_sync);
            }

            public bool Isid_Contact_source1Null() {
                return this.IsNull(this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnid_Contact_source1);
            }

            public bool Isid_Contact_source2Null() {
                return this.IsNull(this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnid_Contact_source2);
            }

            public bool Issupprime_source1Null() {
                return this.IsNull(this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnsupprime_source1);
            }

            public bool Issupprime_source2Null() {
                return this.IsNull(this.tabledt_REFERENTIEL_SYNCHRONISATION_CONTACT.columnsupprime_source2);
            }
        }
    }
}

#pragma warning restore 1591
