/*
 * Holds one contact as 28 strings: an ID, first and last name, three email slots, seven phone
 * numbers, a note, a job title, a company name and three addresses of four parts each, all
 * starting empty. Every setter discards null or empty input, so values can be replaced but never
 * cleared. getValue reads a field by its eValueContact code, and CompareTo lists the codes of
 * fields that differ from another contact, so a caller can pass each listed code to getValue on
 * both contacts to read the two values.
 */
using System;
using System.Windows.Forms;

namespace ElriTor
{
    /// <summary>
    /// Declares no equality override, so equality between instances stays reference-based and
    /// content comparison goes through CompareTo.
    /// </summary>
    public class claContact
    {
        
        #region Attribut

        //Attributs de la class claContact
        string _ID;
        /// <summary>
        /// _Nom and _Prenom hold last and first name, codes Last_Name (1) and First_Name (0).
        /// </summary>
        string _Nom;
        string _Prenom;
        /// <summary>
        /// Backs Email_Professionnel, not Email_Personnel; getValue reads it as Email_Professional.
        /// </summary>
        string _Email1;
        /// <summary>
        /// Backs Email_Personnel, read as Email_Personal.
        /// </summary>
        string _Email2;
        /// <summary>
        /// Backs Email_other, read as Email_Other.
        /// </summary>
        string _Email3;
        /// <summary>
        /// Seven phone slots, each with its own Telephone_* code; the two Télécopie fields map to
        /// Telephone_Fax and Telephone_Fax_Personal.
        /// </summary>
        string _Numero_Tel_Bureau;
        string _Numero_Tel_Domicile;
        string _Numero_Tel_Télécopie;
        string _Numero_Tel_Mobile;
        string _Numero_Tel_Télécopie_Domicile;
        string _Numero_Tel_Autre;
        string _Numero_Tel_Principal;
        /// <summary>
        /// Note, Fonction and Nom_Societe map to the Notes, Function and Society codes.
        /// </summary>
        string _Note;
        string _Fonction;
        string _Nom_Societe;
        /// <summary>
        /// Office, home and other addresses, codes Address_Office_*, Address_Personal_* and
        /// Address_Other_*, each split into postal code, street, city and country; the matching
        /// properties insert Du, so _Adresse_Bureau_Rue is read through Adresse_Du_Bureau_Rue.
        /// </summary>
        string _Adresse_Bureau_Code_Postal;
        string _Adresse_Bureau_Rue;
        string _Adresse_Bureau_Ville;
        string _Adresse_Bureau_Pays;
        string _Adresse_Domicile_Code_Postal;
        string _Adresse_Domicile_Rue;
        string _Adresse_Domicile_Ville;
        string _Adresse_Domicile_Pays;
        string _Adresse_Autre_Code_Postal;
        string _Adresse_Autre_Rue;
        string _Adresse_Autre_Ville;
        string _Adresse_Autre_Pays;

        #endregion

        #region Constructeur

        /// <summary>
        /// Sets all 28 fields to string.Empty. No setter accepts null and nothing else assigns the
        /// fields, so every getter returns a non-null string for the life of the object and
        /// CompareTo never compares against null.
        /// </summary>
        public claContact()
        {
            _ID = string.Empty;
            _Nom = string.Empty;
            _Prenom = string.Empty;
            _Email1 = string.Empty;
            _Email2 = string.Empty;
            _Email3 = string.Empty;
            _Numero_Tel_Bureau = string.Empty;
            _Numero_Tel_Domicile = string.Empty;
            _Numero_Tel_Télécopie = string.Empty;
            _Numero_Tel_Mobile = string.Empty;
            _Numero_Tel_Télécopie_Domicile = string.Empty;
            _Numero_Tel_Autre = string.Empty;
            _Numero_Tel_Principal = string.Empty;
            _Note = string.Empty;
            _Fonction = string.Empty;
            _Nom_Societe = string.Empty;
            _Adresse_Bureau_Code_Postal = string.Empty;
            _Adresse_Bureau_Rue = string.Empty;
            _Adresse_Bureau_Ville = string.Empty;
            _Adresse_Bureau_Pays = string.Empty;
            _Adresse_Domicile_Code_Postal = string.Empty;
            _Adresse_Domicile_Rue = string.Empty;
            _Adresse_Domicile_Ville = string.Empty;
            _Adresse_Domicile_Pays = string.Empty;
            _Adresse_Autre_Code_Postal = string.Empty;
            _Adresse_Autre_Rue = string.Empty;
            _Adresse_Autre_Ville = string.Empty;
            _Adresse_Autre_Pays = string.Empty;
        }

