/*
 * Wraps an IDiodeAction resolved lazily into the base _action field. ForwardDrop,
 * InternalResistance, State and Precision are exposed as read-write replicated properties. Current
 * and Voltage are read-only results from the action.
 */
using AgentAttributeInCSharp;
using AgentSystem;
using TellaTor;
using Autofac;
using LitJson;
using NLua;

namespace AgentSystemExtension {
    public class AgentComponent_DiodeAction : AgentComponent_BaseCircuitAction, IDiodeAction {
        [AgentAttriInProperty(isreplicate = true)] public double ForwardDrop { get => action.ForwardDrop; set => action.ForwardDrop = value; }
        [AgentAttriInProperty(isreplicate = true)] public double InternalResistance { get => action.InternalResistance; set => action.InternalResistance = value; }
        [AgentAttriInProperty(isreplicate = true)] public double Current => action.Current;
        [AgentAttriInProperty(isreplicate = true)] public double Voltage => action.Voltage;
        /// <summary>
        /// State is a plain int whose meaning is defined by the action, not here.
        /// </summary>
        [AgentAttriInProperty(isreplicate = true)] public int State { get => action.State; set => action.State = value; }
        [AgentAttriInProperty(isreplicate = true)] public int Precision { get => action.Precision; set => action.Precision = value; }

        /// <summary>
        /// Shares the base field, so base members and these properties reach the same diode action.
        /// </summary>
        IDiodeAction action { get { if (_action == null) { InitAction(); } return _action as IDiodeAction; } }
        protected override void InitAction() {
            if (_action == null) { _action = DependencyInjection.Container.Resolve<IDiodeAction>(); }
        }
    }
}
