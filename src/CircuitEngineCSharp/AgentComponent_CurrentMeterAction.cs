/*
 * Wraps an ICurrentMeterAction resolved from the container into the base _action field.
 * InternalResistance, AcMode, IsOverload and Precision are exposed as read-write replicated
 * properties. Current, IsAC and CorrectDirection are read-only values computed by the action.
 */
using AgentAttributeInCSharp;
using AgentSystem;
using TellaTor;
using Autofac;
using LitJson;
using NLua;

namespace AgentSystemExtension
{
    public class AgentComponent_CurrentMeterAction : AgentComponent_BaseCircuitAction, ICurrentMeterAction
    {
        ICurrentMeterAction action { get { if (_action == null) { InitAction(); } return _action as ICurrentMeterAction; } }
        /// <summary>
        /// Both callers invoke this only while _action is null, so it resolves once per component.
        /// </summary>
        protected override void InitAction() {
            _action = DependencyInjection.Container.Resolve<ICurrentMeterAction>();
        }
        [AgentAttriInProperty(isreplicate = true)] public double InternalResistance { get => action.InternalResistance; set => action.InternalResistance = value; }
        /// <summary>
        /// AcMode can be set, while IsAC below is read-only; they are separate members of the
        /// action.
        /// </summary>
        [AgentAttriInProperty(isreplicate = true)] public bool AcMode { get => action.AcMode; set => action.AcMode = value; }
        [AgentAttriInProperty(isreplicate = true)] public double Current => action.Current;
        [AgentAttriInProperty(isreplicate = true)] public bool IsOverload { get => action.IsOverload; set => action.IsOverload = value; }
        [AgentAttriInProperty(isreplicate = true)] public int Precision { get => action.Precision; set => action.Precision = value; }
        [AgentAttriInProperty(isreplicate = true)] public bool IsAC => action.IsAC;
        [AgentAttriInProperty(isreplicate = true)] public bool CorrectDirection => action.CorrectDirection;
    }
}
