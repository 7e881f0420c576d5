/*
 * Exposes a switch's open state as a replicated agent property, forwarding reads and writes to an
 * ISwitchAction that is resolved from the dependency-injection container the first time it is
 * needed and then reused.
 */
using AgentAttributeInCSharp;
using TellaTor;
using Autofac;

namespace AgentSystemExtension
{
    public class AgentComponent_SwitchAction : AgentComponent_BaseCircuitAction, ISwitchAction
    {
        ISwitchAction action
        {
            get
            {
                if (_action == null)
                    InitAction();
                return _action as ISwitchAction;
            }
        }
        protected override void InitAction()
        {
            if (_action == null)
                _action = DependencyInjection.Container.Resolve<ISwitchAction>();
        }

        [AgentAttriInProperty(isreplicate = true)]
        public bool isOpen
        {
            get => action.isOpen;
            set { action.isOpen = value; }
        }
    }
}
