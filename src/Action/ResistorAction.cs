/*
 * Wraps a resistor component. Its resistance, overload flag and precision are read-write, while
 * its current, voltage and AC flag are read-only. The AC flag is keyed "isAC" although the
 * property is named IsAC. BindComponent resolves the component by id. Until then reads give 0 or
 * false and writes are dropped without a log.
 */
using UnityEngine;
using ASETool;

namespace TellaTor
{
    using Autofac;

    [RegisterAttribute(Singleton = false)]
    internal class ResistorAction : BaseCircuitAction, IResistorAction, IBaseCircuitAction
    {
        /// <summary>
        /// Null until BindComponent succeeds; every accessor checks it first.
        /// </summary>
        private Nd.Lab.CircuitSDK.Components.ResistorComponent resistor;


        /// <summary>
        /// 电流
        /// </summary>
        [KVC("Current", KVCAttribute.KVCType.ActionAttribute)]
        public double Current => resistor == null ? 0 : resistor.Current;

        /// <summary>
        /// 是否是交流
        /// </summary>
        [KVC("isAC", KVCAttribute.KVCType.ActionAttribute)]
        public bool IsAC => resistor != null && resistor.IsAC;

        /// <summary>
        /// 阻值
        /// </summary>
        [KVC("Resistance", KVCAttribute.KVCType.ActionAttribute)]
        public double Resistance
        {
            get => this.resistor == null ? 0 : this.resistor.Resistance;
            // Only a bound resistor receives the value, which is logged first with the action ID.
            // A value set while unbound does not carry over to a later bind.
            set
            {
                if (this.resistor != null)
                {
                    ColoredLogger.LogDebug(Color.yellow, "CircuitEngine ===>>> ResistorAction {0} Resistance = {1}", ID, value);
                    this.resistor.Resistance = value;
                }
            }
        }

        /// <summary>
        /// 电压
        /// </summary>
        [KVC("Voltage", KVCAttribute.KVCType.ActionAttribute)]
        public double Voltage => resistor == null ? 0 : resistor.Voltage;

        /// <summary>
        /// 错误
        /// </summary>
        [KVC("IsOverload", KVCAttribute.KVCType.ActionAttribute)]
        public bool IsOverload
        {
            // Returns false when unbound, so an unbound resistor never reports an overload.
            get => resistor != null && resistor.IsOverload;
            set
            {
                if (resistor != null)
                {
                    ColoredLogger.LogDebug(Color.yellow, "CircuitEngine ===>>> ResistorAction {0} IsOverload = {1}", ID, value);
                    this.resistor.IsOverload = value;
                }
            }
        }

        /// <summary>
        /// 精度
        /// </summary>
        [KVC("Precision", KVCAttribute.KVCType.ActionAttribute)]
        public int Precision
        {
            get => resistor == null ? 0 : resistor.Precision;
            set
            {
                if (resistor != null)
                {
                    ColoredLogger.LogDebug(Color.yellow, "CircuitEngine ===>>> ResistorAction {0} Precision = {1}", ID, value);
                    this.resistor.Precision = value;
                }
            }
        }


        /// <summary>
        /// 绑定组件
        /// </summary>
        public override bool BindComponent(string componentId)
        {
            // An unknown id or a component that is not a resistor yields null. The method then
            // returns false and leaves any earlier binding in place.
            var component = circuit.GetComponentById(componentId) as Nd.Lab.CircuitSDK.Components.ResistorComponent;
            if (component != null)
            {
                // Fields are set before BindEngineUpdateEvent, so anything that call triggers sees
                // the new resistor.
                this.component = component;
                resistor = component;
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
