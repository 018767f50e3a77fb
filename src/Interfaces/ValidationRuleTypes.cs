/*
 * Lists the kinds of validation rule, numbered 0 to 7 in declared order, with Regex first and
 * Invoice last.
 */
using System.Collections.Generic;
using System.Linq;
using System.CodeDom;

namespace MelbeTor.Interfaces
{
    public enum ValidationRuleTypes
    {
        Regex,
        List,
        Lookup,
        Simple,
        Date,
        Function,
        Script,
        Invoice
    }
}
