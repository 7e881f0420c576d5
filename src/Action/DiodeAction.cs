/*
 * Exposes a diode component of the circuit engine as named attributes that can be read and
 * written. BindComponent looks up the component by id and stores it in the typed diode field, and
 * every property then reads or writes through that field. Until a bind succeeds, getters return 0
 * and setters drop the value without logging or raising an error. Callers must therefore bind
 * before setting anything they expect to keep. Generic get and set by attribute name through
 * IBaseCircuitAction are routed to the inherited Get and Set.
 */
namespace TellaTor
{
    using Autofac;
    using Nd.Lab.CircuitSDK.Core;
    using ASETool;
    using UnityEngine;

    [RegisterAttribute(Singleton=false)]
    internal class DiodeAction : BaseCircuitAction, IDiodeAction, IBaseCircuitAction
    {
        /// <summary>
        /// Typed reference to the bound diode. It stays null until BindComponent succeeds, and the
        /// null check in each accessor below depends on that.
        /// </summary>
        private Nd.Lab.CircuitSDK.Components.DiodeComponent diode;

        /// <summary>
        /// 正向压降
        /// </summary>
        [KVC("ForwardDrop", KVCAttribute.KVCType.ActionAttribute)]
        public double ForwardDrop
        {
            get => this.diode == null ? 0 : this.diode.ForwardDrop;
            // A value set while unbound is not stored anywhere. For example, setting 0.7 before
            // binding and reading after binding gives the component's own value, not 0.7.
            set
            {
                if (this.diode != null)
                {
                    ColoredLogger.LogDebug(Color.yellow, "CircuitEngine ===>>> DiodeAction {0} ForwardDrop = {1}", ID, value);
                    this.diode.ForwardDrop = value;
                }
            }
        }

        /// <summary>
        /// 内阻
        /// </summary>
        [KVC("InternalResistance", KVCAttribute.KVCType.ActionAttribute)]
        public double InternalResistance
        {
            get => this.diode == null ? 0 : this.diode.InternalResistance;
            set
            {
                if (this.diode != null)
                {
                    ColoredLogger.LogDebug(Color.yellow, "CircuitEngine ===>>> DiodeAction {0} InternalResistance = {1}", ID, value);
                    this.diode.InternalResistance = value;
                }
            }
        }

        /// <summary>
        /// 状态
        /// </summary>
        [KVC("State", KVCAttribute.KVCType.ActionAttribute)]
        public int State
        {
            // An unbound action reads 0, the same as a component whose state is 0, so a 0 here
            // does not show whether a diode is bound.
            get => this.diode == null ? 0 : this.diode.State;
            set
            {
                if (this.diode != null)
                {
                    ColoredLogger.LogDebug(Color.yellow, "CircuitEngine ===>>> DiodeAction {0} State = {1}", ID, value);
                    this.diode.State = value;
                }
            }
        }

        /// <summary>
        /// 电流
        /// </summary>
        [KVC("Current", KVCAttribute.KVCType.ActionAttribute)]
        public double Current => this.diode == null ? 0 : this.diode.Current;

        /// <summary>
        /// 电压
        /// </summary>
        [KVC("Voltage", KVCAttribute.KVCType.ActionAttribute)]
        public double Voltage => this.diode == null ? 0 : this.diode.Voltage;

        /// <summary>
        /// 精度
        /// </summary>
        [KVC("Precision", KVCAttribute.KVCType.ActionAttribute)]
        public int Precision
        {
            get => this.diode == null ? 0 : this.diode.Precision;
            set
            {
                if (this.diode != null)
                {
                    ColoredLogger.LogDebug(Color.yellow, "CircuitEngine ===>>> DiodeAction {0} Precision = {1}", ID, value);
                    this.diode.Precision = value;
                }
            }
        }

        /// <summary>
        /// 绑定组件
        /// </summary>
        public override bool BindComponent(string componentId)
        {
            // The as cast yields null both when no component has this id and when the component is
            // of another type. Either case returns false and leaves any earlier binding untouched.
            var component = circuit.GetComponentById(componentId) as Nd.Lab.CircuitSDK.Components.DiodeComponent;
            if (component != null)
            {
                // The base component field and the typed diode field are both set before
                // BindEngineUpdateEvent, so anything that call triggers already sees the new
                // component.
                this.component = component;
                diode = component;
                BindEngineUpdateEvent();
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Explicit implementation of IBaseCircuitAction that forwards the name-keyed lookup to the
        /// inherited Get, so callers holding the interface reach the same attributes.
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
