namespace TellaTor
{
    /// <summary>
    /// 示波器
    /// </summary>
    public interface IOscilloscopeAction : IBaseCircuitAction
    {
        /// <summary>
        /// 电源是否接通
        /// </summary>
        bool IsPowerOn { get; set; }

        /// <summary>
        /// 输入端端电压是否过大
        /// </summary>
        bool IsOverload { get; set; }

        /// <summary>
        /// 使用内置Y信号波(方波)
        /// </summary>
        bool UseInternalYSignal { get; set; }

        /// <summary>
        /// 内置Y信号电压
        /// </summary>
        double InternalYVoltage { get; set; }

        /// <summary>
        /// 内置Y信号频率
        /// </summary>
        double InternalYFreq { get; set; }

        /// <summary>
        /// 使用外部X端输入
        /// </summary>
        bool UseExternalXInput { get; set; }

        /// <summary>
        /// X扫描电压
        /// </summary>
        double XScanVoltage { get; set; }

        /// <summary>
        /// X扫描频率
        /// </summary>
        double XScanFreq { get; set; }

    }
}
