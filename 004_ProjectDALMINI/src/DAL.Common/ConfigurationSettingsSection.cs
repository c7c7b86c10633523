/*
 * Reads and writes entries below one element path of the shared configuration document. Reads
 * never create nodes; writes create the path and the entry as needed and then save the whole file.
 * Plain values are stored as strings, and objects are stored with their assembly-qualified type
 * name so LoadObject can recreate them by reflection.
 */
using System;
using System.Globalization;
using System.Xml;

namespace DAL.Common
{
	/// <summary>
	/// Ein Abschnitt der Konfigurationsdatei (XmlRoot): Werte als &lt;add key value/&gt;,
	/// Objekte (IPersitConfig oder double) als &lt;object name type .../&gt;.
	/// </summary>
	public class ConfigurationSettingsSection
	{
		private string _XmlRoot;

		public ConfigurationSettingsSection(string XmlRoot)
		{
			this._XmlRoot = XmlRoot;
		}

		public string XmlRoot
		{
			get { return this._XmlRoot; }
			set { this._XmlRoot = value; }
		}

		private XmlElement Root(bool Create)
		{
			XmlNode node = ConfigurationSettings.Document;
			// Empty segments are skipped, so "configuration/appSettings" walks configuration and
			// then appSettings. EncodeLocalName escapes characters that are not allowed in XML
			// names, for example a space becomes _x0020_.
			foreach (string name in _XmlRoot.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
			{
				XmlNode child = node.SelectSingleNode(XmlConvert.EncodeLocalName(name));
				if (child == null)
				{
					// With Create false, a missing step returns null and leaves the document
					// untouched.
					if (!Create) return null;
					child = node.AppendChild(ConfigurationSettings.Document.CreateElement(XmlConvert.EncodeLocalName(name)));
				}
				node = child;
			}
			return (XmlElement)node;
		}

		private XmlElement Find(string Tag, string Attribute, string Key, bool Create)
		{
			XmlElement root = Root(Create);
			if (root == null) return null;
			// The search is linear, and the first matching element wins, so any later duplicate is
			// never read.
			foreach (XmlNode n in root.ChildNodes)
				if (n is XmlElement && n.Name == Tag && ((XmlElement)n).GetAttribute(Attribute) == Key)
					return (XmlElement)n;
			if (!Create) return null;
			XmlElement e = ConfigurationSettings.Document.CreateElement(Tag);
			e.SetAttribute(Attribute, Key);
			root.AppendChild(e);
			return e;
		}

		public string this[string Key]
		{
			get
			{
				XmlElement e = Find("add", "key", Key, false);
				return e == null ? null : e.GetAttribute("value");
			}
			set
			{
				// A null value is stored as "", so reading it back gives "". The getter returns
				// null only when the key is absent. Every assignment rewrites the whole file.
				Find("add", "key", Key, true).SetAttribute("value", value ?? "");
				ConfigurationSettings.Save();
			}
		}

		public object LoadObject(string Name)
		{
			XmlElement e = Find("object", "name", Name, false);
			if (e == null) return null;
			try
			{
				// A type that cannot be resolved gives null; Activator then throws and the catch
				// returns null. Any other failure, including one inside Read, also returns null.
				Type t = Type.GetType(e.GetAttribute("type"));
				if (t == typeof(double))
					return double.Parse(e.GetAttribute("value"), CultureInfo.InvariantCulture);
				IPersitConfig obj = (IPersitConfig)Activator.CreateInstance(t);
				obj.Read(e);
				return obj;
			}
			catch (Exception)
			{
				return null;
			}
		}

		public void SaveObject(string Name, object Value)
		{
			// The old element is removed first, so attributes left by an earlier Write don't
			// survive; the new element is appended at the end.
			XmlElement old = Find("object", "name", Name, false);
			if (old != null) old.ParentNode.RemoveChild(old);
			XmlElement e = Find("object", "name", Name, true);
			// A null Value throws here. Values that are neither IPersitConfig nor double are
			// saved, but LoadObject returns null for them because the cast fails.
			e.SetAttribute("type", Value.GetType().AssemblyQualifiedName);
			if (Value is IPersitConfig)
				((IPersitConfig)Value).Write(e);
			else
				e.SetAttribute("value", Convert.ToString(Value, CultureInfo.InvariantCulture));
			ConfigurationSettings.Save();
		}
	}
}
