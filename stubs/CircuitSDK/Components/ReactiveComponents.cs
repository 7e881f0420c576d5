// Replacement for Nd.Lab.CircuitSDK (see README.md): the capacitor, the inductor and the diode.
namespace Nd.Lab.CircuitSDK.Components
{
    public class CapacitorComponent : CircuitComponentBase
    {
        public CapacitorComponent() : base(2)
        {
        }

        public double Capacitance { get; set; } = 100e-6;
        public double Voltage { get; private set; }

        /// <summary>In μA.</summary>
        public double Current { get; private set; }
        public bool IsOverload { get; set; }
        public int Precision { get; set; }
    }

    public class InductorComponent : CircuitComponentBase
    {
        public InductorComponent() : base(2)
        {
        }

        public double Inductance { get; set; } = 0.1;
        public double InternalResistance { get; set; }
    }

    public class DiodeComponent : CircuitComponentBase
    {
        public DiodeComponent() : base(2)
        {
        }

        public double ForwardDrop { get; set; } = 0.7;
        public double InternalResistance { get; set; } = 1;
        public int State { get; set; }
        public double Voltage { get; private set; }
        public double Current { get; private set; }
        public int Precision { get; set; }
    }
}
