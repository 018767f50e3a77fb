using System;

namespace MelbeTor.Structures
{
    /// <summary>
    /// One rule tried while matching an import, and whether it matched.
    /// </summary>
    [Serializable]
    public class StatsRuleStep
    {
        public bool IsMatched { get; set; }
        public string RuleName { get; set; }
    }
}
