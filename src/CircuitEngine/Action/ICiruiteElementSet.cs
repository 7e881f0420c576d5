using System;

namespace TellaTor
{
    /// <summary>
    /// 电路元件集合
    /// </summary>
    public interface ICiruiteElementSet
    {
        /// <summary>
        /// 初始化类型
        /// </summary>
        bool InitType(string elementType);

        /// <summary>
        /// 添加电路元件
        /// </summary>
        /// <param name="elementType">元件类型</param>
        /// <param name="componentId">元件（CompID）唯一标识</param>
        bool AddComponent(string elementType, string componentId);

        /// <summary>
        /// 获取元件端口ID列表
        /// </summary>
        string[] GetPortIDs(string componentId);
        /// <summary>
        /// 获取电路元件属性
        /// </summary>
        object Get(string componentId, string attributeName);
        /// <summary>
        /// 设置电路元件属性
        /// </summary>
        void Set(string componentId, string attributeName, object value);
        /// <summary>
        /// 为指定元件的数据变化注册回调
        /// </summary>
        void RegisterDataChangeCallback(string componentId, Action<string> callback);

    }
}
