namespace TellaTor
{
    /// <summary>
    /// 电容表
    /// </summary>
    public interface ICapMeterAction : IBaseCircuitAction
    {
        /// <summary>
        /// 输入端口信号的量程
        /// </summary>
        int Magnitude { get; set; }

        /// <summary>
        /// 输出电流信号（经过量程计算）
        /// </summary>
        double Output { get; }

        /// <summary>
        /// 电压是否过载
        /// </summary>
        bool IsOverload { get; set; }

    }
}
