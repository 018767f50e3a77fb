/*
 * Defines the named value sets that the rest of the program switches on: activity states and
 * types, add-ons, authentication and mail options, permissions, process and rule states, keyboard
 * shortcuts and file formats. Most enums pin their numbers explicitly, with gaps and negative
 * values, so a member's number does not follow from its position. Several carry a Description
 * attribute whose display text can differ from the identifier. The file-format enums share member
 * names, but only some of them reuse the numbers of SupportedFileFormats, so converting between
 * them by number does not always keep the name.
 */
namespace MelbeTor;

/// <summary>
/// The three negative members sit apart from the 0 to 8 range; Ready is 0, so
/// default(ActivityStates) is Ready.
/// </summary>
public enum ActivityStates
{
    MoveToError = -10,
    MoveToProcessed = -9,
    Delete = -8,
    Ready = 0,
    Suspended = 1,
    Completed = 2,
    Rejected = 3,
    Reserved = 4,
    Error = 5,
    Missing = 6,
    Processing = 7,
    Outdated = 8,
}

/// <summary>
/// Numbers are explicit and not contiguous: the negatives run from -16 to -1 with -13, -12 and -5
/// unused, and the positives skip 12, 18, 20 to 22 and 26; an implicit member appended after
/// MipHandler would take 45.
/// </summary>
public enum ActivityTypes
{
    ModuleReporting = -16,
    ModuleDocReview = -15,
    ModuleZoneSelection = -14,
    Workflow = -11,
    Condition = -10,
    CompletionProcessed = -9,
    CompletionError = -8,
    RuleCondition = -7,
    Ignore = -6,
    ModuleMonitor = -4,
    ModuleValidation = -3,
    Other = -2,
    Plugin = -1,
    /// <summary>
    /// Import is 0, so default(ActivityTypes) is Import.
    /// </summary>
    Import = 0,
    ExportGeneral = 1,
    NotificationsImpFw = 2,
    NotificationsImpReply = 3,
    NotificationsImpOther = 4,
    NotificationsErrFw = 5,
    NotificationsErrReply = 6,
    NotificationsErrOther = 7,
    Archiving = 8,
    ArchivingError = 9,
    AnnotationBarcode = 10,
    AnnotationText = 11,
    Extraction = 13,
    Separation = 14,
    Merging = 15,
    Conversion = 16,
    Classification = 17,
    ExportKofaxCapture = 19,
    Removal = 23,
    Validation = 24,
    FileInsertion = 25,
    ExportAlfresco = 27,
    Packaging = 28,
    Sorting = 29,
    Scripting = 30,
    Recognition = 31,
    Routing = 32,
    ZoneRemoval = 33,
    BatchSplitting = 34,
    BatchMerging = 35,
    ZoneSelection = 36,
    DocReview = 37,
    DupRemoval = 38,
    ScriptingError = 39,
    ExportExtInfo = 40,
    DownloadResult = 41,
    StufImporter = 42,
    StufExporter = 43,
    MipHandler = 44,
}

/// <summary>
/// Values are pinned at 0, 4, 5, 6, 7 and 13; the Description text is the display name and differs
/// from the identifier for every member except Classifier.
/// </summary>
public enum Addons
{
    [System.ComponentModel.Description("Kofax Capture")] KofaxCapture = 0,
    [System.ComponentModel.Description("Advanced Recognition")] AbbyyBase = 4,
    [System.ComponentModel.Description("Advanced Pdf")] AbbyyPdf = 5,
    [System.ComponentModel.Description("Handprint Recognition")] AbbyyIcr = 6,
    [System.ComponentModel.Description("Advanced Classification")] AbbyyClassification = 7,
    [System.ComponentModel.Description("Classifier")] Classifier = 13
}

public enum Applications
{
    FileImport,
    MailImport
}

/// <summary>
/// Undefined is pinned at -1, so the next three count 0 to 2 and default(AuthenticationTypes) is
/// AzureAd, not Undefined.
/// </summary>
public enum AuthenticationTypes
{
    Undefined = -1,
    AzureAd,
    Windows,
    Saml2ItFox
}

public enum CallbackStates
{
    ValidationReady,
    DownloadReady
}

public enum ClaimGroups
{
    Modules,
    Profiles,
    Accounts,
    Workflows,
    Projects,
    Other
}

