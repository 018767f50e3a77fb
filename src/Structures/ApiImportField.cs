using System;
using MelbeTor.Interfaces;
using System.ComponentModel.DataAnnotations.Schema;
using System.Xml;
namespace MelbeTor.Structures
{
    /// <summary>
    /// Structure containing the rule Import of a flat field of the API importer
    /// </summary>
    [Serializable]
    public class ApiImportField
	{
        public ApiImportField()
        {
            Id = Guid.NewGuid();
            FieldType = FieldTypes.Batch;
        }
        /// <summary>
        /// GUID of the Import Object
        /// </summary>
		public Guid Id { get; set; }
        /// <summary>
        /// Name of the Import object
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Default value of the Import object
        /// </summary>
        public string DefaultValue { get; set; }
        /// <summary>
        /// Description of the Import object
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// The field has to be in the Import
        /// </summary>
        public bool IsRequired { get; set; }
        /// <summary>
        /// Readonly fields are not imported and do not have to be in the import. This field can be used to transfer uncommitted Import to next steps
        /// </summary>
        public bool IsReadOnly { get; set; }
        /// <summary>
        /// Field type of the field. Allowed are only batch/document
        /// </summary>
        public FieldTypes FieldType { get; set; }
        /// <summary>
        /// The Import object will only match records that are valid according to a validation rule (as entered in manual validation)
        /// </summary>
        [NotMapped]
        public Guid ValidationRuleId
        {
            get { return validationRuleId; }
            set
            {
                // The empty GUID is ignored, so ValidationRuleId can never be cleared through this
                // setter; only ValidationRule = null clears it.
                if (!value.Equals(new Guid())) validationRuleId = value;
            }
        }
        private Guid validationRuleId;
        /// <summary>
        /// Event to trigger load of validation rule referenced in the object
        /// </summary>
        public static event Func<Guid, IValidationRule> GetValidationRule;
        /// <summary>
        /// helper to allow to get validation rules in case the database is not present anymore
        /// </summary>
        internal IValidationRule StoredValidationRule { get; set; }
        /// <summary>
        /// The instance of the validation rule referenced in ValidationRuleId
        /// </summary>
        [NotMapped]
        public IValidationRule ValidationRule
        {
            get
            {
                // A stored rule takes priority over the GetValidationRule lookup, which lets rules
                // resolve without a database.
                if (StoredValidationRule != null)
                {
                    return StoredValidationRule;
                }

                if (validationRuleId != new Guid())
                {
                    if (GetValidationRule != null)
                    {
                        return GetValidationRule(validationRuleId);
                    }
                }

                return null;
            }

            set
            {
                if (value == null)
                {
                    validationRuleId = new Guid();
                    StoredValidationRule = null;
                    return;
                }

                validationRuleId = value.Id;
                // The instance is kept locally only when no lookup handler is attached; otherwise
                // only its id is retained and a rule stored earlier is dropped.
                StoredValidationRule = GetValidationRule == null ? value : null;

            }
        }
        /// <summary>
        /// The ID of the project this Import Object belongs to
        /// </summary>
        public int ProjectId { get; set; }

        /// <summary>
        /// Save itself to xml
        /// </summary>
        /// <param name="xml">Xml document to which to save</param>
        /// <returns>the xml element containing the object</returns>
        public XmlElement SaveToXml(XmlDocument xml)
        {
            XmlElement xeMain = xml.CreateElement("ApiImportField");

            XmlElement xeActualElement = xml.CreateElement("Name");
            xeActualElement.InnerText = Name;
            xeMain.AppendChild(xeActualElement);
            

            xeActualElement = xml.CreateElement("Description");
            xeActualElement.InnerText = Description;
            xeMain.AppendChild(xeActualElement);

            xeActualElement = xml.CreateElement("DefaultValue");
            xeActualElement.InnerText = DefaultValue;
            xeMain.AppendChild(xeActualElement);

            xeActualElement = xml.CreateElement("IsRequired");
            xeActualElement.InnerText = IsRequired.ToString();
            xeMain.AppendChild(xeActualElement);

            xeActualElement = xml.CreateElement("IsReadOnly");
            xeActualElement.InnerText = IsReadOnly.ToString();
            xeMain.AppendChild(xeActualElement);
            
            xeActualElement = xml.CreateElement("ValidationRuleId");
            // An unset rule is written as the all-zero GUID; loading it back leaves the id
            // unchanged.
            xeActualElement.InnerText = ValidationRuleId.ToString();
            xeMain.AppendChild(xeActualElement);

            xeActualElement = xml.CreateElement("FieldType");
            xeActualElement.InnerText = ((int)FieldType).ToString();
            xeMain.AppendChild(xeActualElement);

            return xeMain;
        }
        /// <summary>
        /// Load it from xml
        /// </summary>
        /// <param name="xn">Node of the xml document to load form</param>
        /// <param name="optional">If false, the exception is thrown when config element is missing. If true, the default value is used instead</param>
        /// <returns>return itself</returns>
        public ApiImportField LoadFromXml(XmlNode xn, bool optional)
        {
            Name = SettingsLoader.LoadString(xn, "Name", optional);

            Description = SettingsLoader.LoadString(xn, "Description", optional);

            DefaultValue = SettingsLoader.LoadString(xn, "DefaultValue", optional);

            IsRequired = SettingsLoader.LoadBoolean(xn, "IsRequired", optional);

            IsReadOnly = SettingsLoader.LoadBoolean(xn, "IsReadOnly", optional);

            ValidationRuleId = SettingsLoader.LoadGuid(xn, "ValidationRuleId", optional);

            FieldType = (FieldTypes)SettingsLoader.LoadInteger(xn, "FieldType", optional);

            return this;
        }

        public void StoreItems()
        {
            if (ValidationRule != null)
            {
                StoredValidationRule = ValidationRule;
                StoredValidationRule.StoreItems();
            }
        }

        public void UnStoreItems()
        {
            if (StoredValidationRule != null)
            {
                StoredValidationRule.UnStoreItems();
                StoredValidationRule = null;
            }
        }

        /// <summary>
        /// If the validation uses the stored value and not in the database, this method updates it according to the instance of the stored one
        /// </summary>
        /// <param name="logic"></param>
        public void UpdateFromStored(RulePasteLogic logic)
        {
            // On paste, Keep and Duplicate add the stored rule and rebind to its id, while
            // Overwrite replaces the existing rule and keeps the id; handlers must be attached or
            // the invoke throws.
            if (StoredValidationRule != null)
            {
                switch (logic)
                {
                    case RulePasteLogic.Keep:
                        ValidationRuleAddItemGlobal(StoredValidationRule, false);
                        ValidationRuleId = StoredValidationRule.Id;
                        break;
                    case RulePasteLogic.Duplicate:
                        ValidationRuleAddItemGlobal(StoredValidationRule, true);
                        ValidationRuleId = StoredValidationRule.Id;
                        break;
                    case RulePasteLogic.Overwrite:
                        ValidationRuleReplaceItemGlobal(StoredValidationRule);
                        break;
                }
                StoredValidationRule.UpdateFromStored(logic);
            }
        }
        /// <summary>
        /// Evnt to be triggered when a rule needs to pasted as an store item
        /// </summary>
        public static event Action<IValidationRule, bool> ValidationRuleAddItemGlobal;
        /// <summary>
        /// Event to be triggered when rule needs to replaced in store items
        /// </summary>
        public static event Action<IValidationRule> ValidationRuleReplaceItemGlobal;
    }
}
