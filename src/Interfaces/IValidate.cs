/*
 * Declares a validation contract that returns a list of results, given the ids of parent objects.
 */
using System.Collections.Generic;

namespace MelbeTor.Interfaces
{
    public interface IValidate
    {
        List<ValidateResult> Validate(List<Guid> ParentIds);
    }
}