        #endregion

        #region Propriétés
        /// <summary>
        /// Like every setter here, a null or empty value is skipped and the stored street stays:
        /// setting "abc" then "" leaves "abc". A string of spaces is not empty, so it is stored and
        /// counts as a change in CompareTo.
        /// </summary>
        public string Adresse_Du_Bureau_Rue
        {
            get { return _Adresse_Bureau_Rue; }
            set
            {
                if (!String.IsNullOrEmpty(value))
                {
                    _Adresse_Bureau_Rue = value;
                }
            }
        }

        /// <summary>
        /// Kept as text, so leading zeros and letters survive as given, and CompareTo matches
        /// postal codes by exact, case-sensitive string equality.
        /// </summary>
        public string Adresse_Du_Bureau_Code_Postal
        {
            get { return _Adresse_Bureau_Code_Postal; }
            set
            {
                if (!String.IsNullOrEmpty(value))
                {
                    _Adresse_Bureau_Code_Postal = value;
                }
            }
        }

        /// <summary>
        /// Read as Address_Office_City (17), the first field CompareTo checks.
        /// </summary>
        public string Adresse_Du_Bureau_Ville
        {
            get { return _Adresse_Bureau_Ville; }
            set
            {
                if (!String.IsNullOrEmpty(value))
                {
                    _Adresse_Bureau_Ville = value;
                }
            }
        }

        /// <summary>
        /// Empty only while never set, because assigning an empty country keeps whatever was stored
        /// before.
        /// </summary>
        public string Adresse_Du_Bureau_Pays
        {
            get { return _Adresse_Bureau_Pays; }
            set
            {
                if (!String.IsNullOrEmpty(value))
                {
                    _Adresse_Bureau_Pays = value;
                }
            }
        }

        /// <summary>
        /// Home street, code Address_Personal_Street (20).
        /// </summary>
        public string Adresse_Du_Domicile_Rue
        {
            get { return _Adresse_Domicile_Rue; }
            set
            {
                if (!String.IsNullOrEmpty(value))
                {
                    _Adresse_Domicile_Rue = value;
                }
            }
        }

        /// <summary>
        /// Home postal code, code 19, compared as exact text like the others.
        /// </summary>
        public string Adresse_Du_Domicile_Code_Postal
        {
            get { return _Adresse_Domicile_Code_Postal; }
            set
            {
                if (!String.IsNullOrEmpty(value))
                {
                    _Adresse_Domicile_Code_Postal = value;
                }
            }
        }

        /// <summary>
        /// Home country, code 22; CompareTo checks it before the home postal code.
        /// </summary>
        public string Adresse_Du_Domicile_Pays
        {
            get { return _Adresse_Domicile_Pays; }
            set
            {
                if (!String.IsNullOrEmpty(value))
                {
                    _Adresse_Domicile_Pays = value;
                }
            }
        }

        /// <summary>
        /// Home city, code 21, the first home field CompareTo checks.
        /// </summary>
        public string Adresse_Du_Domicile_Ville
        {
            get { return _Adresse_Domicile_Ville; }
            set
            {
                if (!String.IsNullOrEmpty(value))
                {
                    _Adresse_Domicile_Ville = value;
                }
            }
        }

