namespace ElriTor.Datasets {
    /// <summary>
    /// Forme du référentiel des agendas sur disque : la même table que ds_DataSetDataEvenements,
    /// pour ReadXml, Clear et Merge avec le référentiel dans les deux sens.
    /// </summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ds_Fichier_Evenement : global::System.Data.DataSet {
        public ds_Fichier_Evenement() {
            this.DataSetName = "ds_Fichier_Evenement";
            base.Tables.Add(new ds_DataSetDataEvenements.dt_REFERENTIEL_SYNCHRONISATION_AGENDADataTable());
        }
    }
}
