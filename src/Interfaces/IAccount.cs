/*
 * Describes an account with identity, validation and migration contracts, name and host fields, a
 * selected workflow and a rule-stop flag.
 */
namespace MelbeTor.Interfaces;

public interface IAccount : IGuidIdentified, IValidate, IMigrate
{
    string Name { get; set; }
    string Description { get; set; }
    string HostName { get; set; }
    IWorkflow ISelectedWorkflow { get; }
    bool PreventRuleStopOnFirst { get; }
}
