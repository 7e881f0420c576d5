/*
 * Wraps an IOhmMeterAction resolved lazily from the container. Magnitude and IsOverload are
 * exposed as read-write replicated properties, and Output as read-only.
 */
using AgentAttributeInCSharp;
using AgentSystem;
using TellaTor;
using Autofac;
using LitJson;
using NLua;

namespace AgentSystemExtension {
    public class AgentComponent_OhmMeterAction : AgentComponent_BaseCircuitAction, IOhmMeterAction {
        /// <summary>
        /// Fills the shared base _action field, so base members and these properties use one
        /// instance.
        /// </summary>
        IOhmMeterAction action { get { if (_action == null) { InitAction(); } return _action as IOhmMeterAction; } }
        protected override void InitAction() {
            if (_action == null) { _action = DependencyInjection.Container.Resolve<IOhmMeterAction>(); }
        }

        [AgentAttriInProperty(isreplicate = true)] public int Magnitude { get => action.Magnitude; set => action.Magnitude = value; }
        [AgentAttriInProperty(isreplicate = true)] public double Output => action.Output;
        [AgentAttriInProperty(isreplicate = true)] public bool IsOverload { get => action.IsOverload; set => action.IsOverload = value; }
    }
}
