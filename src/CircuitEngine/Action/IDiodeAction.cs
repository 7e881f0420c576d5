namespace TellaTor
{
    /// <summary>
    /// 二极管
    /// </summary>
    public interface IDiodeAction : IBaseCircuitAction
    {
        /// <summary>
        /// 正向压降
        /// </summary>
        double ForwardDrop { get; set; }

        /// <summary>
        /// 正向内阻
        /// </summary>
        double InternalResistance { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        int State { get; set; }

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
