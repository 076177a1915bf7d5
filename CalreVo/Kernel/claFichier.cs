/*
 * Abstract base for documents that are stored on disk as one Triple DES–encrypted blob and handled
 * in memory as plain bytes. Loading decrypts the whole file into _stmFinal, then calls the
 * f_Chargement_Fichier hook so a subclass can read those bytes. Saving goes the other way: it
 * creates an empty _stmFinal, lets f_Sauvegarde_Fichier fill it, then encrypts it into the file.
 * The key and vector come from the overridable f_Construit_Cle, which each constructor calls
 * before building the ClaCryptographie instance. Progress events and Zlib compression helpers are
 * there for subclasses to use inside their hooks.
 */
using System;
using System.Text;

using System.IO;
using Ionic.Zlib;

//Pour le cryptage
using System.Security.Cryptography;

//Pour la gestion des evenements
using System.Runtime.CompilerServices;


namespace CalreVo.Kernel
{
public abstract class claFichier : System.IDisposable
{
	/// <summary> Taille pour les tableaux de manipulation de fichier</summary>
	private const int WORKING_BUFFER_SIZE_KO = 8192;

	/// <summary> Taille maximale de fichier KB</summary>
	private const long MAX_LENGTH_FILE_KO = 2048;

	/// <summary>
	/// Built once per instance from CONST_CLE and CONST_VECTEUR, and used by both load and save.
	/// </summary>
	private ClaCryptographie _oCrypto;

	/// <summary>
	/// Plain bytes passed between the crypto step and the subclass hooks; after a successful load
	/// or save it is disposed and set to null.
	/// </summary>
	protected MemoryStream _stmFinal;
	protected string CONST_CLE;
	protected string CONST_VECTEUR;

	protected string _strMessage_Erreur;

    private byte[] _bytArr = new byte[256];
	public delegate void Raz_ProgressionEventHandler(FichierEventArg e);
	public event Raz_ProgressionEventHandler Raz_Progression;

	public delegate void Set_Max_ProgressionEventHandler(FichierEventArg e);
	public event Set_Max_ProgressionEventHandler Set_Max_Progression;

	public delegate void Increment_ProgressionEventHandler(FichierEventArg e);
	public event Increment_ProgressionEventHandler Increment_Progression;

	public delegate void Etape_ProgressionEventHandler(FichierEventArg e);
	public event Etape_ProgressionEventHandler Etape_Progression;

	public claFichier()
		: base()
	{
		// Must run before ClaCryptographie is built, so an override's key is the one used. The
		// virtual call reaches the override before the derived constructor body has run.
		f_Construit_Cle();
		_oCrypto = new ClaCryptographie(this.CONST_CLE, this.CONST_VECTEUR);
		// Hook for starting a new empty document; the FileInfo constructor does not call it.
		f_Nouveau_Fichier();

	}

	public claFichier(ref System.IO.FileInfo p_fiSource)
		: base()
	{

		f_Construit_Cle();
		_oCrypto = new ClaCryptographie(CONST_CLE, CONST_VECTEUR);

		// A constructor cannot return the Chargement result, so failure is turned into an
		// exception.
		if (!Chargement(p_fiSource))
		{
			throw new Exception("Internal error : Fail to load file");
		}

	}
	/// <summary> OVERRIDE</summary>
	~claFichier()
    {
        _oCrypto = null;
        if (_stmFinal != null)
        {
            if (_stmFinal.CanRead)
            {
                _stmFinal.Close();
            }
        }
		
        Dispose(false);
    }

	/// <value>MemoryStream</value>
	[System.ComponentModel.Browsable(false)]
	protected Stream Flux_Final
	{
		get
		{
			return _stmFinal;
		}
	}

	/// <value>String</value>
	[System.ComponentModel.Browsable(false)]
	public string Message_Erreur
	{
		get
		{
			return _strMessage_Erreur;
		}
	}

