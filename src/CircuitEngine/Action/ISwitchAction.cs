namespace TellaTor
{
    /// <summary>
    /// 开关
    /// </summary>
    public interface ISwitchAction : IBaseCircuitAction
    {
        /// <summary>
        /// 开关是否打开
        /// </summary>
        bool isOpen { get; set; }

    }
}
