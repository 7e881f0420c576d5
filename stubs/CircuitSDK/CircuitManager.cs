// Replacement for Nd.Lab.CircuitSDK, the circuit simulator (see README.md): the components, their links and the
// background loop that simulates them.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Nd.Lab.CircuitSDK.Components;
using Nd.Lab.CircuitSDK.Core;
using Nd.Lab.CircuitSDK.Models;

namespace Nd.Lab.CircuitSDK
{
    public class CircuitManager
    {
        const int MaxStepsPerRound = 4000;
        const int RoundMilliseconds = 10;

        public static readonly CircuitManager singleton = new CircuitManager();

        readonly object sync = new object();
        readonly List<CircuitComponentBase> components = new List<CircuitComponentBase>();
        readonly List<Link> links = new List<Link>();
        readonly Dictionary<CircuitComponentType, int> created = new Dictionary<CircuitComponentType, int>();
        readonly CircuitSolver solver = new CircuitSolver();
        Thread thread;
        volatile bool simulating;

        /// <summary>Starts the background loop that keeps simulated time, from startTime, level with the wall clock.</summary>
        public void StartSimulate(double step, double startTime)
        {
            StopSimulate();
            simulating = true;
            thread = new Thread(() => Simulate(step, startTime)) { IsBackground = true, Name = "CircuitSimulate" };
            thread.Start();
        }

        public void StopSimulate()
        {
            simulating = false;
            thread?.Join();
            thread = null;
        }

        /// <summary>A new component, null for an undefined type.</summary>
        public CircuitComponentBase CreateComponent(CircuitComponentType type)
        {
            CircuitComponentBase component = type switch
            {
                CircuitComponentType.Resistor => new ResistorComponent(),
                CircuitComponentType.Power => new PowerComponent(),
                CircuitComponentType.Switch => new SwitchComponent(),
                CircuitComponentType.Lead => new LeadComponent(),
                CircuitComponentType.Capacitor => new CapacitorComponent(),
                CircuitComponentType.Inductor => new InductorComponent(),
                CircuitComponentType.Diode => new DiodeComponent(),
                CircuitComponentType.AndGate => new AndGateComponent(),
                CircuitComponentType.CapMeter => new CapMeterComponent(),
                CircuitComponentType.CurrentMeter => new CurrentMeterComponent(),
                CircuitComponentType.OhmMeter => new OhmMeterComponent(),
                CircuitComponentType.OrGate => new OrGateComponent(),
                CircuitComponentType.Oscilloscope => new OscilloscopeComponent(),
                CircuitComponentType.SchmittTrigger => new SchmittTriggerComponent(),
                CircuitComponentType.TemperatureLamp => new TemperatureLampComponent(),
                CircuitComponentType.Transformer => new TransformerComponent(),
                CircuitComponentType.VoltMeter => new VoltMeterComponent(),
                CircuitComponentType.Wire => new WireComponent(),
                _ => null
            };
            if (component == null) return null;
            lock (sync)
            {
                created.TryGetValue(type, out int count);
                created[type] = ++count;
                component.CompId = type + "_" + count;
                component.PublishChanges();
                components.Add(component);
            }
            return component;
        }

        /// <summary>Removes the component and its links.</summary>
        public bool DestroyComponent(string id)
        {
            lock (sync)
            {
                links.RemoveAll(link => link.Id1 == id || link.Id2 == id);
                return components.RemoveAll(component => component.CompId == id) > 0;
            }
        }

        /// <summary>False for an unknown id, a port the component lacks, or a link already there.</summary>
        public bool AddLink(string id1, int port1, string id2, int port2)
        {
            lock (sync)
            {
                if (!HasPort(id1, port1) || !HasPort(id2, port2) || IsLink(id1, port1, id2, port2)) return false;
                links.Add(new Link(id1, port1, id2, port2));
                return true;
            }
        }

        /// <summary>False where there is no such link.</summary>
        public bool RemoveLink(string id1, int port1, string id2, int port2)
        {
            lock (sync)
            {
                return links.RemoveAll(link => link.Joins(id1, port1, id2, port2)) > 0;
            }
        }

        /// <summary>Whether a link joins exactly these two ports, in either order.</summary>
        public bool IsLink(string id1, int port1, string id2, int port2)
        {
            lock (sync)
            {
                return links.Any(link => link.Joins(id1, port1, id2, port2));
            }
        }

        public CircuitComponentBase GetComponentById(string id)
        {
            lock (sync)
            {
                return components.Find(component => component.CompId == id);
            }
        }

        bool HasPort(string id, int port)
        {
            var component = GetComponentById(id);
            return component != null && port >= 0 && port < component.PortCount;
        }

        void Simulate(double step, double startTime)
        {
            var clock = Stopwatch.StartNew();
            long done = 0;
            while (simulating)
            {
                long due = (long)(clock.Elapsed.TotalSeconds / step);
                CircuitComponentBase[] round;
                lock (sync)
                {
                    round = components.ToArray();
                    solver.Build(round, links);
                    for (int count = 0; count < MaxStepsPerRound && done < due; count++)
                    {
                        solver.Step(startTime + ++done * step, step);
                    }
                }
                foreach (var component in round)
                {
                    component.PublishChanges();
                }
                Thread.Sleep(RoundMilliseconds);
            }
        }
    }
}
