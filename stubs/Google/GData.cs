// Remplaçant des bibliothèques GData de Google pour les contacts (Google.GData.Client,
// Google.GData.Extensions, Google.GData.Contacts, Google.Contacts ; voir Magasin.cs) : seuls les membres
// appelés par VDS_Google existent. Le serveur est joué par contacts.xml : groupes (le groupe système
// "My Contacts" en premier), contacts, et jetons de rafraîchissement délivrés.
using System;
using System.Collections.Generic;
using System.Linq;
using Google.GData.Client;
using Google.GData.Contacts;
using Google.GData.Extensions;
using Google.Contacts;

namespace Google.GData.Client
{
    public class OAuth2Parameters
    {
        public string ClientId { get; set; }
        public string ClientSecret { get; set; }
        public string Scope { get; set; }
        public string AccessCode { get; set; }
        public string AccessType { get; set; }
        public string RedirectUri { get; set; }
        public string ResponseType { get; set; }
        public string RefreshToken { get; set; }
        public string AccessToken { get; set; }
    }

    public class GDataRequestException : Exception
    {
        public GDataRequestException(string p_strMessage, string p_strReponse) : base(p_strMessage)
        {
            ResponseString = p_strReponse;
        }

        public string ResponseString { get; private set; }
    }

    /// <summary>
    /// Connexion OAuth2 sans réseau : le code collé par l'utilisateur donne un jeton de
    /// rafraîchissement, gardé par le serveur pour les rafraîchissements suivants.
    /// </summary>
    public static class OAuthUtil
    {
        public static string CreateOAuth2AuthorizationUrl(OAuth2Parameters p_oParametres)
        {
            return Google.Apis.Auth.GoogleAuthConsts.AuthorizationUrl
                + "?client_id=" + Uri.EscapeDataString(p_oParametres.ClientId ?? string.Empty)
                + "&redirect_uri=" + Uri.EscapeDataString(p_oParametres.RedirectUri ?? string.Empty)
                + "&scope=" + Uri.EscapeDataString(p_oParametres.Scope ?? string.Empty)
                + "&response_type=" + p_oParametres.ResponseType + "&access_type=" + p_oParametres.AccessType;
        }

        /// <summary>
        /// The real OAuthUtil posts the code to the Google token endpoint; this stub accepts any
        /// non-blank ClientId, ClientSecret and AccessCode, makes up a refresh token and an access
        /// token, and records the refresh token in contacts.xml so that RefreshAccessToken accepts
        /// it later.
        /// </summary>
        public static void GetAccessToken(OAuth2Parameters p_oParametres)
        {
            if (string.IsNullOrWhiteSpace(p_oParametres.ClientId) || string.IsNullOrWhiteSpace(p_oParametres.ClientSecret))
            {
                throw new GDataRequestException("invalid_client", "{\"error\":\"invalid_client\"}");
            }
            if (string.IsNullOrWhiteSpace(p_oParametres.AccessCode))
            {
                throw new GDataRequestException("invalid_grant", "{\"error\":\"invalid_grant\"}");
            }
            string strJeton = "1/" + Magasin.NouvelId();
            Magasin.Traiter<MagasinContacts, bool>(MagasinContacts.FICHIER, m => { m.Jetons.Add(strJeton); return true; });
            p_oParametres.RefreshToken = strJeton;
            p_oParametres.AccessToken = "ya29." + Magasin.NouvelId();
        }

        /// <summary>
        /// Only refresh tokens recorded by GetAccessToken pass here. The stub does not check
        /// ClientId or ClientSecret, which the real token endpoint requires, and it hands out a new
        /// random access token with no lifetime attached.
        /// </summary>
        public static void RefreshAccessToken(OAuth2Parameters p_oParametres)
        {
            if (!Magasin.Traiter<MagasinContacts, bool>(MagasinContacts.FICHIER, m => m.Jetons.Contains(p_oParametres.RefreshToken)))
            {
                throw new GDataRequestException("invalid_grant", "{\"error\":\"invalid_grant\"}");
            }
            p_oParametres.AccessToken = "ya29." + Magasin.NouvelId();
        }
    }

    public class RequestSettings
    {
        public RequestSettings(string p_strApplication, OAuth2Parameters p_oParametres)
        {
            Application = p_strApplication;
            OAuth2Parameters = p_oParametres;
        }

        public string Application { get; private set; }
        public OAuth2Parameters OAuth2Parameters { get; private set; }
        public bool AutoPaging { get; set; }
    }

