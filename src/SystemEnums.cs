/*
 * Declares system option sets: database column actions, document count limits, output formats,
 * page sizes, user column types and user setting groups.
 */
namespace MelbeTor;

public enum DbColumnActions
{
    None,
    Truncate,
    Replace,
    Append
}

public enum MaxDocCountLogics
{
    None,
    Manual,
    LimitByAccount
}

public enum OutputFormats
{
    PDF,
    TIFF,
    XML
}

/// <summary>
/// Identifiers cannot start with a digit, so the 4A0 and 2A0 sizes take a leading underscore.
/// </summary>
public enum PageSizes
{
    _4A0,
    _2A0,
    A0,
    A1,
    A2,
    A3,
    A4,
    A5,
    A6,
    A7,
    A8,
    A9,
    A10,
    B0,
    B1,
    B2,
    B3,
    B4,
    B5,
    B6,
    B7,
    B8,
    B9,
    B10,
    C0,
    C1,
    C2,
    C3,
    C4,
    C5,
    C6,
    C7,
    C8,
    C9,
    C10,
    Flsa,
    Executive,
    Legal,
    Letter
}

public enum UserColumnTypes
{
    Id,
    ActivityName,
    ProcessTag1,
    ProcessTag2,
    ProcessTag3,
    ProcessTag4,
    ProcessTag5,
    ProcessTagDesc,
    State,
    AccountName,
    WorkflowName,
    LastUser,
    Priority,
    DocCount,
    LastNote,
    ImportObjectType,
    DateCreated,
    UserCreated,
}

/// <summary>
/// DrCols, ZsCols and MonitorCols are pinned at 10, 20 and 30, so ValCols is 0 and the values in
/// between are unused.
/// </summary>
public enum UserSettingTypes
{
    ValCols,
    DrCols = 10,
    ZsCols = 20,
    MonitorCols = 30
}
