namespace RALNOZA.CompareTestTree
{
    class FileNames
    {
        public static void AddFileNames(string baseFile, string modifiedFile, ref System.Xml.XmlDocument xmlDoc, ref System.Xml.XmlElement rootNode)
        {
            System.Xml.XmlElement stats = xmlDoc.CreateElement("BaseTree");
            stats.InnerText = baseFile;
            rootNode.AppendChild(stats);

            stats = xmlDoc.CreateElement("ModifiedTree");
            stats.InnerText = modifiedFile;
            rootNode.AppendChild(stats);
        }
    }
}
