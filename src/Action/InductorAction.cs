/*
 * Wraps an inductor component so its inductance and internal resistance can be read and changed as
 * named attributes. BindComponent resolves the component by id and stores it, and both properties
 * read through it. Until then they return 0 and ignore writes.
 */
namespace TellaTor
{
    using Autofac;
    using ASETool;
    using UnityEngine;

    [RegisterAttribute(Singleton = false)]
    internal class InductorAction : BaseCircuitAction, IInductorAction, IBaseCircuitAction
    {
        /// <summary>
        /// Null until a successful BindComponent; a failed bind leaves the previous value in place.
        /// </summary>
        private Nd.Lab.CircuitSDK.Components.InductorComponent inductor;

        /// <summary>
        /// 电感
        /// </summary>
        [KVC("Inductance", KVCAttribute.KVCType.ActionAttribute)]
        public double Inductance
        {
            get => this.inductor == null ? 0 : this.inductor.Inductance;
            // Each accepted write is logged with this action's ID before it reaches the component.
            // Writes made while unbound are dropped without a log line.
            set
            {
                if (this.inductor != null)
                {
                    ColoredLogger.LogDebug(Color.yellow, "CircuitEngine ===>>> InductorAction {0} Inductance = {1}", ID, value);
                    this.inductor.Inductance = value;
                }
            }
        }

        /// <summary>
        /// 内阻
        /// </summary>
        [KVC("InternalResistance", KVCAttribute.KVCType.ActionAttribute)]
        public double InternalResistance
        {
            get => this.inductor == null ? 0 : this.inductor.InternalResistance;
            set
            {
                if (this.inductor != null)
                {
                    ColoredLogger.LogDebug(Color.yellow, "CircuitEngine ===>>> InductorAction {0} InternalResistance = {1}", ID, value);
                    this.inductor.InternalResistance = value;
                }
            }
        }

        /// <summary>
        /// 绑定组件
        /// </summary>
        public override bool BindComponent(string componentId)
        {
            // Returns false for an unknown id or for a component that is not an inductor, since
            // the as cast gives null in both cases.
            var component = circuit.GetComponentById(componentId) as Nd.Lab.CircuitSDK.Components.InductorComponent;
            if (component != null)
            {
                this.component = component;
                inductor = component;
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
        /// Forwards to the inherited Set so interface callers reach the same attributes as direct
        /// callers.
        /// </summary>
        void IBaseCircuitAction.Set(string attributeName, object value)
        {
            Set(attributeName, value);
        }
    }

}
