// Replacement for Nd.Lab.CircuitSDK (see README.md): the lead and the meters that are not a resistive branch.
using System;
using System.Collections.Generic;
using Nd.Lab.CircuitSDK.Core;
using Nd.Lab.CircuitSDK.Core.Devices;

namespace Nd.Lab.CircuitSDK.Components
{
    /// <summary>One port, no branch: Voltage is its node against its part's reference.</summary>
    public class LeadComponent : CircuitComponentBase
    {
        public LeadComponent() : base(1)
        {
        }

        public double Voltage { get; private set; }
        public int Precision { get; set; }

        internal override void Commit(CircuitSolver solver, double step)
        {
            Voltage = solver.Voltage(this, 0);
        }
    }

    /// <summary>A branch (1 V, 0) from port 0 to port 1: Output = V / -I / 10^Magnitude, +Infinity with no current.</summary>
    public class OhmMeterComponent : CircuitComponentBase
    {
        readonly Branch[] branch = { new Branch(0, 1) { E = 1 } };

        public OhmMeterComponent() : base(2)
        {
        }

        public int Magnitude { get; set; }
        public double Output { get; private set; } = double.PositiveInfinity;
        public bool IsOverload { get; set; }

        internal override IReadOnlyList<Branch> Branches(double time, double step) => branch;

        internal override void Commit(CircuitSolver solver, double step)
        {
            double current = -branch[0].Current;
            double voltage = solver.VoltageAcross(this);
            Output = Math.Abs(current) < 1e-12 ? double.PositiveInfinity : voltage / current / Math.Pow(10, Magnitude);
        }
    }

    /// <summary>No branch: Output = the capacitances of the capacitors across its two nodes / 10^Magnitude.</summary>
    public class CapMeterComponent : CircuitComponentBase
    {
        public CapMeterComponent() : base(2)
        {
        }

        public int Magnitude { get; set; }
        public double Output { get; private set; }
        public bool IsOverload { get; set; }

        internal override void Commit(CircuitSolver solver, double step)
        {
            double capacitance = 0;
            foreach (var component in solver.Components)
            {
                if (component is CapacitorComponent capacitor && (capacitor.Nodes[0] == Nodes[0] && capacitor.Nodes[1] == Nodes[1]
                    || capacitor.Nodes[0] == Nodes[1] && capacitor.Nodes[1] == Nodes[0]))
                {
                    capacitance += capacitor.Capacitance;
                }
            }
            Output = capacitance / Math.Pow(10, Magnitude);
        }
    }
}
