// Replacement for Nd.Lab.CircuitSDK (see README.md): the AND gate, the OR gate and the Schmitt trigger.
using System.Collections.Generic;
using Nd.Lab.CircuitSDK.Core;
using Nd.Lab.CircuitSDK.Core.Devices;

namespace Nd.Lab.CircuitSDK.Components
{
    /// <summary>
    /// Port 0 supply +, port 1 ground, then the inputs, the last port the output: a branch (Output, 0) from the output
    /// to port 1. Powered when Voltage reaches WorkingVoltage; Output is HighOutput or LowOutput by the logic, read
    /// from the step before, when powered, else 0.
    /// </summary>
    public abstract class LogicGateComponent : CircuitComponentBase
    {
        readonly Branch[] output;

        protected LogicGateComponent(int portCount) : base(portCount)
        {
            output = new[] { new Branch(portCount - 1, 1) };
        }

        public double Voltage { get; private set; }
        public bool IsOverload { get; set; }
        public double HighOutput { get; set; } = 5;
        public double LowOutput { get; set; }
        public double WorkingVoltage { get; set; } = 5;
        public double ValidThreshhold { get; set; } = 2.5;
        public double Output { get; private set; }

        /// <summary>Whether the logic gives a high output.</summary>
        protected abstract bool IsHigh(CircuitSolver solver);

        /// <summary>The voltage of a port over port 1.</summary>
        protected double Input(CircuitSolver solver, int port)
        {
            return solver.Voltage(this, port) - solver.Voltage(this, 1);
        }

        internal override IReadOnlyList<Branch> Branches(double time, double step)
        {
            output[0].E = Output;
            return output;
        }

        internal override void Commit(CircuitSolver solver, double step)
        {
            Voltage = Input(solver, 0);
            bool high = IsHigh(solver);
            Output = Voltage >= WorkingVoltage - 1e-6 ? (high ? HighOutput : LowOutput) : 0;
        }
    }

    public class AndGateComponent : LogicGateComponent
    {
        public AndGateComponent() : base(5)
        {
        }

        protected override bool IsHigh(CircuitSolver solver)
        {
            return Input(solver, 2) >= ValidThreshhold && Input(solver, 3) >= ValidThreshhold;
        }
    }

    public class OrGateComponent : LogicGateComponent
    {
        public OrGateComponent() : base(5)
        {
        }

        protected override bool IsHigh(CircuitSolver solver)
        {
            return Input(solver, 2) >= ValidThreshhold || Input(solver, 3) >= ValidThreshhold;
        }
    }

    /// <summary>One input, port 2: goes high when it reaches UpperTrigger, low when it falls to LowerTrigger, and keeps its state between.</summary>
    public class SchmittTriggerComponent : LogicGateComponent
    {
        bool high;

        public SchmittTriggerComponent() : base(4)
        {
        }

        public double UpperTrigger { get; set; } = 3;
        public double LowerTrigger { get; set; } = 2;

        protected override bool IsHigh(CircuitSolver solver)
        {
            double input = Input(solver, 2);
            if (input >= UpperTrigger)
            {
                high = true;
            }
            else if (input <= LowerTrigger)
            {
                high = false;
            }
            return high;
        }
    }
}
