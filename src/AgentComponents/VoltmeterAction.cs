/*
 * Presents a voltmeter's circuit action to the agent system, with each replicated property passing
 * straight through to an IVoltageMeterAction that the container supplies on first access. Internal
 * resistance, AC mode, overload and precision are writable, while the voltage, the AC flag and the
 * direction flag are read-only.
 */
using AgentAttributeInCSharp;
using TellaTor;
using Autofac;

namespace AgentSystemExtension
{
    public class AgentComponent_VoltMeterAction : AgentComponent_BaseCircuitAction, IVoltageMeterAction
    {
        IVoltageMeterAction action
        {
            get
            {
                // Resolution happens at most once while _action stays non-null, and later accesses
                // reuse the stored instance.
                if (_action == null)
                    InitAction();
                return _action as IVoltageMeterAction;
            }
        }
        protected override void InitAction()
        {
            if (_action == null)
                _action = DependencyInjection.Container.Resolve<IVoltageMeterAction>();
        }

        /// <summary>
        /// Every property here is marked for replication, and each read or write goes through the
        /// lazy action getter above.
        /// </summary>
        [AgentAttriInProperty(isreplicate = true)]
        public double InternalResistance
        {
            get => action.InternalResistance;
            set => action.InternalResistance = value;
        }
        [AgentAttriInProperty(isreplicate = true)]
        public bool AcMode
        {
            get => action.AcMode;
            set => action.AcMode = value;
        }
        [AgentAttriInProperty(isreplicate = true)]
        public double Voltage
        {
            get => action.Voltage;
        }
        [AgentAttriInProperty(isreplicate = true)]
        public bool IsOverload
        {
            get => action.IsOverload;
            set => action.IsOverload = value;
        }
        [AgentAttriInProperty(isreplicate = true)]
        public int Precision
        {
            get => action.Precision;
            set => action.Precision = value;
        }
        [AgentAttriInProperty(isreplicate = true)]
        public bool IsAC
        {
            get => action.IsAC;
        }
        [AgentAttriInProperty(isreplicate = true)]
        public bool CorrectDirection
        {
            get => action.CorrectDirection;
        }
    }
}
