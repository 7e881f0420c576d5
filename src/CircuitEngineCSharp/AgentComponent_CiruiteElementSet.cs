/*
 * Reaches many circuit elements through one ICiruiteElementSet, where each call names its target
 * component by ID. InitType and AddComponent take an element type string. Get, Set, GetPortIDs and
 * BindAttrChangeFunction act on one named component. The set action is resolved from the container
 * on first use into its own _setaction field. Change callbacks queue the Lua call onto the main
 * thread and pass the component ID with the message, so one Lua function can serve several
 * components.
 */
using AgentAttributeInCSharp;
using AgentSystem;
using TellaTor;
using ASETool;
using Autofac;
using LitJson;
using NLua;
using System;

namespace AgentSystemExtension {
    public class AgentComponent_CiruiteElementSet : AgentComponent_BaseCircuitAction, ICiruiteElementSet {
        /// <summary>
        /// Separate from the base _action field; base members such as ID and PortIDs read _action,
        /// not this one.
        /// </summary>
        ICiruiteElementSet _setaction;
        ICiruiteElementSet action { get { if (_setaction == null) { InitAction(); } return _setaction; } }
        protected override void InitAction() {
            if (_setaction == null) { _setaction = DependencyInjection.Container.Resolve<ICiruiteElementSet>(); }
        }

        [AgentAttriInFunction]
        public bool InitType(string elementType) {
            return action.InitType(elementType);
        }

        [AgentAttriInFunction]
        public bool AddComponent(string elementType, string componentId) {
            return action.AddComponent(elementType,componentId);
        }

        /// <summary>
        /// These take a component ID first, so they overload, rather than override, the base
        /// Get(attributeName) and Set(attributeName, value).
        /// </summary>
        [AgentAttriInFunction]
        public object Get(string componentId, string attributeName) {
            return action.Get(componentId, attributeName);
        }
        [AgentAttriInFunction]
        public string[] GetPortIDs(string componentId) {
            return action.GetPortIDs(componentId);
        }

        [AgentAttriInFunction]
        public void Set(string componentId, string attributeName, object value) {
            action.Set(componentId, attributeName, value);
        }

        [AgentAttriInFunction]
        public void BindAttrChangeFunction(string componentId, LuaFunction cb) {
            Action<string> callback = (str) => {
                Loom.QueueOnMainThread(() => {
                    // The log runs before the null check, so every change is logged even when cb
                    // is null.
                    ColoredLogger.LogDebug(UnityEngine.Color.yellow, "CiruiteElementSet Callback componentId '{0}', message = {1}", componentId, str);
                    if (cb != null) {
                        // The Lua function receives the owner's instance table, then the component
                        // ID, then the message string.
                        cb.Call(Owner.insTable, componentId, str);
                    }
                });
            };
            RegisterDataChangeCallback(componentId, callback);
        }

        public void RegisterDataChangeCallback(string componentId, Action<string> callback) {
            action.RegisterDataChangeCallback(componentId, callback);
        }
    }
}
