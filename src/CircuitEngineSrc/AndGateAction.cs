/*
 * Connects an AND gate component in the circuit to the action layer and exposes its valid
 * threshold through KVC for reading and writing.
 */
using ASETool;
using Autofac;
using Nd.Lab.CircuitSDK.Components;

namespace TellaTor
{
    [RegisterAttribute(Singleton = false)]
    class AndGateAction : LogicGateAction, IAndGateAction
    {
        [KVCAttribute("ValidThreshhold", KVCAttribute.KVCType.Read |KVCAttribute.KVCType.Write)]
        public double ValidThreshhold {
            get {
                // While no gate is bound, reads return 0 and writes are dropped without logging.
                return gate_comp != null ? gate_comp.ValidThreshhold : default;
            }
            set {
                if (gate_comp != null)
                {
                    ColoredLogger.LogDebug(UnityEngine.Color.yellow, "CircuitEngine ===>>> {0} {1} ValidThreshhold = {2}", GetType().Name, ID, value);
                    gate_comp.ValidThreshhold = value;
                }
            }
        }
        
        /// <summary>
        /// Binding succeeds only when the ID names an AndGateComponent. It is then stored both as
        /// the generic component and as gate_comp before engine update events are hooked. Any other
        /// result returns false without touching either field.
        /// </summary>
        public override bool BindComponent(string componentId)
        {
            if(circuit.GetComponentById(componentId) is AndGateComponent comp)
            {
                component = comp;
                gate_comp = comp;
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
