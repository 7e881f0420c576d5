namespace TellaTor
{
    //电压表 

    public interface IVoltageMeterAction : IBaseCircuitAction
    {
        /// <summary>
        /// 当前测量电压
        /// 大小为电压模拟值
        /// 方向始终为电压表红黑极性
        /// 如果两端短路 则极性仍然按照选择的正负端
        /// </summary>
        double Voltage { get; }

        /// <summary>
        /// 是否为交流模式
        /// </summary>
        bool AcMode { get; set; }

        /// <summary>
        /// 内阻
        /// </summary>
        double InternalResistance { get; set; }

        /// <summary>
        /// 电压是否过载
        /// </summary>
        bool IsOverload { get; set; }

        /// <summary>
        /// 检测精度
        /// 0:无
        /// 1:交流检查
        /// </summary>
        int Precision { get; set; }

        /// <summary>
        /// 交流电源是否接通
        /// </summary>
        bool IsAC { get; }

        /// <summary>
        /// 两端ABCD 顺序连接方向是否正确
        /// </summary>
        bool CorrectDirection { get; }

    }
}
