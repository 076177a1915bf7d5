/*
 * Provides in-memory sources for synchronisation tests. claBoiteMemoire holds the contacts, events
 * and write log of one named source. Two connector classes differ only by their GUID. Configure
 * looks up the box by the configuration string, so connectors given the same name share one box.
 * Reads return copies and writes store copies, so neither the caller nor the synchroniser shares
 * objects with a box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ElriTor;

namespace ElriTor.Tests.Main
{
    /// <summary>
    /// Contenu d'une source en mémoire, retrouvé par le nom donné en configuration au connecteur.
    /// </summary>
    public class claBoiteMemoire
    {
        /// <summary>
        /// This is static and lives for the whole test run; a name keeps its box and contents
        /// unless a test clears the dictionary.
        /// </summary>
        public static Dictionary<string, claBoiteMemoire> Boites = new Dictionary<string, claBoiteMemoire>();
        public List<claContact> Contacts = new List<claContact>();
        public List<claEvenement> Evenements = new List<claEvenement>();
        /// <summary>Ecritures reçues, dans l'ordre ("Ajout:...", "Modification:...", "Suppression:...").</summary>
        public List<string> Ecritures = new List<string>();
        /// <summary>
        /// When set, reads log an error and return null.
        /// </summary>
        public bool EnPanne;
        /// <summary>
        /// When set, writes log an error and return false without changing anything.
        /// </summary>
        public bool Refus;
        /// <summary>
        /// One counter serves both contacts and events: adding one contact and then one event gives
        /// ids "c1" and "e2".
        /// </summary>
        public int Compteur;

        public static claBoiteMemoire Boite(string p_strNom)
        {
            // An unknown name creates an empty box, so the first lookup of a name never fails.
            if (!Boites.ContainsKey(p_strNom)) Boites[p_strNom] = new claBoiteMemoire();
            return Boites[p_strNom];
        }

        public static T Copie<T>(T p_o)
        {
            // MemberwiseClone gives a shallow copy, so reference members stay shared with the
            // original.
            T oCopie = (T)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(p_o, null);
            claEvenement oEvenement = oCopie as claEvenement;
            if (oEvenement != null)
            {
                SortedSet<claEvenement> ssExceptions = new SortedSet<claEvenement>(new claEvenementExceptionSorter());
                foreach (claEvenement oOccurrence in oEvenement.Exceptions) ssExceptions.Add(Copie(oOccurrence));
                // The copied event would otherwise share its exception set with the original; a
                // new set with copied occurrences is written into the private field.
                typeof(claEvenement).GetField("_Exceptions", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(oEvenement, ssExceptions);
            }
            return oCopie;
        }
    }

    /// <summary>
    /// Connecteur en mémoire pour les tests de synchronisation.
    /// </summary>
    public abstract class claFauxConnecteur : ISource
    {
        /// <summary>
        /// This stays null until Configure runs, so Configure must be called before any read or
        /// write.
        /// </summary>
        protected claBoiteMemoire _Boite;
        public abstract Guid GUID { get; }
        public int Order { get { return 100; } }
        public string Name { get { return GetType().Name; } }
        public string Description { get { return GetType().Name; } }
        public event ErrorEventHandler LogError;

        /// <summary>
        /// The Config string is used only as the box name.
        /// </summary>
        public bool Configure(claConfig p_Configuration) { _Boite = claBoiteMemoire.Boite(p_Configuration.Config); return true; }
        public void Dispose() { }
        public bool ContinuerSynchronisation() { return true; }
        public bool Poser_Lock_Synchronisation() { return true; }
        public bool Supprimer_Lock_Synchronisation() { return true; }
        public bool ImplementInterface(eTypeInterface p_eTypeInterface) { return true; }
        public eWaysInterface InterfaceWays(eTypeInterface p_eTypeInterface) { return eWaysInterface.TwoWays; }
        public VDS_UserControl getUSerControlContact() { return null; }
        public VDS_UserControl getUSerControlEvent() { return null; }
        public bool Backup() { return true; }
        /// <summary>
        /// Object Equals compares boxed values by value, so equal dates or numbers returned by
        /// getValue do not count as a change.
        /// </summary>
        public bool ValuesHasChange(eValueEvent p_Value, claEvenement p_Ref, claEvenement p_Src) { return !Equals(p_Ref.getValue(p_Value), p_Src.getValue(p_Value)); }
        public bool ValuesHasChange(eValueContact p_Value, claContact p_Ref, claContact p_Src) { return !Equals(p_Ref.getValue(p_Value), p_Src.getValue(p_Value)); }

        private bool f_Ecrire(string p_strAction)
        {
            if (_Boite.Refus)
            {
                // The error is raised with false as its last argument, and the refused write is
                // not recorded in Ecritures.
                if (LogError != null) LogError(this, new ErrorEvenArgs(Name, "REFUS", eTypeAction.Error, "Ecriture refusée", false));
                return false;
            }
            _Boite.Ecritures.Add(p_strAction);
            return true;
        }

        /// <summary>
        /// The type parameter only lets one helper return a null list of either contacts or events.
        /// </summary>
        private List<T> f_Panne<T>()
        {
            if (LogError != null) LogError(this, new ErrorEvenArgs(Name, "PANNE", eTypeAction.Error, "Source indisponible", false));
            return null;
        }

        #region Contacts
        public void Creer_Dossier_Contact() { }
        public List<claContact> Recuperer_Contacts()
        {
            // Comme les connecteurs : l'erreur est signalée et la lecture rend null
            if (_Boite.EnPanne) return f_Panne<claContact>();
            return _Boite.Contacts.Select(claBoiteMemoire.Copie).ToList();
        }
        public bool Ajouter_Contact(claContact p_Contact)
        {
            if (!f_Ecrire("Ajout:" + p_Contact.Nom)) return false;
            // The id is set on the caller's object before it is copied, so the synchroniser sees
            // the new id.
            p_Contact.ID = "c" + (++_Boite.Compteur);
            _Boite.Contacts.Add(claBoiteMemoire.Copie(p_Contact));
            return true;
        }
        public bool Modifier_Contact(claContact p_Contact)
        {
            int intIndex = _Boite.Contacts.FindIndex(c => c.ID == p_Contact.ID);
            // An unknown id returns false without logging or recording a write; the write is
            // recorded only once the contact is found.
            if (intIndex < 0 || !f_Ecrire("Modification:" + p_Contact.Nom)) return false;
            _Boite.Contacts[intIndex] = claBoiteMemoire.Copie(p_Contact);
            return true;
        }
        public bool Supprimer_Contact(claContact p_Contact)
        {
            // The write is recorded before the removal, so deleting an id the box does not hold
            // still logs "Suppression" and then returns false.
            return f_Ecrire("Suppression:" + p_Contact.Nom) && _Boite.Contacts.RemoveAll(c => c.ID == p_Contact.ID) > 0;
        }
        #endregion

        #region Evénements
        public void Creer_Dossier_Evenement() { }
        public List<claEvenement> Recuperer_Evenement()
        {
            if (_Boite.EnPanne) return f_Panne<claEvenement>();
            return _Boite.Evenements.Select(claBoiteMemoire.Copie).ToList();
        }
        /// <summary>
        /// Sans id_Original : nouvel événement ; sinon occurrence modifiée ou supprimée de l'événement id_Original.
        /// </summary>
        public bool Ajouter_Evenement(claEvenement p_Evenement)
        {
            // An event without id_Original is a new series; otherwise it is an occurrence of the
            // event with that id.
            if (string.IsNullOrEmpty(p_Evenement.id_Original))
            {
                if (!f_Ecrire("Ajout:" + p_Evenement.Sujet)) return false;
                p_Evenement.Id_Evenement = "e" + (++_Boite.Compteur);
                _Boite.Evenements.Add(claBoiteMemoire.Copie(p_Evenement));
                return true;
            }
            claEvenement oEvenement = _Boite.Evenements.FirstOrDefault(e => e.Id_Evenement == p_Evenement.id_Original);
            // A master event that is not found returns false without recording anything.
            if (oEvenement == null || !f_Ecrire((p_Evenement.Deleted ? "Occurrence supprimée:" : "Occurrence:") + p_Evenement.Original_Date.ToString("s"))) return false;
            // The occurrence id is the master id, a dash and the original date in the sortable "s"
            // format, so the same occurrence always gets the same id.
            p_Evenement.Id_Evenement = oEvenement.Id_Evenement + "-" + p_Evenement.Original_Date.ToString("s");
            // claEvenementExceptionSorter ne rend jamais 0 pour une occurrence déplacée : l'ensemble est reconstruit
            List<claEvenement> lstGardees = oEvenement.Exceptions.Where(o => o.Original_Date != p_Evenement.Original_Date).ToList();
            oEvenement.Exceptions.Clear();
            foreach (claEvenement oOccurrence in lstGardees) oEvenement.Exceptions.Add(oOccurrence);
            oEvenement.Exceptions.Add(claBoiteMemoire.Copie(p_Evenement));
            return true;
        }
        public bool Modifier_Evenement(claEvenement p_Evenement)
        {
            // An occurrence is handled like an addition, which replaces any stored occurrence with
            // the same original date.
            if (!string.IsNullOrEmpty(p_Evenement.id_Original)) return Ajouter_Evenement(p_Evenement);
            int intIndex = _Boite.Evenements.FindIndex(e => e.Id_Evenement == p_Evenement.Id_Evenement);
            if (intIndex < 0 || !f_Ecrire("Modification:" + p_Evenement.Sujet)) return false;
            claEvenement oNouveau = claBoiteMemoire.Copie(p_Evenement);
            // The copy keeps the exceptions the caller sent and gains the stored ones; the set's
            // comparer decides which of them count as the same.
            foreach (claEvenement oOccurrence in _Boite.Evenements[intIndex].Exceptions) oNouveau.Exceptions.Add(oOccurrence);
            _Boite.Evenements[intIndex] = oNouveau;
            return true;
        }
        public bool Supprimer_Evenement(claEvenement p_Evenement)
        {
            // As with contacts, the write is recorded even when no event with this id exists.
            return f_Ecrire("Suppression:" + p_Evenement.Sujet) && _Boite.Evenements.RemoveAll(e => e.Id_Evenement == p_Evenement.Id_Evenement) > 0;
        }
        #endregion
    }

    public class claFauxConnecteurA : claFauxConnecteur
    {
        /// <summary>
        /// Connectors are told apart by GUID, so the two fake sources get distinct fixed values.
        /// </summary>
        public static readonly Guid ID = new Guid("5a1c0e55-0000-4000-8000-0000000000a1");
        public override Guid GUID { get { return ID; } }
    }

    public class claFauxConnecteurB : claFauxConnecteur
    {
        public static readonly Guid ID = new Guid("5a1c0e55-0000-4000-8000-0000000000b2");
        public override Guid GUID { get { return ID; } }
    }
}
