namespace TellaTor
{
    /// <summary>
    /// 定值电阻
    /// </summary>
    public interface IResistorAction : IBaseCircuitAction
    {
        /// <summary>
        /// 电阻的模拟值
        /// (串联电路) 1MΩ
        /// (并联电路) 1 KΩ
        /// 代替简谐电阻
        /// </summary>
        double Resistance { get; set; }

        /// <summary>
        /// 输入端端电压
        /// </summary>
        double Voltage { get; }

        /// <summary>
        /// 流经电流
        /// </summary>
        double Current { get; }

        /// <summary>
        /// 交流电是否接通
        /// </summary>
        bool IsAC { get; }

        /// <summary>
        /// 是否过载
        /// </summary>
        bool IsOverload { get; set; }

        /// <summary>
        /// 检测精度
        /// 0:无
        /// 1:交流检查
        /// </summary>
        int Precision { get; set; }

    }
}
