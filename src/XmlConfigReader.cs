/*
 * Looks up a checksum for a path in an XML signatures file whose location comes from the string
 * pool. The file is reloaded on every lookup.
 */
using System.IO;
using System.Xml;
using Utility;

internal static class XmlConfigReader {
  static string LogFile {
    get { return StringPool.GetString(-685556286); }
  }

  public static bool SettingsFileExists() {
    return File.Exists(LogFile);
  }

  public static bool TryGetXmlValue(string aMainClassName, out string aChecksum) {
    if (!SettingsFileExists()) {
      Console.LogError("Checksum cache was queried while not yet being available, make sure that IsAvailable was already successfully triggered.");
      aChecksum = null;
      return false;
    }

    XmlDocument document = new XmlDocument();
    // A null resolver stops external entities and DTDs from being fetched while loading.
    document.XmlResolver = null;
    document.Load(LogFile);
    // The text of the hashalgorithm node names the element under the root whose file children are
    // searched.
    string hashAlgorithm = document.SelectSingleNode("/easyanticheatsignatures/hashalgorithm").InnerText;
    XmlNodeList valueNodes = document.SelectNodes("/easyanticheatsignatures/" + hashAlgorithm + "/file");
    foreach (XmlNode file in valueNodes) {
      // The first entry whose path attribute matches decides the result. An empty checksum returns
      // false even when the path matched.
      if (file.Attributes["path"].Value == aMainClassName) {
        aChecksum = file.InnerText;
        return !string.IsNullOrEmpty(aChecksum);
      }
    }

    aChecksum = null;
    return false;
  }
}
