using UnityEngine;
using System.IO;

public class SpeedometerUIHelper
{
    /// <summary>
    /// Reads the file.
    /// </summary>
    /// <returns>The file.</returns>
    /// <param name="FileLocation">File location.</param>
    /// <param name="FileName">File name.</param>
    public string ReadXMLFile(string FileLocation, string FileName)
    {
      string sReturnString = string.Empty;       // Hold Return String
        string sFile = string.Empty + FileLocation + "/" + FileName;
                                                               // File Path
    
      StringReader oStringReader = null;
      // Resources are looked up by name without extension, so ".xml" is stripped. If nothing
      // matches, Load returns null and the next line throws.
      TextAsset oXmlFile = (TextAsset)Resources.Load(FileName.Replace(".xml", string.Empty), typeof(TextAsset));
      oStringReader = new StringReader(oXmlFile.ToString());                               // Create a stream for Reading
      oStringReader.Read();
      sReturnString = oStringReader.ReadToEnd();

      return sReturnString;
    }

}
