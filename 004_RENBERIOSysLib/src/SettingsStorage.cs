/*
 * Keeps settings as XML files under the local application data folder, in a path built from the
 * company and product names, with one file per store. Values are elements nested by
 * slash-separated names below a root element. The private constructor builds the path, creates the
 * folder, and loads the file or starts an empty document. SetValue marks the store modified and
 * Dispose saves it, so a store is meant for a using block. Settings() opens a store under
 * "Settings". GetLastFolder and SetLastFolder spread entries over ten files under "LastFolders" by
 * a hash of the name.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using System.Windows.Forms;

namespace RENBERIO.SysLib {
  public class SettingsStorage : IDisposable {
    private const string cRootNodeName = "root";
    private static readonly char[] cSlash = new[] { '/' };

    private XDocument fStore;

    /// <summary>
    /// Set only by SetValue and cleared by Save, so Dispose writes only after a change.
    /// </summary>
    private bool fModified;

    public bool Modified { get { return fModified; } }

    private static string BasePath() {
      return Path.Combine(
                 Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                 Application.CompanyName, Application.ProductName);
    }

    private string fFileName = "";

    private SettingsStorage(string aPath, string aStoreName) {
      String vPath;
      String vFileName;
      XDocument vNewStore = null;

      // Forward slashes in aPath become backslashes, so "Settings" gives
      // ...\Company\Product\Settings below the local application data folder.
      vPath = Path.Combine(BasePath(), aPath.Replace('/', '\\'));
      Directory.CreateDirectory(vPath);

      // An empty store name falls back to Settings.xml.
      if (String.IsNullOrEmpty(aStoreName)) {
        aStoreName = "Settings";
      }
      vFileName = Path.Combine(vPath, aStoreName + ".xml");

      if (File.Exists(vFileName)) {
        try {
          vNewStore = XDocument.Load(vFileName);
        }
        catch (XmlException) {
          vNewStore = null;
        }
        catch {
          // The file could not be read (e.g. locked): the defaults are used and the file is not
          // written over.
          vNewStore = null;
          vFileName = "";
        }
      }
      if (vNewStore == null) {
        vNewStore = new XDocument(new XElement(cRootNodeName));
      }

      fFileName = vFileName;
      fStore = vNewStore;
      fModified = false;
    }

    public void Save() {
      // With no file name, Save only clears the modified flag.
      if (!String.IsNullOrEmpty(fFileName)) {
        fStore.Save(fFileName);
      }
      fModified = false;
    }

    /// <summary>
    /// Writes only a modified store with a known file; a failed save is swallowed and the flag is
    /// cleared.
    /// </summary>
    public void Dispose() {
      if (fModified) {
        if (!String.IsNullOrEmpty(fFileName)) {
          try {
            Save();
          }
          catch {
            fModified = false;
          }
        }
      }
    }

    /// <summary>
    /// Backslashes become slashes and outer slashes are trimmed, so "\a\b/" walks to element a,
    /// then b, under the root. Each part is used as an XML element name and must be a valid one. An
    /// empty name returns null, so SetValue ignores it and the getters return their defaults.
    /// </summary>
    private XElement FindNode(String aName, Boolean aCreateIfNotExists) {
      String[] vParts;
      XElement vParent = null;
      XElement vChild = null;

      aName = aName.Replace('\\', '/').Trim(new[] { '/' });
      if (String.IsNullOrEmpty(aName)) {
        return null;
      }

      vParts = aName.Split(cSlash, StringSplitOptions.RemoveEmptyEntries);

      vParent = fStore.Root;
      foreach (String vPart in vParts) {
        vChild = vParent.Element(vPart);
        if (vChild == null) {
          if (aCreateIfNotExists) {
            vChild = new XElement(vPart);
            vParent.Add(vChild);
          }
          else {
            return null;
          }
        }
        vParent = vChild;
      }

      return vParent;
    }

    public void SetValue(String aName, String aValue) {
      XElement vNode;

      vNode = FindNode(aName, true);
      if (vNode == null) {
        return;
      }

      vNode.Value = aValue;
      fModified = true;
    }

    public void SetValue(String aName, Int32 aValue) {
      SetValue(aName, Stable.IntToStr(aValue));
    }

    public void SetValue(String aName, Double aValue) {
      SetValue(aName, Stable.DblToStr(aValue));
    }

    /// <summary>
    /// Booleans are stored as "1" or "0", which GetBool reads back.
    /// </summary>
    public void SetValue(String aName, Boolean aValue) {
      SetValue(aName, aValue ? ("1") : ("0"));
    }

    public void SetValue(String aName, DateTime aValue) {
      SetValue(aName, Stable.DateToStr(aValue));
    }

    public void SetValue(String aName, DateTime? aValue) {
      SetValue(aName, Stable.DateToStr(aValue));
    }

    /// <summary>
    /// An existing node with no text still counts as found and yields "", so the getters return ""
    /// or a parsed value instead of aDefault.
    /// </summary>
    private Boolean TryGetValue(String aName, out String rValue) {
      XElement vNode = FindNode(aName, false);

      if (vNode == null) {
        rValue = "";
        return false;
      }
      rValue = vNode.Value ?? "";
      return true;
    }

    public String GetString(String aName, String aDefault = "") {
      String vValue;
      if (TryGetValue(aName, out vValue)) {
        return vValue;
      }
      else {
        return aDefault;
      }
    }

    public Int32 GetInt(String aName, Int32 aDefault = 0) {
      String vValue;
      if (TryGetValue(aName, out vValue)) {
        return Stable.StrToInt(vValue, aDefault);
      }
      else {
        return aDefault;
      }
    }

    public Double GetDbl(String aName, Double aDefault = 0) {
      String vValue;
      if (TryGetValue(aName, out vValue)) {
        return Stable.StrToDbl(vValue, aDefault);
      }
      else {
        return aDefault;
      }
    }

    public DateTime? GetDate(String aName) {
      String vValue;
      if (TryGetValue(aName, out vValue)) {
        return Stable.StrToDate(vValue);
      }
      else {
        return null;
      }
    }

    public Boolean GetBool(String aName, Boolean aDefault = false) {
      String vValue;
      if (TryGetValue(aName, out vValue)) {
        if (String.IsNullOrEmpty(aName)) {
          return aDefault;
        }
        // Only "1" and "yes" give true and only "0" and "false" give false; any other text, such
        // as "true", returns aDefault.
        switch (vValue) {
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
      else {
        return aDefault;
      }
    }

    public static SettingsStorage Settings(String aStoreSubName) {
      return new SettingsStorage("Settings", aStoreSubName);
    }

    private static SettingsStorage LastFolderStorage(String aSettingName, Boolean aEarlierFile = false) {
      // Last-folder entries are spread over ten files, s0 to s9, by a hash of the name that is the
      // same in every process and runtime. aEarlierFile gives the file earlier versions chose by
      // String.GetHashCode, which differs between runtimes.
      var vHash = 0;
      if (aEarlierFile) {
        vHash = aSettingName.GetHashCode();
      }
      else {
        // The sum is the same in every process and runtime: "ab" gives 97 × 31 + 98 = 3105, and
        // 3105 % 10 = 5, so file s5.
        foreach (Char vChar in aSettingName) {
          vHash = unchecked(vHash * 31 + vChar);
        }
      }
      // Math.Abs folds a negative remainder such as -7 into 7, keeping the index in 0..9.
      var vIndex = Math.Abs(vHash % 10);
      return new SettingsStorage("LastFolders", "s" + Stable.IntToStr(vIndex));
    }

    public static String GetLastFolder(String aName, String aDefault) {
      String vValue;
      if (String.IsNullOrEmpty(aName)) {
        return aDefault;
      }

      // The current hash file is tried first; a name found there, even with an empty value, wins
      // over the file of earlier versions.
      using (var vStore = SettingsStorage.LastFolderStorage(aName)) {
        if (vStore.TryGetValue(aName, out vValue)) {
          return vValue;
        }
      }
      // A folder last saved by an earlier version is read from the file that version chose.
      using (var vStore = SettingsStorage.LastFolderStorage(aName, true)) {
        return vStore.GetString(aName, aDefault);
      }
    }

    public static void SetLastFolder(String aName, String aValue) {
      if (String.IsNullOrEmpty(aName)) {
        return;
      }

      // Only the current hash file is written; Save clears the flag, so Dispose does not write the
      // file a second time.
      using (var vStore = SettingsStorage.LastFolderStorage(aName)) {
        vStore.SetValue(aName, aValue);
        vStore.Save();
      }
    }
  }
}
