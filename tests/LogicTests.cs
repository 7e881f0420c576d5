/*
 * Checks the AND gate, OR gate and Schmitt trigger. Each gate takes its supply from a power's
 * ports 0 and 1, and each input is tied to that power's plus or minus. Output is polled until it
 * settles at the supply voltage for high or at LowOutput, set to 1, for low. This keeps a low
 * output apart from the 0 that the AND test expects once the supply is too weak.
 */
using System;
using AgentSystemExtension;
using Nd.Lab.CircuitSDK;
using Xunit;
using static Nd.Lab.CircuitSDK.CircuitComponentType;

namespace TellaTor.Tests
{
    public class LogicTests
    {
        /// <summary>A gate supplied by the power, each input tied to its + (true) or its - (false); LowOutput 1.</summary>
        static T Gate<T>(Lab lab, CircuitComponentType type, IBaseCircuitAction power, bool a, bool b)
            where T : AgentComponent_BaseCircuitAction, ILogicGateAction, new()
        {
            // Gate ports here: 0 to the supply's plus, 1 to its minus, 2 for input A, 3 for input
            // B. The AND test uses port 4 as the output.
            var gate = lab.Add<T>(type);
            gate.LowOutput = 1;
            lab.Link(gate.ID, 0, power.ID, 0);
            lab.Link(gate.ID, 1, power.ID, 1);
            lab.Link(gate.ID, 2, power.ID, a ? 0 : 1);
            lab.Link(gate.ID, 3, power.ID, b ? 0 : 1);
            return gate;
        }

        [Fact]
        public void AndGateIsHighOnlyWithBothInputsHighAndOnlyWhenPowered()
        {
            using var lab = new Lab();
            var power = lab.Add<AgentComponent_PowerAction>(Power);
            power.Voltage = 5;
            var both = Gate<AgentComponent_AndGateAction>(lab, AndGate, power, true, true);
            var onlyA = Gate<AgentComponent_AndGateAction>(lab, AndGate, power, true, false);
            var onlyB = Gate<AgentComponent_AndGateAction>(lab, AndGate, power, false, true);
            var load = lab.Add<AgentComponent_ResistorAction>(Resistor);
            // The default 10 Ω load runs from the gate's output, port 4, to the supply's minus.
            lab.Link(load.ID, 0, both.ID, 4);
            lab.Link(load.ID, 1, power.ID, 1);

            Lab.WaitNear(() => both.Output, 5);
            // A 5 V high output across 10 Ω drives 5 / 10 = 0.5 A.
            Lab.WaitNear(() => load.Current, 0.5);
            Assert.Equal(5, both.Voltage, 1e-6);
            // Gates with one input low output the LowOutput of 1, not 0.
            Assert.Equal(1, onlyA.Output);
            Assert.Equal(1, onlyB.Output);

            // The test expects a 4 V supply to count as unpowered: every output, high or low,
            // falls to 0 and the load carries no current.
            power.Voltage = 4;
            Lab.WaitNear(() => both.Output, 0);
            Lab.WaitNear(() => load.Current, 0);
            Assert.Equal(0, onlyA.Output);
        }

        [Fact]
        public void OrGateIsHighWithEitherInputHigh()
        {
            using var lab = new Lab();
            var power = lab.Add<AgentComponent_PowerAction>(Power);
            power.Voltage = 5;
            var onlyA = Gate<AgentComponent_OrGateAction>(lab, OrGate, power, true, false);
            var onlyB = Gate<AgentComponent_OrGateAction>(lab, OrGate, power, false, true);
            var none = Gate<AgentComponent_OrGateAction>(lab, OrGate, power, false, false);
            Lab.WaitNear(() => onlyA.Output, 5);
            Lab.WaitNear(() => onlyB.Output, 5);
            // Both inputs low gives LowOutput, 1.
            Lab.WaitNear(() => none.Output, 1);
        }

        [Fact]
        public void SchmittTriggerKeepsItsStateBetweenItsTriggers()
        {
            using var lab = new Lab();
            var supply = lab.Add<AgentComponent_PowerAction>(Power);
            var input = lab.Add<AgentComponent_PowerAction>(Power);
            var trigger = lab.Add<AgentComponent_SchmittTriggerAction>(SchmittTrigger);
            var lead = lab.Add<AgentComponent_LeadAction>(Lead);
            supply.Voltage = 5;
            trigger.LowOutput = 1;
            lab.Link(trigger.ID, 0, supply.ID, 0);
            lab.Link(trigger.ID, 1, supply.ID, 1);
            // The input power's minus is tied to the supply's minus, so the voltage it puts on the
            // trigger's port 2 is measured from the same reference.
            lab.Link(input.ID, 1, supply.ID, 1);
            lab.Link(trigger.ID, 2, input.ID, 0);
            lab.Link(lead.ID, 0, input.ID, 0);

            // Input voltage and expected output, in order: 3.5 V switches the output high and 1.5
            // V switches it low, while 2.5 V keeps whichever state came before. The test thus
            // expects the switching points to lie between 2.5 and 3.5 V going up and between 1.5
            // and 2.5 V going down.
            foreach (var (voltage, output) in new[] { (1.0, 1.0), (3.5, 5.0), (2.5, 5.0), (1.5, 1.0), (2.5, 1.0) })
            {
                input.Voltage = voltage;
                // Waiting for the lead first makes sure the trigger has seen the new input before
                // its output is judged.
                Lab.WaitNear(() => lead.Voltage, voltage);
                Lab.WaitNear(() => trigger.Output, output);
                // Then watches for 0.1 s to confirm the output holds steady.
                Assert.False(Lab.Poll(() => Math.Abs(trigger.Output - output) > 1e-3, TimeSpan.FromSeconds(0.1)), "the output left " + output + " at " + voltage + " V");
            }
        }
    }
}
