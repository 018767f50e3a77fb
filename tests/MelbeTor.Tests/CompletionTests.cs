/*
 * Exercises the completion step that ends a document run. CompletionSettings validate and
 * round-trip through XML, CompletionContainer round-trips too, and ExecuteCompletion writes its
 * finalize logic and resolved mail folder onto the process as overrides. The process is a Moq mock
 * with SetupAllProperties, so its override properties keep whatever ExecuteCompletion assigns and
 * the asserts read them back. The field populator mock resolves placeholders in the folder path,
 * and progress messages are collected in a list.
 */
using MelbeTor.Interfaces;
using MelbeTor.Structures;
using Moq;

namespace MelbeTor.Tests;

public class CompletionTests
{
    [Fact]
    public void CompletionSettingsRoundTripAndNeedATargetFolderToMoveMail()
    {
        var settings = new CompletionSettings
        {
            Name = "Done", Description = "After import", FinalizeLogicMail = FinalizeLogic.MoveToMailFolder,
            FinalizeLogicFile = FinalizeLogic.DeleteAlways, SetAsRead = true, IsMailFolderCustom = true
        };
        // Moving mail to a custom folder with no target path yields exactly one error, with this
        // message.
        var error = Assert.Single(settings.Validate());
        Assert.Equal("Destination mailfolder cannot be empty or <Default>", error.ErrString);

        settings.MailFolderTargetPath = "Inbox/Done";
        Assert.Empty(settings.Validate());

        // Xml.Save runs the SaveToXml delegate, and loading into a fresh instance is expected to
        // keep the saved Id rather than the new instance's own.
        var loaded = (CompletionSettings)new CompletionSettings().LoadFromXml(Xml.Save(settings.SaveToXml), false);
        Assert.Equal((settings.Id, "Done", "After import", FinalizeLogic.MoveToMailFolder, FinalizeLogic.DeleteAlways, "Inbox/Done", true, true),
            (loaded.Id, loaded.Name, loaded.Description, loaded.FinalizeLogicMail, loaded.FinalizeLogicFile, loaded.MailFolderTargetPath, loaded.SetAsRead, loaded.IsMailFolderCustom));
    }

    [Fact]
    public void CompletionContainerRoundTrips()
    {
        var container = new CompletionContainer("Archive")
        {
            Description = "Archive mail", FinalizeLogic = FinalizeLogic.PermDeleteAlways, MailFolderProcessedPath = "Inbox/Done", SetAsReadAfterProcessed = true
        };

        var loaded = new CompletionContainer("").LoadFromXml(Xml.Save(container.SaveToXml), false);

        Assert.Equal((container.Id, "Archive", "Archive mail", FinalizeLogic.PermDeleteAlways, "Inbox/Done", true),
            (loaded.Id, loaded.Name, loaded.Description, loaded.FinalizeLogic, loaded.MailFolderProcessedPath, loaded.SetAsReadAfterProcessed));
    }

    [Fact]
    public void ExecuteCompletionSetsTheRunOverrides()
    {
        var process = new Mock<IDocumentProcess>();
        process.SetupAllProperties();
        var pop = new Mock<IFieldPopulator>();
        // Only this exact path and process are set up, so the override becomes "Inbox/2026" only
        // if ExecuteCompletion passes the container's path and the process to ConvertPath.
        pop.Setup(p => p.ConvertPath("Inbox/{Year}", process.Object)).Returns("Inbox/2026");
        var messages = new List<ProgressMessage>();
        var container = new CompletionContainer("Archive") { FinalizeLogic = FinalizeLogic.MoveToMailFolder, MailFolderProcessedPath = "Inbox/{Year}" };

        container.ExecuteCompletion(process.Object, pop.Object, new ConsoleProgress<ProgressMessage>(messages.Add), CancellationToken.None, 7);

        Assert.Equal(FinalizeLogic.MoveToMailFolder, process.Object.OverrideFinalizationLogic);
        Assert.Equal("Inbox/2026", process.Object.OverrideMailTargetFolderProcessedPath);
        // There is one progress message, tagged with the process id given as the last argument,
        // and it names the container and its logic.
        var message = Assert.Single(messages);
        Assert.Equal(7, message.ProcessId);
        Assert.Contains("Archive", message.Message);
        Assert.Contains("MoveToMailFolder", message.Message);
    }

    [Fact]
    public void ExecuteCompletionLeavesTheFolderAloneWhileItIsDefault()
    {
        var process = new Mock<IDocumentProcess>();
        process.SetupAllProperties();
        var container = new CompletionContainer("Archive") { FinalizeLogic = FinalizeLogic.DeleteAlways };

        // The strict populator throws on any call, so this passes only if no path conversion
        // happens while the folder path is unset; a null progress sink is also accepted.
        container.ExecuteCompletion(process.Object, new Mock<IFieldPopulator>(MockBehavior.Strict).Object, null, CancellationToken.None, 7);

        Assert.Equal(FinalizeLogic.DeleteAlways, process.Object.OverrideFinalizationLogic);
        Assert.Null(process.Object.OverrideMailTargetFolderProcessedPath);
    }
}
