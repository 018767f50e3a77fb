/*
 * Declares option sets for alternative sorting, anchor distance and positions, database and
 * destination kinds, field data, formatter and field types, flow conditions and folder-exists
 * handling. A second group handles missing fields, unknown encodings or extensions, lookup kinds
 * and value trimming. The first group lives in MelbeTor.Interfaces and the second in MelbeTor, so
 * code that uses both needs both namespaces.
 */
namespace MelbeTor.Interfaces
{
    public enum AlternativeSortTypes
    {
        BestOf,
        FirstOf,
        LastOf
    }

    public enum AnchorDistanceLogic
    {
        Within,
        On,
        Outside
    }

    public enum AnchorPositions
    {
        N,
        NE,
        NW,
        S,
        SE,
        SW,
        E,
        W,
        C
    }

    public enum DatabaseTypes
    {
        Dictionary,
        LocalDatabase,
        RelationalDatabase
    }

    public enum DestinationTypes
    {
        Fixed,
        Dynamic
    }

    public enum FieldDataTypes
    {
        Text,
        Numeric,
        Boolean
    }

    public enum FieldFormatterTypes
    {
        Simple,
        Date,
        Script,
        Amount
    }

    public enum FieldTypes
    {
        Document,
        Batch
    }

    public enum FlowConditionTypes
    {
        None,
        ExtractionField,
        Script
    }

    public enum FolderExistsActions
    {
        Error,
        UseExisting
    }
}

namespace MelbeTor
{
    public enum MissingFieldAction
    {
        ParseError,
        ReplaceByEmpty,
        ReplaceByNull
    }

    public enum UnknownEncodingLogics
    {
        ThrowError,
        UseFallback,
        Detect
    }

    public enum UnknownExtensionLogics
    {
        ThrowError,
        UseExtractionSetting
    }

    /// <summary>
    /// LocalDatabase is pinned at 2, so RelationalDatabase is 3 and 1 is unused.
    /// </summary>
    public enum ValidationFormLookupTypes
    {
        ValidationRule,
        LocalDatabase = 2,
        RelationalDatabase
    }

    /// <summary>
    /// [Flags] lets the options combine bitwise: UnquotedOnly is 1, QuotedOnly is 2 and All is
    /// their OR, 3, so All.HasFlag(QuotedOnly) is true, while None is 0.
    /// </summary>
    [Flags]
    public enum ValueTrimmingOptions
    {
        None = 0,
        UnquotedOnly = 1 << 0,
        QuotedOnly = 1 << 1,
        All = UnquotedOnly | QuotedOnly
    }
}
