// Replacement for Nd.Lab.CircuitSDK (see README.md): the power, port 0 being +.
using System;
using System.Collections.Generic;
using Nd.Lab.CircuitSDK.Core;
using Nd.Lab.CircuitSDK.Core.Devices;

namespace Nd.Lab.CircuitSDK.Components
{
    /// <summary>
    /// A branch (Voltage, InternalResistance) from port 0 to port 1, or with IsAC (sqrt2 * Voltage * sin(2 pi ACFrequency t),
    /// InternalResistance), Voltage being the RMS value; Current is delivered from +.
    /// </summary>
    public class PowerComponent : CircuitComponentBase
    {
        readonly Branch[] branch = { new Branch(0, 1) };

        public PowerComponent() : base(2)
        {
        }

        public double Voltage { get; set; } = 3;
        public double InternalResistance { get; set; }
        public bool IsAC { get; set; }
        public double ACFrequency { get; set; } = 50;
        public double Current { get; private set; }
        public bool IsOverload { get; set; }
        public int Precision { get; set; }

        internal override IReadOnlyList<Branch> Branches(double time, double step)
        {
            branch[0].E = IsAC ? Math.Sqrt(2) * Voltage * Math.Sin(2 * Math.PI * ACFrequency * time) : Voltage;
            branch[0].R = InternalResistance;
            return branch;
        }

        internal override void Commit(CircuitSolver solver, double step)
        {
            Current = -branch[0].Current;
        }
    }
}
