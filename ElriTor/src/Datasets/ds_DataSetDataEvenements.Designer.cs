#pragma warning disable 1591

namespace ElriTor.Datasets {
    /// <summary>
    ///Référentiel de synchronisation des agendas : une ligne par événement et par occurrence modifiée ou supprimée.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlRootAttribute("ds_DataSetDataEvenements")]
    public partial class ds_DataSetDataEvenements : global::System.Data.DataSet {

        private dt_REFERENTIEL_SYNCHRONISATION_AGENDADataTable tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA;

        public ds_DataSetDataEvenements() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public dt_REFERENTIEL_SYNCHRONISATION_AGENDADataTable dt_REFERENTIEL_SYNCHRONISATION_AGENDA {
            get { return this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA; }
        }

        private void InitClass() {
            this.DataSetName = "ds_DataSetDataEvenements";
            this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA = new dt_REFERENTIEL_SYNCHRONISATION_AGENDADataTable();
            base.Tables.Add(this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA);
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class dt_REFERENTIEL_SYNCHRONISATION_AGENDADataTable : global::System.Data.TypedTableBase<dt_REFERENTIEL_SYNCHRONISATION_AGENDARow> {
            internal global::System.Data.DataColumn columnid_agenda_sync;
            internal global::System.Data.DataColumn columnid_regle_sync;
            internal global::System.Data.DataColumn columnid_evenement_source1;
            internal global::System.Data.DataColumn columnid_evenement_source2;
            internal global::System.Data.DataColumn columnid_origine_source1;
            internal global::System.Data.DataColumn columnid_origine_source2;
            internal global::System.Data.DataColumn columnsupprime_source1;
            internal global::System.Data.DataColumn columnsupprime_source2;
            internal global::System.Data.DataColumn columnsujet_S1;
            internal global::System.Data.DataColumn columnsujet_S2;
            internal global::System.Data.DataColumn columnsujet_ref;
            internal global::System.Data.DataColumn columnbody_S1;
            internal global::System.Data.DataColumn columnbody_S2;
            internal global::System.Data.DataColumn columnbody_ref;
            internal global::System.Data.DataColumn columndate_debut_S1;
            internal global::System.Data.DataColumn columndate_debut_S2;
            internal global::System.Data.DataColumn columndate_debut_ref;
            internal global::System.Data.DataColumn columndate_fin_S1;
            internal global::System.Data.DataColumn columndate_fin_S2;
            internal global::System.Data.DataColumn columndate_fin_ref;
            internal global::System.Data.DataColumn columndisponibilite_S1;
            internal global::System.Data.DataColumn columndisponibilite_S2;
            internal global::System.Data.DataColumn columndisponibilite_ref;
            internal global::System.Data.DataColumn columnprive_S1;
            internal global::System.Data.DataColumn columnprive_S2;
            internal global::System.Data.DataColumn columnprive_ref;
            internal global::System.Data.DataColumn columnical_S1;
            internal global::System.Data.DataColumn columnical_S2;
            internal global::System.Data.DataColumn columnical_ref;
            internal global::System.Data.DataColumn columnlieu_S1;
            internal global::System.Data.DataColumn columnlieu_S2;
            internal global::System.Data.DataColumn columnlieu_ref;
            internal global::System.Data.DataColumn columntoute_la_journee_S1;
            internal global::System.Data.DataColumn columntoute_la_journee_S2;
            internal global::System.Data.DataColumn columntoute_la_journee_ref;
            internal global::System.Data.DataColumn columntype_excep_S1;
            internal global::System.Data.DataColumn columntype_excep_S2;
            internal global::System.Data.DataColumn columntype_excep_ref;
            internal global::System.Data.DataColumn columndate_origine_S1;
            internal global::System.Data.DataColumn columndate_origine_S2;
            internal global::System.Data.DataColumn columndate_origine_ref;

            public dt_REFERENTIEL_SYNCHRONISATION_AGENDADataTable() {
                this.TableName = "dt_REFERENTIEL_SYNCHRONISATION_AGENDA";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get { return this.Rows.Count; }
            }

            public dt_REFERENTIEL_SYNCHRONISATION_AGENDARow this[int index] {
                get { return ((dt_REFERENTIEL_SYNCHRONISATION_AGENDARow)(this.Rows[index])); }
            }

            public dt_REFERENTIEL_SYNCHRONISATION_AGENDARow Newdt_REFERENTIEL_SYNCHRONISATION_AGENDARow() {
                return ((dt_REFERENTIEL_SYNCHRONISATION_AGENDARow)(this.NewRow()));
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new dt_REFERENTIEL_SYNCHRONISATION_AGENDARow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(dt_REFERENTIEL_SYNCHRONISATION_AGENDARow);
            }

            public void Adddt_REFERENTIEL_SYNCHRONISATION_AGENDARow(dt_REFERENTIEL_SYNCHRONISATION_AGENDARow row) {
                this.Rows.Add(row);
            }

            public dt_REFERENTIEL_SYNCHRONISATION_AGENDARow FindByid_agenda_sync(int id_agenda_sync) {
                return ((dt_REFERENTIEL_SYNCHRONISATION_AGENDARow)(this.Rows.Find(new object[] {
                            id_agenda_sync})));
            }

            private void InitClass() {
                this.columnid_agenda_sync = new global::System.Data.DataColumn("id_agenda_sync", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnid_agenda_sync);
                this.columnid_regle_sync = new global::System.Data.DataColumn("id_regle_sync", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnid_regle_sync);
                this.columnid_evenement_source1 = new global::System.Data.DataColumn("id_evenement_source1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnid_evenement_source1);
                this.columnid_evenement_source2 = new global::System.Data.DataColumn("id_evenement_source2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnid_evenement_source2);
                this.columnid_origine_source1 = new global::System.Data.DataColumn("id_origine_source1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnid_origine_source1);
                this.columnid_origine_source2 = new global::System.Data.DataColumn("id_origine_source2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnid_origine_source2);
                this.columnsupprime_source1 = new global::System.Data.DataColumn("supprime_source1", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnsupprime_source1);
                this.columnsupprime_source2 = new global::System.Data.DataColumn("supprime_source2", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnsupprime_source2);
                this.columnsujet_S1 = new global::System.Data.DataColumn("sujet_S1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnsujet_S1);
                this.columnsujet_S2 = new global::System.Data.DataColumn("sujet_S2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnsujet_S2);
                this.columnsujet_ref = new global::System.Data.DataColumn("sujet_ref", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnsujet_ref);
                this.columnbody_S1 = new global::System.Data.DataColumn("body_S1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnbody_S1);
                this.columnbody_S2 = new global::System.Data.DataColumn("body_S2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnbody_S2);
                this.columnbody_ref = new global::System.Data.DataColumn("body_ref", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnbody_ref);
                this.columndate_debut_S1 = new global::System.Data.DataColumn("date_debut_S1", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columndate_debut_S1);
                this.columndate_debut_S2 = new global::System.Data.DataColumn("date_debut_S2", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columndate_debut_S2);
                this.columndate_debut_ref = new global::System.Data.DataColumn("date_debut_ref", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columndate_debut_ref);
                this.columndate_fin_S1 = new global::System.Data.DataColumn("date_fin_S1", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columndate_fin_S1);
                this.columndate_fin_S2 = new global::System.Data.DataColumn("date_fin_S2", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columndate_fin_S2);
                this.columndate_fin_ref = new global::System.Data.DataColumn("date_fin_ref", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columndate_fin_ref);
                this.columndisponibilite_S1 = new global::System.Data.DataColumn("disponibilite_S1", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columndisponibilite_S1);
                this.columndisponibilite_S2 = new global::System.Data.DataColumn("disponibilite_S2", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columndisponibilite_S2);
                this.columndisponibilite_ref = new global::System.Data.DataColumn("disponibilite_ref", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columndisponibilite_ref);
                this.columnprive_S1 = new global::System.Data.DataColumn("prive_S1", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnprive_S1);
                this.columnprive_S2 = new global::System.Data.DataColumn("prive_S2", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnprive_S2);
                this.columnprive_ref = new global::System.Data.DataColumn("prive_ref", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnprive_ref);
                this.columnical_S1 = new global::System.Data.DataColumn("ical_S1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnical_S1);
                this.columnical_S2 = new global::System.Data.DataColumn("ical_S2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnical_S2);
                this.columnical_ref = new global::System.Data.DataColumn("ical_ref", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnical_ref);
                this.columnlieu_S1 = new global::System.Data.DataColumn("lieu_S1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnlieu_S1);
                this.columnlieu_S2 = new global::System.Data.DataColumn("lieu_S2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnlieu_S2);
                this.columnlieu_ref = new global::System.Data.DataColumn("lieu_ref", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnlieu_ref);
                this.columntoute_la_journee_S1 = new global::System.Data.DataColumn("toute_la_journee_S1", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columntoute_la_journee_S1);
                this.columntoute_la_journee_S2 = new global::System.Data.DataColumn("toute_la_journee_S2", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columntoute_la_journee_S2);
                this.columntoute_la_journee_ref = new global::System.Data.DataColumn("toute_la_journee_ref", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columntoute_la_journee_ref);
                this.columntype_excep_S1 = new global::System.Data.DataColumn("type_excep_S1", typeof(sbyte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columntype_excep_S1);
                this.columntype_excep_S2 = new global::System.Data.DataColumn("type_excep_S2", typeof(sbyte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columntype_excep_S2);
                this.columntype_excep_ref = new global::System.Data.DataColumn("type_excep_ref", typeof(sbyte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columntype_excep_ref);
                this.columndate_origine_S1 = new global::System.Data.DataColumn("date_origine_S1", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columndate_origine_S1);
                this.columndate_origine_S2 = new global::System.Data.DataColumn("date_origine_S2", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columndate_origine_S2);
                this.columndate_origine_ref = new global::System.Data.DataColumn("date_origine_ref", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columndate_origine_ref);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnid_agenda_sync}, true));
                this.columnid_agenda_sync.AutoIncrement = true;
                this.columnid_agenda_sync.AutoIncrementSeed = 1;
                this.columnid_agenda_sync.AllowDBNull = false;
                this.columnid_agenda_sync.Unique = true;
                this.columnsupprime_source1.DefaultValue = false;
                this.columnsupprime_source2.DefaultValue = false;
                this.columnsujet_S1.AllowDBNull = false;
                this.columnsujet_S1.DefaultValue = "";
                this.columnsujet_S2.AllowDBNull = false;
                this.columnsujet_S2.DefaultValue = "";
                this.columnsujet_ref.AllowDBNull = false;
                this.columnsujet_ref.DefaultValue = "";
                this.columnbody_S1.AllowDBNull = false;
                this.columnbody_S1.DefaultValue = "";
                this.columnbody_S2.AllowDBNull = false;
                this.columnbody_S2.DefaultValue = "";
                this.columnbody_ref.AllowDBNull = false;
                this.columnbody_ref.DefaultValue = "";
                this.columndisponibilite_S1.AllowDBNull = false;
                this.columndisponibilite_S1.DefaultValue = 0;
                this.columndisponibilite_S2.AllowDBNull = false;
                this.columndisponibilite_S2.DefaultValue = 0;
                this.columndisponibilite_ref.AllowDBNull = false;
                this.columndisponibilite_ref.DefaultValue = 0;
                this.columnprive_S1.AllowDBNull = false;
                this.columnprive_S1.DefaultValue = false;
                this.columnprive_S2.AllowDBNull = false;
                this.columnprive_S2.DefaultValue = false;
                this.columnprive_ref.AllowDBNull = false;
                this.columnprive_ref.DefaultValue = false;
                this.columnical_S1.AllowDBNull = false;
                this.columnical_S1.DefaultValue = "";
                this.columnical_S2.AllowDBNull = false;
                this.columnical_S2.DefaultValue = "";
                this.columnical_ref.AllowDBNull = false;
                this.columnical_ref.DefaultValue = "";
                this.columnlieu_S1.AllowDBNull = false;
                this.columnlieu_S1.DefaultValue = "";
                this.columnlieu_S2.AllowDBNull = false;
                this.columnlieu_S2.DefaultValue = "";
                this.columnlieu_ref.AllowDBNull = false;
                this.columnlieu_ref.DefaultValue = "";
                this.columntoute_la_journee_S1.AllowDBNull = false;
                this.columntoute_la_journee_S1.DefaultValue = false;
                this.columntoute_la_journee_S2.AllowDBNull = false;
                this.columntoute_la_journee_S2.DefaultValue = false;
                this.columntoute_la_journee_ref.AllowDBNull = false;
                this.columntoute_la_journee_ref.DefaultValue = false;
                this.columntype_excep_S1.AllowDBNull = false;
                this.columntype_excep_S1.DefaultValue = ((sbyte)(0));
                this.columntype_excep_S2.AllowDBNull = false;
                this.columntype_excep_S2.DefaultValue = ((sbyte)(0));
                this.columntype_excep_ref.AllowDBNull = false;
                this.columntype_excep_ref.DefaultValue = ((sbyte)(0));
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class dt_REFERENTIEL_SYNCHRONISATION_AGENDARow : global::System.Data.DataRow {

            private dt_REFERENTIEL_SYNCHRONISATION_AGENDADataTable tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA;

            internal dt_REFERENTIEL_SYNCHRONISATION_AGENDARow(global::System.Data.DataRowBuilder rb) :
                    base(rb) {
                this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA = ((dt_REFERENTIEL_SYNCHRONISATION_AGENDADataTable)(this.Table));
            }

            public int id_agenda_sync {
                get { return ((int)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columnid_agenda_sync])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columnid_agenda_sync] = value; }
            }

            public int id_regle_sync {
                get { return ((int)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columnid_regle_sync])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columnid_regle_sync] = value; }
            }

            public string id_evenement_source1 {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columnid_evenement_source1])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columnid_evenement_source1] = value; }
            }

            public string id_evenement_source2 {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columnid_evenement_source2])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columnid_evenement_source2] = value; }
            }

            public string id_origine_source1 {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columnid_origine_source1])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columnid_origine_source1] = value; }
            }

