/*
 * Builds an in-memory, strongly typed table for agenda events. The nested table class creates its
 * 29 columns from a list of name/type pairs and keys them on id_agenda_evt. The nested row class
 * wraps each column in a property that casts the stored value. AddNewRow gives rows with no DBNull
 * values, which those properties need, and IdentifyColumns tags each column with the number used
 * for change tracking. The DataSet only creates the single table and hands it out through a
 * read-only property.
 */
using System;
using System.Data;

namespace TelroRel.Datasets
{
    /// <summary>
    /// DataSet typé de la table crmd_agenda_evt (événements d'agenda).
    /// </summary>
    public class dsAgendaEvt0 : DataSet
    {
        private crmd_agenda_evtDataTable _crmd_agenda_evt;

        public dsAgendaEvt0()
        {
            DataSetName = "dsAgendaEvt0";
            // Created once per DataSet and added to Tables, so the crmd_agenda_evt property and
            // Tables["crmd_agenda_evt"] give the same instance.
            _crmd_agenda_evt = new crmd_agenda_evtDataTable();
            Tables.Add(_crmd_agenda_evt);
        }

        public crmd_agenda_evtDataTable crmd_agenda_evt
        {
            get { return _crmd_agenda_evt; }
        }

        public class crmd_agenda_evtDataTable : DataTable
        {
            // Colonnes dans l'ordre du schéma, avec leur type.
            private static readonly object[] _tColonnes =
            {
                "id_agenda_evt", typeof(int), "id_env", typeof(byte), "id_type_agenda", typeof(byte), "id_user_agenda", typeof(int),
                "id_societe", typeof(int), "id_contact", typeof(int), "objet", typeof(string), "lieu", typeof(string),
                "memo_evt", typeof(string), "date_debut", typeof(DateTime), "date_fin", typeof(DateTime), "journee_entiere", typeof(bool),
                "id_disponibilite", typeof(byte), "prive", typeof(byte), "code_couleur", typeof(int), "id_type_recurr", typeof(byte),
                "nb_intervalles", typeof(short), "flags_jours_sem", typeof(byte), "nb_occurrences", typeof(int), "date_fin_recurr", typeof(DateTime),
                "instance", typeof(byte), "id_exception_evt", typeof(byte), "id_evt_origine", typeof(int), "date_origine", typeof(DateTime),
                "annule", typeof(bool), "id_source_creation", typeof(byte), "date_creation", typeof(DateTime), "id_source_modif", typeof(byte),
                "date_modif", typeof(DateTime)
            };

            public crmd_agenda_evtDataTable() : base("crmd_agenda_evt")
            {
                // The list alternates names and types, so i steps by two: i = 0 reads
                // "id_agenda_evt" and typeof(int), and i = 2 reads "id_env" and typeof(byte).
                // Columns get ordinals in list order, from id_agenda_evt at 0 to date_modif at 28,
                // and IdentifyColumns relies on that order.
                for (int i = 0; i < _tColonnes.Length; i += 2)
                {
                    Columns.Add((string)_tColonnes[i], (Type)_tColonnes[i + 1]);
                }
                // Setting the key makes id_agenda_evt unique and non-null, so adding a second row
                // with an id already in the table throws ConstraintException; Rows.Find also works
                // on this column.
                PrimaryKey = new DataColumn[] { Columns["id_agenda_evt"] };
            }

            /// <summary>
            /// Numéro de traçabilité (id_column) de chaque colonne : sa position dans la table (1, 2...),
            /// 0 pour la clé, l'environnement, l'état annulé et les colonnes de création / modification,
            /// qui ne sont pas tracées.
            /// </summary>
            public void IdentifyColumns()
            {
                foreach (DataColumn col in Columns)
                {
                    // The prefix id_source_ covers both id_source_creation and id_source_modif.
                    // The other exclusions are exact names, so date_fin_recurr and date_origine
                    // stay tracked.
                    bool bNonTracee = col.ColumnName == "id_agenda_evt" || col.ColumnName == "id_env" || col.ColumnName == "annule"
                        || col.ColumnName.StartsWith("id_source_") || col.ColumnName == "date_creation" || col.ColumnName == "date_modif";
                    // Tracked columns get their ordinal plus one, which keeps 0 free to mean not
                    // tracked: objet, at ordinal 6, gets 7, while id_env, at ordinal 1, gets 0.
                    // The value is stored as a boxed int under the key claBase.ctIdColumn, and
                    // calling this again just overwrites it.
                    col.ExtendedProperties[TelroRel.Classe_ReflexClient.claBase.ctIdColumn] = bNonTracee ? 0 : col.Ordinal + 1;
                }
            }

