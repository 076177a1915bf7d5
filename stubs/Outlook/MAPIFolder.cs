// Remplaçant de l'assembly Microsoft.Office.Interop.Outlook : dossiers et collections (voir Application.cs).
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Outlook
{
    public class MAPIFolder
    {
        internal readonly Magasin _oMagasin;
        internal readonly MAPIFolder _oParent;
        internal readonly OlDefaultFolders _eType;
        internal readonly List<MAPIFolder> _lstDossiers = new List<MAPIFolder>();
        internal readonly List<object> _lstElements = new List<object>();

        internal MAPIFolder(Magasin p_Magasin, MAPIFolder p_Parent, string p_Nom, OlDefaultFolders p_Type, string p_EntryID)
        {
            _oMagasin = p_Magasin;
            _oParent = p_Parent;
            Name = p_Nom;
            _eType = p_Type;
            EntryID = p_EntryID;
        }

        public string EntryID { get; private set; }

        public string StoreID
        {
            get { return _oMagasin.StoreID; }
        }

        public string Name { get; private set; }

        public string FolderPath
        {
            // The root of every path here is the fixed name "Dossiers personnels", unlike Outlook,
            // where the path starts with the display name of the folder's store.
            get { return (_oParent == null ? "\\\\Dossiers personnels" : _oParent.FolderPath) + "\\" + Name; }
        }

        public Folders Folders
        {
            get { return new Folders(this); }
        }

        public Items Items
        {
            get { return new Items(this); }
        }

        public void Delete()
        {
            if (_oParent == null)
            {
                throw new System.Exception("Un dossier par défaut ne peut pas être supprimé.");
            }
            _oParent._lstDossiers.Remove(this);
            _oMagasin.Enregistrer();
        }
    }

    /// <summary>
    /// Sous-dossiers d'un dossier ; l'énumération porte sur une copie de la liste.
    /// </summary>
    public class Folders : IEnumerable
    {
        private readonly MAPIFolder _oDossier;

        internal Folders(MAPIFolder p_Dossier)
        {
            _oDossier = p_Dossier;
        }

        public MAPIFolder Add(string p_Nom, object p_Type)
        {
            if (string.IsNullOrWhiteSpace(p_Nom) || _oDossier._lstDossiers.Exists(d => d.Name == p_Nom))
            {
                throw new System.Exception("Impossible de créer le dossier « " + p_Nom + " ».");
            }
            OlDefaultFolders eType = p_Type is OlDefaultFolders ? (OlDefaultFolders)p_Type : _oDossier._eType;
            MAPIFolder oNouveau = new MAPIFolder(_oDossier._oMagasin, _oDossier, p_Nom, eType, Magasin.NouvelID());
            _oDossier._lstDossiers.Add(oNouveau);
            _oDossier._oMagasin.Enregistrer();
            return oNouveau;
        }

        public IEnumerator GetEnumerator()
        {
            return _oDossier._lstDossiers.ToArray().GetEnumerator();
        }
    }

    /// <summary>
    /// Eléments d'un dossier ; l'énumération porte sur une copie de la liste, les éléments peuvent donc
    /// être copiés, déplacés ou supprimés pendant le parcours.
    /// </summary>
    public class Items : IEnumerable
    {
        private readonly MAPIFolder _oDossier;

        internal Items(MAPIFolder p_Dossier)
        {
            _oDossier = p_Dossier;
        }

        /// <summary>
        /// Un élément neuf du type du dossier, pas encore enregistré (sans EntryID avant Save).
        /// </summary>
        public object Add(object p_Type)
        {
            ElementOutlook oElement;
            // The p_Type argument is ignored, so the folder's type alone picks a ContactItem or an
            // AppointmentItem, unlike Outlook, where Items.Add creates an item of the type it is
            // given.
            if (_oDossier._eType == OlDefaultFolders.olFolderContacts)
            {
                oElement = new ContactItem();
            }
            else
            {
                oElement = new AppointmentItem();
            }
            oElement._oDossier = _oDossier;
            return oElement;
        }

        public IEnumerator GetEnumerator()
        {
            return _oDossier._lstElements.ToArray().GetEnumerator();
        }
    }
}
