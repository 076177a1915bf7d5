using System;
using System.Text;

using System.Security.Cryptography;
using System.IO;
using System.Windows.Forms;

namespace CalreVo.Kernel
{
public class ClaCryptographie : IDisposable
{
	/// <summary> Clé Triple DES commune à toutes les applications (24 caractères)</summary>
	public const string CLE_PARTAGEE = "ElriTor-Calrevo-Cle3DES!";

	/// <summary> Vecteur d'initialisation commun (8 caractères)</summary>
	public const string VECTEUR_PARTAGE = "VdS-IV08";

	private TripleDESCryptoServiceProvider _TDES_SP;

	private String _chaine_encryptee = "";

	private String _chaine_decryptee = "";

	private string _ErrorMsg = "";

	#region "PROPERTIES"

	public String ErrorMsg
	{
		get
		{
			return _ErrorMsg;
		}
	}

	public String ChaineEncryptee
	{
		get
		{
			return _chaine_encryptee;
		}
	}

	public String ChaineDecryptee
	{
		get
		{
			return _chaine_decryptee;
		}
	}

	public TripleDESCryptoServiceProvider TDES_SP
	{
		get
		{
			return _TDES_SP;
		}
	}
	#endregion

	#region "CONSTRUCTORS - DESTRUCTORS"
	public ClaCryptographie(eDomaineCrypto p_DomaineCrypto, string p_Cle8)
	{
		string vClefKey = null;
		string vClefIV = null;

		if (p_Cle8.Length != 8)
		{
			System.Windows.Forms.MessageBox.Show("[Internal error] Longueur clé erronée !");
			return;
		}

		switch (p_DomaineCrypto)
		{
			case eDomaineCrypto.client_serveur:
				vClefKey = p_Cle8[3] + "XXXX" + p_Cle8[1];
				vClefKey = vClefKey + "XXX" + p_Cle8[7] + p_Cle8[2];
				vClefKey = vClefKey + "XX" + p_Cle8[6];
				vClefKey = vClefKey + "X" + p_Cle8[0] + p_Cle8[4];
				vClefKey = vClefKey + "XXX" + p_Cle8[5] + "XX=";

				vClefIV = "XXXXXXX=";

				break;
			default:
				System.Windows.Forms.MessageBox.Show("[Internal error] Domaine Crypto erroné !");
				return;
		} // switch (p_DomaineCrypto)


		// Initialize the crypto provider.
		this._TDES_SP = new TripleDESCryptoServiceProvider();
		this._TDES_SP.Key = ASCIIEncoding.UTF8.GetBytes(vClefKey);
		this._TDES_SP.IV = ASCIIEncoding.UTF8.GetBytes(vClefIV);
	}

	public ClaCryptographie(string p_Cle24, string p_Vecteur8)
	{

		if (p_Cle24.Length != 24)
		{
			System.Windows.Forms.MessageBox.Show("[Internal error] Longueur clé erronée !");
			return;
		}

		if (p_Vecteur8.Length != 8)
		{
			System.Windows.Forms.MessageBox.Show("[Internal error] Longueur vecteur erronée !");
			return;
		}


		// Initialize the crypto provider.
		this._TDES_SP = new TripleDESCryptoServiceProvider();
		this._TDES_SP.Key = ASCIIEncoding.UTF8.GetBytes(p_Cle24);
		this._TDES_SP.IV = ASCIIEncoding.UTF8.GetBytes(p_Vecteur8);
	}

	/// <summary>
	/// Destructor
	/// </summary>
	~ClaCryptographie()
	{
		//We don't need our SP anymore

		_TDES_SP = null;

		Dispose(false);
	}
	#endregion

	#region "METHODES"

	/// <summary>
	/// Encrypt a string using triple DES and then base 64 encode the result.
	/// </summary>
	public bool EncrypteChaine(string p_chaine_a_encrypter)
	{
		// Variables
		ICryptoTransform vEncryptor = null; // Encryptor
		MemoryStream vStream_Memory = null; // Destination Stream
		CryptoStream vStream_Crypto = null; // Crypto Stream
		byte[] vByteArr = null;

		_chaine_decryptee = "";
		_chaine_encryptee = "";

		try
		{
			vEncryptor = this._TDES_SP.CreateEncryptor(this._TDES_SP.Key, this._TDES_SP.IV);

			vByteArr = ASCIIEncoding.UTF8.GetBytes(p_chaine_a_encrypter);

			vStream_Memory = new MemoryStream();
			vStream_Crypto = new CryptoStream(vStream_Memory, vEncryptor, CryptoStreamMode.Write);
			vStream_Crypto.Write(vByteArr, 0, vByteArr.Length);
			vStream_Crypto.FlushFinalBlock();
			vStream_Crypto.Close();
			_chaine_encryptee = Convert.ToBase64String(vStream_Memory.ToArray());

		}
		catch (Exception exc)
		{
			_ErrorMsg = exc.Message;
			return false;
		}

		vStream_Memory = null;
		vStream_Crypto = null;

		return true;
	}

