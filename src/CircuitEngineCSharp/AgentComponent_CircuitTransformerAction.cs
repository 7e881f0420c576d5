/*
 * Wraps an ITransformerAction in the base _action field and exposes only base members such as ID,
 * PortIDs and the generic Get/Set.
 */
using AgentAttributeInCSharp;
using AgentSystem;
using TellaTor;
using Autofac;
using LitJson;
using NLua;

namespace AgentSystemExtension {
    class AgentComponent_CircuitTransformerAction : AgentComponent_BaseCircuitAction, ITransformerAction {
        protected override void InitAction() {
            if (_action == null) { _action = DependencyInjection.Container.Resolve<ITransformerAction>(); }
        }
    }
}
