// Replacement for Nd.Lab.CircuitSDK (see README.md): the base of every component, and its data-change event.
using System;
using System.Collections.Generic;
using System.Reflection;
using Nd.Lab.CircuitSDK.Core;
using Nd.Lab.CircuitSDK.Core.Devices;

namespace Nd.Lab.CircuitSDK
{
    public class EngineUpdateEventArgs : EventArgs
    {
        public EngineUpdateEventArgs(Dictionary<string, object> changedData)
        {
            ChangedData = changedData;
        }

        /// <summary>Property name to new value, for the values that changed since the last round.</summary>
        public Dictionary<string, object> ChangedData { get; }
    }

    public abstract class CircuitComponentBase
    {
        protected static readonly Branch[] NoBranch = new Branch[0];
        Dictionary<string, object> published;

        protected CircuitComponentBase(int portCount)
        {
            Nodes = new int[portCount];
        }

        public string CompId { get; internal set; }

        /// <summary>The number of ports, numbered from 0.</summary>
        public int PortCount => Nodes.Length;

        public event EventHandler<EngineUpdateEventArgs> DataChangedEvent;

        /// <summary>The solver's node of each port.</summary>
        internal int[] Nodes { get; }

        /// <summary>The branches to stamp for the step that ends at time.</summary>
        internal virtual IReadOnlyList<Branch> Branches(double time, double step) => NoBranch;

        /// <summary>After a solve: true where the component changes its state, so that the step is solved again.</summary>
        internal virtual bool Settle(CircuitSolver solver) => false;

        /// <summary>After the step's last solve: keeps the state and the values that are read.</summary>
        internal virtual void Commit(CircuitSolver solver, double step)
        {
        }

        /// <summary>Raises DataChangedEvent with the public values that changed since the last call.</summary>
        internal void PublishChanges()
        {
            var values = new Dictionary<string, object>();
            var changed = new Dictionary<string, object>();
            foreach (var property in GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
            {
                if (!property.PropertyType.IsValueType) continue;
                var value = values[property.Name] = property.GetValue(this);
                if (published != null && !Equals(published[property.Name], value))
                {
                    changed[property.Name] = value;
                }
            }
            published = values;
            if (changed.Count > 0)
            {
                DataChangedEvent?.Invoke(this, new EngineUpdateEventArgs(changed));
            }
        }
    }
}