	/// <summary>
	/// Encrypt a stream in TDES
	/// </summary>
	/// <param name="p_Flux_Source">MemoryStream Source</param>
	/// <param name="p_Flux_Destination">FileStream Destination</param>
	/// <remarks>Destinations sont des fichiers</remarks>
	public bool EncrypteFlux(ref MemoryStream p_Flux_Source, ref FileStream p_Flux_Destination)
	{

		// Variables
		ICryptoTransform vEncryptor = null; // Encryptor
		CryptoStream vStream_Crypto = null; // Crypto Stream
		byte[] vWorkingBuffer = new byte[] { };

		_chaine_decryptee = "";
		_chaine_encryptee = "";

		try
		{
			vEncryptor = this._TDES_SP.CreateEncryptor(this._TDES_SP.Key, this._TDES_SP.IV);

			// Now write the cipher text using a CryptoStream for encrypting.
			p_Flux_Source.Position = 0;
			vStream_Crypto = new CryptoStream(p_Flux_Destination, vEncryptor, CryptoStreamMode.Write);

			Array.Resize(ref vWorkingBuffer, ((int)p_Flux_Source.Length));
			p_Flux_Source.Read(vWorkingBuffer, 0, ((int)p_Flux_Source.Length));

			vStream_Crypto.Write(vWorkingBuffer, 0, vWorkingBuffer.Length);
			vStream_Crypto.FlushFinalBlock();

			vStream_Crypto = null;

			return true;
		}
		catch (Exception exc)
		{
			_ErrorMsg = exc.Message;
			return false;
		}



	}

	/// <summary>
	/// From TripleDES to string.
	/// </summary>
	public bool DecrypteChaine(string p_chaine_a_decrypter)
	{
		ICryptoTransform vDecryptor = null; // Decryptor
		MemoryStream vStream_Memory = null; // Destination Stream
		CryptoStream vStream_Crypto = null; // Crypto Stream
		byte[] vByteArr = null;

		_chaine_decryptee = "";
		_chaine_encryptee = "";

		try
		{

			vDecryptor = this._TDES_SP.CreateDecryptor(this._TDES_SP.Key, this._TDES_SP.IV);

			vByteArr = Convert.FromBase64String(p_chaine_a_decrypter);

			vStream_Memory = new MemoryStream();
			vStream_Crypto = new CryptoStream(vStream_Memory, vDecryptor, CryptoStreamMode.Write);
			vStream_Crypto.Write(vByteArr, 0, vByteArr.Length);
			vStream_Crypto.FlushFinalBlock();

			vStream_Crypto.Close();
			_chaine_decryptee = ASCIIEncoding.UTF8.GetString(vStream_Memory.ToArray());

		}
		catch (Exception exc)
		{
			_ErrorMsg = exc.Message;
			return false;
		}

		vStream_Memory = null;
		vStream_Crypto = null;

		return true;

	}

	/// <summary>
	/// Encrypte la chaine et retourne le résultat en base 64 ("" en cas d'échec).
	/// </summary>
	public string Get_Chaine_Encryptee(string p_chaine_a_encrypter)
	{
		return EncrypteChaine(p_chaine_a_encrypter) ? _chaine_encryptee : "";
	}

	/// <summary>
	/// Décrypte la chaine base 64 et retourne le texte ("" en cas d'échec).
	/// </summary>
	public string Get_Chaine_Decryptee(string p_chaine_a_decrypter)
	{
		return DecrypteChaine(p_chaine_a_decrypter) ? _chaine_decryptee : "";
	}

	/// <summary>
	/// Decrypt a stream in TDES
	/// </summary>
	/// <param name="p_Flux_Source">FileStream Source</param>
	/// <param name="p_Flux_Destination">MemoryStream Destination</param>
	/// <remarks>Sources sont des fichiers</remarks>
	public bool DecrypteFlux(ref FileStream p_Flux_Source, ref MemoryStream p_Flux_Destination)
	{

		// Variables
		ICryptoTransform vDecryptor = null; // Decryptor
		CryptoStream vStream_Crypto = null; // Crypto Stream
		byte[] vWorkingBuffer = new byte[] { };

		_chaine_decryptee = "";
		_chaine_encryptee = "";

		try
		{
			vDecryptor = this._TDES_SP.CreateDecryptor(this._TDES_SP.Key, this._TDES_SP.IV);

			// Now write the plain text using a CryptoStream for decrypting.
			p_Flux_Source.Position = 0;
			vStream_Crypto = new CryptoStream(p_Flux_Destination, vDecryptor, CryptoStreamMode.Write);

			Array.Resize(ref vWorkingBuffer, ((int)p_Flux_Source.Length));
			p_Flux_Source.Read(vWorkingBuffer, 0, ((int)p_Flux_Source.Length));

			vStream_Crypto.Write(vWorkingBuffer, 0, vWorkingBuffer.Length);
			vStream_Crypto.FlushFinalBlock();


			vStream_Crypto = null;

			return true;
		}
		catch (Exception exc)
		{
			_ErrorMsg = exc.Message;
			return false;
		}

	}
	#endregion

	#region "IDisposable Support"
	// Pour détecter les appels redondants
	private bool disposedValue;
	// IDisposable
	protected virtual void Dispose(bool disposing)
	{
		if (!disposedValue)
		{
			if (disposing && _TDES_SP != null)
			{
				_TDES_SP.Dispose();
			}
		}
		this.disposedValue = true;

	}

	public void Dispose()
	{
		// Ne modifiez pas ce code. Placez le code de nettoyage dans Dispose(bool disposing).
		Dispose(true);
		GC.SuppressFinalize(this);

	}
	#endregion

}
}
