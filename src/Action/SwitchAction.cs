/*
 * Wraps a switch component and exposes one read-write attribute, isOpen, once BindComponent has
 * resolved the component by id.
 */
namespace TellaTor
{
    using Autofac;
    using ASETool;
    using UnityEngine;

    [RegisterAttribute(Singleton = false)]
    internal class SwitchAction : BaseCircuitAction, ISwitchAction, IBaseCircuitAction
    {
        private Nd.Lab.CircuitSDK.Components.SwitchComponent switch_comp;


        /// <summary>
        /// 开启
        /// </summary>
        [KVC("isOpen", KVCAttribute.KVCType.ActionAttribute)]
        public bool isOpen
        {
            // Unlike the 0 or false defaults used elsewhere, an unbound switch reads as open
            // (true).
            get => switch_comp == null ? true : switch_comp.IsOpen;
            set
            {
                if (switch_comp != null)
                {
                    // This log line lacks the CircuitEngine prefix the other actions use, so
                    // filtering on that prefix will not catch switch changes.
                    ColoredLogger.LogDebug(Color.yellow, "SwitchAction {0} isOpen = {1}", ID, value);
                    switch_comp.IsOpen = value;
                }
            }
        }

        /// <summary>
        /// 绑定组件
        /// </summary>
        public override bool BindComponent(string componentId)
        {
            // An unknown id or a component that is not a switch gives null, so the method returns
            // false and keeps the prior binding.
            var component = circuit.GetComponentById(componentId) as Nd.Lab.CircuitSDK.Components.SwitchComponent;
            if (component != null)
            {
                this.component = component;
                switch_comp = component;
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
