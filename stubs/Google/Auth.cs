// Remplaçant de Google.Apis.Auth, Google.Apis.Services et Google.Apis.Util.Store (voir Magasin.cs) : la
// connexion OAuth de l'agenda ne sort pas de la machine. Le jeton est gardé comme le fait la bibliothèque,
// dans le dossier du FileDataStore (sous ApplicationData quand son chemin n'est pas complet).
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Serialization;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Auth.OAuth2.Flows;
using Google.Apis.Auth.OAuth2.Responses;
using Google.Apis.Util.Store;

namespace Google.Apis.Auth
{
    public static class GoogleAuthConsts
    {
        public const string AuthorizationUrl = "https://accounts.google.com/o/oauth2/auth";
    }
}

namespace Google.Apis.Auth.OAuth2.Responses
{
    public class TokenResponse
    {
        public string AccessToken { get; set; }
        public string RefreshToken { get; set; }
        public string Scope { get; set; }
        public DateTime IssuedUtc { get; set; }
    }
}

namespace Google.Apis.Auth.OAuth2.Flows
{
    /// <summary>
    /// Délivre les jetons : l'accord de l'utilisateur est supposé donné, sans navigateur.
    /// </summary>
    public class GoogleAuthorizationCodeFlow
    {
        public TokenResponse DelivrerJeton(ClientSecrets p_oSecrets, string[] p_strScopes)
        {
            if (string.IsNullOrWhiteSpace(p_oSecrets.ClientId) || string.IsNullOrWhiteSpace(p_oSecrets.ClientSecret))
            {
                throw new InvalidOperationException("invalid_client");
            }
            return new TokenResponse
            {
                AccessToken = "ya29." + Magasin.NouvelId(),
                RefreshToken = "1/" + Magasin.NouvelId(),
                Scope = string.Join(" ", p_strScopes),
                IssuedUtc = DateTime.UtcNow
            };
        }
    }
}

namespace Google.Apis.Auth.OAuth2
{
    public class ClientSecrets
    {
        public string ClientId { get; set; }
        public string ClientSecret { get; set; }
    }

    public class UserCredential
    {
        public string UserId { get; set; }
        public TokenResponse Token { get; set; }
    }

    public static class GoogleWebAuthorizationBroker
    {
        /// <summary>
        /// Rend le jeton déjà gardé pour p_strUser, sinon en délivre un et le garde.
        /// </summary>
        public static Task<UserCredential> AuthorizeAsync(ClientSecrets p_oSecrets, string[] p_strScopes, string p_strUser, CancellationToken p_oAnnulation, IDataStore p_oStockage)
        {
            // Unlike the library, which asks for the user's consent in a browser when no usable
            // token is stored, this stub issues a token on the spot with no user step.
            return Task.Run(() =>
            {
                TokenResponse oJeton = p_oStockage.GetAsync<TokenResponse>(p_strUser).Result;
                if (oJeton == null || string.IsNullOrEmpty(oJeton.AccessToken))
                {
                    oJeton = new GoogleAuthorizationCodeFlow().DelivrerJeton(p_oSecrets, p_strScopes);
                    p_oStockage.StoreAsync(p_strUser, oJeton).Wait();
                }
                return new UserCredential { UserId = p_strUser, Token = oJeton };
            }, p_oAnnulation);
        }
    }
}

namespace Google.Apis.Util.Store
{
    public interface IDataStore
    {
        Task StoreAsync<T>(string p_strCle, T p_oValeur);
        Task<T> GetAsync<T>(string p_strCle);
    }

    /// <summary>
    /// Un fichier par clé, nommé "<type>-<clé>" dans le dossier donné.
    /// </summary>
    public class FileDataStore : IDataStore
    {
        public string FolderPath { get; private set; }

        public FileDataStore(string p_strDossier, bool p_blnCheminComplet = false)
        {
            FolderPath = p_blnCheminComplet ? p_strDossier : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), p_strDossier);
            Directory.CreateDirectory(FolderPath);
        }

        private string Chemin<T>(string p_strCle)
        {
            return Path.Combine(FolderPath, typeof(T).FullName + "-" + p_strCle);
        }

        public Task StoreAsync<T>(string p_strCle, T p_oValeur)
        {
            using (FileStream oFlux = File.Create(Chemin<T>(p_strCle)))
            {
                // This stub writes XML, whereas the library's FileDataStore writes JSON, so
                // neither can read files written by the other.
                new XmlSerializer(typeof(T)).Serialize(oFlux, p_oValeur);
            }
            return Task.FromResult(0);
        }

        public Task<T> GetAsync<T>(string p_strCle)
        {
            if (!File.Exists(Chemin<T>(p_strCle)))
            {
                return Task.FromResult(default(T));
            }
            using (FileStream oFlux = File.OpenRead(Chemin<T>(p_strCle)))
            {
                return Task.FromResult((T)new XmlSerializer(typeof(T)).Deserialize(oFlux));
            }
        }
    }
}

namespace Google.Apis.Services
{
    public abstract class BaseClientService : IDisposable
    {
        public class Initializer
        {
            public UserCredential HttpClientInitializer { get; set; }
            public string ApplicationName { get; set; }
        }

        protected BaseClientService(Initializer p_oInitialiseur)
        {
            Credential = p_oInitialiseur.HttpClientInitializer;
        }

        internal UserCredential Credential { get; private set; }

        /// <summary>
        /// Toute requête demande un jeton, comme le serveur.
        /// </summary>
        internal void VerifierJeton()
        {
            if (Credential == null || Credential.Token == null || string.IsNullOrEmpty(Credential.Token.AccessToken))
            {
                throw new GoogleApiException("Login Required", 401);
            }
        }

        /// <summary>
        /// Empty here, whereas the library's service disposes its HTTP client.
        /// </summary>
        public virtual void Dispose()
        {
        }
    }
}
