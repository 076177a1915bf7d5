namespace ElriTor.Datasets {
    /// <summary>
    /// Forme du référentiel des contacts sur disque : la même table que ds_DataSetDataContact,
    /// pour ReadXml, Clear et Merge avec le référentiel dans les deux sens.
    /// </summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ds_Fichier_Contact : global::System.Data.DataSet {
        public ds_Fichier_Contact() {
            this.DataSetName = "ds_Fichier_Contact";
            base.Tables.Add(new ds_DataSetDataContact.dt_REFERENTIEL_SYNCHRONISATION_CONTACTDataTable());
        }
    }
}
