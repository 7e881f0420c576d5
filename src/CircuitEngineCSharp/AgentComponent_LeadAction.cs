/*
 * Wraps an ILeadAction resolved lazily into the base _action field. It exposes the read-only
 * Voltage and a settable Precision.
 */
using AgentAttributeInCSharp;
using AgentSystem;
using TellaTor;
using Autofac;
using LitJson;
using NLua;

namespace AgentSystemExtension {
    public class AgentComponent_LeadAction : AgentComponent_BaseCircuitAction, ILeadAction {
        protected override void InitAction() {
            if (_action == null) { _action = DependencyInjection.Container.Resolve<ILeadAction>(); }
        }
        /// <summary>
        /// Declared after InitAction, but works the same as in the other wrappers: it resolves on
        /// first use.
        /// </summary>
        ILeadAction action { get { if (_action == null) { InitAction(); } return _action as ILeadAction; } }
        [AgentAttriInProperty(isreplicate = true)] public double Voltage => action.Voltage;
        [AgentAttriInProperty(isreplicate = true)] public int Precision { get => action.Precision; set => action.Precision = value; }
    }
}
