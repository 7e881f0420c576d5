/*
 * Wraps an oscilloscope component and exposes several settings as named attributes: power,
 * overload, the choice between an internal Y signal and external X input, and the amplitude and
 * frequency of the internal Y signal and the X scan. BindComponent resolves the component by id
 * and stores it, and every property then forwards to it. Until bound, flags read false, numeric
 * values read 0, and writes are dropped. Unlike most actions here, the setters pass values on
 * without logging.
 */
namespace TellaTor
{
    using Autofac;
    using ASETool;
    using UnityEngine;

    [RegisterAttribute(Singleton = false)]
    internal class OscilloscopeAction : BaseCircuitAction, IOscilloscopeAction, IBaseCircuitAction
    {
        /// <summary>
        /// Null until BindComponent succeeds; each accessor tests it before touching the component.
        /// </summary>
        private Nd.Lab.CircuitSDK.Components.OscilloscopeComponent oscilloscope;

        /// <summary>
        /// Three port ids, "0" to "2"; a new array is returned on each read.
        /// </summary>
        public override string[] PortIDs => new string[] { "0", "1", "2" };

        /// <summary>
        /// 开启
        /// </summary>
        [KVC("IsPowerOn", KVCAttribute.KVCType.ActionAttribute)]
        public bool IsPowerOn
        {
            // Reads false while unbound, which looks the same as a bound oscilloscope that is
            // switched off.
            get => oscilloscope != null && oscilloscope.IsPowerOn;
            set
            {
                if (oscilloscope != null)
                {
                    oscilloscope.IsPowerOn = value;
                }
            }
        }

        /// <summary>
        /// 错误
        /// </summary>
        [KVC("IsOverload", KVCAttribute.KVCType.ActionAttribute)]
        public bool IsOverload
        {
            get => oscilloscope != null && oscilloscope.IsOverload;
            set
            {
                if (oscilloscope != null)
                {
                    oscilloscope.IsOverload = value;
                }
            }
        }

        /// <summary>
        /// 使用内部Y信号
        /// </summary>
        [KVC("UseInternalYSignal", KVCAttribute.KVCType.ActionAttribute)]
        public bool UseInternalYSignal
        {
            // UseInternalYSignal is a separate attribute from the internal Y voltage and
            // frequency. Setting the voltage or frequency does not change this flag here.
            get => oscilloscope != null && oscilloscope.UseInternalYSignal;
            set
            {
                if (oscilloscope != null)
                {
                    oscilloscope.UseInternalYSignal = value;
                }
            }
        }

        /// <summary>
        /// 使用内部Y电压
        /// </summary>
        [KVC("InternalYVoltage", KVCAttribute.KVCType.ActionAttribute)]
        public double InternalYVoltage
        {
            get => oscilloscope == null ? 0 : oscilloscope.InternalYVoltage;
            set
            {
                if (oscilloscope != null)
                {
                    oscilloscope.InternalYVoltage = value;
                }
            }
        }

        /// <summary>
        /// 使用内部Y频率
        /// </summary>
        [KVC("InternalYFreq", KVCAttribute.KVCType.ActionAttribute)]
        public double InternalYFreq
        {
            get => oscilloscope == null ? 0 : oscilloscope.InternalYFreq;
            set
            {
                if (oscilloscope != null)
                {
                    oscilloscope.InternalYFreq = value;
                }
            }
        }

        /// <summary>
        /// 使用外部X信号
        /// </summary>
        [KVC("UseExternalXInput", KVCAttribute.KVCType.ActionAttribute)]
        public bool UseExternalXInput
        {
            // As with the other flags, a write made before binding is lost, so a bound
            // oscilloscope keeps its own setting.
            get => oscilloscope != null && oscilloscope.UseExternalXInput;
            set
            {
                if (oscilloscope != null)
                {
                    oscilloscope.UseExternalXInput = value;
                }
            }
        }

        /// <summary>
        /// X扫描电压
        /// </summary>
        [KVC("XScanVoltage", KVCAttribute.KVCType.ActionAttribute)]
        public double XScanVoltage
        {
            get => oscilloscope == null ? 0 : oscilloscope.XScanVoltage;
            set
            {
                if (oscilloscope != null)
                {
                    oscilloscope.XScanVoltage = value;
                }
            }
        }

        /// <summary>
        /// X扫描频率
        /// </summary>
        [KVC("XScanFreq", KVCAttribute.KVCType.ActionAttribute)]
        public double XScanFreq
        {
            get => oscilloscope == null ? 0 : oscilloscope.XScanFreq;
            set
            {
                if (oscilloscope != null)
                {
                    oscilloscope.XScanFreq = value;
                }
            }
        }

        /// <summary>
        /// 绑定组件
        /// </summary>
        public override bool BindComponent(string componentId)
        {
            // Returns false when the id is unknown or the component is not an oscilloscope. The
            // cast gives null in both cases, and nothing is assigned.
            var component = circuit.GetComponentById(componentId) as Nd.Lab.CircuitSDK.Components.OscilloscopeComponent;
            if (component != null)
            {
                // Both fields are set before BindEngineUpdateEvent, so anything that call triggers
                // sees this oscilloscope.
                this.component = component;
                oscilloscope = component;
                BindEngineUpdateEvent();
                return true;
            }
            else return false;
        }

        object IBaseCircuitAction.Get(string attributeName)
        {
            return Get(attributeName);
        }

        void IBaseCircuitAction.Set(string attributeName, object value)
        {
            Set(attributeName, value);
        }
    }

}
