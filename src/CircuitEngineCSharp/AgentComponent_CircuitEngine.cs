/*
 * Gives scripts functions to create and destroy circuit components and to add, remove and test
 * links between ports of two components. Each function forwards unchanged to an
 * ICircuitEngineAction. Unlike the element wrappers, this class derives from AgentComponentBase
 * directly and keeps its own action field, resolved from the container on first use.
 */
using AgentAttributeInCSharp;
using AgentSystem;
using TellaTor;
using Autofac;
using LitJson;
using NLua;

namespace AgentSystemExtension {
    public class AgentComponent_CircuitEngine : AgentComponentBase, ICircuitEngineAction {
        ICircuitEngineAction _action;
        ICircuitEngineAction action {
            get {
                if (_action == null) { _action = DependencyInjection.Container.Resolve<ICircuitEngineAction>(); }
                return _action;
            }
        }

        [AgentAttriInFunction]
        public string CreateCircuitComponent(int compType) {
            return action.CreateCircuitComponent(compType);
        }
        [AgentAttriInFunction]
        public bool DestroyCircuitComponent(string compId) {
            return action.DestroyCircuitComponent(compId);
        }
        [AgentAttriInFunction]
        public void AddLink(string linkID1, string linkPortID1, string linkID2, string linkPortID2) {
            action.AddLink(linkID1, linkPortID1, linkID2, linkPortID2);
        }
        [AgentAttriInFunction]
        public void RemoveLink(string linkID1, string linkPortID1, string linkID2, string linkPortID2) {
            action.RemoveLink(linkID1, linkPortID1, linkID2, linkPortID2);
        }
        [AgentAttriInFunction]
        public bool IsLink(string linkID1, string linkPortID1, string linkID2, string linkPortID2) {
            return action.IsLink(linkID1, linkPortID1, linkID2, linkPortID2);
        }
    }
}
