using System;


namespace TellaTor
{
    /// <summary>
    /// 基础电路元件控制器
    /// </summary>
    public interface IBaseCircuitAction
    {
        /// <summary>
        /// 控制器ID
        /// </summary>
        string ID { get; }
        /// <summary>
        /// 元件端口ID列表
        /// </summary>
        string[] PortIDs { get; }
        /// <summary>
        /// 绑定元件ID
        /// </summary>
        /// <param name="componentId">元件ID</param>
        bool BindComponent(string componentId);

        /// <summary>
        /// 注册数据变化的回调
        /// </summary>
        /// <param name="callback">回调方法</param>
        void RegisterDataChangeCallback(Action<string> callback);

        /// <summary>
        /// 取消注册数据变化的回调
        /// </summary>
        /// <param name="callback">回调方法</param>
        void UnregisterDataChangeCallback (Action<string> callback);

        /// <summary>
        /// 获取属性
        /// </summary>
        object Get(string attributeName);
        /// <summary>
        /// 设置属性
        /// </summary>
        void Set(string attributeName, object value);
    }

}
