/*
 * Declares a named completion step tied to a project that validates itself. It runs against a
 * document process through a field populator, reporting progress and honouring cancellation under
 * a process id.
 */
using MelbeTor.Structures;
using System;
using System.ComponentModel.DataAnnotations;
using System.Threading;

namespace MelbeTor.Interfaces
{
    public interface ICompletionContainer : IValidate
    {
        Guid Id { get; set; }
        string Description { get; set; }
        string Name { get; set; }
        void ExecuteCompletion(IDocumentProcess docProcess, IFieldPopulator pop, IProgress<ProgressMessage> progress, CancellationToken ct, int processId);
        Guid ProjectId { get; set; }
        FinalizeLogic FinalizeLogic { get; set; }
        string FinalizeShortDescription { get; }

    }
}
