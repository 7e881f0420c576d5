/*
 * Drives AgentComponent_CircuitEngine and the action classes the way a Lua script would. It
 * creates, links and destroys components by id, sets and reads attributes by name, passes data
 * changes to C# callbacks and Lua functions, keeps actions in an element set, and stops and
 * restarts the simulation. C# callbacks fill concurrent queues that the test polls. Lua functions
 * are not called until Loom.Update runs on the test thread.
 */
using System;
using System.Collections.Concurrent;
using AgentSystemExtension;
using ASETool;
using Nd.Lab.CircuitSDK;
using Xunit;
using static Nd.Lab.CircuitSDK.CircuitComponentType;

namespace TellaTor.Tests
{
    public class EngineTests
    {
        [Fact]
        public void EngineCreatesLinksAndDestroysComponents()
        {
            using var lab = new Lab();
            var resistor = lab.Create(Resistor);
            var power = lab.Create(Power);
            var gate = lab.Create(AndGate);
            // Each new id begins with its type's name and an underscore.
            Assert.StartsWith("Resistor_", resistor);
            Assert.StartsWith("Power_", power);
            Assert.StartsWith("AndGate_", gate);
            // The type number 18 creates nothing and is expected to return an empty id.
            Assert.Equal("", lab.Engine.CreateCircuitComponent(18));

            lab.Link(resistor, 1, power, 0);
            // Links have no direction: the link made as resistor 1 to power 0 is found with its
            // two ends swapped.
            Assert.True(lab.Engine.IsLink(power, "0", resistor, "1"));
            Assert.False(lab.Engine.IsLink(resistor, "0", power, "0"));
            // Removal also accepts the ends in the other order.
            lab.Engine.RemoveLink(power, "0", resistor, "1");
            Assert.False(lab.Engine.IsLink(resistor, "1", power, "0"));

            // an unknown id, or a port the component lacks, is not linked
            lab.Link(resistor, 0, "Resistor_0", 0);
            Assert.False(lab.Engine.IsLink(resistor, "0", "Resistor_0", "0"));
            // The gate has ports 0 to 4 (five, as the element set test below confirms), so port 5
            // does not exist.
            lab.Link(resistor, 0, gate, 5);
            Assert.False(lab.Engine.IsLink(resistor, "0", gate, "5"));

            // destroying a component drops its links
            lab.Link(resistor, 0, gate, 4);
            // Destroying succeeds once; a second attempt on the same id returns false.
            Assert.True(lab.Engine.DestroyCircuitComponent(gate));
            Assert.False(lab.Engine.DestroyCircuitComponent(gate));
            Assert.False(lab.Engine.IsLink(resistor, "0", gate, "4"));
        }

        [Fact]
        public void AttributesAreSetAndReadByName()
        {
            using var lab = new Lab();
            IBaseCircuitAction resistor = lab.Add<AgentComponent_ResistorAction>(Resistor);
            // The value is passed as a long, yet Get returns the double 47.0.
            resistor.Set("Resistance", 47L);
            Assert.Equal(47.0, resistor.Get("Resistance"));
            Assert.Equal(false, resistor.Get("isAC"));
            // An attribute the resistor lacks reads as null rather than throwing.
            Assert.Null(resistor.Get("Capacitance"));

            var ohmMeter = lab.Add<AgentComponent_OhmMeterAction>(OhmMeter);
            ((IBaseCircuitAction)ohmMeter).Set("Magnitude", 2L);
            Assert.Equal(2, ohmMeter.Magnitude);
        }

        [Fact]
        public void DataChangesReachCallbacksAndLuaOnTheMainThread()
        {
            // Created before the Lab, so the Lua state and agent outlive the test's components
            // until the end of the method.
            var (lua, changed, agent) = Lab.LuaCallback();
            using var lab = new Lab();
            var power = lab.Add<AgentComponent_PowerAction>(Power);
            var resistor = lab.Add<AgentComponent_ResistorAction>(Resistor);
            // With an owner set, the Lua function receives the owner's agent table as its first
            // argument.
            resistor.Owner = agent;
            var json = new ConcurrentQueue<string>();
            resistor.RegisterDataChangeCallback(json.Enqueue);
            resistor.BindAttrChangeFunction(changed);

            lab.Loop(power, resistor);
            // The resistor reports its current as JSON only after the loop is closed and solved.
            Lab.WaitFor(() => string.Concat(json).Contains("\"Current\""), "the resistor's current in JSON");
            // No Lua call has happened yet: the change waits in Loom's queue until Update runs.
            Assert.Equal(0L, lua.DoString("return #calls")[0]);
            Loom.Update();
            Assert.True((bool)lua.DoString("return calls[1][1] == agent")[0]);
            // The Lua function receives, as its second argument, the same JSON string that the
            // first C# callback got.
            Assert.Equal(json.ToArray()[0], lua.DoString("return calls[1][2]")[0]);

            // a rebound action passes on the changes of its new component alone, each once
            var former = lab.Add<AgentComponent_ResistorAction>(Resistor);
            // Created with new rather than Lab.Add: it is first bound to the former component's
            // id, then moved to a new one.
            var rebound = new AgentComponent_ResistorAction();
            Assert.True(rebound.BindComponent(former.ID));
            var id = lab.Create(Resistor);
            // Binding to the same id twice must still succeed without delivering each change
            // twice.
            Assert.True(rebound.BindComponent(id) && rebound.BindComponent(id));
            var formerJson = new ConcurrentQueue<string>();
            var reboundJson = new ConcurrentQueue<string>();
            former.RegisterDataChangeCallback(formerJson.Enqueue);
            rebound.RegisterDataChangeCallback(reboundJson.Enqueue);
            rebound.Resistance = 30;
            former.Resistance = 20;
            // The former action gets exactly its own change to 20, and the rebound action gets its
            // change to 30.
            Lab.WaitFor(() => formerJson.Count == 1 && reboundJson.Count > 0, "the changes of both resistors");
            // Waits half a second to confirm the rebound action gets no duplicate and nothing from
            // the former component it was first bound to.
            Assert.False(Lab.Poll(() => reboundJson.Count > 1, TimeSpan.FromSeconds(0.5)), "a second change on the rebound action");
            Assert.Equal("{\"Resistance\":30}", reboundJson.ToArray()[0]);
        }