        /// <summary>
        /// The Autre properties are declared city, country, street, postal code, but getValue and
        /// CompareTo reach them only through their Address_Other_* codes, so declaration order
        /// changes nothing.
        /// </summary>
        public string Adresse_Du_Autre_Ville
        {
            get { return _Adresse_Autre_Ville; }
            set
            {
                if (!String.IsNullOrEmpty(value))
                {
                    _Adresse_Autre_Ville = value;
                }
            }
        }

        /// <summary>
        /// Other country, code 26.
        /// </summary>
        public string Adresse_Du_Autre_Pays
        {
            get { return _Adresse_Autre_Pays; }
            set
            {
                if (!String.IsNullOrEmpty(value))
                {
                    _Adresse_Autre_Pays = value;
                }
            }
        }

        /// <summary>
        /// Other street, code 24, checked after the other postal code.
        /// </summary>
        public string Adresse_Du_Autre_Rue
        {
            get { return _Adresse_Autre_Rue; }
            set
            {
                if (!String.IsNullOrEmpty(value))
                {
                    _Adresse_Autre_Rue = value;
                }
            }
        }

        /// <summary>
        /// Other postal code, code 23.
        /// </summary>
        public string Adresse_Du_Autre_Code_Postal
        {
            get { return _Adresse_Autre_Code_Postal; }
            set
            {
                if (!String.IsNullOrEmpty(value))
                {
                    _Adresse_Autre_Code_Postal = value;
                }
            }
        }

        /// <summary>
        /// Has no eValueContact code, so getValue cannot read it and CompareTo ignores it: two
        /// contacts with different IDs but equal other fields compare as identical.
        /// </summary>
        public string ID
        {
            get { return _ID; }
            set
            {
                if (!String.IsNullOrEmpty(value))
                {
                    _ID = value;
                }
            }
        }

        /// <summary>
        /// Backed by _Email2; the numbered fields do not follow property order, since professional
        /// is _Email1 and other is _Email3.
        /// </summary>
        public string Email_Personnel
        {
            get { return _Email2; }
            set
            {
                if (!String.IsNullOrEmpty(value))
                {
                    _Email2 = value;
                }
            }
        }

        /// <summary>
        /// Backed by _Email1 and read as Email_Professional, code 4.
        /// </summary>
        public string Email_Professionnel
        {
            get { return _Email1; }
            set
            {
                if (!String.IsNullOrEmpty(value))
                {
                    _Email1 = value;
                }
            }
        }

        /// <summary>
        /// First name, code First_Name (0).
        /// </summary>
        public string Prenom
        {
            get { return _Prenom; }
            set
            {
                if (!String.IsNullOrEmpty(value))
                {
                    _Prenom = value;
                }
            }
        }

        public string Nom
        {
            get { return _Nom; }
            set
            {
                if (!String.IsNullOrEmpty(value))
                {
                    _Nom = value;
                }
            }
        }

        /// <summary>
        /// Backed by _Email3, code Email_Other (6), the first email CompareTo checks.
        /// </summary>
        public string Email_other
        {
            get { return _Email3; }
            set
            {
                if (!String.IsNullOrEmpty(value))
                {
                    _Email3 = value;
                }
            }
        }

        /// <summary>
        /// Office phone, code Telephone_Office (9); CompareTo checks it right after
        /// Telephone_Mobile.
        /// </summary>
        public string Numero_Tel_Bureau
        {
            get { return _Numero_Tel_Bureau; }
            set
            {
                if (!String.IsNullOrEmpty(value))
                {
                    _Numero_Tel_Bureau = value;
                }
            }
        }

        /// <summary>
        /// Home phone, code Telephone_Personal (10).
        /// </summary>
        public string Numero_Tel_Domicile
        {
            get { return _Numero_Tel_Domicile; }
            set
            {
                if (!String.IsNullOrEmpty(value))
                {
                    _Numero_Tel_Domicile = value;
                }
            }
        }

