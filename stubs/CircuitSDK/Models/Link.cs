// Replacement for Nd.Lab.CircuitSDK (see README.md): a link between a port of one component and a port of another.
namespace Nd.Lab.CircuitSDK.Models
{
    public class Link
    {
        public Link(string id1, int port1, string id2, int port2)
        {
            Id1 = id1;
            Port1 = port1;
            Id2 = id2;
            Port2 = port2;
        }

        public string Id1 { get; }
        public int Port1 { get; }
        public string Id2 { get; }
        public int Port2 { get; }

        /// <summary>Whether the link joins exactly these two ports, in either order.</summary>
        public bool Joins(string id1, int port1, string id2, int port2)
        {
            return (Id1 == id1 && Port1 == port1 && Id2 == id2 && Port2 == port2)
                || (Id1 == id2 && Port1 == port2 && Id2 == id1 && Port2 == port1);
        }
    }
}
