/*
 * Exposes an AND-gate circuit element to the agent system as a set of replicated properties that
 * all forward to an IAndGateAction. The action is resolved lazily from the DependencyInjection
 * container into the base class's shared _action field. As a result, base members such as ID and
 * PortIDs reach the same instance as the typed properties here.
 */
using AgentAttributeInCSharp;
using AgentSystem;
using TellaTor;
using Autofac;
using LitJson;
using NLua;

namespace AgentSystemExtension {
    class AgentComponent_AndGateAction : AgentComponent_BaseCircuitAction, IAndGateAction {

        /// <summary>
        /// Read-only here, as is Output below; the other gate settings can be set.
        /// </summary>
        [AgentAttriInProperty(isreplicate = true)] public double Voltage => action.Voltage;
        [AgentAttriInProperty(isreplicate = true)] public bool IsOverload { get => action.IsOverload; set => action.IsOverload = value; }
        [AgentAttriInProperty(isreplicate = true)] public double HighOutput { get => action.HighOutput; set => action.HighOutput = value; }
        [AgentAttriInProperty(isreplicate = true)] public double LowOutput { get => action.LowOutput; set => action.LowOutput = value; }
        [AgentAttriInProperty(isreplicate = true)] public double ValidThreshhold { get => action.ValidThreshhold; set => action.ValidThreshhold = value; }
        [AgentAttriInProperty(isreplicate = true)] public double WorkingVoltage { get => action.WorkingVoltage; set => action.WorkingVoltage = value; }
        [AgentAttriInProperty(isreplicate = true)] public double Output => action.Output;

        /// <summary>
        /// InitAction runs only while _action is null, so whichever accessor is used first creates
        /// the one instance.
        /// </summary>
        IAndGateAction action { get { if (_action == null) { InitAction(); } return _action as IAndGateAction; } }
        protected override void InitAction() {
            if (_action == null) { _action = DependencyInjection.Container.Resolve<IAndGateAction>(); }
        }
    }
}
