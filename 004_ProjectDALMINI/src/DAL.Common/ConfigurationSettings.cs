/*
 * Keeps one XmlDocument for all configuration sections, loaded on first access from an encrypted
 * file and written back in full by Save. Setting ConfigFileName or CryptoKey drops the cached
 * document, so the next access reads the new file or decrypts with the new key. The sections reach
 * the document through Document and call Save after every change. Encryption derives the key and
 * the IV from CryptoKey, so the same CryptoKey must be set before reading that was used for
 * writing.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace DAL.Common
{
	/// <summary>
	/// Einstellungen des Programms in einer verschlüsselten XML-Datei (ConfigFileName, verschlüsselt mit CryptoKey).
	/// Ein relativer Dateiname liegt im Anwendungsdatenordner des Benutzers unter "ML-Soft".
	/// </summary>
	public class ConfigurationSettings
	{
		private static string _ConfigFileName = "GALLELIN.config";
		private static string _CryptoKey = null;
		private static XmlDocument _Document = null;

		public static readonly ConfigurationSettingsSection AppSettings = new ConfigurationSettingsSection("configuration/appSettings");
		public static readonly ConfigurationSettingsSection UserAppSettings = new ConfigurationSettingsSection("configuration/userSettings");
		public static readonly ConfigurationSettingsSection LocalSettings = new ConfigurationSettingsSection("configuration/localSettings");
		public static readonly ConfigurationSettingsSection PrinterSettings = new ConfigurationSettingsSection("configuration/printerSettings");

		public static string ConfigFileName
		{
			get { return _ConfigFileName; }
			// Dropping the cache loses nothing, because every section change has already been
			// saved.
			set { _ConfigFileName = value; _Document = null; }
		}

		public static string CryptoKey
		{
			get { return _CryptoKey; }
			set { _CryptoKey = value; _Document = null; }
		}

		public static string ConfigFilePath
		{
			get
			{
				if (Path.IsPathRooted(_ConfigFileName)) return _ConfigFileName;
				// A relative name such as the default ends up as ApplicationData\<fixed
				// subfolder>\<name>. A rooted name is used unchanged.
				return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ML-Soft"), _ConfigFileName);
			}
		}

		internal static XmlDocument Document
		{
			get
			{
				if (_Document != null) return _Document;
				_Document = new XmlDocument();
				if (File.Exists(ConfigFilePath))
				{
					try
					{
						// If decryption or parsing throws, for example because the key is
						// different or the XML is invalid, an empty document is used instead, and
						// the next Save writes only the new content over the file.
						_Document.LoadXml(Decrypt(File.ReadAllBytes(ConfigFilePath)));
					}
					catch (Exception)
					{
						_Document = new XmlDocument();
					}
				}
				// The root element is guaranteed to exist, so the section paths, which all start
				// with configuration, find their first step.
				if (_Document.DocumentElement == null)
					_Document.AppendChild(_Document.CreateElement("configuration"));
				return _Document;
			}
		}

		internal static void Save()
		{
			// GetFullPath resolves the directory even for a name without a folder part.
			// CreateDirectory does nothing if the directory already exists.
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(ConfigFilePath)));
			File.WriteAllBytes(ConfigFilePath, Encrypt(Document.OuterXml));
		}

		#region Verschlüsselung
		private static SymmetricAlgorithm CreateAlgorithm()
		{
			Rijndael alg = new RijndaelManaged();
			// This uses PBKDF2 with 1000 iterations and a fixed salt, with a null key treated as
			// an empty string. The first 32 bytes become the key and the next 16 the IV. The IV is
			// not stored in the file, so decryption only works because it is derived the same way.
			Rfc2898DeriveBytes key = new Rfc2898DeriveBytes(_CryptoKey ?? "", Encoding.UTF8.GetBytes("GALLELIN.config"), 1000);
			alg.Key = key.GetBytes(32);
			alg.IV = key.GetBytes(16);
			return alg;
		}

		private static byte[] Encrypt(string Text)
		{
			using (SymmetricAlgorithm alg = CreateAlgorithm())
			{
				byte[] plain = Encoding.UTF8.GetBytes(Text);
				// Rijndael defaults to CBC mode with PKCS7 padding, so the output is rounded up to
				// whole 16-byte blocks: 100 bytes of UTF-8 become 112.
				return alg.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length);
			}
		}

		private static string Decrypt(byte[] Data)
		{
			using (SymmetricAlgorithm alg = CreateAlgorithm())
				return Encoding.UTF8.GetString(alg.CreateDecryptor().TransformFinalBlock(Data, 0, Data.Length));
		}
		#endregion
	}
}
