/*
 * Extends a classification result with lookup of values by name, then adds a decision score, an
 * optional threshold and its kind, and a confidence flag.
 */
namespace MelbeTor.Interfaces
{
    public interface IClassLocatorFieldResult : IClassLocatorResult {
        string GetValue(string name);
    }
    public interface IClassifierDecisionResult : IClassLocatorFieldResult {
        public double ConfidencePercent { get; }
        public bool IsConfident { get; }
        public double DecisionScore { get; }
        public double? Threshold { get; }
        public string ThresholdKind { get; }
    }
}
