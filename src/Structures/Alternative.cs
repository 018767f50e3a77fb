/*
 * Holds one candidate value found during extraction: the value, where it sits (media, page, file,
 * OCR line, offsets) and the validation flags used in manual review. The page index and the zone
 * geometry come from the attached OcrLine once one is set, and the Line setter records the line's
 * first top and height for the shrink check. IsValidationValid and ErrDescription each read the
 * same validation flags, in different orders.
 */
using System;
using System.ComponentModel;
using System.IO;
using MelbeTor.Interfaces;

namespace MelbeTor.Structures
{
    [Serializable]
    public class Alternative : IAlternative
    {
        /// <summary>
        /// OCRline object the alternative is stored in
        /// </summary>
        public OcrLine line;
        /// <summary>
        /// Page index used only while no OcrLine is attached; once a line is set, reads and writes
        /// go to the line.
        /// </summary>
        private int pageIndex;
        private bool isValidationModified;
        private string errDescription;
        /// <summary>
        /// Constructor of the class
        /// </summary>
        public Alternative()
        {
            // These match the DefaultValue attributes on Confidence and IsValidationConfirmed,
            // which give no value by themselves.
            IsValidationConfirmed = true;
            Confidence = 100;
        }
        /// <summary>
        /// Index of the media (zero based) the alternative is on
        /// </summary>
        public int MediaIndex { get; set; }
        /// <summary>
        /// Zero-based Index of the page the alternative is on
        /// </summary>
        public int PageIndex
        {
            get
            {
                // A value set here before a line is attached stays in the field and is not copied
                // to the line. For example, after PageIndex = 2, attaching a line whose PageIndex
                // is 0 makes the getter return 0.
                if (Line == null)
                {
                    return pageIndex;
                }
                return Line.PageIndex;
            }
            set
            {
                if (Line != null)
                {
                    Line.PageIndex = value;
                }
                else
                {
                    pageIndex = value;
                }
            }
        }
        /// <summary>
        /// 1-based Index of the page the alternative is on
        /// </summary>
        public int PageIndexViewer => PageIndex + 1;

        public string MatchedAnchorsString { get; set; }
        /// <summary>
        /// Filename and path of the image the alternative is on
        /// </summary>
        public string FileNameFull { get; set; }
        /// <summary>
        /// Filename of the image the alternative is on
        /// </summary>
        public string FileName => !string.IsNullOrEmpty(FileNameFull) ? Path.GetFileName(FileNameFull) : null;

        public string Value { get; set; }
        public string DisplayValue { get; set; }
        public string DescriptionValue { get; set; }

        public OcrLine Line
        {
            get { return line; }
            set
            {
                // Top and height are recorded only when going from no line to a line. Swapping one
                // line for another keeps the first values, while setting null first and then a new
                // line records them again.
                if (line == null && value != null)
                {
                    OriginalHeight = value.Height;
                    OriginalTop = value.Top;
                }
                line = value;
            }
        }

        public bool IsPreventZoneRemovalShrink
        {
            get
            {
                if (ForcePreventZoneRemovalShrink)
                {
                    return true;
                }

                if (Line != null)
                    {
                        // The margin comes from the current height, not the recorded one. With
                        // OriginalTop 100, OriginalHeight 20 and a line now at Top 107 and Height
                        // 20, the margin is 6 and 107 > 106, so removal shrink is prevented.
                        double margin = Line.Height * 0.3;
                        
                        return Line.Height > OriginalHeight + margin 
                               || Line.Top < OriginalTop - margin || Line.Top > OriginalTop + margin;
                    }
                    // With no line there is no geometry to compare, so shrink is always prevented.
                    return true;
            }
        }

        public bool ForcePreventZoneRemovalShrink { get; set; }

        public double OriginalTop { get; set; }
        public double OriginalHeight { get; set; }

        public OcrLine TrainingInitialLine { get; set; }

        public string TrainingInitialTemplate { get; set; }

        [DefaultValue(100d)]
        public double Confidence { get; set; }

        public ILocatorAnchor Anchor { get; set; }

        public double OmrFillPerc { get; set; }

        public int OffsetX { get; set; }

        public int OffsetY { get; set; }

        public bool IsValidationValid
        {
            get
            {
                // An unconfirmed value is never valid, even if forced or always valid.
                if (!IsValidationConfirmed)
                {
                    return false;
                }

                if (IsValidationForced)
                {
                    return true;
                }

                if (IsValidationAlwaysValid)
                {
                    return true;
                }

                // A null rule result means no verdict, so only then do the unconfident-character
                // and required-but-empty checks decide.
                if (IsValidationRuleValid == true)
                {
                    return true;
                }

                if (IsValidationRuleValid == false)
                {
                    return false;
                }

                if (Line?.FirstUnconfidentChar != null)
                {
                    return false;
                }

                if (IsValidationFieldRequired && string.IsNullOrWhiteSpace(Value))
                {
                    return false;
                }

                return true;
            }
        }

        public bool? IsValidationRuleValid { get; set; }

        public bool IsValidationZoneInvalid { get; set; }

        public bool IsValidationModified
        {
            get => isValidationModified;
            set
            {
                isValidationModified = value;
                // Marking the value as modified clears RecordIndex. Clearing the flag leaves
                // RecordIndex as it is.
                if (value)
                {
                    RecordIndex = null;
                }
            }
        }

        public bool IsValidationForced { get; set; }

        public bool IsValidationAlwaysValid { get; set; }

        [DefaultValue(true)]
        public bool IsValidationConfirmed { get; set; }

        [DefaultValue(true)]
        public bool IsValidationConfirmedInitial { get; set; } = true;

        public bool IsValidationFieldRequired { get; set; }

        [DefaultValue("")]
        public string ErrDescription
        {
            get
            {
                // Text set explicitly wins. Otherwise the message is built in its own order:
                // always-valid comes before forced, the rule result is not consulted, and a valid
                // value can still get text such as "Field is forced valid". It returns "" when
                // nothing applies.
                if (!string.IsNullOrWhiteSpace(errDescription))
                {
                    return errDescription;
                }
                if (!IsValidationConfirmed)
                {
                    return Line?.FirstUnconfidentChar != null ? "Field contains unconfident characters" : "Manual confirmation required";
                }
                if (IsValidationAlwaysValid)
                {
                    return "Field is always valid";
                }
                if (IsValidationForced)
                {
                    return "Field is forced valid";
                }
                if (IsValidationModified)
                {
                    return "Field was modified. Please confirm";
                }
                if (IsValidationFieldRequired && string.IsNullOrWhiteSpace(Value))
                {
                    return "Field cannot be empty";
                }
                if (Line?.FirstUnconfidentChar != null)
                {
                    return "Field contains unconfident characters";
                }
                
                return "";
            }
            set => errDescription = value;
        }

        public string RecordIndex { get; set; }

        public Guid RecordDatabaseId { get; set; }

        public string SearchItemName { get; set; }
        public WorkflowDocument Document { get; set; }
        /// <summary>
        /// copy validation props from result
        /// </summary>
        /// <param name="res"></param>
        public void InheritPropertiesFromResult(IExtractionResult res)
        {
            // Only these three flags are copied; confirmation, modification and the rule result
            // stay as they are.
            IsValidationAlwaysValid = res.IsValidationAlwaysValid;
            IsValidationFieldRequired = res.IsValidationFieldRequired;
            IsValidationForced = res.IsValidationForced;
        }

        public Guid? TrainingInitialFieldId { get; set; }
    }
}
