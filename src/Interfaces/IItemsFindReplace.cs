/*
 * For each of five reference kinds, namely locator, database, formatter, validation rule and
 * profile, offers a check for a Guid and a replacement of one Guid by another.
 */
using System;

namespace MelbeTor.Interfaces {
    public interface IItemsFindReplace {
        bool HasLocatorId(Guid id);
        bool HasDatabaseId(Guid id);
        bool HasFormatterId(Guid id);
        bool HasValidationRuleId(Guid id);
        bool HasProfileId(Guid id);

        void ReplaceLocatorId(Guid oldId, Guid newId);
        void ReplaceDatabaseId(Guid oldId, Guid newId);
        void ReplaceValidationRuleId(Guid oldId, Guid newId);
        void ReplaceFormatterId(Guid oldId, Guid newId);
        void ReplaceProfileId(Guid oldId, Guid newId);
    }
}
