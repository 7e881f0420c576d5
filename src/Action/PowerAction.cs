/*
 * Wraps a power source component. Its current is read-only, while its internal resistance, AC
 * flag, voltage, overload flag, AC frequency and precision are read-write attributes.
 * BindComponent resolves the component by id and stores it in the power field, through which every
 * property then works. Before binding, reads give 0 or false and writes are dropped without a log.
 * Each accepted write is logged with the action ID.
 */
using UnityEngine;
using ASETool;

namespace TellaTor
{
    using Autofac;

    [RegisterAttribute(Singleton = false)]
    internal class PowerAction : BaseCircuitAction, IPowerAction, IBaseCircuitAction
    {
        /// <summary>
        /// Null until a bind succeeds; a failed bind leaves it unchanged.
        /// </summary>
        private Nd.Lab.CircuitSDK.Components.PowerComponent power;


        /// <summary>
        /// 电流
        /// </summary>
        [KVC("Current", KVCAttribute.KVCType.ActionAttribute)]
        public double Current => power == null ? 0 : power.Current;

        /// <summary>
        /// 内阻
        /// </summary>
        [KVC("InternalResistance", KVCAttribute.KVCType.ActionAttribute)]
        public double InternalResistance
        {
            get => this.power == null ? 0 : this.power.InternalResistance;
            set
            {
                if (this.power != null)
                {
                    ColoredLogger.LogDebug(Color.yellow, "CircuitEngine ===>>> PowerAction {0} InternalResistance = {1}", ID, value);
                    this.power.InternalResistance = value;
                }
            }
        }

        /// <summary>
        /// 是否是交流
        /// </summary>
        [KVC("isAC", KVCAttribute.KVCType.ActionAttribute)]
        public bool isAC
        {
            // The property and its attribute key are both isAC in lower camel case, while the
            // component member is IsAC. Callers addressing it by name must use "isAC".
            get => this.power != null && this.power.IsAC;
            set
            {
                if (this.power != null)
                {
                    ColoredLogger.LogDebug(Color.yellow, "CircuitEngine ===>>> PowerAction {0} IsAC = {1}", ID, value);
                    this.power.IsAC = value;
                }
            }
        }

        /// <summary>
        /// 电压
        /// </summary>
        [KVC("Voltage", KVCAttribute.KVCType.ActionAttribute)]
        public double Voltage
        {
            get => this.power == null ? 0 : this.power.Voltage;
            set
            {
                if (this.power != null)
                {
                    ColoredLogger.LogDebug(Color.yellow, "CircuitEngine ===>>> PowerAction {0} Voltage = {1}", ID, value);
                    this.power.Voltage = value;
                }
            }
        }

        /// <summary>
        /// 错误
        /// </summary>
        [KVC("IsOverload", KVCAttribute.KVCType.ActionAttribute)]
        public bool IsOverload
        {
            // Reads false when unbound, the same as a bound source that is not overloaded.
            get => power != null && power.IsOverload;
            set
            {
                if (power != null)
                {
                    ColoredLogger.LogDebug(Color.yellow, "CircuitEngine ===>>> PowerAction {0} IsOverload = {1}", ID, value);
                    this.power.IsOverload = value;
                }
            }
        }

        /// <summary>
        /// 频率
        /// </summary>
        [KVC("ACFrequency", KVCAttribute.KVCType.ActionAttribute)]
        public double ACFrequency
        {
            // Reads 0 while unbound. A bound source returns whatever frequency the component
            // holds, since this property does not consult isAC.
            get => power == null ? 0 : power.ACFrequency;
            set
            {
                if (power != null)
                {
                    ColoredLogger.LogDebug(Color.yellow, "CircuitEngine ===>>> PowerAction {0} ACFrequency = {1}", ID, value);
                    this.power.ACFrequency = value;
                }
            }
        }

        /// <summary>
        /// 精度
        /// </summary>
        [KVC("Precision", KVCAttribute.KVCType.ActionAttribute)]
        public int Precision
        {
            get => power == null ? 0 : power.Precision;
            set
            {
                if (power != null)
                {
                    ColoredLogger.LogDebug(Color.yellow, "CircuitEngine ===>>> PowerAction {0} Precision = {1}", ID, value);
                    this.power.Precision = value;
                }
            }
        }

        /// <summary>
        /// 绑定组件
        /// </summary>
        public override bool BindComponent(string componentId)
        {
            // A null result covers both an unknown id and a component of another type; either way
            // the method returns false and the earlier binding stays.
            var component = circuit.GetComponentById(componentId) as Nd.Lab.CircuitSDK.Components.PowerComponent;
            if (component != null)
            {
                // Both fields are assigned before BindEngineUpdateEvent, so anything that call
                // triggers already reads this power component.
                this.component = component;
                power = component;
                BindEngineUpdateEvent();
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Forwards to the inherited Get, so interface callers reach the same attributes as direct
        /// callers.
        /// </summary>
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