/// <summary>
/// No member is 0, so default(ClaimTypesGeneral) has no name. Members group by prefix into separate
/// ranges: Val 1 to 9 with 2 unused, Zs 11 to 17, Dr 21 to 23, then 30 to 33 and 101.
/// </summary>
public enum ClaimTypesGeneral
{
    AllActions = -1,
    ValAllActions = 1,
    ValProcessDelete = 3,
    ValProcessReject = 4,
    ValProcessMoveTo = 5,
    ValAdminButtons = 6,
    ValTraining = 7,
    ValCustom1 = 8,
    ValCustom2 = 9,
    ZsAllActions = 11,
    ZsAdminButtons = 15,
    ZsTraining = 16,
    ZsBWListing = 17,
    DrAllActions = 21,
    DrAdminButtons = 22,
    DrBatchEditing = 23,
    ApiImport = 30,
    ApiQuery = 31,
    DownloadResult = 32,
    ViewAllUsers = 33,
    UploadWithoutLabel = 101
}

public enum ExchangeAuthTypes
{
    [System.ComponentModel.Description("Basic")] Basic,
    [System.ComponentModel.Description("OAuth 2.0 - ROPC")] Ropc,
    [System.ComponentModel.Description("OAuth 2.0 - Client Credentials")] ClientCreds
}

public enum ExchangeMailProtocols
{
    [System.ComponentModel.Description("EWS")] Ews,
    [System.ComponentModel.Description("Microsoft Graph")] MsGraph
}

public enum ExecutingAssembly
{
    Designer,
    Service,
    Portal,
    ValidationPreview
}

public enum ExecutionModes
{
    Debug,
    Release
}

/// <summary>
/// None is 0, so the default value is "No action"; the other members count 1 to 5 in declaration
/// order.
/// </summary>
public enum FinalizeLogic
{
    [System.ComponentModel.Description("No action")] None,
    [System.ComponentModel.Description("Always deleted")] DeleteAlways,
    [System.ComponentModel.Description("Deleted on successfull import only")] DeleteSuccessOnly,
    [System.ComponentModel.Description("Move to specified Mail folder")] MoveToMailFolder,
    [System.ComponentModel.Description("Always permanently deleted")] PermDeleteAlways,
    [System.ComponentModel.Description("Deleted permanently on successfull import only")] PermDeleteSuccessOnly
}

/// <summary>
/// No member is 0 and 1 is unused, so the values run -1 and then 2 to 7.
/// </summary>
public enum InitProcessActions
{
    All = -1,
    MatchRuleIgnored = 2,
    MatchRuleFinalizeOnly = 3,
    MatchRuleImported = 4,
    ErrorDownload = 5,
    ErrorOther = 6,
    ErrorRuleMatching = 7
}

public enum MessageSaveFormats
{
    EML,
    MSG,
    MHTML
}

/// <summary>
/// None is 0, so default(MigrationProperties) is None; the remaining members count 1 to 19 in
/// declaration order, ending with NotifyRuleImpRecipient at 19.
/// </summary>
public enum MigrationProperties
{
    None,
    AccountHostName,
    FolderWorking,
    FolderLogging,
    FolderLogStructure,
    FolderExternalReports,
    FolderAbbyy,
    FolderDictionary,
    FolderLocalDatabase,
    FolderProcessResults,
    License,
    DatabaseInternalConnectionString,
    DatabaseRelationalConnectionString,
    MailOutHostName,
    MailOutUserName,
    MailOutFromAddress,
    NotifyLicenseRecipient,
    NotifyAccountErrorRecipient,
    NotifyRuleErrorRecipient,
    NotifyRuleImpRecipient
}

/// <summary>
/// AllModules is -1 and the rest run 1 to 9, so no member is 0.
/// </summary>
public enum Modules
{
    [System.ComponentModel.Description("[All Modules]")] AllModules = -1,
    Validation = 1,
    Monitor = 2,
    Reporting = 3,
    Administration = 4,
    ZoneSelection = 5,
    ImportBatch = 6,
    MonitorLog = 7,
    DocReview = 8,
    Overview = 9
}

public enum MsGraphAuthTypes
{
    [System.ComponentModel.Description("OAuth 2.0 - Client Credentials")] ClientCredentials,
    [System.ComponentModel.Description("OAuth 2.0 - ROPC")] Ropc,
    [System.ComponentModel.Description("OAuth 2.0 - Device Code")] DeviceCode
}

/// <summary>
/// Anonymize is pinned at 4, so None is 0 and the values 1 to 3 name nothing.
/// </summary>
public enum OEMBuildTypes
{
    None,
    Anonymize = 4
}

public enum OracleConnectionTypes
{
    EzConnect,
    TNS,
    DataSource
}

