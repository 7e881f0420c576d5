namespace TellaTor
{
    /// <summary>
    /// Lamp controller. RatedPower and RatedVoltage are inputs, while Voltage, Current and IsAC are
    /// read-only results. Precision 0 means none, 1 means AC check.
    /// </summary>
    public interface ITemperatureLamp : IBaseCircuitAction
    {
        /// <summary>
        /// 额定功率
        /// </summary>
        double RatedPower { get; set; }

        /// <summary>
        /// 额定电压
        /// </summary>
        double RatedVoltage { get; set; }

        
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
