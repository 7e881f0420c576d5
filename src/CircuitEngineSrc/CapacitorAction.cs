/*
 * Binds a capacitor component from the circuit engine and makes its current, voltage, capacitance,
 * overload flag and precision addressable by name through KVC. BindComponent must succeed before
 * the properties mean anything: while capacitor is null, reads return 0 or false and writes are
 * dropped silently. Each accepted write is logged in yellow at debug level with the action ID
 * before it reaches the component.
 */
using ASETool;
using Autofac;
using Nd.Lab.CircuitSDK.Components;
using UnityEngine;

namespace TellaTor
{
    [RegisterAttribute(Singleton = false)]
    class CapacitorAction : BaseCircuitAction, ICapacitorAction
    {
        /// <summary>
        /// Typed handle on the bound component, assigned alongside the base component field so
        /// capacitor-specific members can be used without casting.
        /// </summary>
        CapacitorComponent capacitor;

        public override bool BindComponent(string componentId)
        {
            // The pattern match fails on null as well as on other component types, so a wrong or
            // unknown ID returns false and leaves any earlier binding in place.
            if (circuit.GetComponentById(componentId) is CapacitorComponent comp)
            {
                component = comp;
                capacitor = comp;
                BindEngineUpdateEvent();
                return true;
            }
            return false;
        }


        /// <summary>
        /// 电流 正值为左侧流向右侧
        /// 单位 μA
        /// </summary>
        [KVCAttribute("Current", KVCAttribute.KVCType.Read)]
        public double Current => capacitor != null ? capacitor.Current : 0;

        /// <summary>
        /// Like Current, Voltage is read-only for KVC.
        /// </summary>
        [KVCAttribute("Voltage", KVCAttribute.KVCType.Read)]
        public double Voltage => capacitor != null ? capacitor.Voltage : 0;
        

        [KVCAttribute("Capacitance", KVCAttribute.KVCType.Read | KVCAttribute.KVCType.Write)]
        public double Capacitance
        {
            get => capacitor != null ? capacitor.Capacitance : 0;
            set
            {
                if (capacitor != null)
                {
                    ColoredLogger.LogDebug(Color.yellow, "CircuitEngine ===>>> CapacitorAction {0} Capacitance = {1}", ID, value);
                    capacitor.Capacitance = value;
                }
            }
        }

        /// <summary>
        /// 过载
        /// </summary>
        [KVCAttribute("IsOverload", KVCAttribute.KVCType.Read | KVCAttribute.KVCType.Write)]
        public bool IsOverload
        {
            get => capacitor != null && capacitor.IsOverload;
            set
            {
                if (capacitor != null)
                {
                    ColoredLogger.LogDebug(Color.yellow, "CircuitEngine ===>>> CapacitorAction {0} IsOverload = {1}", ID, value);
                    capacitor.IsOverload = value;
                }
            }
        }

        /// <summary>
        /// 精密
        /// </summary>
        [KVCAttribute("Precision", KVCAttribute.KVCType.Read | KVCAttribute.KVCType.Write)]
        public int Precision
        {
            get => capacitor != null ? capacitor.Precision : 0;
            set
            {
                if (capacitor != null)
                {
                    ColoredLogger.LogDebug(Color.yellow, "CircuitEngine ===>>> CapacitorAction {0} Precision = {1}", ID, value);
                    capacitor.Precision = value;
                }
            }
        }

        /// <summary>
        /// These explicit implementations send IBaseCircuitAction.Get and Set to the base class's
        /// name-based lookup.
        /// </summary>
        object IBaseCircuitAction.Get(string attributeName)
        {
            return base.Get(attributeName);
        }
        void IBaseCircuitAction.Set(string attributeName, object value)
        {
            base.Set(attributeName, value);
        }
    }
}
