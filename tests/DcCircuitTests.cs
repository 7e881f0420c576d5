/*
 * Builds small DC circuits through Lab and checks the currents and voltages the running simulation
 * settles on for powers, resistors, wires, switches, leads, a lamp and the three meters. Each test
 * links components with Lab.Loop or Lab.Link, then polls with WaitNear or WaitFor, because values
 * only arrive as the simulation runs on. A plain Assert comes only after a polled value shows the
 * circuit has settled. The expected figures fit a 3 V power with no resistance of its own and a 10
 * Ω resistor wherever these are left unset.
 */
using AgentSystemExtension;
using Xunit;
using static Nd.Lab.CircuitSDK.CircuitComponentType;

namespace TellaTor.Tests
{
    public class DcCircuitTests
    {
        [Fact]
        public void PowerDrivesResistorThroughItsInternalResistance()
        {
            using var lab = new Lab();
            var power = lab.Add<AgentComponent_PowerAction>(Power);
            var resistor = lab.Add<AgentComponent_ResistorAction>(Resistor);
            // Links power port 0 to resistor port 0 and resistor port 1 back to power port 1.
            lab.Loop(power, resistor);
            Lab.WaitNear(() => resistor.Current, 0.3);
            // 3 V over 10 Ω gives the 0.3 A waited for, and the whole 3 V appears across the
            // resistor.
            Assert.Equal(3, resistor.Voltage, 1e-3);
            Assert.Equal(0.3, power.Current, 1e-3);

            // With 5 Ω inside the power the loop has 10 + 5 = 15 Ω, so 3 / 15 = 0.2 A.
            power.InternalResistance = 5;
            Lab.WaitNear(() => resistor.Current, 0.2);
            Assert.Equal(0.2, power.Current, 1e-3);
        }

        [Fact]
        public void ShortCircuitGivesALargeFiniteCurrent()
        {
            using var lab = new Lab();
            var power = lab.Add<AgentComponent_PowerAction>(Power);
            var wire = lab.Add<AgentComponent_WireAction>(Wire);
            lab.Loop(power, wire);
            // Only a lower bound is waited for. No exact short-circuit current is asserted, just
            // that both readings stay finite rather than infinite or NaN.
            Lab.WaitFor(() => wire.Current > 1e5, "a large current");
            Assert.True(double.IsFinite(wire.Current) && double.IsFinite(power.Current));
        }

        [Fact]
        public void SwitchOpensAndClosesTheLoop()
        {
            using var lab = new Lab();
            var power = lab.Add<AgentComponent_PowerAction>(Power);
            var closer = lab.Add<AgentComponent_SwitchAction>(Switch);
            var resistor = lab.Add<AgentComponent_ResistorAction>(Resistor);
            var lead = lab.Add<AgentComponent_LeadAction>(Lead);
            lab.Loop(power, closer, resistor);
            // The Loop has joined the switch's port 0 to the power's port 0, so the lead sits on
            // the power's plus node whichever state the switch is in.
            lab.Link(lead.ID, 0, closer.ID, 0);
            Assert.True(closer.isOpen);
            // Even with the switch open, the lead reads the full 3 V, measured against the power's
            // minus.
            Lab.WaitNear(() => lead.Voltage, 3);
            Assert.Equal(0, resistor.Current, 1e-9);

            closer.isOpen = false;
            Lab.WaitNear(() => resistor.Current, 0.3);
            closer.isOpen = true;
            // A tolerance of 1e-9 rather than the default 1e-3 asks for the current to fall back
            // to practically zero once the switch reopens.
            Lab.WaitNear(() => resistor.Current, 0, 1e-9);
        }

        [Fact]
        public void WireCarriesTheLoopCurrent()
        {
            using var lab = new Lab();
            var power = lab.Add<AgentComponent_PowerAction>(Power);
            var wire = lab.Add<AgentComponent_WireAction>(Wire);
            var resistor = lab.Add<AgentComponent_ResistorAction>(Resistor);
            // 20 Ω instead of the default gives 3 / 20 = 0.15 A, so a reading of 0.15 cannot come
            // from the default resistor.
            resistor.Resistance = 20;
            lab.Loop(power, wire, resistor);
            Lab.WaitNear(() => wire.Current, 0.15);
            // The wire and the resistor are in series, so they must carry the same current.
            Assert.Equal(resistor.Current, wire.Current, 1e-6);
            Assert.False(wire.IsAC);
        }

        [Fact]
        public void LeadReadsAgainstItsOwnCircuitsPower()
        {
            using var lab = new Lab();
            var power = lab.Add<AgentComponent_PowerAction>(Power);
            var resistor = lab.Add<AgentComponent_ResistorAction>(Resistor);
            lab.Loop(power, resistor);
            var plus = lab.Add<AgentComponent_LeadAction>(Lead);
            var minus = lab.Add<AgentComponent_LeadAction>(Lead);
            lab.Link(plus.ID, 0, power.ID, 0);
            lab.Link(minus.ID, 0, power.ID, 1);

            // A second circuit that shares no node with the first, at 5 V.
            var other = lab.Add<AgentComponent_PowerAction>(Power);
            var load = lab.Add<AgentComponent_ResistorAction>(Resistor);
            other.Voltage = 5;
            // The load is passed as Loop's source, which only sets the link order: load 0 to other
            // 0, and other 1 back to load 1. The loop closes the same way.
            lab.Loop(load, other);
            var otherPlus = lab.Add<AgentComponent_LeadAction>(Lead);
            lab.Link(otherPlus.ID, 0, other.ID, 0);

            // Each lead reads against the power of its own circuit: 3 V on the first and 5 V on
            // the second, even though the two circuits share no node.
            Lab.WaitNear(() => plus.Voltage, 3);
            Lab.WaitNear(() => otherPlus.Voltage, 5);
            Assert.Equal(0, minus.Voltage, 1e-6);
        }