        /// <summary>
        /// Fax number, code Telephone_Fax (12); the home fax below is Telephone_Fax_Personal (13).
        /// </summary>
        public string Numero_Tel_Télécopie
        {
            get { return _Numero_Tel_Télécopie; }
            set
            {
                if (!String.IsNullOrEmpty(value))
                {
                    _Numero_Tel_Télécopie = value;
                }
            }
        }

        /// <summary>
        /// Mobile phone, code 11, checked right after the home fax.
        /// </summary>
        public string Numero_Tel_Mobile
        {
            get { return _Numero_Tel_Mobile; }
            set
            {
                if (!String.IsNullOrEmpty(value))
                {
                    _Numero_Tel_Mobile = value;
                }
            }
        }

        public string Numero_Tel_Télécopie_Domicile
        {
            get { return _Numero_Tel_Télécopie_Domicile; }
            set
            {
                if (!String.IsNullOrEmpty(value))
                {
                    _Numero_Tel_Télécopie_Domicile = value;
                }
            }
        }

        /// <summary>
        /// Other phone, code 14, checked between the office and home phones.
        /// </summary>
        public string Numero_Tel_Autre
        {
            get { return _Numero_Tel_Autre; }
            set
            {
                if (!String.IsNullOrEmpty(value))
                {
                    _Numero_Tel_Autre = value;
                }
            }
        }

        /// <summary>
        /// Code Telephone_Principal (8), the last field CompareTo checks although it is the first
        /// phone code.
        /// </summary>
        public string Numero_Tel_Principal
        {
            get { return _Numero_Tel_Principal; }
            set
            {
                if (!String.IsNullOrEmpty(value))
                {
                    _Numero_Tel_Principal = value;
                }
            }
        }

        /// <summary>
        /// Free text; the skip rule lets a note be replaced but never emptied.
        /// </summary>
        public string Note
        {
            get { return _Note; }
            set
            {
                if (!String.IsNullOrEmpty(value))
                {
                    _Note = value;
                }
            }
        }

        /// <summary>
        /// Job title, code Function (3).
        /// </summary>
        public string Fonction
        {
            get { return _Fonction; }
            set
            {
                if (!String.IsNullOrEmpty(value))
                {
                    _Fonction = value;
                }
            }
        }

        /// <summary>
        /// Company name, code Society (2).
        /// </summary>
        public string Nom_Societe
        {
            get { return _Nom_Societe; }
            set
            {
                if (!String.IsNullOrEmpty(value))
                {
                    _Nom_Societe = value;
                }
            }
        } 
        #endregion

        #region Methodes

        /// <summary>
        /// Reads through the public getters, so for each of the 27 codes the result is a non-null
        /// string boxed as object; a cast value outside the enum matches no case and returns null.
        /// </summary>
        public object getValue(eValueContact p_Value)
        {
            object objRetour = null;

