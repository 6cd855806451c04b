/*
 * Holds bare XML file names without a folder; XmlHandler.GetFullfileName can join such a name onto
 * the documents folder.
 */
namespace PatientPortalMobileApp.StaticClasses
{
    public class XmlFileNames
    {
        public XmlFileNames()
        {
        }

        public static readonly string XmlFileName = "XmlFileName.xml";
        public static readonly string FoldersXmlFileName = "FoldersXmlFileName.xml";
        public static readonly string GroupsXmlFileName = "GroupsXmlFileName.xml";
    }
}
