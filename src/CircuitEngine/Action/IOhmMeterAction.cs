namespace TellaTor
{
    /// <summary>
    /// 欧姆表
    /// </summary>
    public interface IOhmMeterAction : IBaseCircuitAction
    {
        /// <summary>
        /// 量程
        /// </summary>
        int Magnitude { get; set; }

        /// <summary>
        /// 输出值
        /// </summary>
        double Output { get; }

        /// <summary>
        /// 电压是否过载
        /// </summary>
        bool IsOverload { get; set; }

    }
}
