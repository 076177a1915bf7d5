using System.Windows.Forms;

namespace ElriTor
{
    /// <summary>
    /// Panneau de configuration d'une source, affiché par l'assistant de règle : Load reçoit la
    /// configuration, Validate contrôle la saisie, Save rend la configuration complétée.
    /// </summary>
    public class VDS_UserControl : UserControl
    {
        #region Attributs
        protected bool _blnNew;
        protected bool _blnValidate;
        protected bool _blnResetReference;
        #endregion

        #region Propriétés
        /// <summary>
        /// Vrai quand un changement de la saisie rend le fichier de référence caduc.
        /// </summary>
        public bool ShouldResetReference
        {
            get { return _blnResetReference; }
        }
        #endregion

        #region Méthodes
        public new virtual bool Validate()
        {
            return _blnValidate;
        }

        public new virtual bool Load(claConfig p_Config)
        {
            return true;
        }

        public virtual claConfig Save()
        {
            return null;
        }
        #endregion
    }
}
