/*
 * Adapts a capacitance meter component from the circuit engine into an action whose range, reading
 * and overload flag are reachable by name through KVC. Properties use cap_meter only after
 * BindComponent has set it. Before that, reads return fallbacks and setters do nothing.
 */
using ASETool;
using Autofac;
using Nd.Lab.CircuitSDK.Components;
using UnityEngine;

namespace TellaTor
{
    [RegisterAttribute(Singleton = false)]
    class CapMeterAction : BaseCircuitAction, ICapMeterAction
    {
        /// <summary>
        /// Typed reference to the bound meter, set together with the base component field in
        /// BindComponent and null until then.
        /// </summary>
        CapMeterComponent cap_meter;

        /// <summary>
        /// 档位
        /// 该属性必须为Int类型
        /// </summary>
        [KVCAttribute("Magnitude", KVCAttribute.KVCType.Read | KVCAttribute.KVCType.Write)]
        public int Magnitude
        {
            // An unbound meter reports range 0.
            get => cap_meter != null ? cap_meter.Magnitude : 0;
            set
            {
                if (cap_meter != null) {
                    ColoredLogger.LogDebug(Color.yellow, "CircuitEngine ===>>> CapMeterAction {0} Magnitude = {1}", ID, value);
                    cap_meter.Magnitude = value;
                }
            }
        }

        /// <summary>
        /// 输出
        /// </summary>
        [KVCAttribute("Output", KVCAttribute.KVCType.Read)]
        public double Output => cap_meter != null ? cap_meter.Output : double.PositiveInfinity;

        [KVCAttribute("IsOverload", KVCAttribute.KVCType.Read | KVCAttribute.KVCType.Write)]
        public bool IsOverload
        {
            get => cap_meter != null && cap_meter.IsOverload;
            set
            {
                if (cap_meter != null) {
                    // Unlike Magnitude, this setter writes without a debug log.
                    cap_meter.IsOverload = value;
                }
            }
        }

        public override bool BindComponent(string componentId)
        {
            // A component that is not a CapMeterComponent, or a null lookup result, leaves the
            // action unbound and returns false.
            if (circuit.GetComponentById(componentId) is CapMeterComponent comp)
            {
                component = comp;
                cap_meter = comp;
                BindEngineUpdateEvent();
                return true;
            }
            return false;
        }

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
