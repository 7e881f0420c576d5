namespace TellaTor
{
    /// <summary>
    /// 电容 
    /// </summary>
    public interface ICapacitorAction : IBaseCircuitAction
    {

        /// <summary>
        /// 电容电容
        /// </summary>
        double Capacitance { get; set; }

        /// <summary>
        /// 是否过载
        /// </summary>
        bool IsOverload { get; set; }

        /// <summary>
        /// 输入端端电压
        /// </summary>
        double Voltage { get; }

        /// <summary>
        /// 流经电流
        /// </summary>
        double Current { get; }

        /// <summary>
        /// 检测精度
        /// 0:无
        /// 1:交流检查
        /// </summary>
        int Precision { get; set; }

    }
}