        [Fact]
        public void TemperatureLampDrawsItsRatedCurrentAtItsVoltage()
        {
            using var lab = new Lab();
            var power = lab.Add<AgentComponent_PowerAction>(Power);
            var lamp = lab.Add<AgentComponent_TemperatureLamp>(TemperatureLamp);
            lamp.RatedVoltage = 6;
            lamp.RatedPower = 3;
            // The figures fit a fixed resistance taken from the ratings: 6² / 3 = 12 Ω, so 3 V
            // drives 3 / 12 = 0.25 A.
            lab.Loop(power, lamp);
            Lab.WaitNear(() => lamp.Current, 0.25);
            Assert.Equal(3, lamp.Voltage, 1e-3);
        }

        [Fact]
        public void VoltmeterReadsTheVoltageAcrossAResistorWithItsPolarity()
        {
            using var lab = new Lab();
            var power = lab.Add<AgentComponent_PowerAction>(Power);
            var upper = lab.Add<AgentComponent_ResistorAction>(Resistor);
            var lower = lab.Add<AgentComponent_ResistorAction>(Resistor);
            lower.Resistance = 20;
            // 10 Ω and 20 Ω in series across 3 V put 3 × 20 / 30 = 2 V across the lower resistor.
            lab.Loop(power, upper, lower);
            var meter = lab.Add<AgentComponent_VoltMeterAction>(VoltMeter);
            var reversed = lab.Add<AgentComponent_VoltMeterAction>(VoltMeter);
            lab.Link(meter.ID, 0, lower.ID, 0);
            lab.Link(meter.ID, 1, lower.ID, 1);
            // The second meter's ports are swapped on the same resistor, so it should read the
            // same voltage with the sign flipped.
            lab.Link(reversed.ID, 1, lower.ID, 0);
            lab.Link(reversed.ID, 0, lower.ID, 1);

            Lab.WaitNear(() => meter.Voltage, 2);
            // The meter must read the resistor's own voltage to within 1e-6, so it may not
            // noticeably load the divider.
            Assert.Equal(lower.Voltage, meter.Voltage, 1e-6);
            Assert.True(meter.CorrectDirection);
            Assert.Equal(-2, reversed.Voltage, 1e-3);
            Assert.False(reversed.CorrectDirection);
        }

        [Fact]
        public void CurrentMeterInSeriesReadsTheLoopCurrentWithItsDirection()
        {
            using var lab = new Lab();
            var power = lab.Add<AgentComponent_PowerAction>(Power);
            var meter = lab.Add<AgentComponent_CurrentMeterAction>(CurrentMeter);
            var resistor = lab.Add<AgentComponent_ResistorAction>(Resistor);
            var reversed = lab.Add<AgentComponent_CurrentMeterAction>(CurrentMeter);
            lab.Loop(power, meter, resistor);
            // Removes the closing link that Loop made from the resistor's port 1 to the power's
            // port 1, so the reversed meter can be put into that gap.
            lab.Engine.RemoveLink(resistor.ID, "1", power.ID, "1");
            // The reversed meter is entered at port 1 and left at port 0, the opposite way to the
            // first meter.
            lab.Link(resistor.ID, 1, reversed.ID, 1);
            lab.Link(reversed.ID, 0, power.ID, 1);

            Lab.WaitNear(() => meter.Current, 0.3);
            Assert.Equal(resistor.Current, meter.Current, 1e-6);
            Assert.True(meter.CorrectDirection);
            // The reversed meter sees the same loop current with the opposite sign.
            Assert.Equal(-meter.Current, reversed.Current, 1e-6);
            Assert.False(reversed.CorrectDirection);
        }

        [Fact]
        public void OhmMeterReadsTheResistanceAcrossItAtItsMagnitude()
        {
            using var lab = new Lab();
            var meter = lab.Add<AgentComponent_OhmMeterAction>(OhmMeter);
            var resistor = lab.Add<AgentComponent_ResistorAction>(Resistor);
            resistor.Resistance = 100;
            // With nothing across it the meter reads positive infinity.
            Lab.WaitFor(() => double.IsPositiveInfinity(meter.Output), "an open meter");

            lab.Link(meter.ID, 0, resistor.ID, 0);
            lab.Link(meter.ID, 1, resistor.ID, 1);
            Lab.WaitNear(() => meter.Output, 100);
            // The test expects Magnitude 2 to scale the 100 Ω reading down to 1, a factor of 100.
            meter.Magnitude = 2;
            Lab.WaitNear(() => meter.Output, 1);
        }
    }
}
