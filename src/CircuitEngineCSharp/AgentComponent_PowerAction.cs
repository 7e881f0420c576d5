/*
 * Wraps an IPowerAction resolved lazily into the base _action field. Voltage, InternalResistance,
 * isAC, ACFrequency, IsOverload and Precision are exposed as read-write replicated properties.
 * Current is exposed as a read-only result.
 */
using AgentAttributeInCSharp;
using AgentSystem;
using TellaTor;
using Autofac;
using LitJson;
using NLua;

namespace AgentSystemExtension {
    public class AgentComponent_PowerAction : AgentComponent_BaseCircuitAction, IPowerAction {
        IPowerAction action { get { if (_action == null) { InitAction(); } return _action as IPowerAction; } }
        protected override void InitAction() {
            if (_action == null) { _action = DependencyInjection.Container.Resolve<IPowerAction>(); }
        }

        [AgentAttriInProperty(isreplicate = true)] public double Current => action.Current;
        [AgentAttriInProperty(isreplicate = true)] public double InternalResistance { get => action.InternalResistance; set => action.InternalResistance = value; }
        /// <summary>
        /// Lower-case isAC matches the IPowerAction member it forwards to.
        /// </summary>
        [AgentAttriInProperty(isreplicate = true)] public bool isAC { get => action.isAC; set => action.isAC = value; }
        /// <summary>
        /// Unlike the resistor, capacitor and lead wrappers, Voltage can be set here.
        /// </summary>
        [AgentAttriInProperty(isreplicate = true)] public double Voltage { get => action.Voltage; set => action.Voltage = value; }
        [AgentAttriInProperty(isreplicate = true)] public bool IsOverload { get => action.IsOverload; set => action.IsOverload = value; }
        [AgentAttriInProperty(isreplicate = true)] public double ACFrequency { get => action.ACFrequency; set => action.ACFrequency = value; }
        [AgentAttriInProperty(isreplicate = true)] public int Precision { get => action.Precision; set => action.Precision = value; }
    }
}
