// Replacement for Nd.Lab.CircuitSDK (see README.md): the oscilloscope and the transformer, which have no
// electrical model: their callers read no computed value.
namespace Nd.Lab.CircuitSDK.Components
{
    /// <summary>Three ports; its settings are stored values.</summary>
    public class OscilloscopeComponent : CircuitComponentBase
    {
        public OscilloscopeComponent() : base(3)
        {
        }

        public bool IsPowerOn { get; set; }
        public bool IsOverload { get; set; }
        public bool UseInternalYSignal { get; set; }
        public double InternalYVoltage { get; set; }
        public double InternalYFreq { get; set; }
        public bool UseExternalXInput { get; set; }
        public double XScanVoltage { get; set; }
        public double XScanFreq { get; set; }
    }

    public class TransformerComponent : CircuitComponentBase
    {
        public TransformerComponent() : base(7)
        {
        }
    }
}
