/*
 * Wraps a temperature lamp's circuit action as an agent component. Every replicated property
 * forwards to an ITemperatureLamp resolved lazily from the container, so the first read or write
 * of any property triggers InitAction if no action is held yet. Rated power, rated voltage, the
 * overload flag and precision can be written. Current, voltage and the AC flag are read-only here
 * and only reflect the underlying action.
 */
using AgentAttributeInCSharp;
using TellaTor;
using Autofac;

namespace AgentSystemExtension
{
    public class AgentComponent_TemperatureLamp : AgentComponent_BaseCircuitAction, ITemperatureLamp
    {
        ITemperatureLamp action
        {
            get
            {
                if (_action == null)
                    InitAction();
                return _action as ITemperatureLamp;
            }
        }

        protected override void InitAction()
        {
            // The null check keeps a second call from replacing an action that was already
            // resolved or assigned.
            if (_action == null)
                _action = DependencyInjection.Container.Resolve<ITemperatureLamp>();
        }

        [AgentAttriInProperty(isreplicate = true)]
        public double RatedPower
        {
            get => action.RatedPower;
            set => action.RatedPower = value;
        }
        [AgentAttriInProperty(isreplicate = true)]
        public double RatedVoltage
        {
            get => action.RatedVoltage;
            set => action.RatedVoltage = value;
        }
        [AgentAttriInProperty(isreplicate = true)]
        public double Current
        {
            get => action.Current;
        }
        [AgentAttriInProperty(isreplicate = true)]
        public double Voltage
        {
            get => action.Voltage;
        }
        [AgentAttriInProperty(isreplicate = true)]
        public bool IsAC
        {
            get => action.IsAC;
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
    }
}