        [Fact]
        public void ElementSetKeepsActionsById()
        {
            var (lua, changed, agent) = Lab.LuaCallback();
            using var lab = new Lab();
            // AgentComponent_CiruiteElementSet holds actions by component id, grouped under type
            // names that must be registered with InitType first.
            var set = new AgentComponent_CiruiteElementSet { Owner = agent };
            var resistor = lab.Create(Resistor);
            // Fails because the type name has not been registered yet.
            Assert.False(set.AddComponent("ResistorAction", resistor));
            Assert.True(set.InitType("ResistorAction"));
            Assert.True(set.AddComponent("ResistorAction", resistor));
            // The change function is bound for this one id, not for the whole set.
            set.BindAttrChangeFunction(resistor, changed);

            // an unknown id, or one of another type, is not kept
            var power = lab.Create(Power);
            Assert.False(set.AddComponent("ResistorAction", "Resistor_0"));
            Assert.False(set.AddComponent("ResistorAction", power));
            // The power was never added, so the set has nothing stored under its id.
            Assert.Null(set.Get(power, "Resistance"));

            set.Set(resistor, "Resistance", 33L);
            Assert.Equal(33.0, set.Get(resistor, "Resistance"));
            Assert.Null(set.Get("Resistor_0", "Resistance"));

            // Expected port counts: 3 for an oscilloscope, 7 for a transformer and 5 for an AND
            // gate. The return values of InitType and AddComponent are not checked here.
            foreach (var (type, ports) in new[] { ("Oscilloscope", 3), ("Transformer", 7), ("AndGate", 5) })
            {
                var id = lab.Create(Enum.Parse<CircuitComponentType>(type));
                set.InitType(type + "Action");
                set.AddComponent(type + "Action", id);
                Assert.Equal(ports, set.GetPortIDs(id).Length);
            }

            // Loom.Update runs inside the condition on every poll, so queued Lua calls run while
            // the test waits.
            Lab.WaitFor(() => { Loom.Update(); return (long)lua.DoString("return #calls")[0] > 0; }, "the element set's callback");
            // The set's callback passes the component's id as the second argument and the JSON as
            // the third.
            Assert.Equal(resistor, lua.DoString("return calls[1][2]")[0]);
            Assert.Contains("\"Resistance\":33", (string)lua.DoString("return calls[1][3]")[0]);
        }

        [Fact]
        public void OscilloscopeKeepsItsSettingsAndTransformerHasSevenPorts()
        {
            using var lab = new Lab();
            var scope = lab.Add<AgentComponent_OscilloscopeAction>(Oscilloscope);
            scope.IsPowerOn = true;
            scope.UseInternalYSignal = true;
            scope.InternalYVoltage = 2.5;
            scope.InternalYFreq = 1000;
            scope.XScanFreq = 50;
            // UseExternalXInput was never set, so it must still be false.
            Assert.True(scope.IsPowerOn && scope.UseInternalYSignal && !scope.UseExternalXInput);
            Assert.Equal(2.5, scope.InternalYVoltage);
            Assert.Equal(1000, scope.InternalYFreq);
            Assert.Equal(50, scope.XScanFreq);

            var transformer = lab.Add<AgentComponent_CircuitTransformerAction>(Transformer);
            // Port ids are the strings "0" to "6", one for each of the transformer's seven ports.
            Assert.Equal(new[] { "0", "1", "2", "3", "4", "5", "6" }, transformer.PortIDs);
        }

        [Fact]
        public void QuitStopsTheSimulation()
        {
            using var lab = new Lab();
            var resistor = lab.Add<AgentComponent_ResistorAction>(Resistor);
            var changes = new ConcurrentQueue<string>();
            resistor.RegisterDataChangeCallback(changes.Enqueue);
            resistor.Resistance = 20;
            Lab.WaitFor(() => changes.Count == 1, "a change while the engine runs");

            // The stubbed Quit calls OnDestroy on the components of every GameObject made so far,
            // which the test expects to stop the engine.
            UnityEngine.Application.Quit();
            resistor.Resistance = 30;
            // Waits half a second to confirm that no change is reported while stopped.
            Assert.False(Lab.Poll(() => changes.Count > 1, TimeSpan.FromSeconds(0.5)), "a change after quit");

            // The cast to double keeps the division from becoming integer division, which would
            // give 0. The first argument is 1 / 5 / 1000 / 4 = 0.00005.
            CircuitManager.singleton.StartSimulate((double)1 / 5 / 1000 / 4, 0);
            // The change to 30, made while stopped, is reported once the engine runs again,
            // bringing the count to 2.
            Lab.WaitFor(() => changes.Count == 2, "the change once the engine runs again");
        }
    }
}
