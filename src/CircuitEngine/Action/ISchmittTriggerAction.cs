namespace TellaTor
{
    /// <summary>
    /// 施密特触发器
    /// </summary>
    public interface ISchmittTriggerAction : ILogicGateAction
    {
        /// <summary>
        /// 上触发值
        /// </summary>
        double UpperTrigger { get; set; }

        /// <summary>
        /// 下触发值
        /// </summary>
        double LowerTrigger { get; set; }
    }
}
