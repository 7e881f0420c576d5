namespace TellaTor
{
    /// <summary>
    /// 导线
    /// </summary>
    public interface IWireAction : IBaseCircuitAction
    {
        /// <summary>
        /// 流经电流
        /// 计算值 非模拟值
        /// </summary>
        double Current { get; }

        /// <summary>
        /// 交流电是否接通
        /// </summary>
        bool IsAC { get; }
    }
}