            switch (p_Value)
            {
                // The cases cover all 27 eValueContact members; an enum member with no case here
                // makes getValue return null for it.
                case eValueContact.Address_Office_City:
                    objRetour = this.Adresse_Du_Bureau_Ville;
                    break;
                case eValueContact.Address_Office_Country:
                    objRetour = this.Adresse_Du_Bureau_Pays;
                    break;
                case eValueContact.Address_Office_Postal_Code:
                    objRetour = this.Adresse_Du_Bureau_Code_Postal;
                    break;
                case eValueContact.Address_Office_Street:
                    objRetour = this.Adresse_Du_Bureau_Rue;
                    break;
                case eValueContact.Address_Other_City:
                    objRetour = this.Adresse_Du_Autre_Ville;
                    break;
                case eValueContact.Address_Other_Country:
                    objRetour = this.Adresse_Du_Autre_Pays;
                    break;
                case eValueContact.Address_Other_Postal_Code:
                    objRetour = this.Adresse_Du_Autre_Code_Postal;
                    break;
                case eValueContact.Address_Other_Street:
                    objRetour = this.Adresse_Du_Autre_Rue;
                    break;
                case eValueContact.Address_Personal_City:
                    objRetour = this.Adresse_Du_Domicile_Ville;
                    break;
                case eValueContact.Address_Personal_Country:
                    objRetour = this.Adresse_Du_Domicile_Pays;
                    break;
                case eValueContact.Address_Personal_Postal_Code:
                    objRetour = this.Adresse_Du_Domicile_Code_Postal;
                    break;
                case eValueContact.Address_Personal_Street:
                    objRetour = this.Adresse_Du_Domicile_Rue;
                    break;
                case eValueContact.Email_Other:
                    objRetour = this.Email_other;
                    break;
                case eValueContact.Email_Personal:
                    objRetour = this.Email_Personnel;
                    break;
                case eValueContact.Email_Professional:
                    objRetour = this.Email_Professionnel;
                    break;
                case eValueContact.First_Name:
                    objRetour = this.Prenom;
                    break;
                case eValueContact.Function:
                    objRetour = this.Fonction;
                    break;
                case eValueContact.Last_Name:
                    objRetour = this.Nom;
                    break;
                case eValueContact.Notes:
                    objRetour = this.Note;
                    break;
                case eValueContact.Society:
                    objRetour = this.Nom_Societe;
                    break;
                case eValueContact.Telephone_Fax:
                    objRetour = this.Numero_Tel_Télécopie;
                    break;
                case eValueContact.Telephone_Fax_Personal:
                    objRetour = this.Numero_Tel_Télécopie_Domicile;
                    break;
                case eValueContact.Telephone_Mobile:
                    objRetour = this.Numero_Tel_Mobile;
                    break;
                case eValueContact.Telephone_Office:
                    objRetour = this.Numero_Tel_Bureau;
                    break;
                case eValueContact.Telephone_Other:
                    objRetour = this.Numero_Tel_Autre;
                    break;
                case eValueContact.Telephone_Personal:
                    objRetour = this.Numero_Tel_Domicile;
                    break;
                case eValueContact.Telephone_Principal:
                    objRetour = this.Numero_Tel_Principal;
                    break;
            }

            return objRetour;
        }

