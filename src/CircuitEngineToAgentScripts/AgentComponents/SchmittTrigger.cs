/*
 * Exposes a Schmitt trigger's voltage, output, output levels, trigger thresholds, working voltage
 * and overload flag as replicated agent properties. All of them forward to an
 * ISchmittTriggerAction that is resolved from the dependency-injection container when a property
 * is first touched, then kept in the inherited _action field. Voltage and Output only have
 * getters, so agents can observe them but not assign them.
 */
using AgentAttributeInCSharp;
using TellaTor;
using Autofac;

namespace AgentSystemExtension
{
    public class AgentComponent_SchmittTriggerAction : AgentComponent_BaseCircuitAction, ISchmittTriggerAction
    {
        [AgentAttriInProperty(isreplicate = true)]
        public double Voltage {
            get => action.Voltage;
        }

        [AgentAttriInProperty(isreplicate = true)]
        public bool IsOverload
        {
            get => action.IsOverload;
            set => action.IsOverload = value;
        }

        [AgentAttriInProperty(isreplicate = true)]
        public double Output
        {
            get => action.Output;
        }

        [AgentAttriInProperty(isreplicate = true)]
        public double HighOutput
        {
            get => action.HighOutput;
            set => action.HighOutput = value;
        }

        [AgentAttriInProperty(isreplicate = true)]
        public double LowOutput
        {
            get => action.LowOutput;
            set => action.LowOutput = value;
        }

        [AgentAttriInProperty(isreplicate = true)]
        public double UpperTrigger
        {
            get => action.UpperTrigger;
            set => action.UpperTrigger = value;
        }
        [AgentAttriInProperty(isreplicate = true)]
        public double LowerTrigger
        {
            get => action.LowerTrigger;
            set => action.LowerTrigger = value;
        }
        [AgentAttriInProperty(isreplicate = true)]
        public double WorkingVoltage
        {
            get => action.WorkingVoltage;
            set => action.WorkingVoltage = value;
        }

        /// <summary>
        /// The getter calls InitAction only while _action is null, so the container is asked once
        /// and every later property access reuses the stored action.
        /// </summary>
        ISchmittTriggerAction action
        {
            get
            {
                if (_action == null)
                    InitAction();
                return _action as ISchmittTriggerAction;
            }
        }

        protected override void InitAction()
        {
            if (_action == null)
                _action = DependencyInjection.Container.Resolve<ISchmittTriggerAction>();
        }
    }
}
