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
        TemperatureLampComponent resistor;
        [KVC("RatedPower",KVCAttribute.KVCType.Double)]
        public double RatedPower {
            get
            {
                if (resistor != null)
                    return resistor.RatedPower;
                return 0;
            }
            set
            {
                if (resistor != null)
                {
                    ColoredLogger.LogDebug(Color.yellow, "CircuitEngine ===>>> TemperatureLampAction {0} RatedPower = {1}", ID, value);
                    resistor.RatedPower = value;
                }
            }
        }
        [KVC("RatedVoltage",KVCAttribute.KVCType.Double)]
        public double RatedVoltage {
            
            get
            {
                if (resistor != null)
                    return resistor.RatedVoltage;
                return 0;
            }
            set
            {
                if (resistor != null)
                {
                    ColoredLogger.LogDebug(Color.yellow, "CircuitEngine ===>>> TemperatureLampAction {0} RatedVoltage = {1}", ID, value);
                    resistor.RatedVoltage = value;
                }
            }
        }
        [KVC("Current",KVCAttribute.KVCType.Double)]
        public double Current
        {
            get
            {
                if (resistor != null)
                    return resistor.Current;
                return 0;
            }
        }
        [KVC("Voltage",KVCAttribute.KVCType.Double)]
        public double Voltage
        {
            get
            {
                if (resistor != null)
                    return resistor.Voltage;
                return 0;
            }
        }
        [KVC("isAC",KVCAttribute.KVCType.Double)]
        public bool IsAC {
            get
            {
                if (resistor != null)
                    return resistor.IsAC;
                return false;
            }
        }
        [KVC("IsOverload",KVCAttribute.KVCType.Double)]
        public bool IsOverload {
            get
            {
                if (resistor != null)
                    return resistor.IsOverload;
                return false;
            }
            set
            {
                if (resistor != null)
                {
                    ColoredLogger.LogDebug(Color.yellow, "CircuitEngine ===>>> TemperatureLampAction {0} IsOverload = {1}",  ID, value);
                    resistor.IsOverload = value;
                }
            }
        }

        [KVC("Precision",KVCAttribute.KVCType.Double)]
        public int Precision
        {
            get
            {
                if (resistor != null)
                    return resistor.Precision;
                return 0;
            }
            set
            {
                if (resistor != null)
                {
                    ColoredLogger.LogDebug(Color.yellow, "CircuitEngine ===>>> TemperatureLampAction {0} Precision = {1}", ID, value);
                    resistor.Precision = value;
                }
            }
        }

        public override bool BindComponent(string componentId)
        {
            var component = this.circuit.GetComponentById(componentId) as TemperatureLampComponent;
            if (component != null)
            {
                this.component = component;
                resistor = component;
                BindEngineUpdateEvent();
                return true;
            }
            return false;

        }

    }
}
