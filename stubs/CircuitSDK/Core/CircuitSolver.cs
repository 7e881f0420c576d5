// Replacement for Nd.Lab.CircuitSDK (see README.md): the nodal solver behind CircuitManager.
using System;
using System.Collections.Generic;
using MathNet.Numerics.LinearAlgebra;
using Nd.Lab.CircuitSDK.Components;
using Nd.Lab.CircuitSDK.Core.Devices;
using Nd.Lab.CircuitSDK.Models;

namespace Nd.Lab.CircuitSDK.Core
{
    /// <summary>
    /// Linked ports form nodes; every branch is stamped as a Norton equivalent into a nodal matrix, one for each
    /// part of the circuit that branches join, solved against that part's own 0 V reference.
    /// </summary>
    public class CircuitSolver
    {
        const double MinResistance = 1e-6;
        const int MaxSolvesPerStep = 20;

        readonly List<Branch> branches = new List<Branch>();
        CircuitComponentBase[] components = new CircuitComponentBase[0];
        int nodeCount;
        double[] voltages = new double[0];
        int[] partOf = new int[0];
        double[] acFrequency = new double[0];

        internal IReadOnlyList<CircuitComponentBase> Components => components;

        /// <summary>Numbers the nodes that the links join the components' ports into.</summary>
        internal void Build(CircuitComponentBase[] components, IEnumerable<Link> links)
        {
            this.components = components;
            var firstPort = new Dictionary<string, int>();
            int portCount = 0;
            foreach (var component in components)
            {
                firstPort[component.CompId] = portCount;
                portCount += component.PortCount;
            }
            var ports = new DisjointSets(portCount);
            foreach (var link in links)
            {
                ports.Join(firstPort[link.Id1] + link.Port1, firstPort[link.Id2] + link.Port2);
            }
            var nodeOfRoot = new Dictionary<int, int>();
            foreach (var component in components)
            {
                for (int port = 0; port < component.PortCount; port++)
                {
                    int root = ports.Find(firstPort[component.CompId] + port);
                    if (!nodeOfRoot.TryGetValue(root, out int node))
                    {
                        nodeOfRoot[root] = node = nodeOfRoot.Count;
                    }
                    component.Nodes[port] = node;
                }
            }
            nodeCount = nodeOfRoot.Count;
            voltages = new double[nodeCount];
            partOf = new int[nodeCount];
            acFrequency = new double[nodeCount];
        }

        /// <summary>One time step ending at time: solved again while a component changes its state.</summary>
        internal void Step(double time, double step)
        {
            for (int solve = 1; ; solve++)
            {
                Solve(time, step);
                bool changed = false;
                foreach (var component in components)
                {
                    changed |= component.Settle(this);
                }
                if (!changed || solve == MaxSolvesPerStep) break;
            }
            foreach (var component in components)
            {
                component.Commit(this, step);
            }
        }

        /// <summary>The voltage of a component's port against its part's reference.</summary>
        internal double Voltage(CircuitComponentBase component, int port)
        {
            return voltages[component.Nodes[port]];
        }

        /// <summary>The voltage from a component's port 0 to its port 1.</summary>
        internal double VoltageAcross(CircuitComponentBase component)
        {
            return Voltage(component, 0) - Voltage(component, 1);
        }

        /// <summary>The frequency of an AC power in the part of the component's port 0, 0 where there is none.</summary>
        internal double ACFrequency(CircuitComponentBase component)
        {
            return acFrequency[partOf[component.Nodes[0]]];
        }

        void Solve(double time, double step)
        {
            branches.Clear();
            foreach (var component in components)
            {
                foreach (var branch in component.Branches(time, step))
                {
                    branch.NodeA = component.Nodes[branch.PortA];
                    branch.NodeB = component.Nodes[branch.PortB];
                    branches.Add(branch);
                }
            }
            var parts = new DisjointSets(nodeCount);
            foreach (var branch in branches)
            {
                parts.Join(branch.NodeA, branch.NodeB);
            }

            // the reference of a part: the minus port of a power in it, else its first node
            var reference = new int[nodeCount];
            Array.Fill(reference, -1);
            Array.Clear(acFrequency);
            foreach (var component in components)
            {
                if (component is PowerComponent power)
                {
                    int part = parts.Find(power.Nodes[1]);
                    if (reference[part] < 0) reference[part] = power.Nodes[1];
                    if (power.IsAC && acFrequency[part] == 0) acFrequency[part] = power.ACFrequency;
                }
            }
            var index = new int[nodeCount];
            var size = new int[nodeCount];
            for (int node = 0; node < nodeCount; node++)
            {
                int part = partOf[node] = parts.Find(node);
                if (reference[part] < 0) reference[part] = node;
                index[node] = reference[part] == node ? -1 : size[part]++;
            }

            var matrices = new Matrix<double>[nodeCount];
            var currents = new Vector<double>[nodeCount];
            foreach (var branch in branches)
            {
                int part = partOf[branch.NodeA];
                if (size[part] == 0) continue;
                var matrix = matrices[part] ??= Matrix<double>.Build.Dense(size[part], size[part]);
                var current = currents[part] ??= Vector<double>.Build.Dense(size[part]);
                double g = 1 / Math.Max(branch.R, MinResistance);
                int a = index[branch.NodeA], b = index[branch.NodeB];
                if (a >= 0)
                {
                    matrix[a, a] += g;
                    current[a] += g * branch.E;
                }
                if (b >= 0)
                {
                    matrix[b, b] += g;
                    current[b] -= g * branch.E;
                }
                if (a >= 0 && b >= 0)
                {
                    matrix[a, b] -= g;
                    matrix[b, a] -= g;
                }
            }
            for (int part = 0; part < nodeCount; part++)
            {
                if (matrices[part] != null) currents[part] = matrices[part].Solve(currents[part]);
            }
            for (int node = 0; node < nodeCount; node++)
            {
                voltages[node] = index[node] < 0 ? 0 : currents[partOf[node]][index[node]];
            }
            foreach (var branch in branches)
            {
                double difference = voltages[branch.NodeA] - voltages[branch.NodeB];
                branch.Current = (difference - branch.E) / Math.Max(branch.R, MinResistance);
            }
        }
    }
}
