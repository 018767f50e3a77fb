/*
 * Describes how one extracted field is validated and shown: its field type, formatter, visibility,
 * read-only, required and confirmation flags, and up to two validation rules, each paired with a
 * rule field.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using MelbeTor.Settings;

namespace MelbeTor.Interfaces
{
    public interface IValidationField
    {
        IExtractionResult ExtractionResult { get; set; }
        FieldTypes FieldType { get; set; }
        Guid FormatterId { get; set; }
        Guid Id { get; set; }
        bool IsAlwaysValid { get; set; }
        bool IsConfirm { get; set; }
        bool IsConfirmUntrained { get; set; }
        /// <summary>
        /// This property has no setter in this interface, so callers can only read it.
        /// </summary>
        bool IsDefaultSettings { get; }
        bool IsReadOnly { get; set; }
        bool IsRemoveZone { get; set; }
        bool IsRequired { get; set; }
        bool IsVisible { get; set; }
        string Name { get; set; }
        /// <summary>
        /// There are two rule slots, and each is referenced by a rule field object plus a rule id
        /// and a rule-field id.
        /// </summary>
        IValidationRuleField ValidationRuleField { get; set; }
        IValidationRuleField ValidationRuleField2 { get; set; }
        Guid ValidationRuleFieldId { get; set; }
        Guid ValidationRuleFieldId2 { get; set; }

        Guid ValidationRuleId { get; set; }
        Guid ValidationRuleId2 { get; set; }

        internal XmlElement SaveToXml(XmlDocument xml);
        internal IValidationField LoadFromXml(XmlNode xnMain, bool optional);

        void StoreItems();
        void UnStoreItems();
        void UpdateFromStored(RulePasteLogic logic);

        /// <summary>
        /// Unlike IValidate, this Validate takes no parent ids.
        /// </summary>
        List<ValidateResult> Validate();
    }
}
