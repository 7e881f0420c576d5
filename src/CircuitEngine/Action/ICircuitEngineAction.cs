namespace TellaTor
{
    public interface ICircuitEngineAction
    {
        /// <summary>
        /// 创建一个元件
        /// </summary>
        string CreateCircuitComponent(int compType);

        /// <summary>
        /// 销毁元件
        /// </summary>
        bool DestroyCircuitComponent(string compId);

        /// <summary>
        /// 连接两个元件的端点
        /// </summary>
        /// <param name="linkID1">元件1</param>
        /// <param name="linkPortID1">元件1的端点</param>
        /// <param name="linkID2">元件2</param>
        /// <param name="linkPortID2">元件2的端点</param>
        void AddLink(string linkID1, string linkPortID1, string linkID2, string linkPortID2);

        /// <summary>
        /// 脱离两个元件端点的连接
        /// </summary>
        /// <param name="linkID1">元件1</param>
        /// <param name="linkPortID1">元件1的端点</param>
        /// <param name="linkID2">元件2</param>
        /// <param name="linkPortID2">元件2的端点</param>
        void RemoveLink(string linkID1, string linkPortID1, string linkID2, string linkPortID2);

        /// <summary>
        /// 两个端口是否有连接
        /// </summary>
        bool IsLink(string linkID1, string linkPortID1, string linkID2, string linkPortID2);
    }
}
