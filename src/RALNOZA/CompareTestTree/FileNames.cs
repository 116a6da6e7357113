/*
 * Appends BaseTree then ModifiedTree elements, holding the two given file names as text, to the
 * caller's root element.
 */
namespace RALNOZA.CompareTestTree
{
    class FileNames
    {
        public static void AddFileNames(string baseFile, string modifiedFile, ref System.Xml.XmlDocument xmlDoc, ref System.Xml.XmlElement rootNode)
        {
            System.Xml.XmlElement fileName = xmlDoc.CreateElement("BaseTree");
            fileName.InnerText = baseFile;
            rootNode.AppendChild(fileName);

            // Reuses the variable; the first element stays attached to rootNode.
            fileName = xmlDoc.CreateElement("ModifiedTree");
            fileName.InnerText = modifiedFile;
            rootNode.AppendChild(fileName);
        }
    }
}
