using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace CalreVo.Kernel
{
	/// <summary>
	/// Sérialisation XML des objets de configuration des connecteurs.
	/// </summary>
	public class claXmlStream
	{
		#region "METHODES"

		/// <summary>
		/// Sérialise l'objet en chaine XML ("" en cas d'échec).
		/// </summary>
		public string Serialiser(object p_objSource)
		{
			if (p_objSource == null)
			{
				return "";
			}

			try
			{
				XmlSerializer vSerializer = new XmlSerializer(p_objSource.GetType());
				using (StringWriter vWriter = new StringWriter())
				{
					vSerializer.Serialize(vWriter, p_objSource);
					return vWriter.ToString();
				}
			}
			catch
			{
				return "";
			}
		}

		/// <summary>
		/// Désérialise la chaine XML dans le type de l'objet passé ; l'objet est remplacé par le résultat (null en cas d'échec).
		/// </summary>
		public void Deserialiser(string p_strXml, ref object p_objDestination)
		{
			if (p_objDestination == null)
			{
				return;
			}

			try
			{
				XmlSerializer vSerializer = new XmlSerializer(p_objDestination.GetType());
				using (StringReader vReader = new StringReader(p_strXml))
				{
					p_objDestination = vSerializer.Deserialize(vReader);
				}
			}
			catch
			{
				p_objDestination = null;
			}
		}
		#endregion
	}
}
