#pragma warning disable 1591

namespace ElriTor.Datasets {
    /// <summary>
    ///Règles de synchronisation, enregistrées dans ElriTor.global.settings.xml.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlRootAttribute("ds_DataSetSynchro")]
    public partial class ds_DataSetSynchro : global::System.Data.DataSet {

        private dt_REGLE_DE_SYNCHRONISATIONDataTable tabledt_REGLE_DE_SYNCHRONISATION;

        public ds_DataSetSynchro() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public dt_REGLE_DE_SYNCHRONISATIONDataTable dt_REGLE_DE_SYNCHRONISATION {
            get { return this.tabledt_REGLE_DE_SYNCHRONISATION; }
        }

        private void InitClass() {
            this.DataSetName = "ds_DataSetSynchro";
            this.tabledt_REGLE_DE_SYNCHRONISATION = new dt_REGLE_DE_SYNCHRONISATIONDataTable();
            base.Tables.Add(this.tabledt_REGLE_DE_SYNCHRONISATION);
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class dt_REGLE_DE_SYNCHRONISATIONDataTable : global::System.Data.TypedTableBase<dt_REGLE_DE_SYNCHRONISATIONRow> {
            internal global::System.Data.DataColumn columnid_regle_sync;
            internal global::System.Data.DataColumn columnType_Donnee_Id;
            internal global::System.Data.DataColumn columnSens;
            internal global::System.Data.DataColumn columnStatut;
            internal global::System.Data.DataColumn columnGUID_S1;
            internal global::System.Data.DataColumn columnGUID_S2;
            internal global::System.Data.DataColumn columnConfig_S1;
            internal global::System.Data.DataColumn columnConfig_S2;
            internal global::System.Data.DataColumn columnNom_Complet_S1;
            internal global::System.Data.DataColumn columnNom_Complet_S2;
            internal global::System.Data.DataColumn columnOrdre;
            internal global::System.Data.DataColumn columnIsDateDebutLimited;
            internal global::System.Data.DataColumn columnLimiteDateDebut;

            public dt_REGLE_DE_SYNCHRONISATIONDataTable() {
                this.TableName = "dt_REGLE_DE_SYNCHRONISATION";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get { return this.Rows.Count; }
            }

            public dt_REGLE_DE_SYNCHRONISATIONRow this[int index] {
                get { return ((dt_REGLE_DE_SYNCHRONISATIONRow)(this.Rows[index])); }
            }

            public dt_REGLE_DE_SYNCHRONISATIONRow Newdt_REGLE_DE_SYNCHRONISATIONRow() {
                return ((dt_REGLE_DE_SYNCHRONISATIONRow)(this.NewRow()));
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new dt_REGLE_DE_SYNCHRONISATIONRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(dt_REGLE_DE_SYNCHRONISATIONRow);
            }

            public void Adddt_REGLE_DE_SYNCHRONISATIONRow(dt_REGLE_DE_SYNCHRONISATIONRow row) {
                this.Rows.Add(row);
            }

            public dt_REGLE_DE_SYNCHRONISATIONRow FindByid_regle_sync(int id_regle_sync) {
                return ((dt_REGLE_DE_SYNCHRONISATIONRow)(this.Rows.Find(new object[] {
                            id_regle_sync})));
            }


            private void InitClass() {
                this.columnid_regle_sync = new global::System.Data.DataColumn("id_regle_sync", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnid_regle_sync);
                this.columnType_Donnee_Id = new global::System.Data.DataColumn("Type_Donnee_Id", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnType_Donnee_Id);
                this.columnSens = new global::System.Data.DataColumn("Sens", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSens);
                this.columnStatut = new global::System.Data.DataColumn("Statut", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnStatut);
                this.columnGUID_S1 = new global::System.Data.DataColumn("GUID_S1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGUID_S1);
                this.columnGUID_S2 = new global::System.Data.DataColumn("GUID_S2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGUID_S2);
                this.columnConfig_S1 = new global::System.Data.DataColumn("Config_S1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnConfig_S1);
                this.columnConfig_S2 = new global::System.Data.DataColumn("Config_S2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnConfig_S2);
                this.columnNom_Complet_S1 = new global::System.Data.DataColumn("Nom_Complet_S1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNom_Complet_S1);
                this.columnNom_Complet_S2 = new global::System.Data.DataColumn("Nom_Complet_S2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNom_Complet_S2);
                this.columnOrdre = new global::System.Data.DataColumn("Ordre", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOrdre);
                this.columnIsDateDebutLimited = new global::System.Data.DataColumn("IsDateDebutLimited", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsDateDebutLimited);
                this.columnLimiteDateDebut = new global::System.Data.DataColumn("LimiteDateDebut", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLimiteDateDebut);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnid_regle_sync}, true));
                this.columnid_regle_sync.AutoIncrement = true;
                this.columnid_regle_sync.AutoIncrementSeed = 1;
                this.columnid_regle_sync.AllowDBNull = false;
                this.columnid_regle_sync.Unique = true;
                this.columnStatut.AllowDBNull = false;
                this.columnStatut.DefaultValue = ((byte)(0));
                this.columnIsDateDebutLimited.AllowDBNull = false;
                this.columnIsDateDebutLimited.DefaultValue = false;
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class dt_REGLE_DE_SYNCHRONISATIONRow : global::System.Data.DataRow {

            private dt_REGLE_DE_SYNCHRONISATIONDataTable tabledt_REGLE_DE_SYNCHRONISATION;

            internal dt_REGLE_DE_SYNCHRONISATIONRow(global::System.Data.DataRowBuilder rb) :
                    base(rb) {
                this.tabledt_REGLE_DE_SYNCHRONISATION = ((dt_REGLE_DE_SYNCHRONISATIONDataTable)(this.Table));
            }

            public int id_regle_sync {
                get { return ((int)(this[this.tabledt_REGLE_DE_SYNCHRONISATION.columnid_regle_sync])); }
                set { this[this.tabledt_REGLE_DE_SYNCHRONISATION.columnid_regle_sync] = value; }
            }

            public byte Type_Donnee_Id {
                get { return ((byte)(this[this.tabledt_REGLE_DE_SYNCHRONISATION.columnType_Donnee_Id])); }
                set { this[this.tabledt_REGLE_DE_SYNCHRONISATION.columnType_Donnee_Id] = value; }
            }

            public byte Sens {
                get { return ((byte)(this[this.tabledt_REGLE_DE_SYNCHRONISATION.columnSens])); }
                set { this[this.tabledt_REGLE_DE_SYNCHRONISATION.columnSens] = value; }
            }

            public byte Statut {
                get { return ((byte)(this[this.tabledt_REGLE_DE_SYNCHRONISATION.columnStatut])); }
                set { this[this.tabledt_REGLE_DE_SYNCHRONISATION.columnStatut] = value; }
            }

            public string GUID_S1 {
                get { return ((string)(this[this.tabledt_REGLE_DE_SYNCHRONISATION.columnGUID_S1])); }
                set { this[this.tabledt_REGLE_DE_SYNCHRONISATION.columnGUID_S1] = value; }
            }

            public string GUID_S2 {
                get { return ((string)(this[this.tabledt_REGLE_DE_SYNCHRONISATION.columnGUID_S2])); }
                set { this[this.tabledt_REGLE_DE_SYNCHRONISATION.columnGUID_S2] = value; }
            }

            public string Config_S1 {
                get { return ((string)(this[this.tabledt_REGLE_DE_SYNCHRONISATION.columnConfig_S1])); }
                set { this[this.tabledt_REGLE_DE_SYNCHRONISATION.columnConfig_S1] = value; }
            }

            public string Config_S2 {
                get { return ((string)(this[this.tabledt_REGLE_DE_SYNCHRONISATION.columnConfig_S2])); }
                set { this[this.tabledt_REGLE_DE_SYNCHRONISATION.columnConfig_S2] = value; }
            }

            public string Nom_Complet_S1 {
                get { return ((string)(this[this.tabledt_REGLE_DE_SYNCHRONISATION.columnNom_Complet_S1])); }
                set { this[this.tabledt_REGLE_DE_SYNCHRONISATION.columnNom_Complet_S1] = value; }
            }

            public string Nom_Complet_S2 {
                get { return ((string)(this[this.tabledt_REGLE_DE_SYNCHRONISATION.columnNom_Complet_S2])); }
                set { this[this.tabledt_REGLE_DE_SYNCHRONISATION.columnNom_Complet_S2] = value; }
            }

            public short Ordre {
                get { return ((short)(this[this.tabledt_REGLE_DE_SYNCHRONISATION.columnOrdre])); }
                set { this[this.tabledt_REGLE_DE_SYNCHRONISATION.columnOrdre] = value; }
            }

            public bool IsDateDebutLimited {
                get { return ((bool)(this[this.tabledt_REGLE_DE_SYNCHRONISATION.columnIsDateDebutLimited])); }
                set { this[this.tabledt_REGLE_DE_SYNCHRONISATION.columnIsDateDebutLimited] = value; }
            }

            public global::System.DateTime LimiteDateDebut {
                get { return ((global::System.DateTime)(this[this.tabledt_REGLE_DE_SYNCHRONISATION.columnLimiteDateDebut])); }
                set { this[this.tabledt_REGLE_DE_SYNCHRONISATION.columnLimiteDateDebut] = value; }
            }

            public bool IsType_Donnee_IdNull() {
                return this.IsNull(this.tabledt_REGLE_DE_SYNCHRONISATION.columnType_Donnee_Id);
            }

            public bool IsSensNull() {
                return this.IsNull(this.tabledt_REGLE_DE_SYNCHRONISATION.columnSens);
            }

            public bool IsGUID_S1Null() {
                return this.IsNull(this.tabledt_REGLE_DE_SYNCHRONISATION.columnGUID_S1);
            }

            public bool IsGUID_S2Null() {
                return this.IsNull(this.tabledt_REGLE_DE_SYNCHRONISATION.columnGUID_S2);
            }

            public bool IsConfig_S1Null() {
                return this.IsNull(this.tabledt_REGLE_DE_SYNCHRONISATION.columnConfig_S1);
            }

            public bool IsConfig_S2Null() {
                return this.IsNull(this.tabledt_REGLE_DE_SYNCHRONISATION.columnConfig_S2);
            }

            public bool IsNom_Complet_S1Null() {
                return this.IsNull(this.tabledt_REGLE_DE_SYNCHRONISATION.columnNom_Complet_S1);
            }

            public bool IsNom_Complet_S2Null() {
                return this.IsNull(this.tabledt_REGLE_DE_SYNCHRONISATION.columnNom_Complet_S2);
            }

            public bool IsOrdreNull() {
                return this.IsNull(this.tabledt_REGLE_DE_SYNCHRONISATION.columnOrdre);
            }

            public bool IsLimiteDateDebutNull() {
                return this.IsNull(this.tabledt_REGLE_DE_SYNCHRONISATION.columnLimiteDateDebut);
            }
        }
    }
}

#pragma warning restore 1591
