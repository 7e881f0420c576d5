/*
 * Wraps an IInductorAction resolved lazily into the base _action field. It exposes Inductance and
 * InternalResistance as read-write replicated properties.
 */
using AgentAttributeInCSharp;
using AgentSystem;
using TellaTor;
using Autofac;
using LitJson;
using NLua;

namespace AgentSystemExtension {
    public class AgentComponent_InductorAction : AgentComponent_BaseCircuitAction, IInductorAction {
        /// <summary>
        /// Created on first access from this accessor or a base member.
        /// </summary>
        IInductorAction action { get { if (_action == null) { InitAction(); } return _action as IInductorAction; } }
        protected override void InitAction() {
            if (_action == null) { _action = DependencyInjection.Container.Resolve<IInductorAction>(); }
        }

        [AgentAttriInProperty(isreplicate = true)] public double Inductance { get => action.Inductance; set => action.Inductance = value; }
        [AgentAttriInProperty(isreplicate = true)] public double InternalResistance { get => action.InternalResistance; set => action.InternalResistance = value; }
    }
}
