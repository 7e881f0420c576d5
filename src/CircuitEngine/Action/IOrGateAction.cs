namespace TellaTor
{
    /// <summary>
    /// 或门
    /// </summary>
    public interface IOrGateAction : ILogicGateAction
    {
        /// <summary>
        /// 逻辑门输入ABC的有效电平阈值
        /// </summary>
        double ValidThreshhold { get; set; }

    }
}
