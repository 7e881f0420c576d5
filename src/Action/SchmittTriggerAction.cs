/*
 * Wraps a Schmitt trigger component. Voltage and output are read-only, while the overload flag,
 * high and low output levels, working voltage and the upper and lower trigger thresholds are
 * read-write attributes. It derives from BaseCircuitAction directly rather than from
 * LogicGateAction, yet implements ILogicGateAction, so it repeats the gate attributes against its
 * own schmitt field. BindComponent resolves the component by id. Until then reads give 0 or false
 * and writes are dropped, and each accepted write is logged with the action ID.
 */
using UnityEngine;
using ASETool;

namespace TellaTor
{
    using Autofac;

    [RegisterAttribute(Singleton = false)]
    internal class SchmittTriggerAction : BaseCircuitAction, ISchmittTriggerAction, ILogicGateAction, IBaseCircuitAction
    {
        /// <summary>
        /// Protected and null until BindComponent succeeds; each accessor tests it first.
        /// </summary>
        protected Nd.Lab.CircuitSDK.Components.SchmittTriggerComponent schmitt;


        /// <summary>
        /// 电压
        /// </summary>
        [KVC("Voltage", KVCAttribute.KVCType.ActionAttribute)]
        public double Voltage => schmitt == null ? 0 : schmitt.Voltage;

        /// <summary>
        /// 错误
        /// </summary>
        [KVC("IsOverload", KVCAttribute.KVCType.ActionAttribute)]
        public bool IsOverload
        {
            get => schmitt != null && schmitt.IsOverload;
            set
            {
                if (schmitt != null)
                {
                    // This log line names the class with a fixed string, while the other setters
                    // use GetType().Name. For a subclass, the two would show different names.
                    ColoredLogger.LogDebug(Color.yellow, "CircuitEngine ===>>> SchmittTriggerAction {0} IsOverload = {1}", ID, value);
                    schmitt.IsOverload = value;
                }
            }

        }

        /// <summary>
        /// 高电平输出
        /// </summary>
        [KVC("HighOutput", KVCAttribute.KVCType.ActionAttribute)]
        public double HighOutput
        {
            get => schmitt == null ? 0 : schmitt.HighOutput;
            set
            {
                if (schmitt != null)
                {
                    ColoredLogger.LogDebug(Color.yellow, "CircuitEngine ===>>> {0} {1} HighOutput = {2}", this.GetType().Name, ID, value);
                    schmitt.HighOutput = value;
                }
            }
        }

        /// <summary>
        /// 低电平输出
        /// </summary>
        [KVC("LowOutput", KVCAttribute.KVCType.ActionAttribute)]
        public double LowOutput
        {
            get => schmitt == null ? 0 : schmitt.LowOutput;
            set
            {
                if (schmitt != null)
                {
                    ColoredLogger.LogDebug(Color.yellow, "CircuitEngine ===>>> {0} {1} LowOutput = {2}", this.GetType().Name, ID, value);
                    schmitt.LowOutput = value;
                }
            }
        }

        /// <summary>
        /// 工作电压
        /// </summary>
        [KVC("WorkingVoltage", KVCAttribute.KVCType.ActionAttribute)]
        public double WorkingVoltage
        {
            get => schmitt == null ? 0 : schmitt.WorkingVoltage;
            set
            {
                if (schmitt != null)
                {
                    ColoredLogger.LogDebug(Color.yellow, "CircuitEngine ===>>> {0} {1} WorkingVoltage = {2}", this.GetType().Name, ID, value);
                    schmitt.WorkingVoltage = value;
                }
            }
        }

        /// <summary>
        /// 上阈值
        /// </summary>
        [KVC("UpperTrigger", KVCAttribute.KVCType.ActionAttribute)]
        public double UpperTrigger
        {
            // UpperTrigger and LowerTrigger are set independently, and the setters here do not
            // compare one with the other.
            get => schmitt == null ? 0 : schmitt.UpperTrigger;
            set
            {
                if (schmitt != null)
                {
                    ColoredLogger.LogDebug(Color.yellow, "CircuitEngine ===>>> {0} {1} UpperTrigger = {2}", this.GetType().Name, ID, value);
                    schmitt.UpperTrigger = value;
                }
            }
        }

        /// <summary>
        /// 下阈值
        /// </summary>
        [KVC("LowerTrigger", KVCAttribute.KVCType.ActionAttribute)]
        public double LowerTrigger
        {
            get => schmitt == null ? 0 : schmitt.LowerTrigger;
            set
            {
                if (schmitt != null)
                {
                    ColoredLogger.LogDebug(Color.yellow, "CircuitEngine ===>>> {0} {1} LowerTrigger = {2}", this.GetType().Name, ID, value);
                    schmitt.LowerTrigger = value;
                }
            }
        }

        /// <summary>
        /// 输出
        /// </summary>
        [KVC("Output", KVCAttribute.KVCType.ActionAttribute)]
        public double Output => schmitt == null ? 0 : schmitt.Output;


        /// <summary>
        /// Four port ids, "0" to "3", one fewer than LogicGateAction lists. A new array is built on
        /// each read.
        /// </summary>
        public override string[] PortIDs => new string[] { "0", "1", "2", "3" };


        /// <summary>
        /// 绑定组件
        /// </summary>
        public override bool BindComponent(string componentId)
        {
            // Null when the id is unknown or the component is not a Schmitt trigger. The method
            // then returns false, and the current binding stays.
            var component = circuit.GetComponentById(componentId) as Nd.Lab.CircuitSDK.Components.SchmittTriggerComponent;
            if (component != null)
            {
                // Fields are set before BindEngineUpdateEvent, so anything that call triggers sees
                // the new component.
                this.component = component;
                schmitt = component;
                BindEngineUpdateEvent();
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Explicit IBaseCircuitAction members that forward to the inherited Get and Set.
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