public enum OriginTypes
{
    Other,
    Body,
    BodyReply,
    Msg,
    MsgReply,
    Folder,
    InsertedFile,
    DuplicatedFile,
    PackagedFile,
    GeneratedExportFile,
    EmbeddedMsg,
    Archive
}

public enum ParseErrorAction
{
    RaiseEvent,
    AdvanceToNextLine,
    ThrowException
}

/// <summary>
/// No member is 0; the negatives -3 to -1 sit apart from the states 1 to 20, and the values 2 and
/// 17 are unused.
/// </summary>
public enum ProcessStates
{
    AllExternal = -3,
    AllError = -2,
    All = -1,
    Processed = 1,
    Error = 3,
    Validating = 4,
    UserDeleted = 5,
    UserDeletedReprocess = 6,
    UserDeletedMoved = 7,
    WorkflowPending = 8,
    UserDeletedForced = 9,
    UnfinishedImport = 10,
    BatchMergePending = 11,
    ImportPending = 12,
    RuleMatchPending = 13,
    ReprocessPending = 14,
    SendToErrorPending = 15,
    DeletionPending = 16,
    ApiImportPending = 18,
    UserImportPending = 19,
    SendToProcessedPending = 20
}

public enum RelationalDbTypes
{
    SqlServer,
    Oracle,
    Odbc
}

public enum RuleContainerTypes
{
    Workflow,
    RuleCondition,
    Completion,
    Ignore,
}

/// <summary>
/// None is -2 and All is -1, so Process is 0, Ignore 1 and FinalizeOnly 2;
/// default(RuleExecutionModes) is therefore Process. Ignore has no Description, unlike its
/// neighbours.
/// </summary>
public enum RuleExecutionModes
{
    [System.ComponentModel.Description("No rule applied")] None = -2,
    [System.ComponentModel.Description("All")] All = -1,
    [System.ComponentModel.Description("Process")] Process,
    Ignore,
    [System.ComponentModel.Description("Finalization only")] FinalizeOnly
}

public enum RulePasteLogic
{
    Keep,
    Duplicate,
    Overwrite
}

/// <summary>
/// Identifiers cannot contain '+', so the combined keys use underscores and the Description holds
/// the key text. Values follow declaration order: None is 0, F5 to F12 are 1 to 8, SHIFT_F5 is 9,
/// CTRL_F5 is 17 and CTRL_SHIFT_F12 is 32.
/// </summary>
public enum Shortcuts
{
    None,
    F5,
    F6,
    F7,
    F8,
    F9,
    F10,
    F11,
    F12,
    [System.ComponentModel.Description("SHIFT+F5")] SHIFT_F5,
    [System.ComponentModel.Description("SHIFT+F6")] SHIFT_F6,
    [System.ComponentModel.Description("SHIFT+F7")] SHIFT_F7,
    [System.ComponentModel.Description("SHIFT+F8")] SHIFT_F8,
    [System.ComponentModel.Description("SHIFT+F9")] SHIFT_F9,
    [System.ComponentModel.Description("SHIFT+F10")] SHIFT_F10,
    [System.ComponentModel.Description("SHIFT+F11")] SHIFT_F11,
    [System.ComponentModel.Description("SHIFT+F12")] SHIFT_F12,
    [System.ComponentModel.Description("CTRL+F5")] CTRL_F5,
    [System.ComponentModel.Description("CTRL+F6")] CTRL_F6,
    [System.ComponentModel.Description("CTRL+F7")] CTRL_F7,
    [System.ComponentModel.Description("CTRL+F8")] CTRL_F8,
    [System.ComponentModel.Description("CTRL+F9")] CTRL_F9,
    [System.ComponentModel.Description("CTRL+F10")] CTRL_F10,
    [System.ComponentModel.Description("CTRL+F11")] CTRL_F11,
    [System.ComponentModel.Description("CTRL+F12")] CTRL_F12,
    [System.ComponentModel.Description("CTRL+SHIFT+F5")] CTRL_SHIFT_F5,
    [System.ComponentModel.Description("CTRL+SHIFT+F6")] CTRL_SHIFT_F6,
    [System.ComponentModel.Description("CTRL+SHIFT+F7")] CTRL_SHIFT_F7,
    [System.ComponentModel.Description("CTRL+SHIFT+F8")] CTRL_SHIFT_F8,
    [System.ComponentModel.Description("CTRL+SHIFT+F9")] CTRL_SHIFT_F9,
    [System.ComponentModel.Description("CTRL+SHIFT+F10")] CTRL_SHIFT_F10,
    [System.ComponentModel.Description("CTRL+SHIFT+F11")] CTRL_SHIFT_F11,
    [System.ComponentModel.Description("CTRL+SHIFT+F12")] CTRL_SHIFT_F12
}

