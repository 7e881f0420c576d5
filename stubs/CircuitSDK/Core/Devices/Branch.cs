// Replacement for Nd.Lab.CircuitSDK (see README.md): the branch that the solver stamps.
namespace Nd.Lab.CircuitSDK.Core.Devices
{
    /// <summary>
    /// A branch between two ports of a component: V(a) - V(b) = E + R*I, I flowing from a to b through it.
    /// </summary>
    public class Branch
    {
        public Branch(int portA, int portB)
        {
            PortA = portA;
            PortB = portB;
        }

        public int PortA { get; }
        public int PortB { get; }
        public double E { get; set; }
        public double R { get; set; }

        /// <summary>The current of the last solve, from a to b.</summary>
        public double Current { get; internal set; }

        internal int NodeA, NodeB;
    }
}
