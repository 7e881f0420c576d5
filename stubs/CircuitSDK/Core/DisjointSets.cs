// Replacement for Nd.Lab.CircuitSDK (see README.md): the sets that links join ports into nodes with, and
// branches join nodes into parts.
namespace Nd.Lab.CircuitSDK.Core
{
    class DisjointSets
    {
        readonly int[] parent;

        public DisjointSets(int count)
        {
            parent = new int[count];
            for (int i = 0; i < count; i++)
            {
                parent[i] = i;
            }
        }

        public int Find(int item)
        {
            while (parent[item] != item)
            {
                item = parent[item] = parent[parent[item]];
            }
            return item;
        }

        public void Join(int a, int b)
        {
            parent[Find(a)] = Find(b);
        }
    }
}
