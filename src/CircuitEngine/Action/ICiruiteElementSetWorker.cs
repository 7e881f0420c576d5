using System;

namespace TellaTor
{
    /// <summary>
    /// 电路元件集合
    /// </summary>
    public interface ICiruiteElementSetWorker
    {
        /// <summary>
        /// 初始化类型
        /// </summary>
        bool InitType(string elementType);


        /// <summary>
        /// 添加电路元件
        /// </summary>
        /// <param name="componentId">元件（CompID）唯一标识</param>
        bool AddComponent(string componentId);
        /// <summary>
        /// 如果没有该组件 返回NULL
        /// </summary>
        string[] GetPortIDs(string componentId);

        /// <summary>
        /// 获取元件 没有则创建
        /// </summary>
        IBaseCircuitAction GetItem(string componentID);
        /// <summary>
        /// 获取元件属性
        /// </summary>
        object Get(string componentId, string attributeName);
        /// <summary>
        /// 设置元件属性
        /// </summary>
        void Set(string componentId, string attributeName, object value);
        /// <summary>
        /// 为指定元件的数据变化注册回调
        /// 回调的参数是数据变化的元件ID
        /// </summary>
        void RegisterDataChangeCallback(string componentId, Action<string> callback);

    }
}
