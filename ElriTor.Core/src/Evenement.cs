/*
 * Models a calendar event and compares it field by field. claEvenement holds times, text fields,
 * recurrence text, availability, privacy and a source Guid, plus a sorted set of exceptions, which
 * are themselves claEvenement objects marked by id_Original, Deleted and Original_Date. getValue
 * reads one field by its eValueEvent code, CompareTo returns the codes of fields that differ from
 * another event, and Copy clones the plain fields. claEvenementExceptionSorter orders the
 * exception set, deleted ones first, then the others by how their start relates to their original
 * date.
 */
using System;
using System.Collections.Generic;

namespace ElriTor
{
    public class claEvenement
    {
        #region Attribut

        DateTime _date_debut;
        DateTime _date_fin;
        bool _Toute_la_journee;
        string _sujet;
        string _body;
        string _lieu;
        /// <summary>
        /// Recurrence as text; getValue and CompareTo expose it under eValueEvent.Recurrence.
        /// </summary>
        string _Ical;
        string _Id_Evenement;
        eEventStatus _eDispo;
        bool _blnPrive;
        Guid _GUID_Source;
        /// <summary>
        /// Sorted by claEvenementExceptionSorter; adding an event that compares as 0 against one
        /// already present leaves the set unchanged.
        /// </summary>
        SortedSet<claEvenement> _Exceptions;
        
        // Exception
        string _id_Origine;
        /// <summary>
        /// Marks a deleted exception: the sorter puts deleted entries before all others, and
        /// getValue and CompareTo report it as Exception_Type.
        /// </summary>
        bool _blnDeleted;
        /// <summary>
        /// Main sort key for exceptions, also compared with Date_debut to tell whether the start
        /// moved earlier or later.
        /// </summary>
        DateTime _dte_Origine;

        #endregion

        #region Constructeur
        /// <summary>
        /// Strings start empty, dates at DateTime.MinValue and availability at Free; the Sujet,
        /// Body, Lieu and Ical setters refuse null, so those four stay non-null, while Id_Evenement
        /// and id_Original accept any value.
        /// </summary>
        public claEvenement()
        {
            _date_debut = DateTime.MinValue;
            _date_fin = DateTime.MinValue;
            _Toute_la_journee = false;
            _sujet = string.Empty;
            _body = string.Empty;
            _lieu = string.Empty;
            _Ical = string.Empty;
            _Id_Evenement =string.Empty;
            _eDispo = eEventStatus.Free;
            _blnPrive = false;
            _GUID_Source = Guid.Empty;
            _Exceptions = new SortedSet<claEvenement>(new claEvenementExceptionSorter());

            _id_Origine = string.Empty;
            _blnDeleted = false;
            _dte_Origine = DateTime.MinValue;
        }
        #endregion

        #region Propriétés

        public string Id_Evenement
        {
            get { return _Id_Evenement; }
            set { _Id_Evenement = value; }
        }
        public DateTime Date_debut
        {
            get { return _date_debut; }
            set
            {
                _date_debut = value;
            }
        }

        public DateTime Date_fin
        {
            get { return _date_fin; }
            set
            {
                _date_fin = value;
            }
        }

        public bool Toute_la_journee
        {
            get { return _Toute_la_journee ; }
            set
            {
                _Toute_la_journee = value;
            }
        }

        public string Sujet
        {
            get { return _sujet; }
            set
            {
                // Null or empty input is ignored, so once set the subject cannot be cleared; Body,
                // Lieu and Ical follow the same rule.
                if (!string.IsNullOrEmpty(value))
                {
                    _sujet = value;
                }

            }
        }

