/*
 * Wraps a current-meter engine component and exposes its readings and settings as named KVC
 * properties. BindComponent must succeed first: it accepts only a CurrentMeterComponent, stores it
 * as both the generic component and the typed meter, and subscribes to its data changes. Until
 * then every getter returns 0 or false and every setter does nothing.
 */
using ASETool;
using Autofac;
using Nd.Lab.CircuitSDK.Components;
using UnityEngine;

namespace TellaTor
{
    [RegisterAttribute(Singleton = false)]
    class CurrentMeterAction : BaseCircuitAction, ICurrentMeterAction
    {
        /// <summary>
        /// Typed reference to the same object held in component; it stays null while unbound.
        /// </summary>
        CurrentMeterComponent current_meter;

        /// <summary>
        /// 电流
        /// </summary>
        [KVCAttribute("Current", KVCAttribute.KVCType.Read)]
        public double Current => current_meter != null ? current_meter.Current : 0;

        /// <summary>
        /// 内阻
        /// </summary>
        [KVCAttribute("InternalResistance", KVCAttribute.KVCType.Read | KVCAttribute.KVCType.Write)]
        public double InternalResistance
        {
            // Returns 0 when no meter is bound.
            get => current_meter != null ? current_meter.InternalResistance : 0;
            set
            {
                if (current_meter != null)
                {
                    // Each setter logs the value with the component ID, then passes it to the
                    // engine component unchanged, with no range check at this level.
                    ColoredLogger.LogDebug(Color.yellow, "CircuitEngine ===>>> CurrentMeterAction {0} InternalResistance = {1}", ID, value);
                    current_meter.InternalResistance = value;
                }
            }
        }

        /// <summary>
        /// 整流
        /// </summary>
        [KVCAttribute("AcMode", KVCAttribute.KVCType.Read | KVCAttribute.KVCType.Write)]
        public bool AcMode
        {
            // && short-circuits, so an unbound meter reads false instead of dereferencing null.
            get => current_meter != null && current_meter.AcMode;
            set
            {

                if (current_meter != null)
                {
                    ColoredLogger.LogDebug(Color.yellow, "CircuitEngine ===>>> CurrentMeterAction {0} AcMode = {1}", ID, value);
                    current_meter.AcMode = value;
                }
            }
        }

        /// <summary>
        /// 过载
        /// </summary>
        [KVCAttribute("IsOverload", KVCAttribute.KVCType.Read | KVCAttribute.KVCType.Write)]
        public bool IsOverload
        {
            // Writable as well as readable, so a caller can set or clear the engine's overload
            // flag directly.
            get => current_meter != null && current_meter.IsOverload;
            set
            {
                if (current_meter != null)
                {
                    ColoredLogger.LogDebug(Color.yellow, "CircuitEngine ===>>> CurrentMeterAction {0} IsOverload = {1}", ID, value);
                    current_meter.IsOverload = value;
                }
            }
        }

        /// <summary>
        /// 精密
        /// </summary>
        [KVCAttribute("Precision", KVCAttribute.KVCType.Read | KVCAttribute.KVCType.Write)]
        public int Precision
        {
            // Integer-valued, unlike the double readings; 0 when unbound.
            get => current_meter != null ? current_meter.Precision : 0;
            set
            {
                if (current_meter != null)
                {
                    ColoredLogger.LogDebug(Color.yellow, "CircuitEngine ===>>> CurrentMeterAction {0} Precision = {1}", ID, value);
                    current_meter.Precision = value;
                }
            }
        }

        /// <summary>
        /// 交流
        /// </summary>
        [KVCAttribute("IsAC", KVCAttribute.KVCType.Read)]
        public bool IsAC => current_meter != null && current_meter.IsAC;

        /// <summary>
        /// Read-only flag taken straight from the engine component; false when unbound.
        /// </summary>
        [KVCAttribute("CorrectDirection", KVCAttribute.KVCType.Read)]
        public bool CorrectDirection => current_meter != null && current_meter.CorrectDirection;

        public override bool BindComponent(string componentId)
        {
            // A missing ID or a component of another type fails the pattern match, so the method
            // returns false and leaves any earlier binding unchanged.
            if (circuit.GetComponentById(componentId) is CurrentMeterComponent comp)
            {
                component = comp;
                current_meter = comp;
                // Runs after component is assigned, because BindEngineUpdateEvent subscribes to
                // that field; rebinding moves the subscription to the new component.
                BindEngineUpdateEvent();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Explicit interface members that forward to the inherited CKVCClass Get and Set, the same
        /// route BaseCircuitAction takes.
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
