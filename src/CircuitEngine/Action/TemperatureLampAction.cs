/*
 * Wraps a TemperatureLampComponent from the circuit as a key-addressable controller. BindComponent
 * looks the component up by ID, stores it both as the inherited component and in the typed lamp
 * field, and then calls BindEngineUpdateEvent. Every property reads or writes through lamp, so
 * until a bind succeeds, getters return 0 or false and setters do nothing. Setters log the new
 * value before passing it on to the lamp.
 */
using ASETool;
using Autofac;
using Nd.Lab.CircuitSDK;
using Nd.Lab.CircuitSDK.Components;
using Nd.Lab.CircuitSDK.Core;
using System;
using UnityEngine;

namespace TellaTor
{
    [Autofac.Register(Singleton = false)]
    class TemperatureLampAction : BaseCircuitAction, ITemperatureLamp
    {
        /// <summary>
        /// Typed reference to the bound lamp; it is null until BindComponent succeeds, and every
        /// property checks it before use.
        /// </summary>
        TemperatureLampComponent lamp;
        [KVC("RatedPower",KVCAttribute.KVCType.Double)]
        public double RatedPower {
            get
            {
                if (lamp != null)
                    return lamp.RatedPower;
                return 0;
            }
            // Writes are dropped silently when no lamp is bound; only a bound write is logged.
            set
            {
                if (lamp != null)
                {
                    ColoredLogger.LogDebug(Color.yellow, "CircuitEngine ===>>> TemperatureLampAction {0} RatedPower = {1}", ID, value);
                    lamp.RatedPower = value;
                }
            }
        }
        [KVC("RatedVoltage",KVCAttribute.KVCType.Double)]
        public double RatedVoltage {
            
            get
            {
                if (lamp != null)
                    return lamp.RatedVoltage;
                return 0;
            }
            set
            {
                if (lamp != null)
                {
                    ColoredLogger.LogDebug(Color.yellow, "CircuitEngine ===>>> TemperatureLampAction {0} RatedVoltage = {1}", ID, value);
                    lamp.RatedVoltage = value;
                }
            }
        }
        /// <summary>
        /// Read-only and mirrored from the lamp; 0 while unbound.
        /// </summary>
        [KVC("Current",KVCAttribute.KVCType.Double)]
        public double Current
        {
            get
            {
                if (lamp != null)
                    return lamp.Current;
                return 0;
            }
        }
        [KVC("Voltage",KVCAttribute.KVCType.Double)]
        public double Voltage
        {
            get
            {
                if (lamp != null)
                    return lamp.Voltage;
                return 0;
            }
        }
        [KVC("isAC",KVCAttribute.KVCType.Double)]
        public bool IsAC {
            get
            {
                if (lamp != null)
                    return lamp.IsAC;
                return false;
            }
        }
        [KVC("IsOverload",KVCAttribute.KVCType.Double)]
        public bool IsOverload {
            get
            {
                if (lamp != null)
                    return lamp.IsOverload;
                return false;
            }
            set
            {
                if (lamp != null)
                {
                    ColoredLogger.LogDebug(Color.yellow, "CircuitEngine ===>>> TemperatureLampAction {0} IsOverload = {1}",  ID, value);
                    lamp.IsOverload = value;
                }
            }
        }

        /// <summary>
        /// Exposed as an int, while the interface documents 0 for none and 1 for AC checking; the
        /// value is passed straight through with no range check.
        /// </summary>
        [KVC("Precision",KVCAttribute.KVCType.Double)]
        public int Precision
        {
            get
            {
                if (lamp != null)
                    return lamp.Precision;
                return 0;
            }
            set
            {
                if (lamp != null)
                {
                    ColoredLogger.LogDebug(Color.yellow, "CircuitEngine ===>>> TemperatureLampAction {0} Precision = {1}", ID, value);
                    lamp.Precision = value;
                }
            }
        }

        /// <summary>
        /// Returns false and leaves any earlier binding untouched when the lookup does not yield a
        /// TemperatureLampComponent, since the as-cast gives null for a component of another type.
        /// </summary>
        public override bool BindComponent(string componentId)
        {
            var component = this.circuit.GetComponentById(componentId) as TemperatureLampComponent;
            if (component != null)
            {
                // Both references are set before BindEngineUpdateEvent, so the lamp properties
                // already resolve when it runs.
                this.component = component;
                lamp = component;
                BindEngineUpdateEvent();
                return true;
            }
            return false;

        }

    }
}
