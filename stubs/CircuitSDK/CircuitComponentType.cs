// Replacement for Nd.Lab.CircuitSDK (see README.md): the component types, by the numbers that Lua passes.
namespace Nd.Lab.CircuitSDK
{
    public enum CircuitComponentType
    {
        Resistor = 0,
        Power = 1,
        Switch = 2,
        Lead = 3,
        Capacitor = 4,
        Inductor = 5,
        Diode = 6,
        AndGate = 7,
        CapMeter = 8,
        CurrentMeter = 9,
        OhmMeter = 10,
        OrGate = 11,
        Oscilloscope = 12,
        SchmittTrigger = 13,
        TemperatureLamp = 14,
        Transformer = 15,
        VoltMeter = 16,
        Wire = 17
    }
}
