namespace TellaTor
{
    /// <summary>
    /// 电源 
    /// </summary>
    public interface IPowerAction : IBaseCircuitAction
    {
        /// <summary>
        /// 电压值
        /// </summary>
        double Voltage { get; set; }

        /// <summary>
        /// 流经电流
        /// </summary>
        double Current { get; }

        /// <summary>
        /// 是否交流电
        /// </summary>
        bool isAC { get; set; }
        /// <summary>
        /// 内置电阻
        /// </summary>
        double InternalResistance { get; set; }

        /// <summary>
        /// 是否过载
        /// </summary>
        bool IsOverload { get; set; }

        /// <summary>
        /// 交流电时的频率
        /// </summary>
        double ACFrequency { get; set; }

        /// <summary>
        /// 检测精度
        /// 0:无
        /// 1:交流检查
        /// </summary>
        int Precision { get; set; }

    }
}
