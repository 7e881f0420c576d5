// Replacement for Nd.Lab.CircuitSDK (see README.md): the capacitor, the inductor and the diode.
using System.Collections.Generic;
using Nd.Lab.CircuitSDK.Core;
using Nd.Lab.CircuitSDK.Core.Devices;

namespace Nd.Lab.CircuitSDK.Components
{
    /// <summary>Backward Euler: a branch (the last step's voltage, step / Capacitance).</summary>
    public class CapacitorComponent : CircuitComponentBase
    {
        readonly Branch[] branch = { new Branch(0, 1) };

        public CapacitorComponent() : base(2)
        {
        }

        public double Capacitance { get; set; } = 100e-6;
        public double Voltage { get; private set; }

        /// <summary>In μA.</summary>
        public double Current { get; private set; }
        public bool IsOverload { get; set; }
        public int Precision { get; set; }

        internal override IReadOnlyList<Branch> Branches(double time, double step)
        {
            branch[0].E = Voltage;
            branch[0].R = step / Capacitance;
            return branch;
        }

        internal override void Commit(CircuitSolver solver, double step)
        {
            Voltage = solver.VoltageAcross(this);
            Current = branch[0].Current * 1e6;
        }
    }

    /// <summary>Backward Euler: a branch (-(Inductance / step) * the last step's current, Inductance / step + InternalResistance).</summary>
    public class InductorComponent : CircuitComponentBase
    {
        readonly Branch[] branch = { new Branch(0, 1) };
        double lastCurrent;

        public InductorComponent() : base(2)
        {
        }

        public double Inductance { get; set; } = 0.1;
        public double InternalResistance { get; set; }

        internal override IReadOnlyList<Branch> Branches(double time, double step)
        {
            branch[0].E = -Inductance / step * lastCurrent;
            branch[0].R = Inductance / step + InternalResistance;
            return branch;
        }

        internal override void Commit(CircuitSolver solver, double step)
        {
            lastCurrent = branch[0].Current;
        }
    }

    /// <summary>
    /// State 1: a branch (ForwardDrop, InternalResistance) from the anode, port 0; State 0: none. A conducting diode
    /// whose current turns negative stops, a blocking one with more than ForwardDrop across it conducts.
    /// </summary>
    public class DiodeComponent : CircuitComponentBase
    {
        readonly Branch[] branch = { new Branch(0, 1) };

        public DiodeComponent() : base(2)
        {
        }

        public double ForwardDrop { get; set; } = 0.7;
        public double InternalResistance { get; set; } = 1;
        public int State { get; set; }
        public double Voltage { get; private set; }
        public double Current { get; private set; }
        public int Precision { get; set; }

        internal override IReadOnlyList<Branch> Branches(double time, double step)
        {
            branch[0].E = ForwardDrop;
            branch[0].R = InternalResistance;
            return State == 1 ? branch : NoBranch;
        }

        internal override bool Settle(CircuitSolver solver)
        {
            double voltage = solver.VoltageAcross(this);
            int state = State == 1 ? (branch[0].Current < 0 ? 0 : 1) : (voltage > ForwardDrop ? 1 : 0);
            if (state == State) return false;
            State = state;
            return true;
        }

        internal override void Commit(CircuitSolver solver, double step)
        {
            Voltage = solver.VoltageAcross(this);
            Current = State == 1 ? branch[0].Current : 0;
        }
    }
}
