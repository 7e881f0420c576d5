/*
 * Wraps an ICapacitorAction resolved lazily into the base _action field. Capacitance, IsOverload
 * and Precision are exposed as read-write replicated properties. Current and Voltage are read-only
 * values reported by the action.
 */
using AgentAttributeInCSharp;
using AgentSystem;
using TellaTor;
using Autofac;
using LitJson;
using NLua;

namespace AgentSystemExtension {
    public class AgentComponent_CapacitorAction : AgentComponent_BaseCircuitAction, ICapacitorAction {
        /// <summary>
        /// Created on the first access from either this accessor or a base member, whichever comes
        /// first.
        /// </summary>
        ICapacitorAction action { get { if (_action == null) { InitAction(); } return _action as ICapacitorAction; } }
        protected override void InitAction() {
            if (_action == null) { _action = DependencyInjection.Container.Resolve<ICapacitorAction>(); }
        }

        [AgentAttriInProperty(isreplicate = true)] public double Capacitance { get => action.Capacitance; set => action.Capacitance = value; }
        /// <summary>
        /// No setter: Current and Voltage come from the action, not from this wrapper.
        /// </summary>
        [AgentAttriInProperty(isreplicate = true)] public double Current => action.Current;
        [AgentAttriInProperty(isreplicate = true)] public double Voltage => action.Voltage;
        [AgentAttriInProperty(isreplicate = true)] public bool IsOverload { get => action.IsOverload; set => action.IsOverload = value; }
        [AgentAttriInProperty(isreplicate = true)] public int Precision { get => action.Precision; set => action.Precision = value; }

    }
}
