/*
 * Base for the component wrappers: a subclass's BindComponent sets the engine component, then
 * BindEngineUpdateEvent subscribes to that component's DataChangedEvent. Each change is serialized
 * to JSON and forwarded to every callback added through RegisterDataChangeCallback.
 */
using ASETool;
using LitJson;
using Nd.Lab.CircuitSDK;
using Nd.Lab.CircuitSDK.Components;
using System;

namespace TellaTor
{
    /// <summary>
    /// 所有电路元件都有的属性，元件Action父类
    /// </summary>
    abstract class BaseCircuitAction : CKVCClass, IBaseCircuitAction
    {
        protected CircuitManager circuit = CircuitManager.singleton;
        protected CircuitComponentBase component = null;
        /// <summary>
        /// Remembers which component holds the subscription, so rebinding detaches the old handler
        /// before attaching to the new one.
        /// </summary>
        CircuitComponentBase eventComponent = null;

        public abstract bool BindComponent(string componentId);
        public virtual string ID
        {
            // Empty string until a component is bound.
            get => component != null ? component.CompId : "";
        }

        public virtual string[] PortIDs
        {
            // Default of two ports, "0" and "1", built as a new array on each read;
            // CircuitEngineAction parses port strings like these with int.Parse when linking.
            get => new string[] { "0", "1" };
        }

        protected void BindEngineUpdateEvent()
        {
            if (eventComponent != null)
            {
                eventComponent.DataChangedEvent -= Component_DataChangedEvent;
            }
            eventComponent = component;
            if(component!= null)
            {
                component.DataChangedEvent += Component_DataChangedEvent;
            }
        }
        private void Component_DataChangedEvent(object sender, EngineUpdateEventArgs e)
        {
            // LitJson turns the changed data into a string, the only form callbacks receive; with
            // no callbacks registered, the ?. skips the invoke.
            var data = JsonMapper.ToJson(e.ChangedData);
            ValueChangedEvent?.Invoke(data);
        }
        event Action<string> ValueChangedEvent;

        public void RegisterDataChangeCallback(Action<string> callback)
        {
            ValueChangedEvent += callback;
        }
        public void UnregisterDataChangeCallback(Action<string> callback)
        {
            ValueChangedEvent -= callback;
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
