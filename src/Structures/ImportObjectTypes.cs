/*
 * Lists the kinds of import object, with All at -1, file kinds from File at 0, and mail kinds
 * starting with Ews at 6.
 */
namespace MelbeTor.Structures
{
    public enum ImportObjectTypes
    {
        All = -1,
        File,
        Folder,
        FileGroup,
        FileGroupXml,
        FileGroupScript,
        FileGroupApi,

        // mail
        Ews,
        Pst,
        FileMsg,
        PstObject
    }
}
