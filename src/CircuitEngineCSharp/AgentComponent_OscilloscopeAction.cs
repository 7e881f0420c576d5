/*
 * Wraps an IOscilloscopeAction resolved lazily into the base _action field and exposes all of its
 * settings as read-write replicated properties. The Y settings are a switch for an internal signal
 * plus its voltage and frequency. The X settings are a switch for an external input plus a scan
 * voltage and frequency. This wrapper stores none of these values; it passes each one to the
 * action unchanged, and how they combine is decided there.
 */
using AgentAttributeInCSharp;
using AgentSystem;
using TellaTor;
using Autofac;
using LitJson;
using NLua;

namespace AgentSystemExtension {
    class AgentComponent_OscilloscopeAction : AgentComponent_BaseCircuitAction, IOscilloscopeAction {
        [AgentAttriInProperty(isreplicate = true)] public bool IsPowerOn { get => action.IsPowerOn; set => action.IsPowerOn = value; }
        [AgentAttriInProperty(isreplicate = true)] public bool IsOverload { get => action.IsOverload; set => action.IsOverload = value; }
        /// <summary>
        /// The two InternalY values below are stored on the action whatever this switch is set to.
        /// </summary>
        [AgentAttriInProperty(isreplicate = true)] public bool UseInternalYSignal { get => action.UseInternalYSignal; set => action.UseInternalYSignal = value; }
        [AgentAttriInProperty(isreplicate = true)] public double InternalYVoltage { get => action.InternalYVoltage; set => action.InternalYVoltage = value; }
        [AgentAttriInProperty(isreplicate = true)] public double InternalYFreq { get => action.InternalYFreq; set => action.InternalYFreq = value; }
        /// <summary>
        /// The XScan values below are likewise passed on regardless of this switch.
        /// </summary>
        [AgentAttriInProperty(isreplicate = true)] public bool UseExternalXInput { get => action.UseExternalXInput; set => action.UseExternalXInput = value; }
        [AgentAttriInProperty(isreplicate = true)] public double XScanVoltage { get => action.XScanVoltage; set => action.XScanVoltage = value; }
        [AgentAttriInProperty(isreplicate = true)] public double XScanFreq { get => action.XScanFreq; set => action.XScanFreq = value; }

        /// <summary>
        /// Created on first access from this accessor or a base member, whichever comes first.
        /// </summary>
        IOscilloscopeAction action { get { if (_action == null) { InitAction(); } return _action as IOscilloscopeAction; } }
        protected override void InitAction() {
            if (_action == null) { _action = DependencyInjection.Container.Resolve<IOscilloscopeAction>(); }
        }
    }
}