    /// <summary>
    /// Sans AutoPaging, seule la première page (25 entrées) est lue, comme sur le serveur.
    /// </summary>
    public class Feed<T>
    {
        private readonly List<T> _lstEntrees;
        private readonly bool _blnToutesLesPages;

        public Feed(List<T> p_lstEntrees, bool p_blnToutesLesPages)
        {
            _lstEntrees = p_lstEntrees;
            _blnToutesLesPages = p_blnToutesLesPages;
        }

        public IEnumerable<T> Entries
        {
            get { return _blnToutesLesPages ? _lstEntrees : _lstEntrees.Take(25); }
        }
    }

    public class AtomCategory
    {
        public string Term { get; set; }
        public string Scheme { get; set; }
    }

    public class MediaSource
    {
        public string ContentType { get; set; }
    }
}

namespace Google.GData.Extensions
{
    public class EMail
    {
        public EMail() { }
        public EMail(string p_strAdresse) { Address = p_strAdresse; }
        public string Address { get; set; }
        public bool Primary { get; set; }
        public string Rel { get; set; }
        public bool Work { get { return Rel == ContactsRelationships.IsWork; } }
        public bool Home { get { return Rel == ContactsRelationships.IsHome; } }
        public bool Other { get { return Rel == ContactsRelationships.IsOther; } }
    }

    public class PhoneNumber
    {
        public PhoneNumber() { }
        public PhoneNumber(string p_strValeur) { Value = p_strValeur; }
        public string Value { get; set; }
        public bool Primary { get; set; }
        public string Rel { get; set; }
    }

    public class StructuredPostalAddress
    {
        public string Street { get; set; }
        public string Postcode { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
        public string Rel { get; set; }
        public bool Primary { get; set; }
    }

    public class Organization
    {
        public string Name { get; set; }
        public string Title { get; set; }
        public string Rel { get; set; }
    }

    public class Name
    {
        public string GivenName { get; set; }
        public string FamilyName { get; set; }
        public string FullName { get; set; }
    }

    public class Recurrence
    {
        public string Value { get; set; }
    }
}

namespace Google.GData.Contacts
{
    public static class ContactsRelationships
    {
        public const string IsWork = "http://schemas.google.com/g/2005#work";
        public const string IsHome = "http://schemas.google.com/g/2005#home";
        public const string IsOther = "http://schemas.google.com/g/2005#other";
        public const string IsWorkFax = "http://schemas.google.com/g/2005#work_fax";
        public const string IsHomeFax = "http://schemas.google.com/g/2005#home_fax";
        public const string IsMobile = "http://schemas.google.com/g/2005#mobile";
        public const string IsMain = "http://schemas.google.com/g/2005#main";
    }

    public static class ContactsQuery
    {
        public static string CreateContactsUri(string p_strUtilisateur)
        {
            return "https://www.google.com/m8/feeds/contacts/" + p_strUtilisateur + "/full";
        }
    }

    public class GroupMembership
    {
        public string HRef { get; set; }
    }
}

namespace Google.Contacts
{
    public class Group
    {
        public string Id { get; set; }
        public string Title { get; set; }
        public string Summary { get; set; }
        public string SystemGroup { get; set; }
    }

    public class Contact
    {
        public string Id { get; set; }
        public string Title { get; set; }
        public string Content { get; set; }
        public string Summary { get; set; }
        public string Author { get; set; }
        public string Location { get; set; }
        public bool Deleted { get; set; }
        public Name Name { get; set; } = new Name();
        public MediaSource MediaSource { get; set; }
        public List<AtomCategory> Categories { get; set; } = new List<AtomCategory>();
        public List<EMail> Emails { get; set; } = new List<EMail>();
        public List<PhoneNumber> Phonenumbers { get; set; } = new List<PhoneNumber>();
        public List<StructuredPostalAddress> PostalAddresses { get; set; } = new List<StructuredPostalAddress>();
        public List<Organization> Organizations { get; set; } = new List<Organization>();
        public List<GroupMembership> GroupMembership { get; set; } = new List<GroupMembership>();
    }

    public class MagasinContacts
    {
        public const string FICHIER = "contacts.xml";
        public const string RACINE = "http://www.google.com/m8/feeds/";

        public List<Group> Groupes { get; set; } = new List<Group>();
        public List<Contact> Contacts { get; set; } = new List<Contact>();
        public List<string> Jetons { get; set; } = new List<string>();
    }

    /// <summary>
    /// Le serveur des contacts : chaque appel rend des copies ; Update et Delete trouvent l'entrée
    /// par son Id.
    /// </summary>
    public class ContactsRequest
    {
        private readonly RequestSettings _oReglages;

        public ContactsRequest(RequestSettings p_oReglages)
        {
            _oReglages = p_oReglages;
        }

