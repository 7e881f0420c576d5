/*
 * Transformer controller contract; it declares no members beyond the base controller interface.
 */
namespace TellaTor
{
    public interface ITransformerAction : IBaseCircuitAction
    {
    }
}
