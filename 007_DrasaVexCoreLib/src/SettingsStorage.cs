/*
 * Keeps named settings in small XML files under the local application data folder, one file per
 * store. Instances come only from the static factories, which pick a subfolder and file name.
 * Names are slash paths mapped to nested elements below the root. Setters change the in-memory
 * document and mark it modified. Save writes the document, and Dispose saves only when something
 * changed. Nullable setters store "" for null, and the nullable getters turn "" back into null.
 */
using System;
using System.Text;
using System.IO;
using System.Xml.Linq;
using DrasaVex.CoreLib.Meta;

namespace DrasaVex.CoreLib
{
	#region Settings Storage
	/// <summary>
	/// Класс для хранения/извлечения настроек в LOcalApplicationDataFolder.
	/// </summary>
	public class SettingsStorage : IDisposable
	{
		#region Базовые константы и переменные
		public static string LocalSettingsSubFolder = @"WELLAREN INFORM\B2Next\Client\";
		const string cRootNodeName = "root";
		static readonly char[] cSlash = new[] { '/' };
		/// <summary>
		/// The whole file held in memory; its root element is always cRootNodeName once the
		/// constructor finishes.
		/// </summary>
		XDocument fStore;
		/// <summary>
		/// Set by every successful SetValue and cleared by Save; Dispose uses it to decide whether
		/// to write.
		/// </summary>
		bool fModified;

		public bool Modified {get {return fModified;}}
		#endregion

		#region Вспомогательные

		static string BasePath()
		{
			return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
				LocalSettingsSubFolder);
		}
		#endregion

		#region Constructors + common methods
		/// <summary>
		/// An empty value means the file could not be read, and Save and Dispose then skip writing.
		/// </summary>
		string fFileName = "";
		SettingsStorage(string aPath, string aStoreName)
		{
			// aPath uses '/' separators, converted to '\\'; the directory is created up front so a
			// later Save has somewhere to write.
			var basePath = Path.Combine(BasePath(), aPath.Replace('/', '\\'));
			Directory.CreateDirectory(basePath);

			if (aStoreName.IsNullOrEmpty())
				aStoreName = "Settings";
			var fileName = Path.Combine(basePath, aStoreName + ".xml");
			XDocument store = null;
			if (File.Exists(fileName))
			{
				try
				{
					store = XDocument.Load(fileName);
				}
				catch (System.Xml.XmlException)
				{
					// Malformed XML: the file name is kept, so the next save replaces the broken
					// file with fresh content.
					store = null;
				}
				catch
				{
					// The file could not be read (e.g. locked): the defaults are used and the file
					// is not written over.
					store = null;
					fileName = "";
				}
			}
			if (store == null)
				store = new XDocument(new XElement(cRootNodeName));

			fFileName = fileName;
			fStore = store;
			fModified = false;
		}

		/// <summary>
		/// Clears fModified even when nothing was written because fFileName is empty.
		/// </summary>
		public void Save()
		{
			if (fFileName.NotNullOrEmpty())
				fStore.Save(fFileName);
			fModified = false;
		}

		/// <summary>
		/// Save errors here are swallowed so that disposal inside a using block never throws.
		/// </summary>
		public void Dispose()
		{
			if (fModified && fFileName.NotNullOrEmpty())
			{
				try{Save();}
				catch {fModified = false;}
			}
		}

		/// <summary>
		/// Walks the slash-separated path from the root, one element per segment. Example:
		/// "Grid\\Width" becomes "Grid/Width" and resolves to root/Grid/Width, creating missing
		/// elements when asked. An empty or all-slash name returns null, so setters ignore it and
		/// getters treat it as absent.
		/// </summary>
		private XElement FindNode(string aName, bool aCreateIfNotExists)
		{
			XElement rez = null, tmp = null;
			aName = aName.Replace('\\', '/').Trim(new[] { '/' });
			if (aName.IsNullOrEmpty())
				return null;
			// Empty segments from "a//b" are dropped, so that path is the same as "a/b".
			var path = aName.Split(cSlash, StringSplitOptions.RemoveEmptyEntries);
			rez = fStore.Root;
			foreach (var el in path)
			{
				tmp = rez.Element(el);
				if (tmp == null)
				{
					if (aCreateIfNotExists)
					{
						tmp = new XElement(el);
						rez.Add(tmp);
					}
					else
						return null;
				}
				rez = tmp;
			}
			return rez;
		}
		#endregion