	/// <summary>
	/// Charger un fichier claFichier
	/// </summary>
	/// <param name="p_strCheminFichier">chemin complet du fichier à charger</param>
	/// <returns>Boolean</returns>
	public bool Chargement(string p_strCheminFichier)
	{
		FileInfo vInfoFichier = null;

		if (p_strCheminFichier.Trim().Length == 0)
		{
			return false;
		}

		vInfoFichier = new FileInfo(p_strCheminFichier);

		// A missing file returns false here before any progress event is raised.
		return vInfoFichier.Exists && Chargement(vInfoFichier);
	}

	/// <summary>
	/// Charger un fichier claFichier
	/// </summary>
	/// <param name="p_fiInfoFichier">FileInfo corespondant au fichier claFichier à charger</param>
	/// <returns>Boolean</returns>
	public bool Chargement(System.IO.FileInfo p_fiInfoFichier)
	{

		FileStream vStreamFichier = null;
		bool vBlnDecrypte = false;

		// RAZ propriété progress bar

		if (Raz_Progression != null)
		{
			// Both reset and step events fire before the existence check, so listeners are reset
			// even when loading then fails.
			Raz_Progression(new FichierEventArg(0));
		}

		if (Etape_Progression != null)
		{
			// concept Etape1
			Etape_Progression(new FichierEventArg(1));
		}

		if ((p_fiInfoFichier == null) || !p_fiInfoFichier.Exists)
		{
			//le fichier n'existe pas
			return false;
		}

		try
		{
			vStreamFichier = new FileStream(p_fiInfoFichier.FullName, FileMode.Open, FileAccess.Read);

			if (vStreamFichier.CanRead)
			{
				_stmFinal = new MemoryStream();
				// DecrypteFlux reads the file's full length in one pass and writes the plain bytes
				// into the new _stmFinal. Errors inside it, for instance a padding error from a
				// wrong key, come back as false rather than as an exception.
				vBlnDecrypte = _oCrypto.DecrypteFlux(ref vStreamFichier, ref _stmFinal);
			}

			if (vStreamFichier != null)
			{
				vStreamFichier.Close();
				vStreamFichier.Dispose();
			}
			vStreamFichier = null;

			if (!vBlnDecrypte)
			{
				// fichier illisible avec cette clé
				_strMessage_Erreur = "Internal error : Fail to decrypt file";
				return false;
			}

		}
		catch (Exception exc)
		{
			_strMessage_Erreur = exc.Message;
			return false;
		}

		// The subclass parses _stmFinal here. The stream is released only when the hook returns
		// true.
		if (!f_Chargement_Fichier())
		{
			return false;
		}

		if (_stmFinal != null)
		{
			_stmFinal.Close();
			_stmFinal.Dispose();
			_stmFinal = null;
		}

		return true;
	}

	/// <summary>
	/// sauvegarder le fichier de performance en le sauvegardant sous le nom d'origine
	/// </summary>
	/// <param name="p_strCheminFichier">chemin complet du répertoire + nom du fichier</param>
	/// <returns>true si réussie sinon false</returns>
	public bool Sauvegarde(string p_strCheminFichier)
	{
		FileInfo vInfoFichier = null;

		_strMessage_Erreur = "";

		if (p_strCheminFichier.Trim().Length == 0)
		{
			return false;
		}

		try
		{
			vInfoFichier = new FileInfo(p_strCheminFichier);
		}
		catch (Exception exc)
		{
			_strMessage_Erreur = exc.Message;
			return false;

		}


		// le nouveau fichier est écrit à côté, l'ancien n'est remplacé qu'après une sauvegarde réussie
		FileInfo vInfoTemporaire = new FileInfo(vInfoFichier.FullName + ".tmp");
		// Sauvegarde(FileInfo) refuses to write over an existing file, so a leftover temporary
		// file is removed first. For "a.dat" the temporary name is "a.dat.tmp".
		if (vInfoTemporaire.Exists == true)
		{
			vInfoTemporaire.Delete();
		}

		if (!Sauvegarde(vInfoTemporaire))
		{
			return false;
		}

		// The original is deleted only after the temporary file has been written. File.Move fails
		// if the destination exists, hence the delete. Exceptions from these two steps are not
		// caught here.
		if (vInfoFichier.Exists == true)
		{
			vInfoFichier.Delete();
		}
		File.Move(vInfoTemporaire.FullName, vInfoFichier.FullName);

		return true;
	}

