// Replacement for Nd.Lab.CircuitSDK (see README.md): the AND gate, the OR gate and the Schmitt trigger.
namespace Nd.Lab.CircuitSDK.Components
{
    /// <summary>Port 0 supply +, port 1 ground, then the inputs, the last port the output.</summary>
    public abstract class LogicGateComponent : CircuitComponentBase
    {
        protected LogicGateComponent(int portCount) : base(portCount)
        {
        }

        public double Voltage { get; private set; }
        public bool IsOverload { get; set; }
        public double HighOutput { get; set; } = 5;
        public double LowOutput { get; set; }
        public double WorkingVoltage { get; set; } = 5;
        public double ValidThreshhold { get; set; } = 2.5;
        public double Output { get; private set; }
    }

    public class AndGateComponent : LogicGateComponent
    {
        public AndGateComponent() : base(5)
        {
        }
    }

    public class OrGateComponent : LogicGateComponent
    {
        public OrGateComponent() : base(5)
        {
        }
    }

    public class SchmittTriggerComponent : LogicGateComponent
    {
        public SchmittTriggerComponent() : base(4)
        {
        }

        public double UpperTrigger { get; set; } = 3;
        public double LowerTrigger { get; set; } = 2;
    }
}