            public string id_origine_source2 {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columnid_origine_source2])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columnid_origine_source2] = value; }
            }

            public bool supprime_source1 {
                get { return ((bool)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columnsupprime_source1])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columnsupprime_source1] = value; }
            }

            public bool supprime_source2 {
                get { return ((bool)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columnsupprime_source2])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columnsupprime_source2] = value; }
            }

            public string sujet_S1 {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columnsujet_S1])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columnsujet_S1] = value; }
            }

            public string sujet_S2 {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columnsujet_S2])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columnsujet_S2] = value; }
            }

            public string sujet_ref {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columnsujet_ref])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columnsujet_ref] = value; }
            }

            public string body_S1 {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columnbody_S1])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columnbody_S1] = value; }
            }

            public string body_S2 {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columnbody_S2])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columnbody_S2] = value; }
            }

            public string body_ref {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columnbody_ref])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columnbody_ref] = value; }
            }

            public global::System.DateTime date_debut_S1 {
                get { return ((global::System.DateTime)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columndate_debut_S1])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columndate_debut_S1] = value; }
            }

            public global::System.DateTime date_debut_S2 {
                get { return ((global::System.DateTime)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columndate_debut_S2])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columndate_debut_S2] = value; }
            }

            public global::System.DateTime date_debut_ref {
                get { return ((global::System.DateTime)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columndate_debut_ref])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columndate_debut_ref] = value; }
            }

            public global::System.DateTime date_fin_S1 {
                get { return ((global::System.DateTime)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columndate_fin_S1])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columndate_fin_S1] = value; }
            }

            public global::System.DateTime date_fin_S2 {
                get { return ((global::System.DateTime)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columndate_fin_S2])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columndate_fin_S2] = value; }
            }

            public global::System.DateTime date_fin_ref {
                get { return ((global::System.DateTime)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columndate_fin_ref])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columndate_fin_ref] = value; }
            }

            public int disponibilite_S1 {
                get { return ((int)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columndisponibilite_S1])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columndisponibilite_S1] = value; }
            }

            public int disponibilite_S2 {
                get { return ((int)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columndisponibilite_S2])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columndisponibilite_S2] = value; }
            }

            public int disponibilite_ref {
                get { return ((int)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columndisponibilite_ref])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columndisponibilite_ref] = value; }
            }

            public bool prive_S1 {
                get { return ((bool)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columnprive_S1])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columnprive_S1] = value; }
            }

            public bool prive_S2 {
                get { return ((bool)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columnprive_S2])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columnprive_S2] = value; }
            }

            public bool prive_ref {
                get { return ((bool)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columnprive_ref])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columnprive_ref] = value; }
            }

            public string ical_S1 {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columnical_S1])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columnical_S1] = value; }
            }

            public string ical_S2 {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columnical_S2])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columnical_S2] = value; }
            }

            public string ical_ref {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columnical_ref])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columnical_ref] = value; }
            }

            public string lieu_S1 {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columnlieu_S1])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columnlieu_S1] = value; }
            }

            public string lieu_S2 {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columnlieu_S2])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columnlieu_S2] = value; }
            }

            public string lieu_ref {
                get { return ((string)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columnlieu_ref])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columnlieu_ref] = value; }
            }

            public bool toute_la_journee_S1 {
                get { return ((bool)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columntoute_la_journee_S1])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columntoute_la_journee_S1] = value; }
            }

            public bool toute_la_journee_S2 {
                get { return ((bool)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columntoute_la_journee_S2])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columntoute_la_journee_S2] = value; }
            }

            public bool toute_la_journee_ref {
                get { return ((bool)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columntoute_la_journee_ref])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columntoute_la_journee_ref] = value; }
            }

            public sbyte type_excep_S1 {
                get { return ((sbyte)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columntype_excep_S1])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columntype_excep_S1] = value; }
            }

            public sbyte type_excep_S2 {
                get { return ((sbyte)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columntype_excep_S2])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columntype_excep_S2] = value; }
            }

            public sbyte type_excep_ref {
                get { return ((sbyte)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columntype_excep_ref])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columntype_excep_ref] = value; }
            }

            public global::System.DateTime date_origine_S1 {
                get { return ((global::System.DateTime)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columndate_origine_S1])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columndate_origine_S1] = value; }
            }

            public global::System.DateTime date_origine_S2 {
                get { return ((global::System.DateTime)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columndate_origine_S2])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columndate_origine_S2] = value; }
            }

            public global::System.DateTime date_origine_ref {
                get { return ((global::System.DateTime)(this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columndate_origine_ref])); }
                set { this[this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columndate_origine_ref] = value; }
            }

            public bool Isid_regle_syncNull() {
                return this.IsNull(this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columnid_regle_sync);
            }

            public bool Isid_evenement_source1Null() {
                return this.IsNull(this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columnid_evenement_source1);
            }

            public bool Isid_evenement_source2Null() {
                return this.IsNull(this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columnid_evenement_source2);
            }

            public bool Isid_origine_source1Null() {
                return this.IsNull(this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columnid_origine_source1);
            }

            public bool Isid_origine_source2Null() {
                return this.IsNull(this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columnid_origine_source2);
            }

            public bool Issupprime_source1Null() {
                return this.IsNull(this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columnsupprime_source1);
            }

            public bool Issupprime_source2Null() {
                return this.IsNull(this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columnsupprime_source2);
            }

            public bool Isdate_debut_S1Null() {
                return this.IsNull(this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columndate_debut_S1);
            }

            public bool Isdate_debut_S2Null() {
                return this.IsNull(this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columndate_debut_S2);
            }

            public bool Isdate_debut_refNull() {
                return this.IsNull(this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columndate_debut_ref);
            }

            public bool Isdate_fin_S1Null() {
                return this.IsNull(this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columndate_fin_S1);
            }

            public bool Isdate_fin_S2Null() {
                return this.IsNull(this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columndate_fin_S2);
            }

            public bool Isdate_fin_refNull() {
                return this.IsNull(this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columndate_fin_ref);
            }

            public bool Isdate_origine_S1Null() {
                return this.IsNull(this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columndate_origine_S1);
            }

            public bool Isdate_origine_S2Null() {
                return this.IsNull(this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columndate_origine_S2);
            }

            public bool Isdate_origine_refNull() {
                return this.IsNull(this.tabledt_REFERENTIEL_SYNCHRONISATION_AGENDA.columndate_origine_ref);
            }
        }
    }
}

#pragma warning restore 1591
