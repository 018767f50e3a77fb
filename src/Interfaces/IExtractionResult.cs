/*
 * Holds the outcome for one extraction field: candidate alternatives, the value and its read-only
 * display form, an error flag with a description, and a training state. Validation state is a set
 * of flags: confirmed now and initially, forced, always valid, confirm untrained, modified,
 * required, assignable, ignored and needing a refresh. IsValidationValid is read-only, and an
 * upper and a lower minimum confidence are kept as separate ints.
 */
using System.Collections.Generic;

namespace MelbeTor.Interfaces
{
    public interface IExtractionResult
    {
        List<IAlternative> Alternatives { get; }
        string ErrDescription { get; }
        IExtractionField ExtractionField { get; set; }
        bool IsExtractionError { get; }
        TrainingStates TrainingState { get; set; }

        bool IsValidationConfirmed { get; set; }
        bool IsValidationConfirmedInitial { get; set; }

        bool IsValidationForced { get; set; }
        bool IsValidationAlwaysValid { get; set; }
        bool IsValidationConfirmUntrained { get; set; }
        bool IsValidationModified { get; set; }
        bool IsValidationValid { get; }
        bool IsValidationFieldRequired { get; set; }

        bool IsValidationAssignable { get; set; }

        int ValidationMinConfidenceUpper { get; set; }


        int ValidationMinConfidenceLower { get; set; }
        string Value { get; set; }
        string DisplayValue { get; }

        bool IsValidationFieldIgnored { get; set; }
        bool IsValidationFieldRefreshRequired { get; set; }
    }
}