        private R Traiter<R>(Func<MagasinContacts, R> p_Action)
        {
            // Any non-empty AccessToken is accepted. The stub never checks that the token was
            // issued or is still valid, which the real service does on every request.
            if (_oReglages.OAuth2Parameters == null || string.IsNullOrEmpty(_oReglages.OAuth2Parameters.AccessToken))
            {
                throw new GDataRequestException("Execution of request failed", "401 Unauthorized : Token invalid");
            }
            return Magasin.Traiter<MagasinContacts, R>(MagasinContacts.FICHIER, m =>
            {
                if (m.Groupes.Count == 0)
                {
                    m.Groupes.Add(new Group { Id = MagasinContacts.RACINE + "groups/default/base/6", Title = "System Group: My Contacts", SystemGroup = "Contacts" });
                }
                return p_Action(m);
            });
        }

        public Feed<Group> GetGroups()
        {
            return new Feed<Group>(Traiter(m => Magasin.Copier(m.Groupes)), _oReglages.AutoPaging);
        }

        public Feed<Contact> GetContacts()
        {
            return new Feed<Contact>(Traiter(m => Magasin.Copier(m.Contacts)), _oReglages.AutoPaging);
        }

        /// <summary>
        /// L'adresse du flux doit être ".../m8/feeds/contacts|groups/&lt;utilisateur&gt;/full".
        /// </summary>
        public T Insert<T>(Uri p_oFlux, T p_oEntree) where T : class
        {
            string[] strSegments = p_oFlux.AbsolutePath.Split('/');
            string strGenre = p_oEntree is Contact ? "contacts" : "groups";
            if (strSegments.Length != 6 || strSegments[3] != strGenre || strSegments[4].Length == 0 || strSegments[5] != "full")
            {
                throw new GDataRequestException("Execution of request failed: " + p_oFlux, "400 Bad Request : Invalid request URI");
            }
            T oNouveau = Magasin.Copier(p_oEntree);
            string strId = MagasinContacts.RACINE + strGenre + "/" + strSegments[4] + "/base/" + Magasin.NouvelId();
            return Traiter(m =>
            {
                Contact oContact = oNouveau as Contact;
                if (oContact != null)
                {
                    oContact.Id = strId;
                    m.Contacts.Add(oContact);
                }
                else
                {
                    Group oGroupe = (Group)(object)oNouveau;
                    oGroupe.Id = strId;
                    oGroupe.SystemGroup = null;
                    m.Groupes.Add(oGroupe);
                }
                return Magasin.Copier(oNouveau);
            });
        }

        public T Update<T>(T p_oEntree) where T : class
        {
            T oNouveau = Magasin.Copier(p_oEntree);
            return Traiter(m =>
            {
                Contact oContact = oNouveau as Contact;
                if (oContact != null)
                {
                    m.Contacts[Position(m.Contacts.FindIndex(c => c.Id == oContact.Id))] = oContact;
                }
                else
                {
                    Group oGroupe = (Group)(object)oNouveau;
                    int intPosition = Position(m.Groupes.FindIndex(g => g.Id == oGroupe.Id));
                    oGroupe.SystemGroup = m.Groupes[intPosition].SystemGroup;
                    m.Groupes[intPosition] = oGroupe;
                }
                return Magasin.Copier(oNouveau);
            });
        }

        /// <summary>
        /// Supprimer un groupe retire aussi les appartenances des contacts ; un groupe système ne se
        /// supprime pas.
        /// </summary>
        public void Delete<T>(T p_oEntree) where T : class
        {
            Traiter(m =>
            {
                Contact oContact = p_oEntree as Contact;
                if (oContact != null)
                {
                    m.Contacts.RemoveAt(Position(m.Contacts.FindIndex(c => c.Id == oContact.Id)));
                    return true;
                }
                Group oGroupe = (Group)(object)p_oEntree;
                int intPosition = Position(m.Groupes.FindIndex(g => g.Id == oGroupe.Id));
                if (m.Groupes[intPosition].SystemGroup != null)
                {
                    throw new GDataRequestException("Execution of request failed", "403 Forbidden : Cannot delete a system group");
                }
                m.Groupes.RemoveAt(intPosition);
                m.Contacts.ForEach(c => c.GroupMembership.RemoveAll(g => g.HRef == oGroupe.Id));
                return true;
            });
        }

        private static int Position(int p_intPosition)
        {
            if (p_intPosition < 0)
            {
                throw new GDataRequestException("Execution of request failed", "404 Not Found : Entry not found");
            }
            return p_intPosition;
        }
    }
}