		#region SetValue
		public void SetValue(string aName, string aValue)
		{
			var node = FindNode(aName, true);
			if (node == null)
				return;
			// Assigning Value replaces any child elements of the node with plain text.
			node.Value = aValue;
			fModified = true;
		}
		public void SetValue(string aName, int aValue)
		{
			SetValue(aName, aValue.IntToStr());
		}
		public void SetValue(string aName, int? aValue)
		{
			if (aValue.HasValue)
				SetValue(aName, aValue.Value.IntToStr());
			else
				SetValue(aName, "");
		}
		public void SetValue(string aName, double aValue)
		{
			SetValue(aName, Stable.DblToStr(aValue));
		}
		public void SetValue(string aName, double? aValue)
		{
			if (aValue.HasValue)
				SetValue(aName, Stable.DblToStr(aValue.Value));
			else
				SetValue(aName, "");
		}
		public void SetValue(string aName, decimal aValue)
		{
			SetValue(aName, Stable.DecimalToStr(aValue));
		}
		public void SetValue(string aName, decimal? aValue)
		{
			if (aValue.HasValue)
				SetValue(aName, Stable.DecimalToStr(aValue.Value));
			else
				SetValue(aName, "");
		}
		public void SetValue(string aName, bool aValue)
		{
			// Booleans are stored as "1" or "0", which the getters read back.
			SetValue(aName, aValue ? "1" : "0");
		}
		public void SetValue(string aName, bool? aValue)
		{
			if (aValue.HasValue)
				SetValue(aName, aValue.Value ? "1" : "0");
			else
				SetValue(aName, "");
		}
		public void SetValue(string aName, DateTime aValue)
		{
			SetValue(aName, aValue.DateToStr());
		}
		public void SetValue(string aName, DateTime? aValue)
		{
			SetValue(aName, aValue.DateToStr());
		}
		public void SetEnum<T>(string aName, T aValue) where T:struct
		{
			SetValue(aName, NumericCastTo<int>.From<T>(aValue));
		}
		public void SetEnum<T>(string aName, T? aValue) where T : struct
		{
			if (aValue.HasValue)
				SetValue(aName, NumericCastTo<int>.From<T>(aValue.Value));
			else
				SetValue(aName, "");
		}
		#endregion

		#region GetValue
		bool TryGetValue(string aName, out string rValue)
		{
			var node = FindNode(aName, false);
			if (node == null)
			{
				rValue = "";
				return false;
			}
			// A node that exists but is empty yields "" and true, so the GetNu* getters return
			// null and the plain getters pass "" to their parsers.
			rValue = node.Value ?? "";
			return true;
		}
		public string GetString(string aName, string aDefault = "")
		{
			string sValue;
			if (TryGetValue(aName, out sValue))
				return sValue;
			return aDefault;
		}
		public int GetInt(string aName, int aDefault = 0)
		{
			string sValue;
			if (TryGetValue(aName, out sValue))
				return Stable.StrToInt(sValue, aDefault);
			return aDefault;
		}
		public int? GetNuInt(string aName)
		{
			string sValue;
			int rValue;
			if (TryGetValue(aName, out sValue))
				if (sValue.NotNullOrEmpty())
				if (Stable.TryStrToInt(sValue, out rValue))
					return rValue;
			return null;
		}
		public double GetDbl(string aName, double aDefault = 0)
		{
			string sValue;
			if (TryGetValue(aName, out sValue))
				return Stable.StrToDbl(sValue, aDefault);
			return aDefault;
		}
		public double? GetNuDbl(string aName)
		{
			string sValue;
			double rValue;
			if (TryGetValue(aName, out sValue))
				if (sValue.NotNullOrEmpty())
				if (Stable.TryStrToDbl(sValue, out rValue))
					return rValue;
			return null;
		}
		public decimal GetDecimal(string aName, decimal aDefault = 0)
		{
			string sValue;
			if (TryGetValue(aName, out sValue))
				return Stable.StrToDecimal(sValue, aDefault);
			return aDefault;
		}
		public decimal? GetNuDecimal(string aName)
		{
			string sValue;
			decimal rValue;
			if (TryGetValue(aName, out sValue))
				if (sValue.NotNullOrEmpty())
				if (Stable.TryStrToDecimal(sValue, out rValue))
					return rValue;
			return null;
		}
		public DateTime? GetDate(string aName)
		{
			string sValue;
			if (TryGetValue(aName, out sValue))
				return Stable.StrToDate(sValue);
			return null;
		}
		public bool GetBool(string aName, bool aDefault = false)
		{
			string sValue;
			if (TryGetValue(aName, out sValue))
			{
				if (aName.IsNullOrEmpty())
					return aDefault;
				// Only "1" and "yes" read as true and only "0" and "false" as false; any other
				// text gives aDefault.
				switch (sValue)
				{
					case "1":
					case "yes":
						return true;
					case "0":
					case "false":
						return false;
					default:
						return aDefault;
				}
			}
			return aDefault;
		}
		public bool? GetNuBool(string aName)
		{
			string sValue;
			if (TryGetValue(aName, out sValue))
			{
				if (aName.IsNullOrEmpty())
					return null;
				switch (sValue)
				{
					case "1":
					case "yes":
						return true;
					case "0":
					case "false":
						return false;
					default:
						return null;
				}
			}
			return null;
		}
		public T GetEnum<T>(string aName, T aDefault) where T : struct
		{
			string sValue;
			if (TryGetValue(aName, out sValue))
				return EnumReader<T>.StrToEnum(sValue, aDefault);
			return aDefault;
		}
		public T? GetNuEnum<T>(string aName) where T : struct
		{
			string sValue;
			if (TryGetValue(aName, out sValue))
				return EnumReader<T>.StrToNuEnum(sValue);
			return null;
		}
		#endregion

