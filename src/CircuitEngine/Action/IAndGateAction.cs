namespace TellaTor
{
    /// <summary>
    /// 与门
    /// </summary>
    public interface IAndGateAction : ILogicGateAction
    {
        /// <summary>
        /// 逻辑门输入ABC的有效电平阈值
        /// </summary>
        double ValidThreshhold { get; set; }

    }
}