	/// <summary>
	/// sauvegarder le fichier claFichier en le sauvegardant sous le nom d'origine
	/// </summary>
	/// <param name="p_fiInfoFichier">fichier destination</param>
	/// <returns>true si réussie sinon false</returns>
	public bool Sauvegarde(FileInfo p_fiInfoFichier)
	{
		FileStream vStreamFichier = null;
		bool vBlnCrypte = false;

		// Starts empty so the save hook writes into a clean stream.
		_stmFinal = new MemoryStream();

		if (Raz_Progression != null)
		{
			Raz_Progression(new FichierEventArg(0));
		}

		if (Etape_Progression != null)
		{
			// concept Etape2
			Etape_Progression(new FichierEventArg(2));
		}


		// Returns false without setting a message when the destination already exists.
		if ((p_fiInfoFichier == null) || System.IO.File.Exists(p_fiInfoFichier.FullName))
		{
			return false;
		}

		// The hook does not need to rewind _stmFinal, because EncrypteFlux sets its position to 0
		// before reading.
		if (f_Sauvegarde_Fichier() == false)
		{
			return false;
		}

		try
		{
			if (p_fiInfoFichier.Directory.Exists == false)
			{
				p_fiInfoFichier.Directory.Create();
			}

			vStreamFichier = new FileStream(p_fiInfoFichier.FullName, FileMode.Create, FileAccess.ReadWrite);

			if (vStreamFichier.CanWrite)
			{
				vBlnCrypte = _oCrypto.EncrypteFlux(ref _stmFinal, ref vStreamFichier);
			}

			if (vStreamFichier != null)
			{
				vStreamFichier.Close();
				vStreamFichier.Dispose();
			}
			vStreamFichier = null;

			// Passes on the crypto object's own error text.
			if (!vBlnCrypte)
			{
				// fichier non écrit (ou incomplet)
				_strMessage_Erreur = "Internal error : Fail to encrypt file : " + _oCrypto.ErrorMsg;
				return false;
			}

		}
		catch (Exception exc)
		{
			_strMessage_Erreur = exc.Message;
			return false;
		}

		if (_stmFinal != null)
		{
			_stmFinal.Close();
			_stmFinal.Dispose();
			_stmFinal = null;
		}

		return true;
	}


	/// <summary>
	/// Initialiser les 2 clés de défférentes longuers pour le cryptage
	/// </summary>
	protected virtual void f_Construit_Cle()
	{

		// Triple Des
		CONST_CLE = ClaCryptographie.CLE_PARTAGEE;
		CONST_VECTEUR = ClaCryptographie.VECTEUR_PARTAGE;
	}


	/// <summary>
	/// Rewinds and reads the whole stream, then returns its UTF-8 text. With p_blnBase64 it returns
	/// the same bytes as base64 instead. The stream is left positioned at its end.
	/// </summary>
	protected string f_GetChaine(ref MemoryStream p_stmSource, bool p_blnBase64 = false)
	{
		string vRetour = String.Empty;
		byte[] vByteArr = new byte[] { };

		p_stmSource.Position = 0;

		try
		{
			Array.Resize(ref vByteArr, ((int)p_stmSource.Length));
			p_stmSource.Read(vByteArr, 0, vByteArr.Length);

			vRetour = Encoding.UTF8.GetString(vByteArr);
			if (p_blnBase64 == true)
			{
				vRetour = Convert.ToBase64String(vByteArr);
			}
		}
		catch (Exception exc)
		{
			_strMessage_Erreur = exc.Message;
			return String.Empty;
		}

		return vRetour;

	}

	/// <summary>
	/// Only useful inside a hook, since _stmFinal is null outside load and save.
	/// </summary>
	protected string GetChaineFinale()
	{
		return f_GetChaine(ref _stmFinal);

	}

