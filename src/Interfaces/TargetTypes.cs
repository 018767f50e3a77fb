namespace MelbeTor.Interfaces
{
    /// <summary>
    /// Chooses which part of a document or mail is searched; All is -1.
    /// </summary>
    public enum TargetTypes
    {
        All = -1,
        Documents, // Actual document content
        Body, // email body
        Subject, 
        BodyAndSubject, 
        BodyHtml, // email body, HTML format.
        FileNames, // Attachment names
        BodySubjectAndFileNames, // Email body, Subject and attachment names
    }
}
