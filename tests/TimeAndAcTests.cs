/*
 * Drives a simulated circuit lab through timed scenarios and checks the readings: a capacitor
 * charging through a resistor, a capacitance meter across two capacitors, an inductor slowing a
 * current rise, a diode in forward and reverse, and an AC supply read by meters. Each test builds
 * parts with lab.Add or lab.Create and wires them with Loop or Link. It then sets a property and
 * polls with Lab.WaitFor or Lab.WaitNear until the value settles. The timing checks start the
 * Stopwatch only after the switch closes, so the measured span covers only the rise.
 */
using System;
using AgentSystemExtension;
using Xunit;
using Stopwatch = System.Diagnostics.Stopwatch;
using static Nd.Lab.CircuitSDK.CircuitComponentType;

namespace TellaTor.Tests
{
    public class TimeAndAcTests
    {
        // simulated time never runs ahead of the wall clock, so a time constant of 0.1 s takes at least about that long
        const double AtLeastOneTimeConstant = 0.07;

        [Fact]
        public void CapacitorChargesThroughAResistor()
        {
            using var lab = new Lab();
            var power = lab.Add<AgentComponent_PowerAction>(Power);
            var closer = lab.Add<AgentComponent_SwitchAction>(Switch);
            var resistor = lab.Add<AgentComponent_ResistorAction>(Resistor);
            var capacitor = lab.Add<AgentComponent_CapacitorAction>(Capacitor);
            resistor.Resistance = 1000;
            lab.Loop(power, closer, resistor, capacitor);

            closer.isOpen = false;
            var clock = Stopwatch.StartNew();
            // 1.9 is about 63% of the 3 the capacitor settles to later in this test, which is the
            // level reached after one time constant (1 − 1/e ≈ 0.632).
            Lab.WaitFor(() => capacitor.Voltage >= 1.9, "one time constant");
            Assert.True(clock.Elapsed.TotalSeconds >= AtLeastOneTimeConstant, "charged in " + clock.Elapsed.TotalSeconds + " s");
            // The current is read while the capacitor is still charging, so it is still large
            // here; after the voltage settles it is expected to be near zero.
            Assert.InRange(capacitor.Current, 500, 1500);
            Lab.WaitNear(() => capacitor.Voltage, 3, 0.01);
            Assert.InRange(capacitor.Current, -10, 10);
        }

        [Fact]
        public void CapMeterAddsTheCapacitorsAcrossIt()
        {
            using var lab = new Lab();
            var meter = lab.Add<AgentComponent_CapMeterAction>(CapMeter);
            // Both capacitors are created the same way and wired to the same two meter pins, so
            // they sit in parallel and the meter is expected to read their sum.
            foreach (var capacitor in new[] { lab.Create(Capacitor), lab.Create(Capacitor) })
            {
                lab.Link(meter.ID, 0, capacitor, 0);
                lab.Link(meter.ID, 1, capacitor, 1);
            }
            Lab.WaitNear(() => meter.Output, 200e-6, 1e-9);
            // A Magnitude of -6 rescales the reading by 10^-6, so 200e-6 / 1e-6 gives the 200
            // expected next.
            meter.Magnitude = -6;
            Lab.WaitNear(() => meter.Output, 200);
        }

        [Fact]
        public void InductorSlowsTheRiseOfTheCurrent()
        {
            using var lab = new Lab();
            var power = lab.Add<AgentComponent_PowerAction>(Power);
            var closer = lab.Add<AgentComponent_SwitchAction>(Switch);
            var inductor = lab.Add<AgentComponent_InductorAction>(Inductor);
            var resistor = lab.Add<AgentComponent_ResistorAction>(Resistor);
            // With 1 as the inductance, the 0.19 threshold below is about 63% of the final 0.3, so
            // reaching it marks one time constant.
            inductor.Inductance = 1;
            lab.Loop(power, closer, inductor, resistor);

            closer.isOpen = false;
            var clock = Stopwatch.StartNew();
            Lab.WaitFor(() => resistor.Current >= 0.19, "one time constant");
            Assert.True(clock.Elapsed.TotalSeconds >= AtLeastOneTimeConstant, "rose in " + clock.Elapsed.TotalSeconds + " s");
            Lab.WaitNear(() => resistor.Current, 0.3);
        }

