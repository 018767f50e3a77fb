/*
 * Carries one validation finding: an error text, a weight, the kind and identity of the object it
 * concerns, and a list of nested results, so findings can form a tree. Every constructor starts
 * with an empty Results list and leaves IsValid false.
 */
using System.ComponentModel;

namespace MelbeTor.Interfaces;

public class ValidateResult
{
    public List<ValidateResult> Results;
    public List<Guid>? ParentIds;

    public ValidateResult(string errString, Weights weight, ObjectTypes objectType, List<Guid> parentIds)
    {
        ObjectType = objectType;
        IsValid = false;
        ErrString = errString;
        Weight = weight;
        Results = [];
        ParentIds = parentIds;
    }
    /// <summary>
    /// Leaves ObjectType at None and ParentIds null.
    /// </summary>
    public ValidateResult(string errString, Weights weight)
    {
        ErrString = errString;
        Weight = weight;
        Results = [];
    }

    /// <summary>
    /// Weight is left at 0, which is Error, so a result built from text alone has Weight Error.
    /// </summary>
    public ValidateResult(string errString)
    {
        ErrString = errString;
        Results = [];
    }

    public Guid ObjectId { get; set; }
    public Weights Weight { get; set; }
    public ObjectTypes ObjectType { get; set; }
    public bool IsValid { get; set; }
    public string ErrString { get; set; }
    public string? ObjectTypeString { get; set; }
    public string? ObjectName { get; set; }
    public enum ObjectTypes
    {
        None,
        Rule,
        Account,
        Configuration,
        Logging,
        License,
        Accounts,
        Rules,
        Activity,
        Export,
        Locator,
        Database,
        ValidationRule,
        FieldFormatter,
        Profile,
        Project,
        Reporting,
        Workflow,
        Department,
        RulesFlow
    }

    public enum Weights
    {
        Error,
        Warning,
        Information,
        None
    }

}
