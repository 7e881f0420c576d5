// Replacement for Nd.Lab.CircuitSDK (see README.md): the parts that are one resistive branch between ports 0 and 1.
using System;
using System.Collections.Generic;
using Nd.Lab.CircuitSDK.Core;
using Nd.Lab.CircuitSDK.Core.Devices;

namespace Nd.Lab.CircuitSDK.Components
{
    /// <summary>
    /// A branch (0, resistance): Voltage and Current counted from port 0 to port 1; IsAC at Precision 1 where an AC
    /// power is in the same part of the circuit.
    /// </summary>
    public abstract class ResistiveComponent : CircuitComponentBase
    {
        readonly Branch[] branch = { new Branch(0, 1) };

        protected ResistiveComponent() : base(2)
        {
        }

        public double Voltage { get; protected set; }
        public double Current { get; protected set; }
        public bool IsAC { get; private set; }
        public bool IsOverload { get; set; }
        public int Precision { get; set; }

        protected abstract double BranchResistance { get; }

        internal override IReadOnlyList<Branch> Branches(double time, double step)
        {
            branch[0].R = BranchResistance;
            return branch;
        }

        internal override void Commit(CircuitSolver solver, double step)
        {
            Voltage = solver.VoltageAcross(this);
            Current = branch[0].Current;
            IsAC = Precision == 1 && solver.ACFrequency(this) > 0;
        }
    }

    public class ResistorComponent : ResistiveComponent
    {
        public double Resistance { get; set; } = 10;

        protected override double BranchResistance => Resistance;
    }

    public class CurrentMeterComponent : ResistorComponent
    {
        readonly RmsWindow window = new RmsWindow();

        public CurrentMeterComponent()
        {
            Resistance = 0.01;
        }

        public double InternalResistance
        {
            get => Resistance;
            set => Resistance = value;
        }

        public bool AcMode { get; set; }
        public bool CorrectDirection => Current >= 0;

        internal override void Commit(CircuitSolver solver, double step)
        {
            base.Commit(solver, step);
            double rms = window.Add(Current, step, solver.ACFrequency(this));
            if (AcMode) Current = rms;
        }
    }

    public class VoltMeterComponent : ResistiveComponent
    {
        readonly RmsWindow window = new RmsWindow();

        public double InternalResistance { get; set; } = 1e7;
        public bool AcMode { get; set; }
        public bool CorrectDirection => Voltage >= 0;

        protected override double BranchResistance => InternalResistance;

        internal override void Commit(CircuitSolver solver, double step)
        {
            base.Commit(solver, step);
            double rms = window.Add(Voltage, step, solver.ACFrequency(this));
            if (AcMode) Voltage = rms;
        }
    }

    /// <summary>The RMS of a meter's value over one period of the AC power in its part (0.02 s where there is none), renewed each period.</summary>
    class RmsWindow
    {
        double squares, time, rms;

        public double Add(double value, double step, double acFrequency)
        {
            squares += value * value * step;
            time += step;
            if (time >= (acFrequency > 0 ? 1 / acFrequency : 0.02) - step / 2)
            {
                rms = Math.Sqrt(squares / time);
                squares = time = 0;
            }
            return rms;
        }
    }

    public class TemperatureLampComponent : ResistiveComponent
    {
        public double RatedVoltage { get; set; } = 3;
        public double RatedPower { get; set; } = 0.9;

        protected override double BranchResistance => RatedVoltage * RatedVoltage / RatedPower;
    }

    /// <summary>A branch (0, 0); IsAC where an AC power is in the same part of the circuit.</summary>
    public class WireComponent : CircuitComponentBase
    {
        readonly Branch[] branch = { new Branch(0, 1) };

        public WireComponent() : base(2)
        {
        }

        public double Current { get; private set; }
        public bool IsAC { get; private set; }

        internal override IReadOnlyList<Branch> Branches(double time, double step) => branch;

        internal override void Commit(CircuitSolver solver, double step)
        {
            Current = branch[0].Current;
            IsAC = solver.ACFrequency(this) > 0;
        }
    }

    /// <summary>A branch (0, 0) while closed, none while open.</summary>
    public class SwitchComponent : CircuitComponentBase
    {
        readonly Branch[] branch = { new Branch(0, 1) };

        public SwitchComponent() : base(2)
        {
        }

        public bool IsOpen { get; set; } = true;

        internal override IReadOnlyList<Branch> Branches(double time, double step) => IsOpen ? NoBranch : branch;
    }
}
