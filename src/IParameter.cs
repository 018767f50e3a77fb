/*
 * Describes a keyed request parameter whose reference-type value may be null, typed by RestSharp's
 * ParameterType.
 */
using RestSharp;

namespace MelbeTor;

public interface IParameter<T> where T : class
{
    string Key { get; }
    T? Value { get; }
    ParameterType ParameterType { get; }
}
