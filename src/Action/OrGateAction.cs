/*
 * Binds an OR gate component into the gate field inherited from LogicGateAction and adds the valid
 * threshold attribute; all other attributes come from the base class.
 */
namespace TellaTor
{
    using ASETool;
    using Autofac;
    using UnityEngine;

    [RegisterAttribute(Singleton = false)]
    internal class OrGateAction : LogicGateAction, IOrGateAction, ILogicGateAction, IBaseCircuitAction
    {
        /// <summary>
        /// 有效阈值
        /// </summary>
        [KVC("ValidThreshhold", KVCAttribute.KVCType.ActionAttribute)]
        public double ValidThreshhold
        {
            // ValidThreshhold is read through the base-typed gate_comp, so it works for any gate
            // component assigned there. It returns 0 while unbound.
            get => gate_comp == null ? 0 : gate_comp.ValidThreshhold;
            set
            {
                if (gate_comp != null)
                {
                    ColoredLogger.LogDebug(Color.yellow, "CircuitEngine ===>>> {0} {1} ValidThreshhold = {2}", this.GetType().Name, ID, value);
                    gate_comp.ValidThreshhold = value;
                }
            }
        }


        /// <summary>
        /// 绑定组件
        /// </summary>
        public override bool BindComponent(string componentId)
        {
            var component = circuit.GetComponentById(componentId) as Nd.Lab.CircuitSDK.Components.OrGateComponent;
            if (component != null)
            {
                this.component = component;
                // Stored in the base class field, which the inherited properties read; no separate
                // typed OR gate reference is kept.
                gate_comp = component;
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
