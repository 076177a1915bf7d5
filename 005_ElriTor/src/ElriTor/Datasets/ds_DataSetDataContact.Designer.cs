namespace ElriTor.Datasets {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("ds_DataSetDataContact")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class ds_DataSetDataContact : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class dt_REFERENTIEL_SYNCHRONISATION_CONTACTDataTable : global::System.Data.TypedTableBase<dt_REFERENTIEL_SYNCHRONISATION_CONTACTRow> {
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
            public dt_REFERENTIEL_SYNCHRONISATION_CONTACTRow Adddt_REFERENTIEL_SYNCHRONISATION_CONTACTRow(int id_regle_sync, dt_Source1Row parentdt_Source1RowBydt_Source1_dt_REFERENTIEL_SYNCHRONISATION_CONTACT, dt_Source2Row parentdt_Source2RowBydt_Source2_dt_REFERENTIEL_SYNCHRONISATION_CONTACT, bool supprime_source1, bool supprime_source2, string Nom_S1, string Nom_S2, string Nom_REF, string Prenom_S1, string Prenom_S2, string Prenom_REF, string Email_S1, string Email_S2, string Email_REF, string Email2_S1, string Email2_S2, string Email2_REF, string Email3_S1, string Email3_S2, string Email3_REF, string Note_S1, string Note_S2, string Note_REF, string Societe_REF, string Societe_S1, string Societe_S2, string Fonction_REF, string Fonction_S1, string Fonction_S2, string Numero_Tel_S1, string Numero_Tel_S2, string Numero_Tel_REF, string Numero_Tel2_S1, string Numero_Tel2_S2, string Numero_Tel2_REF, string Numero_Tel3_S1, string Numero_Tel3_S2, string Numero_Tel3_REF, string Numero_Tel4_S1, string Numero_Tel4_S2, string Numero_Tel4_REF, string Numero_Tel5_REF, string Numero_Tel5_S1, string Numero_Tel5_S2, string Numero_Tel6_REF, string Numero_Tel6_S1, string Numero_Tel6_S2, string Numero_Tel7_REF, string Numero_Tel7_S1, string Numero_Tel7_S2, string Adresse_Bureau_rue_REF, string Adresse_Bureau_rue_S1, string Adresse_Bureau_rue_S2, string Adresse_Bureau_CodePostal_REF, string Adresse_Bureau_CodePostal_S1, string Adresse_Bureau_CodePostal_S2, string Adresse_Bureau_Ville_REF, string Adresse_Bureau_Ville_S1, string Adresse_Bureau_Ville_S2, string Adresse_Bureau_Pays_REF, string Adresse_Bureau_Pays_S1, string Adresse_Bureau_Pays_S2, string Adresse_Domicile_rue_REF, string Adresse_Domicile_rue_S1, string Adresse_Domicile_rue_S2, string Adresse_Domicile_CodePostal_REF, string Adresse_Domicile_CodePostal_S1, string Adresse_Domicile_CodePostal_S2, string Adresse_Domicile_Ville_REF, string Adresse_Domicile_Ville_S1, string Adresse_Domicile_Ville_S2, string Adresse_Domicile_Pays_REF, string Adresse_Domicile_Pays_S1, string Adresse_Domicile_Pays_S2, string Adresse_Autre_rue_REF, string Adresse_Autre_rue_S1, string Adresse_Autre_rue_S2, string Adresse_Autre_CodePostal_REF, string Adresse_Autre_CodePostal_S1, string Adresse_Autre_CodePostal_S2, string Adresse_Autre_Ville_REF, string Adresse_Autre_Ville_S1, string Adresse_Autre_Ville_S2, string Adresse_Autre_Pays_REF, string Adresse_Autre_Pays_S1, string Adresse_Autre_Pays_S2) {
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
                if ((parentdt_Source1RowBydt_Source1_dt_REFERENTIEL_SYNCHRONISATION_CONTACT != null)) {
                    columnValuesArray[2] = parentdt_Source1RowBydt_Source1_dt_REFERENTIEL_SYNCHRONISATION_CONTACT[1];
                }
                if ((parentdt_Source2RowBydt_Source2_dt_REFERENTIEL_SYNCHRONISATION_CONTACT != null)) {
                    columnValuesArray[3] = parentdt_Source2RowBydt_Source2_dt_REFERENTIEL_SYNCHRONISATION_CONTACT[1];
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
    }
}

#pragma warning restore 1591
