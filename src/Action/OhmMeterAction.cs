/*
 * Wraps an ohm meter component. Its magnitude setting and overload flag are read-write, and its
 * output reading is read-only. BindComponent resolves the component by id. Until then magnitude
 * reads 0, overload reads false, output reads positive infinity rather than 0, and writes are
 * dropped.
 */
namespace TellaTor
{
    using Autofac;
    using ASETool;
    using UnityEngine;

    [RegisterAttribute(Singleton = false)]
    internal class OhmMeterAction : BaseCircuitAction, IOhmMeterAction, IBaseCircuitAction
    {
        private Nd.Lab.CircuitSDK.Components.OhmMeterComponent ohm_meter;

        /// <summary>
        /// 量级
        /// </summary>
        [KVC("Magnitude", KVCAttribute.KVCType.ActionAttribute)]
        public int Magnitude
        {
            // Reads 0 while unbound; a write made before binding is lost rather than applied
            // later.
            get => ohm_meter == null ? 0 : ohm_meter.Magnitude;
            set
            {
                if (ohm_meter != null)
                {
                    ColoredLogger.LogDebug(Color.yellow, "CircuitEngine ===>>> OhmMeterAction {0} Magnitude = {1}", ID, value);
                    ohm_meter.Magnitude = value;
                }
            }
        }

        /// <summary>
        /// 输出
        /// </summary>
        [KVC("Output", KVCAttribute.KVCType.ActionAttribute)]
        public double Output => ohm_meter == null ? double.PositiveInfinity : ohm_meter.Output;

        /// <summary>
        /// 错误
        /// </summary>
        [KVC("IsOverload", KVCAttribute.KVCType.ActionAttribute)]
        public bool IsOverload
        {
            get => ohm_meter != null && ohm_meter.IsOverload;
            // Unlike Magnitude, overload writes are passed on without a log line.
            set
            {
                if (ohm_meter != null)
                {
                    ohm_meter.IsOverload = value;
                }
            }
        }

        /// <summary>
        /// 绑定组件
        /// </summary>
        public override bool BindComponent(string componentId)
        {
            // An id that is missing or names a component other than an ohm meter gives null here.
            // The method then returns false without changing the current binding.
            var component = circuit.GetComponentById(componentId) as Nd.Lab.CircuitSDK.Components.OhmMeterComponent;
            if (component != null)
            {
                this.component = component;
                ohm_meter = component;
                BindEngineUpdateEvent();
                return true;
            }
            else return false;
        }

        object IBaseCircuitAction.Get(string attributeName)
        {
            return Get(attributeName);
        }

        /// <summary>
        /// Forwards to the inherited Set so interface callers reach the same attributes.
        /// </summary>
        void IBaseCircuitAction.Set(string attributeName, object value)
        {
            Set(attributeName, value);
        }

    }
}
