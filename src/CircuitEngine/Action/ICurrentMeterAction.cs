namespace TellaTor
{
    /// <summary>
    /// Current meter controller. Current carries both size and measured direction. IsAC and
    /// CorrectDirection are read-only results of the circuit state.
    /// </summary>
    public interface ICurrentMeterAction : IBaseCircuitAction
    {
        /// <summary>
        /// 当前测量电流
        /// 大小为电流模拟值
        /// 方向为电流测量方向
        /// </summary>
        double Current { get; }
        /// <summary>
        /// 是否为交流模式
        /// </summary>
        bool AcMode { get; set; }

        /// <summary>
        /// 内阻
        /// </summary>
        double InternalResistance { get; set; }

        /// <summary>
        /// 电流是否过载
        /// </summary>
        bool IsOverload { get; set; }

        /// <summary>
        /// 检测精度
        /// 0:无
        /// 1:交流检查
        /// </summary>
        int Precision { get; set; }

        /// <summary>
        /// 交流电源是否接通
        /// </summary>
        bool IsAC { get; }

        /// <summary>
        /// 通过串联电流方向是否正确
        /// </summary>
        bool CorrectDirection { get; }


    }
}
