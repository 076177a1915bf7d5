/*
 * Defines what each data source supplies to synchronisation: identity and configuration, a lock,
 * create, read, update and delete for contacts and events, capability queries per data type, field
 * change checks, user controls per data type, backup and error reporting through LogError.
 */
using System;
using System.Collections.Generic;

namespace ElriTor
{
    public enum eWaysInterface
    {
        /// <summary>
        /// Numbered from 1, so a default eWaysInterface value, 0, matches neither member.
        /// </summary>
        OneWay = 1,
        TwoWays = 2
    }

    public enum eTypeInterface
    {
        /// <summary>
        /// Numbered like eTypeDonnee, where Agenda is 0 and Contact is 1.
        /// </summary>
        Events=0,
        Contacts=1
    }

    public interface ISource
    {

        //Implémentation Source
        #region Implementation Source

        int Order { get; }
        Guid GUID { get; }
        string Name { get; }

        string Description { get; }

        bool Configure(claConfig p_Configuration);

        void Dispose();
        #endregion

        //Gestion des locks
        #region Gestion des locks
        

        bool ContinuerSynchronisation();

        bool Poser_Lock_Synchronisation();

        bool Supprimer_Lock_Synchronisation();
        #endregion

        //Gestion Contact
        #region Gestion Contact

        void Creer_Dossier_Contact();

        bool Ajouter_Contact(claContact Contact);

        bool Supprimer_Contact(claContact Contact);

        bool Modifier_Contact(claContact Contact);

        List<claContact> Recuperer_Contacts();
        #endregion

        //Gestion Event
        #region Gestion Event
        void Creer_Dossier_Evenement();

        bool Ajouter_Evenement(claEvenement Evenement);

        bool Supprimer_Evenement(claEvenement Evenement);

        bool Modifier_Evenement(claEvenement Evenement);

        List<claEvenement> Recuperer_Evenement();
        #endregion

        //Gestion des interfaces
        #region Gestion des interfaces
        bool ImplementInterface(eTypeInterface p_eTypeInterface);

        eWaysInterface InterfaceWays(eTypeInterface p_eTypeInterface);

        VDS_UserControl getUSerControlContact();

        /// <summary>
        /// Each overload takes one field code with a reference and a source object, the same codes
        /// that CompareTo on claEvenement and claContact returns as ints.
        /// </summary>
        bool ValuesHasChange(eValueEvent p_Value, claEvenement p_Data_Reference, claEvenement p_Data_Source);

        bool ValuesHasChange(eValueContact p_Value, claContact p_Data_Reference, claContact p_Data_Source);

        VDS_UserControl getUSerControlEvent();
        #endregion

        //Backup
        #region  Backup
        bool Backup();
        #endregion

        //Log
        #region Log

        event ElriTor.ErrorEventHandler LogError;

        #endregion

    }
}