            /// <summary>
            /// Ajoute une ligne dont toutes les colonnes sont initialisées (textes vides, zéros, dates minimales de la base).
            /// </summary>
            public crmd_agenda_evtRow AddNewRow(int p_id_agenda_evt, byte p_id_env)
            {
                // NewRow goes through NewRowFromBuilder below, which is why the cast to
                // crmd_agenda_evtRow holds.
                crmd_agenda_evtRow row = (crmd_agenda_evtRow)NewRow();
                // 1 January 1753 is the earliest value of the SQL Server datetime type;
                // DateTime.MinValue, in year 1, lies outside that range.
                DateTime dteMin = new DateTime(1753, 1, 1);
                foreach (DataColumn col in Columns)
                {
                    // Every column gets a value of its own type, so the typed getters never meet
                    // DBNull on a new row. Convert.ChangeType turns the int 0 into a byte or short
                    // zero for the narrower columns.
                    if (col.DataType == typeof(string)) row[col] = string.Empty;
                    else if (col.DataType == typeof(DateTime)) row[col] = dteMin;
                    else if (col.DataType == typeof(bool)) row[col] = false;
                    else row[col] = Convert.ChangeType(0, col.DataType);
                }
                // Set after the defaults loop, which would otherwise overwrite them with zero.
                row.id_agenda_evt = p_id_agenda_evt;
                row.id_env = p_id_env;
                // The row joins the table already filled; a duplicate id_agenda_evt makes this
                // call throw, and the row is then not added.
                Rows.Add(row);
                return row;
            }

            protected override Type GetRowType()
            {
                return typeof(crmd_agenda_evtRow);
            }

            /// <summary>
            /// Called by NewRow, so every row this table creates is a crmd_agenda_evtRow.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new crmd_agenda_evtRow(builder);
            }
        }

        public class crmd_agenda_evtRow : DataRow
        {
            internal crmd_agenda_evtRow(DataRowBuilder rb) : base(rb)
            {
            }

            /// <summary>
            /// Each property casts the stored object straight to its type, so reading a column that
            /// holds DBNull (for instance a null loaded from the database) throws
            /// InvalidCastException.
            /// </summary>
            public int id_agenda_evt { get { return (int)this["id_agenda_evt"]; } set { this["id_agenda_evt"] = value; } }
            public byte id_env { get { return (byte)this["id_env"]; } set { this["id_env"] = value; } }
            public byte id_type_agenda { get { return (byte)this["id_type_agenda"]; } set { this["id_type_agenda"] = value; } }
            public int id_user_agenda { get { return (int)this["id_user_agenda"]; } set { this["id_user_agenda"] = value; } }
            public int id_societe { get { return (int)this["id_societe"]; } set { this["id_societe"] = value; } }
            public int id_contact { get { return (int)this["id_contact"]; } set { this["id_contact"] = value; } }
            public string objet { get { return (string)this["objet"]; } set { this["objet"] = value; } }
            public string lieu { get { return (string)this["lieu"]; } set { this["lieu"] = value; } }
            public string memo_evt { get { return (string)this["memo_evt"]; } set { this["memo_evt"] = value; } }
            public DateTime date_debut { get { return (DateTime)this["date_debut"]; } set { this["date_debut"] = value; } }
            public DateTime date_fin { get { return (DateTime)this["date_fin"]; } set { this["date_fin"] = value; } }
            public bool journee_entiere { get { return (bool)this["journee_entiere"]; } set { this["journee_entiere"] = value; } }
            public byte id_disponibilite { get { return (byte)this["id_disponibilite"]; } set { this["id_disponibilite"] = value; } }
            public byte prive { get { return (byte)this["prive"]; } set { this["prive"] = value; } }
            public int code_couleur { get { return (int)this["code_couleur"]; } set { this["code_couleur"] = value; } }
            public byte id_type_recurr { get { return (byte)this["id_type_recurr"]; } set { this["id_type_recurr"] = value; } }
            public short nb_intervalles { get { return (short)this["nb_intervalles"]; } set { this["nb_intervalles"] = value; } }
            public byte flags_jours_sem { get { return (byte)this["flags_jours_sem"]; } set { this["flags_jours_sem"] = value; } }
            public int nb_occurrences { get { return (int)this["nb_occurrences"]; } set { this["nb_occurrences"] = value; } }
            public DateTime date_fin_recurr { get { return (DateTime)this["date_fin_recurr"]; } set { this["date_fin_recurr"] = value; } }
            public byte instance { get { return (byte)this["instance"]; } set { this["instance"] = value; } }
            public byte id_exception_evt { get { return (byte)this["id_exception_evt"]; } set { this["id_exception_evt"] = value; } }
            public int id_evt_origine { get { return (int)this["id_evt_origine"]; } set { this["id_evt_origine"] = value; } }
            public DateTime date_origine { get { return (DateTime)this["date_origine"]; } set { this["date_origine"] = value; } }
            public bool annule { get { return (bool)this["annule"]; } set { this["annule"] = value; } }
            public byte id_source_creation { get { return (byte)this["id_source_creation"]; } set { this["id_source_creation"] = value; } }
            public DateTime date_creation { get { return (DateTime)this["date_creation"]; } set { this["date_creation"] = value; } }
            public byte id_source_modif { get { return (byte)this["id_source_modif"]; } set { this["id_source_modif"] = value; } }
            public DateTime date_modif { get { return (DateTime)this["date_modif"]; } set { this["date_modif"] = value; } }
        }
    }
}
