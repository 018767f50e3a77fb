/*
 * Declares the program's own exception types, each a [Serializable] subclass of Exception that
 * adds no behaviour, so a catch block can tell the failures apart only by type and message. They
 * cover configuration files, migration, plugins, application stop, restart and publish, structure
 * creation, unsupported types, empty documents and runtime conditions such as out-of-sync or
 * locked state, denied access and a missing resource. None has a constructor that takes an inner
 * exception, so InnerException stays null on all of them.
 */
using System;
using System.Runtime.Serialization;

namespace MelbeTor.Exceptions;

[Serializable]
public class LoadConfigFileException : Exception
{
    /// <summary>
    /// The parameterless constructor leaves Message at the default text that Exception supplies.
    /// </summary>
    public LoadConfigFileException()
    { }

    public LoadConfigFileException(string message) : base(message)
    { }

    /// <summary>
    /// The (SerializationInfo, StreamingContext) constructor passes straight to Exception and
    /// restores only the base fields such as the message; the first thirteen types here have it.
    /// </summary>
    public LoadConfigFileException(SerializationInfo info, StreamingContext context) : base(info, context)
    { }
}

[Serializable]
public class InvalidConfigFileException : Exception
{
    public InvalidConfigFileException()
    { }

    public InvalidConfigFileException(string message) : base(message)
    { }

    public InvalidConfigFileException(SerializationInfo info, StreamingContext context) : base(info, context)
    { }
}

[Serializable]
public class OutdatedConfigFileException : Exception
{
    /// <summary>
    /// No constructor sets Version, so it stays null unless the thrower assigns it after
    /// construction, for example in an object initializer.
    /// </summary>
    public string? Version { get; set; }
    public OutdatedConfigFileException()
    { }

    public OutdatedConfigFileException(string message) : base(message)
    { }

    public OutdatedConfigFileException(SerializationInfo info, StreamingContext context) : base(info, context)
    { }
}

[Serializable]
public class InvalidPluginException : Exception
{
    public InvalidPluginException()
    { }

    public InvalidPluginException(string message) : base(message)
    { }

    public InvalidPluginException(SerializationInfo info, StreamingContext context) : base(info, context)
    { }
}

[Serializable]
public class SaveConfigFileException : Exception
{
    public SaveConfigFileException()
    { }

    public SaveConfigFileException(string message) : base(message)
    { }

    public SaveConfigFileException(SerializationInfo info, StreamingContext context) : base(info, context)
    { }
}

[Serializable]
public class MigrationException : Exception
{
    public MigrationException()
    { }

    public MigrationException(string message) : base(message)
    { }

    public MigrationException(SerializationInfo info, StreamingContext context) : base(info, context)
    { }
}

[Serializable]
public class StopApplicationException : Exception
{
    public StopApplicationException()
    { }

    public StopApplicationException(string message) : base(message)
    { }

    public StopApplicationException(SerializationInfo info, StreamingContext context) : base(info, context)
    { }
}

[Serializable]
public class RestartRequiredException : Exception
{
    public RestartRequiredException()
    { }

    public RestartRequiredException(string message) : base(message)
    { }

    public RestartRequiredException(SerializationInfo info, StreamingContext context) : base(info, context)
    { }
}

[Serializable]
public class PublishRequiredException : Exception
{
    public PublishRequiredException()
    { }

    public PublishRequiredException(string message) : base(message)
    { }

    public PublishRequiredException(SerializationInfo info, StreamingContext context) : base(info, context)
    { }
}

[Serializable]
public class CreateStructureException : Exception
{
    public CreateStructureException()
    { }

    public CreateStructureException(string message) : base(message)
    { }

    public CreateStructureException(SerializationInfo info, StreamingContext context) : base(info, context)
    { }
}

[Serializable]
public class UnsupportedTypeException : Exception
{
    public UnsupportedTypeException()
    { }

    public UnsupportedTypeException(string message) : base(message)
    { }

    public UnsupportedTypeException(SerializationInfo info, StreamingContext context) : base(info, context)
    { }
}

[Serializable]
public class AbbyyNotInstalledException : Exception
{
    public AbbyyNotInstalledException()
    { }

    public AbbyyNotInstalledException(string message) : base(message)
    { }

    public AbbyyNotInstalledException(SerializationInfo info, StreamingContext context) : base(info, context)
    { }
}

[Serializable]
public class EmptyDocumentException : Exception
{
    public EmptyDocumentException()
    { }

    public EmptyDocumentException(string message) : base(message)
    { }

    public EmptyDocumentException(SerializationInfo info, StreamingContext context) : base(info, context)
    { }
}


/// <summary>
/// StateOutOfSynchException and the three types after it have only the parameterless and message
/// constructors, with no serialization constructor.
/// </summary>
[Serializable]
public class StateOutOfSynchException : Exception
{
    public StateOutOfSynchException()
    { }

    public StateOutOfSynchException(string message) : base(message)
    { }
}

[Serializable]
public class StateLockedException : Exception
{
    public StateLockedException()
    { }

    public StateLockedException(string message) : base(message)
    { }
}

[Serializable]
public class AccessDeniedException : Exception
{
    public AccessDeniedException()
    { }
    public AccessDeniedException(string message) : base(message)
    { }
}

[Serializable]
public class ResourceNotFoundException : Exception
{
    public ResourceNotFoundException()
    { }
    public ResourceNotFoundException(string message) : base(message)
    { }
}
