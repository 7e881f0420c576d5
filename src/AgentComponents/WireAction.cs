/*
 * Exposes a wire's current and AC flag to agents as read-only replicated properties, both read
 * from an IWireAction that is resolved from the container on first use and kept in the shared
 * _action field.
 */
using AgentAttributeInCSharp;
using TellaTor;
using Autofac;

namespace AgentSystemExtension
{
    public class AgentComponent_WireAction : AgentComponent_BaseCircuitAction, IWireAction
    {
        IWireAction action
        {
            get
            {
                if (_action == null)
                    InitAction();
                return _action as IWireAction;
            }
        }
        protected override void InitAction()
        {
            if (_action == null)
                _action = DependencyInjection.Container.Resolve<IWireAction>();
        }

        [AgentAttriInProperty(isreplicate = true)]
        public double Current
        {
            get => action.Current;
        }
        [AgentAttriInProperty(isreplicate = true)]
        public bool IsAC
        {
            get => action.IsAC;
        }
    }
}
