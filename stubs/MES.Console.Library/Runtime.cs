// Plain stand-in for the console host's runtime and rules engine (Lorvolin.MES.Runtime.Library),
// which can't be had: a rule's result is made from what it was given, so a reader sees which call ran.
using System.Collections.Generic;
using System.Threading.Tasks;
using Lorvolin.MES.Common.Library;

namespace Lorvolin.MES.Runtime.Library
{
    public delegate void AsyncRuleCompletedDelegate(string result);

    public class RulesEngine
    {
        public RulesEngine() { Rule = new RuleSet(); }

        public RuleSet Rule { get; private set; }
    }

    public class RuleSet
    {
        readonly Dictionary<string, BRERule> _rules = new Dictionary<string, BRERule>();

        /// <summary>The rule of that adapter and name, or null when the engine holds none.</summary>
        public BRERule this[string adapter, string rule]
        {
            get
            {
                BRERule found;
                return _rules.TryGetValue(adapter + "/" + rule, out found) ? found : null;
            }
        }

        public void Add(BRERule rule)
        {
            _rules[rule.Adapter + "/" + rule.Name] = rule;
        }
    }

    public class BRERule
    {
        public BRERule(string adapter, string name)
        {
            Adapter = adapter;
            Name = name;
        }

        public string Adapter { get; private set; }
        public string Name { get; private set; }

        public object Execute(string message)
        {
            return Run(null, message);
        }

        public object Execute(string transport, string message)
        {
            return Run(transport, message);
        }

        public void ExecuteAsync(string message, AsyncRuleCompletedDelegate callback)
        {
            ExecuteAsync(null, message, callback);
        }

        /// <summary>Runs off the calling thread, then calls back on the calling thread's context.</summary>
        public void ExecuteAsync(string transport, string message, AsyncRuleCompletedDelegate callback)
        {
            Task.Run(() => Run(transport, message).Value)
                .ContinueWith(task => callback(task.Result), TaskScheduler.FromCurrentSynchronizationContext());
        }

        Xml Run(string transport, string message)
        {
            return Xml.Format(string.Format("{0}/{1} on {2}: {3}", Adapter, Name, transport ?? "no transport", message));
        }
    }
}
