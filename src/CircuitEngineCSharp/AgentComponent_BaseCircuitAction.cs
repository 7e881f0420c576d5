/*
 * Base for agent components that each wrap one circuit-element action. The action is held in the
 * protected _action field and created on first use through the overridable InitAction. ID,
 * PortIDs, BindComponent, the generic Get/Set and callback registration are forwarded to it.
 * BindAttrChangeFunction turns a Lua function into an Action<string>. When the action reports a
 * change, that callback queues the Lua call onto the main thread with the owner's instance table
 * and the message string.
 */
using AgentAttributeInCSharp;
using AgentSystem;
using TellaTor;
using NLua;
using System;

namespace AgentSystemExtension {
    public abstract class AgentComponent_BaseCircuitAction : AgentComponentBase, IBaseCircuitAction {
        protected IBaseCircuitAction _action;
        /// <summary>
        /// The base InitAction does nothing, so a subclass must override it to assign _action
        /// before any of these members can reach an action.
        /// </summary>
        IBaseCircuitAction baseAction { get { if (_action == null) { InitAction(); } return _action; } }
        [AgentAttriInProperty(isreplicate = true)] public string ID => baseAction.ID;
        [AgentAttriInProperty(isreplicate = true)] public string[] PortIDs => baseAction.PortIDs;
        [AgentAttriInFunction]
        public bool BindComponent(string componentId) {
            return baseAction.BindComponent(componentId);
        }
        [AgentAttriInFunction]
        public void BindAttrChangeFunction(LuaFunction cb) {
            Action<string> callback = (str) => {
                // Both the log and the Lua call are deferred through Loom to the main thread,
                // whatever thread raised the change.
                ASETool.Loom.QueueOnMainThread(() => {
                    // The null check runs when the queued work executes, so a null cb still
                    // registers a callback that then does nothing.
                    if (cb != null) {
                        ASETool.ColoredLogger.LogDebug(UnityEngine.Color.yellow, "CircuitEngine <<<=== {0} {1} data = {2}", new object[] { GetType().Name, ID, str});
                        cb.Call(Owner.insTable, str);
                    }
                });
            };
            RegisterDataChangeCallback(callback);
        }

        public void RegisterDataChangeCallback(Action<string> callback) {
            baseAction.RegisterDataChangeCallback(callback);
        }
        public void UnregisterDataChangeCallback(Action<string> callback) {
            baseAction.UnregisterDataChangeCallback(callback);
        }

        /// <summary>
        /// Subclasses override this to resolve their concrete action from the container into the
        /// shared field.
        /// </summary>
        protected virtual void InitAction() { }
        public object Get(string attributeName) {
            return baseAction.Get(attributeName);
        }
        public void Set(string attributeName, object value) {
            baseAction.Set(attributeName, value);
        }
    }
}
