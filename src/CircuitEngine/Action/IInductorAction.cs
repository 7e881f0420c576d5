namespace TellaTor
{
    /// <summary>
    /// Inductor controller with settable inductance and internal resistance.
    /// </summary>
    public interface IInductorAction : IBaseCircuitAction
    {
        /// <summary>
        /// 电感
        /// </summary>
        double Inductance { get; set; }

        /// <summary>
        /// 内阻
        /// </summary>
        double InternalResistance { get; set; }
    }
}
