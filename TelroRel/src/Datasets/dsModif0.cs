/*
 * Strongly typed, in-memory form of one modification table. The nested table class declares eight
 * columns keyed on id_modif, and the nested row class exposes each one as a cast property, plus
 * setters that put DBNull into the three val_ columns. A caller makes a row with Newcrms_modifRow,
 * fills it, then adds it with Addcrms_modifRow.
 */
using System;
using System.Data;

namespace TelroRel.Datasets
{
    /// <summary>
    /// DataSet typé de la table crms_modif (traçabilité des modifications).
    /// </summary>
    public class dsModif0 : DataSet
    {
        private crms_modifDataTable _crms_modif;

        public dsModif0()
        {
            DataSetName = "dsModif0";
            _crms_modif = new crms_modifDataTable();
            Tables.Add(_crms_modif);
        }

        public crms_modifDataTable crms_modif
        {
            get { return _crms_modif; }
        }

        public class crms_modifDataTable : DataTable
        {
            public crms_modifDataTable() : base("crms_modif")
            {
                Columns.Add("id_modif", typeof(long));
                Columns.Add("id_table", typeof(byte));
                Columns.Add("id_cle_table", typeof(int));
                Columns.Add("id_colonne", typeof(byte));
                Columns.Add("val_entiere", typeof(int));
                Columns.Add("val_text", typeof(string));
                Columns.Add("val_datetime", typeof(DateTime));
                Columns.Add("date_modif", typeof(DateTime));
                // As the key, id_modif must be set and unique in the table before
                // Addcrms_modifRow, or adding the row throws.
                PrimaryKey = new DataColumn[] { Columns["id_modif"] };
            }

            public crms_modifRow Newcrms_modifRow()
            {
                // The new row is detached: it stays out of Rows until Addcrms_modifRow is called,
                // and its columns hold DBNull until they are set.
                return (crms_modifRow)NewRow();
            }

            public void Addcrms_modifRow(crms_modifRow row)
            {
                Rows.Add(row);
            }

            protected override Type GetRowType()
            {
                return typeof(crms_modifRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new crms_modifRow(builder);
            }
        }

        public class crms_modifRow : DataRow
        {
            internal crms_modifRow(DataRowBuilder rb) : base(rb)
            {
            }

            /// <summary>
            /// Getters cast directly, so reading any column still at DBNull throws
            /// InvalidCastException; check DataRow.IsNull with the column name first.
            /// </summary>
            public long id_modif { get { return (long)this["id_modif"]; } set { this["id_modif"] = value; } }
            public byte id_table { get { return (byte)this["id_table"]; } set { this["id_table"] = value; } }
            public int id_cle_table { get { return (int)this["id_cle_table"]; } set { this["id_cle_table"] = value; } }
            public byte id_colonne { get { return (byte)this["id_colonne"]; } set { this["id_colonne"] = value; } }
            public int val_entiere { get { return (int)this["val_entiere"]; } set { this["val_entiere"] = value; } }
            public string val_text { get { return (string)this["val_text"]; } set { this["val_text"] = value; } }
            public DateTime val_datetime { get { return (DateTime)this["val_datetime"]; } set { this["val_datetime"] = value; } }
            public DateTime date_modif { get { return (DateTime)this["date_modif"]; } set { this["date_modif"] = value; } }

            /// <summary>
            /// These setters are the only members of this class that clear a value column; the
            /// row's other columns have no such setter.
            /// </summary>
            public void Setval_entiereNull() { this["val_entiere"] = DBNull.Value; }
            public void Setval_textNull() { this["val_text"] = DBNull.Value; }
            public void Setval_datetimeNull() { this["val_datetime"] = DBNull.Value; }
        }
    }
}
