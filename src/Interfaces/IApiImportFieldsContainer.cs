/*
 * Exposes a list of ApiImportField entries through a getter only; the list itself stays mutable.
 */
using MelbeTor.Structures;

namespace MelbeTor.Interfaces;

public interface IApiImportFieldsContainer
{
    List<ApiImportField> ApiImportFields { get; }
}
