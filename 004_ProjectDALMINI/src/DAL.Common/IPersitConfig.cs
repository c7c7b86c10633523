using System;

namespace DAL.Common
{
	/// <summary>
	/// Objekt, das sich in einem Element der Konfigurationsdatei speichert.
	/// </summary>
	public interface IPersitConfig
	{
		void Read(System.Xml.XmlElement e);
		void Write(System.Xml.XmlElement e);
	}
}