	protected MemoryStream f_CompresserZIP(ref MemoryStream p_stmSource)
	{

		MemoryStream vStreamRetour = new MemoryStream();
		Stream vStreamCompress = null;

		try
		{
			p_stmSource.Position = 0;

			// leaveOpen is true, so disposing the ZlibStream in finally writes the last compressed
			// bytes without closing vStreamRetour.
			vStreamCompress = new ZlibStream(vStreamRetour, Ionic.Zlib.CompressionMode.Compress, true);
			byte[] vBytArr = new byte[WORKING_BUFFER_SIZE_KO + 1];
			// The value -1 only makes the first pass skip the write and go straight to the first
			// read. Each later pass writes what the previous read returned, up to 8193 bytes.
			int vIntSource = -1;

			while (vIntSource != 0)
			{
				if (vIntSource > 0)
				{
					vStreamCompress.Write(vBytArr, 0, vIntSource);
				}
				vIntSource = p_stmSource.Read(vBytArr, 0, vBytArr.Length);
			}

		}
		catch (Exception exc)
		{
			_strMessage_Erreur = exc.Message;
			return null;
		}
		finally
		{
			if (vStreamCompress != null)
			{
				vStreamCompress.Dispose();
			}
		}


		// Returned at its end position, so callers must rewind it before reading.
		return vStreamRetour;

	}

	protected Stream f_DecompresserZIP(ref Stream p_stmSource)
	{
		byte[] vBytArr = new byte[WORKING_BUFFER_SIZE_KO + 1];
		// Any value other than 0 or -1 lets the loop start. After that, a read of 0 ends it.
		int vIntSource = -7;
		Stream vStreDeCompress = null;
		MemoryStream vStreamRetour = new MemoryStream();

		try
		{
			p_stmSource.Position = 0;
			// leaveOpen keeps the caller's source stream usable after this ZlibStream is disposed.
			vStreDeCompress = new ZlibStream(p_stmSource, Ionic.Zlib.CompressionMode.Decompress, true);

			while (!(vIntSource == 0) && vIntSource != -1)
			{
				vIntSource = vStreDeCompress.Read(vBytArr, 0, vBytArr.Length);
				if (vIntSource > 0)
				{
					vStreamRetour.Write(vBytArr, 0, vIntSource);
				}

			}

			return vStreamRetour;

		}
		catch (Exception exc)
		{
			_strMessage_Erreur = exc.Message;
			return null;
		}
		finally
		{
			if (vStreDeCompress != null)
			{
				vStreDeCompress.Dispose();
			}
		}

	}

	protected void f_Raise_Event_Etape(int p_intEtape)
	{
		if (Etape_Progression != null)
		{
			Etape_Progression(new FichierEventArg(p_intEtape));
		}
	}

	protected void f_Raise_Event_Progression()
	{
		if (Increment_Progression != null)
		{
			// Each call advances listeners by exactly one step.
			Increment_Progression(new FichierEventArg(1));
		}
	}

	protected void f_Raise_Event_Max_Progression(int p_intMax)
	{
		if (Set_Max_Progression != null)
		{
			Set_Max_Progression(new FichierEventArg(p_intMax));
		}
	}

	/// <summary>
	/// The three hooks do nothing and report success until a subclass overrides them.
	/// </summary>
	protected virtual bool f_Nouveau_Fichier()
	{
		return true;
	}

	protected virtual bool f_Chargement_Fichier()
	{
		return true;
	}

	protected virtual bool f_Sauvegarde_Fichier()
	{
		return true;
	}


	#region "IDisposable Support"
	// Pour détecter les appels redondants
	private bool disposedValue = false;

	// IDisposable
	protected virtual void Dispose(bool disposing)
	{
		// Runs from both Dispose and the finalizer, so _stmFinal and _oCrypto are disposed on
		// either path. Repeat calls do nothing.
		if (!disposedValue)
		{
			if (_stmFinal != null)
			{
				_stmFinal.Dispose();
			}
			if (_oCrypto != null)
			{
				_oCrypto.Dispose();
			}
			if (_bytArr != null)
			{
				_bytArr = null;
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