        public string Body
        {
            get { return _body; }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    _body = value;
                }

            }
        }

        public string Lieu
        {
            get { return _lieu; }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    _lieu = value;
                }

            }
        }
        
        public string Ical
        {
            get { return _Ical; }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    _Ical = value;
                }

            }
        }

        public eEventStatus Disponibilite
        {
            get { return _eDispo; }
            set { _eDispo = value; }
        }
        
        public bool Prive
        {
            get { return _blnPrive; }
            set { _blnPrive = value; }
        }
       
        public Guid GUID_Source
        {
            get { return _GUID_Source; }
            set { _GUID_Source = value; }
        }

        /// <summary>
        /// No setter, but the returned set is the live one, so callers add exceptions through it
        /// and the sorter places each on insert.
        /// </summary>
        public SortedSet<claEvenement> Exceptions
        {
            get { return _Exceptions; }
        }

        // Exception
        public string id_Original
        {
            get { return _id_Origine; }
            set { _id_Origine = value; }
        }

        public bool Deleted
        {
            get { return _blnDeleted; }
            set { _blnDeleted = value; }
        }

        public DateTime Original_Date
        {
            get { return _dte_Origine; }
            set { _dte_Origine = value; }
        }

        #endregion
        
        #region Fonction

        /// <summary>
        /// Boxes the field picked by p_Value, reading the fields directly; a value matching no case
        /// returns null. Sensitivity yields the Prive bool, Recurrence the Ical text and BusyStatus
        /// the eEventStatus.
        /// </summary>
        public object getValue(eValueEvent p_Value)
        {
            object objRetour = null;

            switch (p_Value)
            {
                case eValueEvent.Start_Time:
                    objRetour = this._date_debut;
                    break;
                case eValueEvent.End_Time:
                    objRetour = this._date_fin;
                    break;
                case eValueEvent.Subject:
                    objRetour = this._sujet;
                    break;
                case eValueEvent.Body:
                    objRetour = this._body;
                    break;
                case eValueEvent.BusyStatus:
                    objRetour = this._eDispo;
                    break;
                case eValueEvent.Sensitivity:
                    objRetour = this._blnPrive;
                    break;
                case eValueEvent.AllDayEvent:
                    objRetour = this._Toute_la_journee;
                    break;
                case eValueEvent.Recurrence:
                    objRetour = this._Ical;
                    break;
                case eValueEvent.Location:
                    objRetour = this._lieu;
                    break;
                case eValueEvent.Exception_Type:
                    // Encoded as an SByte: 1 when Deleted, 2 otherwise, so a plain event also
                    // reads 2.
                    objRetour = (SByte)(this.Deleted ? 1 : 2);
                    break;
            }

            return objRetour;
        }

        /// <summary>
        /// Returns the eValueEvent codes, as ints, of fields that differ from p_claDiff;
        /// Id_Evenement, GUID_Source, Exceptions, id_Original and Original_Date are not compared. A
        /// null p_claDiff throws NullReferenceException at the first property read.
        /// </summary>
        public int[] CompareTo(claEvenement p_claDiff)
        {
            // Grows by one slot per difference, so its length is the count of differing fields, 0
            // to 10, and it is never null.
            int[] arrRetour = new int[0];
            int intCompteurArray = 0;

            // Check order sets result order, not code order: an event differing in location and
            // subject yields [0, 7]. Strings are compared ordinally, so a change of case counts as
            // a difference.
            if (this.Sujet != p_claDiff.Sujet)
            {
                Array.Resize<int>(ref arrRetour, intCompteurArray + 1);
                arrRetour.SetValue((int)eValueEvent.Subject, intCompteurArray++);
            }
            
            if (this.Date_debut != p_claDiff.Date_debut)
            {
                Array.Resize<int>(ref arrRetour, intCompteurArray + 1);
                arrRetour.SetValue((int)eValueEvent.Start_Time, intCompteurArray++);
            }

            if (this.Date_fin != p_claDiff.Date_fin)
            {
                Array.Resize<int>(ref arrRetour, intCompteurArray + 1);
                arrRetour.SetValue((int)eValueEvent.End_Time, intCompteurArray++);
            }
          

            if (this.Lieu != p_claDiff.Lieu)
            {
                Array.Resize<int>(ref arrRetour, intCompteurArray + 1);
                arrRetour.SetValue(( int)eValueEvent.Location, intCompteurArray++);
            }

            if (this.Toute_la_journee != p_claDiff.Toute_la_journee)
            {
                Array.Resize<int>(ref arrRetour, intCompteurArray + 1);
                arrRetour.SetValue((int)eValueEvent.AllDayEvent, intCompteurArray++);
            }

            if (this.Body != p_claDiff.Body)
            {
                Array.Resize<int>(ref arrRetour, intCompteurArray + 1);
                arrRetour.SetValue((int)eValueEvent.Body, intCompteurArray++);
            }

            if (this.Ical != p_claDiff.Ical)
            {
                Array.Resize<int>(ref arrRetour, intCompteurArray + 1);
                arrRetour.SetValue((int)eValueEvent.Recurrence, intCompteurArray++);
            }

            if (this.Disponibilite != p_claDiff.Disponibilite)
            {
                Array.Resize<int>(ref arrRetour, intCompteurArray + 1);
                arrRetour.SetValue((int)eValueEvent.BusyStatus, intCompteurArray++);
            }

            if (this.Prive != p_claDiff.Prive)
            {
                Array.Resize<int>(ref arrRetour, intCompteurArray + 1);
                arrRetour.SetValue((int)eValueEvent.Sensitivity, intCompteurArray++);
            }

            if (this.Deleted != p_claDiff.Deleted)
            {
                Array.Resize<int>(ref arrRetour, intCompteurArray + 1);
                arrRetour.SetValue((int)eValueEvent.Exception_Type, intCompteurArray++);
            }

            return arrRetour;
        }

        /// <summary>
        /// Builds the new event through the setters; empty source strings are skipped there,
        /// leaving the new object's empty defaults, so the values still match. Exceptions,
        /// id_Original, Deleted and Original_Date are not carried over, so the copy has an empty
        /// set, Deleted false and Original_Date at MinValue.
        /// </summary>
        public claEvenement Copy()
        {
            claEvenement objRetour = new claEvenement();

            objRetour.Body = this._body;
            objRetour.Date_debut = this._date_debut;
            objRetour.Date_fin = this._date_fin;
            objRetour.Disponibilite = this._eDispo;
            objRetour.GUID_Source = this._GUID_Source;
            objRetour.Ical = this._Ical;
            objRetour.Id_Evenement = this._Id_Evenement;
            objRetour.Lieu = this._lieu;
            objRetour.Prive = this._blnPrive;
            objRetour.Sujet = this._sujet;
            objRetour.Toute_la_journee = this._Toute_la_journee;

            return objRetour;
        }
        #endregion
    }

    public class claEvenementExceptionSorter : IComparer<claEvenement> 
    {
        public int Compare(claEvenement x, claEvenement y)
        {
            // Tri d'abord sur les évènements supprimer avant les modifier 
            if (x.Deleted && y.Deleted)
            {
                // Both deleted: original date alone decides, and equal dates return 0, so the
                // SortedSet keeps only the first of the two.
                return DateTime.Compare(x.Original_Date, y.Original_Date);
            }
            else if (x.Deleted)
            {
                return -1;
            }
            else if (y.Deleted)
            {
                return 1;
            }


            // Each value is 1 when the start now lies before the original date, -1 when after, 0
            // when unchanged.
            int intSource = DateTime.Compare(x.Original_Date, x.Date_debut);
            int intDest = DateTime.Compare(y.Original_Date, y.Date_debut);

            if (intSource == intDest)
            {
                // Both moved earlier: order ascends by original date, so originals 10:00 and 11:00
                // give -1 and x comes first; equal originals also give -1, never 0.
                if (intSource > 0)
                {
                    if (x.Original_Date > y.Original_Date)
                    {
                        return 1;
                    }
                    else
                    {
                        return -1;
                    }
                }
                else if (intSource < 0)
                {
                    // Both moved later: order descends, so originals 10:00 and 11:00 give 1 and
                    // the 11:00 exception comes first; equal originals give -1.
                    if (x.Original_Date < y.Original_Date)
                    {
                        return 1;
                    }
                    else
                    {
                        return -1;
                    }
                }
            }

            // on classe par la date d'origine
            int intDate = DateTime.Compare(x.Original_Date, y.Original_Date);
            // Reached when the two signs differ or both are 0: order by original date, and on a
            // tie by Id_Evenement through culture-sensitive string.Compare; equal ids return 0 and
            // the set rejects the newcomer.
            if (intDate == 0)
            {
                intDate = string.Compare(x.Id_Evenement, y.Id_Evenement);
            }

            return intDate;
        }
    }
}
