/*
 * Shared base for logic gate actions. It holds the gate component in a protected field and maps
 * voltage, the overload flag, high and low output levels, working voltage and output onto named
 * attributes. A subclass's BindComponent resolves its concrete gate by id and assigns gate_comp,
 * after which these properties read and write through it. Until then reads give 0 or false and
 * writes are dropped. Log lines use the runtime type name, so each subclass appears under its own
 * name.
 */
namespace TellaTor
{
    using ASETool;
    using Autofac;
    using UnityEngine;

    internal abstract class LogicGateAction : BaseCircuitAction, ILogicGateAction, IBaseCircuitAction
    {
        /// <summary>
        /// Protected so subclasses can assign their concrete gate component here. Every property in
        /// this class checks it for null first.
        /// </summary>
        protected Nd.Lab.CircuitSDK.Components.LogicGateComponent gate_comp;


        /// <summary>
        /// 电压
        /// </summary>
        [KVC("Voltage", KVCAttribute.KVCType.ActionAttribute)]
        public double Voltage => gate_comp == null ? 0 : gate_comp.Voltage;

        /// <summary>
        /// 错误
        /// </summary>
        [KVC("IsOverload", KVCAttribute.KVCType.ActionAttribute)]
        public bool IsOverload
        {
            // Reads false when unbound, the same as a bound gate that is not overloaded.
            get => gate_comp != null && gate_comp.IsOverload;
            set
            {
                if (gate_comp != null)
                {
                    ColoredLogger.LogDebug(Color.yellow, "CircuitEngine ===>>> {0} {1} IsOverload = {2}", this.GetType().Name, ID, value);
                    gate_comp.IsOverload = value;
                }
            }
            
        }

        /// <summary>
        /// 高电平输出
        /// </summary>
        [KVC("HighOutput", KVCAttribute.KVCType.ActionAttribute)]
        public double HighOutput
        {
            get => gate_comp == null ? 0 : gate_comp.HighOutput;
            set
            {
                if (gate_comp != null)
                {
                    ColoredLogger.LogDebug(Color.yellow, "CircuitEngine ===>>> {0} {1} HighOutput = {2}", this.GetType().Name, ID, value);
                    gate_comp.HighOutput = value;
                }
            }
        }

        /// <summary>
        /// 低电平输出
        /// </summary>
        [KVC("LowOutput", KVCAttribute.KVCType.ActionAttribute)]
        public double LowOutput
        {
            get => gate_comp == null ? 0 : gate_comp.LowOutput;
            set
            {
                if (gate_comp != null)
                {
                    ColoredLogger.LogDebug(Color.yellow, "CircuitEngine ===>>> {0} {1} LowOutput = {2}", this.GetType().Name, ID, value);
                    gate_comp.LowOutput = value;
                }
            }
        }

        /// <summary>
        /// 工作电压
        /// </summary>
        [KVC("WorkingVoltage", KVCAttribute.KVCType.ActionAttribute)]
        public double WorkingVoltage
        {
            get => gate_comp == null ? 0 : gate_comp.WorkingVoltage;
            set
            {
                if (gate_comp != null)
                {
                    ColoredLogger.LogDebug(Color.yellow, "CircuitEngine ===>>> {0} {1} WorkingVoltage = {2}", this.GetType().Name, ID, value);
                    gate_comp.WorkingVoltage = value;
                }
            }
        }

        /// <summary>
        /// 输出
        /// </summary>
        [KVC("Output", KVCAttribute.KVCType.ActionAttribute)]
        public double Output => gate_comp == null ? 0 : gate_comp.Output;


        /// <summary>
        /// Five port ids, "0" to "4", shared by every gate subclass that does not override this. A
        /// new array is built on each read.
        /// </summary>
        public override string[] PortIDs => new string[] { "0", "1", "2", "3", "4" };

        /// <summary>
        /// Explicit IBaseCircuitAction members that forward to the inherited Get and Set.
        /// Subclasses that list IBaseCircuitAction again declare their own pair.
        /// </summary>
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
