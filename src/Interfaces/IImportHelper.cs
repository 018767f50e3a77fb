/*
 * Loads a list of tree nodes from a URI using credentials and a search text, with a settable
 * cancellation token.
 */
using MelbeTor.Structures;
using System.Collections.Generic;
using System.Threading;

namespace MelbeTor.Interfaces
{
    public interface IImportHelper
    {
        CancellationToken CancellationToken { get; set; }

        List<TreeNode> LoadDestinationTree(System.Uri uri, IAuthenticationSettings authenticationsettings, string searchText);
    }
}