public enum SrcApplications
{
    Other,
    ExtractionActivity,
    ValidationActivity,
    ClassificationActivity,
    SortActivity,
    ActivityConditions,
    ValidationModule,
    FlowConditions
}

/// <summary>
/// ODT is 4 and HTML is pinned at 6, so 5 is unused. PDFText ends at 22, TIF is pinned at 23, GIF
/// at 25 and JPG at 27, which leaves 24 and 26 unused, and HEIC ends at 33. Other is -1, so
/// default(SupportedFileFormats) is DOC.
/// </summary>
public enum SupportedFileFormats
{
    Other = -1,
    DOC,
    DOCX,
    RTF,
    TXT,
    ODT,
    [System.ComponentModel.Description("HTM/HTML")] HTML = 6,
    XML,
    XLS,
    XLSX,
    CSV,
    ODS,
    XLSM,
    PPT,
    POT,
    PPS,
    PPTX,
    POTX,
    PPSX,
    PDF,
    PDFSigned,
    PDFProtected,
    PDFText,
    [System.ComponentModel.Description("TIF/TIFF")] TIF = 23,
    GIF = 25,
    [System.ComponentModel.Description("JPG/JPEG")] JPG = 27,
    PNG,
    BMP,
    DWG,
    DXF,
    PSD,
    HEIC
}

/// <summary>
/// DWG is 0 here but 30 in SupportedFileFormats, so a numeric cast between them lands on DOC.
/// </summary>
public enum SupportedFileFormatsCad
{
    DWG
}

/// <summary>
/// The values run 0 to 4 here, against 8 to 12 in SupportedFileFormats; cast by number, XLS would
/// become DOC.
/// </summary>
public enum SupportedFileFormatsExcel
{
    XLS,
    XLSX,
    CSV,
    ODS,
    XLSM
}

/// <summary>
/// TIF 0, GIF 2, JPG 4, PNG 5, BMP 6, DXF 8, PSD 9 and HEIC 10 match none of SupportedFileFormats,
/// where JPG is 27, for example; the values 1, 3 and 7 are unused.
/// </summary>
public enum SupportedFileFormatsImages
{
    TIF,
    GIF = 2,
    JPG = 4,
    PNG,
    BMP,
    DXF = 8,
    PSD,
    HEIC = 10,
}

/// <summary>
/// Each member is pinned to the same number as its namesake in SupportedFileFormats, from XLS at 8
/// to HEIC at 33, so a numeric cast into SupportedFileFormats keeps the name. Members absent here,
/// such as CSV at 10 or POTX at 17, leave gaps.
/// </summary>
public enum SupportedFileFormatsOrf
{
    XLS = 8,
    XLSX,
    ODS = 11,
    PPT = 13,
    POT,
    PPS,
    PPTX,
    PPSX = 18,
    PDF,
    TIF = 23,
    GIF = 25,
    JPG = 27,
    PNG,
    BMP,
    DWG,
    DXF,
    PSD,
    HEIC
}

/// <summary>
/// PDF to PDFText run 0 to 3 here and 19 to 22 in SupportedFileFormats.
/// </summary>
public enum SupportedFileFormatsPdf
{
    PDF,
    PDFSigned,
    PDFProtected,
    PDFText
}

/// <summary>
/// PPT to PPSX run 0 to 5 here and 13 to 18 in SupportedFileFormats.
/// </summary>
public enum SupportedFileFormatsPowerPoint
{
    PPT,
    POT,
    PPS,
    PPTX,
    POTX,
    PPSX
}

/// <summary>
/// DOC to ODT are 0 to 4, HTML is 6 and XML is 7, which matches SupportedFileFormats; HTM takes 5,
/// a number SupportedFileFormats leaves unnamed because there one HTML member carries the
/// description "HTM/HTML".
/// </summary>
public enum SupportedFileFormatsWord
{
    DOC,
    DOCX,
    RTF,
    TXT,
    ODT,
    HTM,
    HTML,
    XML
}

/// <summary>
/// IgnoreAll is 0 and ImportAll is pinned at 3, so ThrowError follows as 4 and the values 1 and 2
/// are unused.
/// </summary>
public enum UnsupportedContentLogics
{
    [System.ComponentModel.Description("Ignore all unselected file types")] IgnoreAll,
    [System.ComponentModel.Description("Attempt to import all files")] ImportAll = 3,
    [System.ComponentModel.Description("Raise import error on unselected file type")] ThrowError,
}
