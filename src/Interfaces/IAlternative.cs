/*
 * Describes a located value on a workflow document: where it was found (media and page index, OCR
 * line, offsets, original top and height), its raw, display and description text, Confidence and
 * OmrFillPerc, and validation flags. IsValidationValid is read-only while the other IsValidation
 * flags are settable; PageIndexViewer, FileName and IsPreventZoneRemovalShrink are likewise
 * read-only beside the settable PageIndex, FileNameFull and ForcePreventZoneRemovalShrink. It can
 * also refer to a database record and a training template, and InheritPropertiesFromResult takes
 * properties from an IExtractionResult.
 */
using MelbeTor.Structures;

namespace MelbeTor.Interfaces;

public interface IAlternative
{
    int MediaIndex { get; set; }
    int PageIndex { get; set; }
    int PageIndexViewer { get; }
    string MatchedAnchorsString { get; set; }
    OcrLine Line { get; set; }
    string TrainingInitialTemplate { get; set; }
    string FileNameFull { get; set; }
    string FileName { get; }
    string Value { get; set; }
    string DisplayValue { get; set; }
    string DescriptionValue { get; set; }
    bool IsPreventZoneRemovalShrink { get; }
    bool ForcePreventZoneRemovalShrink { get; set; }
    double OriginalTop { get; set; }
    double OriginalHeight { get; set; }
    string ErrDescription { get; set; }
    bool IsValidationValid { get; }
    bool? IsValidationRuleValid { get; set; }
    bool IsValidationZoneInvalid { get; set; }
    bool IsValidationConfirmed { get; set; }
    bool IsValidationConfirmedInitial { get; set; }
    bool IsValidationModified { get; set; }
    bool IsValidationForced { get; set; }
    bool IsValidationAlwaysValid { get; set; }
    bool IsValidationFieldRequired { get; set; }
    double Confidence { get; set; }
    double OmrFillPerc { get; set; }
    int OffsetX { get; set; }
    int OffsetY { get; set; }
    string RecordIndex { get; set; }
    Guid RecordDatabaseId { get; set; }
    string SearchItemName { get; set; }
    WorkflowDocument Document { get; set; }
    void InheritPropertiesFromResult(IExtractionResult res);
    Guid? TrainingInitialFieldId { get; set; }
}
