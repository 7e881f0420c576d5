namespace TellaTor
{
    /// <summary>
    /// 表笔
    /// </summary>
    public interface ILeadAction : IBaseCircuitAction
    {

        /// <summary>
        /// 输入端端电压
        /// </summary>
        double Voltage { get; }

        /// <summary>
        /// 检测精度
        /// 0:无
        /// 1:交流检查
        /// </summary>
        int Precision { get; set; }


    }
}