        /// <summary>
        /// Lists, as ints, the eValueContact codes of fields whose text differs from p_claDiff,
        /// using ordinal, case-sensitive inequality, so "abc" and "ABC" differ. All 27 codes are
        /// checked and ID is not. A null p_claDiff throws NullReferenceException on the first read.
        /// </summary>
        public int[] CompareTo(claContact p_claDiff)
        {
            // Starts empty and grows by one slot per difference through Array.Resize, so the
            // length equals the number of differing fields, 0 to 27, and the result is never null.
            int[] arrRetour = new int[0];
            int intCompteurArray = 0;

            // Office address fields come first, in the order city, country, postal code, street,
            // so the result follows check order rather than code order: a differing office city
            // and postal code give [17, 15].
            if (this.Adresse_Du_Bureau_Ville != p_claDiff.Adresse_Du_Bureau_Ville)
            {
                Array.Resize<int>(ref arrRetour, intCompteurArray + 1);
                arrRetour.SetValue((int)eValueContact.Address_Office_City, intCompteurArray++);
            }

            if (this.Adresse_Du_Bureau_Pays != p_claDiff.Adresse_Du_Bureau_Pays)
            {
                Array.Resize<int>(ref arrRetour, intCompteurArray + 1);
                arrRetour.SetValue((int)eValueContact.Address_Office_Country, intCompteurArray++);
            }

            if (this.Adresse_Du_Bureau_Code_Postal != p_claDiff.Adresse_Du_Bureau_Code_Postal)
            {
                Array.Resize<int>(ref arrRetour, intCompteurArray + 1);
                arrRetour.SetValue((int)eValueContact.Address_Office_Postal_Code, intCompteurArray++);
            }

            if (this.Adresse_Du_Bureau_Rue != p_claDiff.Adresse_Du_Bureau_Rue)
            {
                Array.Resize<int>(ref arrRetour, intCompteurArray + 1);
                arrRetour.SetValue((int)eValueContact.Address_Office_Street, intCompteurArray++);
            }

            // Other address next, same city, country, postal code, street order, codes 25, 26, 23,
            // 24.
            if (this.Adresse_Du_Autre_Ville != p_claDiff.Adresse_Du_Autre_Ville)
            {
                Array.Resize<int>(ref arrRetour, intCompteurArray + 1);
                arrRetour.SetValue((int)eValueContact.Address_Other_City, intCompteurArray++);
            }

            if (this.Adresse_Du_Autre_Pays != p_claDiff.Adresse_Du_Autre_Pays)
            {
                Array.Resize<int>(ref arrRetour, intCompteurArray + 1);
                arrRetour.SetValue((int)eValueContact.Address_Other_Country, intCompteurArray++);
            }

            if (this.Adresse_Du_Autre_Code_Postal != p_claDiff.Adresse_Du_Autre_Code_Postal)
            {
                Array.Resize<int>(ref arrRetour, intCompteurArray + 1);
                arrRetour.SetValue((int)eValueContact.Address_Other_Postal_Code, intCompteurArray++);
            }

            if (this.Adresse_Du_Autre_Rue != p_claDiff.Adresse_Du_Autre_Rue)
            {
                Array.Resize<int>(ref arrRetour, intCompteurArray + 1);
                arrRetour.SetValue((int)eValueContact.Address_Other_Street, intCompteurArray++);
            }

            // Home address, codes 21, 22, 19, 20 in check order.
            if (this.Adresse_Du_Domicile_Ville != p_claDiff.Adresse_Du_Domicile_Ville)
            {
                Array.Resize<int>(ref arrRetour, intCompteurArray + 1);
                arrRetour.SetValue((int)eValueContact.Address_Personal_City, intCompteurArray++);
            }

            if (this.Adresse_Du_Domicile_Pays != p_claDiff.Adresse_Du_Domicile_Pays)
            {
                Array.Resize<int>(ref arrRetour, intCompteurArray + 1);
                arrRetour.SetValue((int)eValueContact.Address_Personal_Country, intCompteurArray++);
            }

            if (this.Adresse_Du_Domicile_Code_Postal != p_claDiff.Adresse_Du_Domicile_Code_Postal)
            {
                Array.Resize<int>(ref arrRetour, intCompteurArray + 1);
                arrRetour.SetValue((int)eValueContact.Address_Personal_Postal_Code, intCompteurArray++);
            }

            if (this.Adresse_Du_Domicile_Rue != p_claDiff.Adresse_Du_Domicile_Rue)
            {
                Array.Resize<int>(ref arrRetour, intCompteurArray + 1);
                arrRetour.SetValue((int)eValueContact.Address_Personal_Street, intCompteurArray++);
            }

            // Emails run other, personal, professional, codes 6, 5, 4, the reverse of their code
            // order.
            if (this.Email_other != p_claDiff.Email_other)
            {
                Array.Resize<int>(ref arrRetour, intCompteurArray + 1);
                arrRetour.SetValue((int)eValueContact.Email_Other, intCompteurArray++);
            }

            if (this.Email_Personnel != p_claDiff.Email_Personnel)
            {
                Array.Resize<int>(ref arrRetour, intCompteurArray + 1);
                arrRetour.SetValue((int)eValueContact.Email_Personal, intCompteurArray++);
            }

            if (this.Email_Professionnel != p_claDiff.Email_Professionnel)
            {
                Array.Resize<int>(ref arrRetour, intCompteurArray + 1);
                arrRetour.SetValue((int)eValueContact.Email_Professional, intCompteurArray++);
            }

            // Then first name, function, last name, notes and company; a contact differing only in
            // Nom and Numero_Tel_Mobile gives [1, 11].
            if (this.Prenom != p_claDiff.Prenom)
            {
                Array.Resize<int>(ref arrRetour, intCompteurArray + 1);
                arrRetour.SetValue((int)eValueContact.First_Name, intCompteurArray++);
            }

            if (this.Fonction != p_claDiff.Fonction)
            {
                Array.Resize<int>(ref arrRetour, intCompteurArray + 1);
                arrRetour.SetValue((int)eValueContact.Function, intCompteurArray++);
            }

            if (this.Nom != p_claDiff.Nom)
            {
                Array.Resize<int>(ref arrRetour, intCompteurArray + 1);
                arrRetour.SetValue((int)eValueContact.Last_Name, intCompteurArray++);
            }

            // The whole note is compared, so any edit, even to whitespace, reports code 7.
            if (this.Note != p_claDiff.Note)
            {
                Array.Resize<int>(ref arrRetour, intCompteurArray + 1);
                arrRetour.SetValue((int)eValueContact.Notes, intCompteurArray++);
            }

            if (this.Nom_Societe != p_claDiff.Nom_Societe)
            {
                Array.Resize<int>(ref arrRetour, intCompteurArray + 1);
                arrRetour.SetValue((int)eValueContact.Society, intCompteurArray++);
            }

            // Phones last: fax, home fax, mobile, office, other, home, principal, codes 12, 13,
            // 11, 9, 14, 10, 8.
            if (this.Numero_Tel_Télécopie != p_claDiff.Numero_Tel_Télécopie)
            {
                Array.Resize<int>(ref arrRetour, intCompteurArray + 1);
                arrRetour.SetValue((int)eValueContact.Telephone_Fax, intCompteurArray++);
            }

            if (this.Numero_Tel_Télécopie_Domicile != p_claDiff.Numero_Tel_Télécopie_Domicile)
            {
                Array.Resize<int>(ref arrRetour, intCompteurArray + 1);
                arrRetour.SetValue((int)eValueContact.Telephone_Fax_Personal, intCompteurArray++);
            }

            if (this.Numero_Tel_Mobile != p_claDiff.Numero_Tel_Mobile)
            {
                Array.Resize<int>(ref arrRetour, intCompteurArray + 1);
                arrRetour.SetValue((int)eValueContact.Telephone_Mobile, intCompteurArray++);
            }

            if (this.Numero_Tel_Bureau != p_claDiff.Numero_Tel_Bureau)
            {
                Array.Resize<int>(ref arrRetour, intCompteurArray + 1);
                arrRetour.SetValue((int)eValueContact.Telephone_Office, intCompteurArray++);
            }

            if (this.Numero_Tel_Autre != p_claDiff.Numero_Tel_Autre)
            {
                Array.Resize<int>(ref arrRetour, intCompteurArray + 1);
                arrRetour.SetValue((int)eValueContact.Telephone_Other, intCompteurArray++);
            }

            if (this.Numero_Tel_Domicile != p_claDiff.Numero_Tel_Domicile)
            {
                Array.Resize<int>(ref arrRetour, intCompteurArray + 1);
                arrRetour.SetValue((int)eValueContact.Telephone_Personal, intCompteurArray++);
            }

            if (this.Numero_Tel_Principal != p_claDiff.Numero_Tel_Principal)
            {
                Array.Resize<int>(ref arrRetour, intCompteurArray + 1);
                arrRetour.SetValue((int)eValueContact.Telephone_Principal, intCompteurArray++);
            }

            // Empty when all 27 fields match; each entry can be cast back to eValueContact for
            // getValue.
            return arrRetour;
        }

        #endregion
    }
}