        [Fact]
        public void DiodeConductsForwardOnly()
        {
            using var lab = new Lab();
            var power = lab.Add<AgentComponent_PowerAction>(Power);
            var diode = lab.Add<AgentComponent_DiodeAction>(Diode);
            // The resistor is created inline with its default value, and the expected current of
            // 2.3 / 11 depends on that default.
            lab.Loop(power, diode, lab.Add<AgentComponent_ResistorAction>(Resistor));
            Lab.WaitNear(() => diode.Current, 2.3 / 11);
            Assert.Equal(1, diode.State);

            var other = lab.Add<AgentComponent_PowerAction>(Power);
            var reversed = lab.Add<AgentComponent_DiodeAction>(Diode);
            var resistor = lab.Add<AgentComponent_ResistorAction>(Resistor);
            // Loop first closes a plain supply-and-resistor circuit. The link from the resistor
            // back to the supply is then removed, and RemoveLink names its pins as strings. The
            // diode is put in its place with pin 1 toward the resistor and pin 0 toward the
            // supply, so it faces backward.
            lab.Loop(other, resistor);
            lab.Engine.RemoveLink(resistor.ID, "1", other.ID, "1");
            lab.Link(resistor.ID, 1, reversed.ID, 1);
            lab.Link(reversed.ID, 0, other.ID, 1);
            // The full -3 appears across the blocking diode, and there is zero current in both the
            // diode and the resistor, which shows it does not conduct.
            Lab.WaitNear(() => reversed.Voltage, -3);
            Assert.Equal(0, reversed.Current);
            Assert.Equal(0, reversed.State);
            Assert.Equal(0, resistor.Current, 1e-9);
        }

        [Fact]
        public void AcPowerIsReadAsRmsInAcModeAndMarksItsCircuitAc()
        {
            using var lab = new Lab();
            var power = lab.Add<AgentComponent_PowerAction>(Power);
            var ammeter = lab.Add<AgentComponent_CurrentMeterAction>(CurrentMeter);
            var resistor = lab.Add<AgentComponent_ResistorAction>(Resistor);
            var meter = lab.Add<AgentComponent_VoltMeterAction>(VoltMeter);
            var instant = lab.Add<AgentComponent_VoltMeterAction>(VoltMeter);
            // The 6 is read as an RMS value: the AcMode meter reads 6 and the ammeter 0.6. The
            // second voltmeter is left at its defaults, so it shows instantaneous values, and
            // these pass 7 because a 6 RMS sine peaks near 8.49.
            power.isAC = true;
            power.Voltage = 6;
            ammeter.AcMode = meter.AcMode = true;
            meter.Precision = resistor.Precision = 1;
            lab.Loop(power, ammeter, resistor);
            foreach (var voltmeter in new[] { meter, instant })
            {
                lab.Link(voltmeter.ID, 0, resistor.ID, 0);
                lab.Link(voltmeter.ID, 1, resistor.ID, 1);
            }

            Lab.WaitNear(() => meter.Voltage, 6, 0.05);
            Lab.WaitNear(() => ammeter.Current, 0.6, 0.01);
            Lab.WaitFor(() => Math.Abs(instant.Voltage) > 7, "a voltage beyond the RMS value");
            // The meter and the resistor are marked IsAC with Precision 1, while the voltmeter
            // left at its defaults stays unmarked.
            Lab.WaitFor(() => meter.IsAC && resistor.IsAC, "IsAC at Precision 1");
            Assert.False(instant.IsAC);

            meter.Precision = resistor.Precision = 0;
            Lab.WaitFor(() => !meter.IsAC && !resistor.IsAC, "no IsAC at Precision 0");
            meter.Precision = resistor.Precision = 1;
            // Precision is set back to 1 before the switch to DC, so a change in IsAC can now come
            // only from the supply. Poll watches for 0.2 s and must never see IsAC, and the
            // default voltmeter then settles at a steady 6.
            power.isAC = false;
            Assert.False(Lab.Poll(() => meter.IsAC || resistor.IsAC, TimeSpan.FromSeconds(0.2)), "IsAC with a DC power");
            Lab.WaitNear(() => instant.Voltage, 6, 0.01);
        }
    }
}
