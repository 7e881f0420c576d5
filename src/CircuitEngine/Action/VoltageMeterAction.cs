/*
 * Adapts a VoltMeterComponent to the voltmeter controller interface. BindComponent resolves the ID
 * through the circuit, keeps the result in both the inherited component field and the typed
 * volt_meter field, then calls BindEngineUpdateEvent. Each property forwards to volt_meter; while
 * it is null, reads give 0 or false and writes are ignored without logging. Successful writes are
 * logged with the controller ID and the new value.
 */
using ASETool;
using Autofac;
using Nd.Lab.CircuitSDK;
using Nd.Lab.CircuitSDK.Components;
using Nd.Lab.CircuitSDK.Core;
using Nd.Lab.CircuitSDK.Core.Devices;
using System;
using UnityEngine;

namespace TellaTor
{
    //电压表 

    [Autofac.Register(Singleton = false)]
    class VoltageMeterAction : BaseCircuitAction, IVoltageMeterAction
    {
        /// <summary>
        /// Null until a bind succeeds; a later failed bind keeps the previous meter.
        /// </summary>
        VoltMeterComponent volt_meter;

        /// <summary>
        /// Forwards the meter's internal resistance in both directions; no range check is applied
        /// here, so zero or negative values reach the component as given.
        /// </summary>
        [KVC("InternalResistance",KVCAttribute.KVCType.Double)]
        public double InternalResistance { 
            get
            {
                if (volt_meter != null)
                {
                    return volt_meter.InternalResistance;
                }
                return 0;
            }
            set
            {
                if (volt_meter != null)
                {
                    ColoredLogger.LogDebug(Color.yellow, "CircuitEngine ===>>> VoltageMeterAction {0} InternalResistance = {1}", ID, value);
                    volt_meter.InternalResistance = value;
                }
            }
        }
        /// <summary>
        /// Switching between AC and DC reading is left entirely to the component; this wrapper only
        /// logs and forwards the value.
        /// </summary>
        [KVC("AcMode",KVCAttribute.KVCType.Double)]
        public bool AcMode {
            get
            {
                if (volt_meter != null)
                    return volt_meter.AcMode;
                return false;
            }
            set
            {
                if (volt_meter != null)
                {
                    ColoredLogger.LogDebug(Color.yellow, "CircuitEngine ===>>> VoltageMeterAction {0} AcMode = {1}",  ID, value);
                    volt_meter.AcMode = value;
                }
            }
        }
        /// <summary>
        /// Read-only measured value; an unbound meter reports 0, which cannot be told apart from a
        /// real zero reading.
        /// </summary>
        [KVC("Voltage",KVCAttribute.KVCType.Double)]
        public double Voltage {
            get
            {
                if (volt_meter != null)
                {
                    return volt_meter.Voltage;
                }
                return 0;
            }
        }
        [KVC("IsOverload",KVCAttribute.KVCType.Double)]
        public bool IsOverload {
            get
            {
                if (volt_meter != null)
                    return volt_meter.IsOverload;
                return false;
            }
            set
            {
                if (volt_meter != null)
                {
                    ColoredLogger.LogDebug(Color.yellow, "CircuitEngine ===>>> VoltageMeterAction {0} IsOverload = {1}", ID, value);
                    volt_meter.IsOverload = value;
                }
            }
        }
        [KVC("Precision",KVCAttribute.KVCType.Double)]
        public int Precision
        {
            get
            {
                if (volt_meter != null)
                    return volt_meter.Precision;
                return 0;
            }
            set
            {
                if (volt_meter != null)
                {
                    ColoredLogger.LogDebug(Color.yellow, "CircuitEngine ===>>> VoltageMeterAction {0} Precision = {1}",  ID, value);
                    volt_meter.Precision = value;
                }
            }
        }
        /// <summary>
        /// IsAC and CorrectDirection are read-only and report false when unbound, the same as a
        /// real false from the meter.
        /// </summary>
        [KVC("IsAC",KVCAttribute.KVCType.Double)]
        public bool IsAC {
            get
            {
                if (volt_meter != null)
                    return volt_meter.IsAC;
                return false;
            }
        }
        [KVC("CorrectDirection",KVCAttribute.KVCType.Double)]
        public bool CorrectDirection {
            get
            {
                if (volt_meter != null)
                    return volt_meter.CorrectDirection;
                return false;
            }
        }

        /// <summary>
        /// The as-cast turns a component of another type into null, so binding an ID that is not a
        /// voltmeter returns false and changes neither field.
        /// </summary>
        public override bool BindComponent(string componentId)
        {
            var component = this.circuit.GetComponentById(componentId) as VoltMeterComponent;
            if (component != null)
            {
                this.component = component;
                volt_meter = component;
                this.BindEngineUpdateEvent();
                return true;
            }
            return false;

        }

    }
}
