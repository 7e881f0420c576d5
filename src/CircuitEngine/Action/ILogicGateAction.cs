namespace TellaTor
{
    /// <summary>
    /// 基本逻辑门
    /// </summary>
    public interface ILogicGateAction : IBaseCircuitAction
    {
        /// <summary>
        /// 两端端电压
        /// </summary>
        double Voltage { get; }

        /// <summary>
        /// 是否过载
        /// </summary>
        bool IsOverload { get; set; }

        /// <summary>
        /// 输出电压
        /// </summary>
        double Output { get; } 

        /// <summary>
        /// 高电平输出
        /// </summary>
        double HighOutput { get; set; }

        /// <summary>
        /// 低电平输出
        /// </summary>
        double LowOutput { get; set; }

        /// <summary>
        /// 逻辑门工作电压
        /// </summary>
        double WorkingVoltage { get; set; }

    }
}
