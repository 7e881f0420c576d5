/*
 * Wraps an IResistorAction resolved lazily into the base _action field. Resistance, IsOverload and
 * Precision are exposed as read-write replicated properties. Current, Voltage and the AC flag are
 * read-only results from the action.
 */
using AgentAttributeInCSharp;
using AgentSystem;
using TellaTor;
using Autofac;
using LitJson;
using NLua;

namespace AgentSystemExtension {
    public class AgentComponent_ResistorAction : AgentComponent_BaseCircuitAction, IResistorAction {
        IResistorAction action { get { if (_action == null) { InitAction(); } return _action as IResistorAction; } }
        protected override void InitAction() {
            if (_action == null) { _action = DependencyInjection.Container.Resolve<IResistorAction>(); }
        }

        [AgentAttriInProperty(isreplicate = true)] public double Current => action.Current;
        /// <summary>
        /// Both isAC and IsAC return action.IsAC, so scripts can read the same flag under either
        /// name; neither can be set.
        /// </summary>
        [AgentAttriInProperty(isreplicate = true)] public bool isAC => action.IsAC;
        [AgentAttriInProperty(isreplicate = true)] public bool IsAC => action.IsAC;
        /// <summary>
        /// Resistance is the only electrical value this wrapper lets callers set.
        /// </summary>
        [AgentAttriInProperty(isreplicate = true)] public double Resistance { get => action.Resistance; set => action.Resistance = value; }
        [AgentAttriInProperty(isreplicate = true)] public double Voltage => action.Voltage;
        [AgentAttriInProperty(isreplicate = true)] public bool IsOverload { get => action.IsOverload; set => action.IsOverload = value; }
        [AgentAttriInProperty(isreplicate = true)] public int Precision { get => action.Precision; set => action.Precision = value; }
    }
}