		#region Static Storage functions
		/// <summary>
		/// aFormName becomes the file name; an empty name falls back to "Settings.xml" in the
		/// DialogSettings folder.
		/// </summary>
		public static SettingsStorage DialogSettings(string aFormName)
		{
			return new SettingsStorage("DialogSettings", aFormName);
		}
		public static SettingsStorage DontShowAgainSettings(string aFormName)
		{
			return new SettingsStorage("DontShowAgain", aFormName);
		}
		/// <summary>
		/// Last folders are spread over ten files, s0 to s9, picked by a hash of the name modulo 10
		/// that is the same in every process and runtime. aEarlierFile gives the file earlier
		/// versions picked by the string's GetHashCode, which differs between runtimes.
		/// </summary>
		private static SettingsStorage LastFolderStorage(string aSettingName, bool aEarlierFile = false)
		{
			// Rolling hash h = h*31 + char with overflow allowed. Example: "ab" gives 97, then
			// 97*31+98 = 3105, and 3105 % 10 = 5, so the file is s5.
			var hash = 0;
			if (aEarlierFile)
				hash = aSettingName.GetHashCode();
			else
				foreach (var ch in aSettingName)
					hash = unchecked(hash * 31 + ch);
			// The remainder of a negative hash is between -9 and 0; Abs maps it to 0 through 9.
			// Taking the remainder first also keeps Abs away from int.MinValue, where it would
			// throw.
			hash = Math.Abs(hash % 10);
			return new SettingsStorage("LastFolders", "s" + hash.IntToStr());
		}
		public static string GetLastFolder(string aName, string aDefault)
		{
			if (aName.IsNullOrEmpty())
				return aDefault;
			string value;
			using (var storage = LastFolderStorage(aName))
			{
				// A name found in the current file wins, even if its stored value is empty.
				if (storage.TryGetValue(aName, out value))
					return value;
			}
			// A folder last saved by an earlier version is read from the file that version chose.
			using (var storage = LastFolderStorage(aName, true))
			{
				return storage.GetString(aName, aDefault);
			}
		}
		/// <summary>
		/// Writes only to the file chosen by the stable hash, so a value read through the
		/// earlier-file fallback moves there on its next save.
		/// </summary>
		public static void SetLastFolder(string aName, string aValue)
		{
			if (aName.IsNullOrEmpty())
				return;
			using (var storage = LastFolderStorage(aName))
			{
				storage.SetValue(aName, aValue);
				storage.Save();
			}
		}
		#endregion
	}
	#endregion
}
