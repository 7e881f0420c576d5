/*
 * Keeps one typed store per element type name and routes per-component calls to whichever store
 * holds the ID. InitType must run first for a name: it maps the name to an action type, from the
 * built-in table or else through Type.GetType, and creates a TCiruiteElementSet<T> for it.
 * AddComponent then builds a T, binds it to the engine component and keeps it under the component
 * ID. Get, Set, GetPortIDs and RegisterDataChangeCallback search every store for the ID and
 * forward to the bound action.
 */
using Autofac;
using Nd.Lab.CircuitSDK.Components;
using System;
using System.Collections.Generic;

namespace TellaTor
{
    [RegisterAttribute(Singleton = false)]
    class CiruiteElementSet : ICiruiteElementSet
    {
        /// <summary>
        /// Built-in names mapped to action classes; a name found here skips the Type.GetType
        /// lookup.
        /// </summary>
        static readonly Dictionary<string, Type> sets = new Dictionary<string, Type>() {
            { "ResistorAction",         typeof(ResistorAction) },
            { "PowerAction",            typeof(PowerAction) },
            { "SwitchAction",           typeof(SwitchAction) },
            { "LeadAction",             typeof(LeadAction) },
            { "CapacitorAction",        typeof(CapacitorAction) },
            { "InductorAction",         typeof(InductorAction) },
            { "DiodeAction",            typeof(DiodeAction) },
            { "AndGateAction",          typeof(AndGateAction) },
            { "CapMeterAction",         typeof(CapMeterAction) },
            { "CurrentMeterAction",     typeof(CurrentMeterAction) },
            { "OhmMeterAction",         typeof(OhmMeterAction) },
            { "OrGateAction",           typeof(OrGateAction) },
            { "OscilloscopeAction",     typeof(OscilloscopeAction) },
            { "SchmittTriggerAction",   typeof(SchmittTriggerAction) },
            { "TemperatureLampAction",  typeof(TemperatureLampAction) },
            { "TransformerAction",      typeof(TransformerAction) },
            { "VoltageMeterAction",     typeof(VoltageMeterAction) },
            { "WireAction",             typeof(WireAction) }
        };

        static readonly Type baseType = typeof(IBaseCircuitAction);
        /// <summary>
        /// Keyed by the name given to InitType rather than by the type, so two names that resolve
        /// to one type get separate stores.
        /// </summary>
        Dictionary<string, ICiruiteElementSetWorker> _work = new Dictionary<string, ICiruiteElementSetWorker>();

        #region 内部方法
        /// <summary>
        /// 根据名称初始化类型对应的储存列表
        /// </summary>
        bool InitType(string elementType, Type type)
        {
            bool notInitialized = true;
            // A name already holding a non-null store counts as initialized, and the call then
            // returns false instead of replacing the store and the components in it.
            if (_work.ContainsKey(elementType) && _work[elementType] != null)
            {
                notInitialized = false;
            }
            if (notInitialized)
            {
                // Types not implementing IBaseCircuitAction are rejected without storing anything;
                // MakeGenericType also enforces the new() constraint and throws for a type without
                // a public parameterless constructor.
                if (baseType.IsAssignableFrom(type))
                {
                    ICiruiteElementSetWorker work = Activator.CreateInstance(typeof(TCiruiteElementSet<>).MakeGenericType(type)) as ICiruiteElementSetWorker;
                    _work[elementType] = work;
                    return work != null;
                }
            }
            return false;
        }
        /// <summary>
        /// 获取对应组件的Worker
        /// </summary>
        ICiruiteElementSetWorker GetSetWorkerById(string componentId)
        {
            ICiruiteElementSetWorker work = null;
            // Linear scan in dictionary order that skips null entries; the first store holding the
            // ID wins.
            foreach (var item in _work)
            {
                if (item.Value != null)
                {
                    if (item.Value.GetItem(componentId) != null)
                    {
                        work = item.Value;
                        break;
                    }
                }
            }
            return work;
        }

        #endregion

        /// <summary>
        /// 记录组件Id
        /// </summary>
        public bool AddComponent(string elementType, string componentId)
        {
            // Returns false until InitType has succeeded for this elementType.
            if (!_work.ContainsKey(elementType)) return false;
            if (_work[elementType] == null) return false;
            return _work[elementType].AddComponent(componentId);
        }

        /// <summary>
        /// 获取属性值
        /// </summary>
        public object Get(string componentId, string attributeName)
        {
            var work = GetSetWorkerById(componentId);
            if (work != null)
            {
                return work.Get(componentId, attributeName);
            }
            // An unknown ID gives null here instead of the exception the store itself would throw.
            return null;
        }

        public string[] GetPortIDs(string componentId)
        {
            var work = GetSetWorkerById(componentId);
            if(work != null)
            {
                return work.GetPortIDs(componentId);
            }
            return null;
        }

        /// <summary>
        /// 设置属性值
        /// </summary>
        public void Set(string componentId, string attributeName, object value)
        {
            // An unknown ID is ignored without any error.
            var work = GetSetWorkerById(componentId);
            if (work != null)
            {
                work.Set(componentId, attributeName, value);
            }
        }

        /// <summary>
        /// 根据类型初始化存储列表
        /// </summary>
        public bool InitType(string elementType)
        {
            if (sets.ContainsKey(elementType))
            {
                return InitType(elementType, sets[elementType]);
            }
            // Fallback for names outside the table: Type.GetType needs an assembly-qualified name,
            // or a namespace-qualified one from the calling assembly or core library; otherwise it
            // gives null and the method returns false.
            var type = Type.GetType(elementType);
            return type != null && InitType(elementType, type);
        }

        public void RegisterDataChangeCallback(string componentId, Action<string> callback)
        {
            // An unknown ID is ignored, so no callback is registered and the caller is not told.
            var work = GetSetWorkerById(componentId);
            if (work != null)
            {
                work.RegisterDataChangeCallback(componentId, callback);
            }
        }
    }

    /// <summary>
    /// Holds the actions of a single type T, keyed by component ID; the new() constraint lets
    /// AddComponent construct one action per component.
    /// </summary>
    class TCiruiteElementSet<T> : ICiruiteElementSetWorker where T : IBaseCircuitAction, new()
    {
        Dictionary<string, T> set = new Dictionary<string, T>();

        /// <summary>
        /// 记录组件Id
        /// </summary>
        public bool AddComponent(string componentId)
        {
            // A duplicate ID returns true without binding a second action, so the existing action
            // and its callbacks stay in place.
            if (set.ContainsKey(componentId))
            {
                return true;
            }
            var component = new T();
            // If binding fails, nothing is stored and false is returned; the unbound instance is
            // dropped.
            if (!component.BindComponent(componentId)) return false;
            set.Add(componentId, component);
            return true;
        }

        /// <summary>
        /// 获取属性值
        /// </summary>
        public object Get(string componentId, string attributeName)
        {
            var item = GetItem(componentId);
            if (item != null)
            {
                return item.Get(attributeName);
            }
            // Reached only when the ID is absent; CiruiteElementSet finds this store by the same
            // ID first, so calls through it do not hit this throw.
            throw new Exception("get component error id " + componentId);
        }

        /// <summary>
        /// 设置属性值
        /// </summary>
        public void Set(string componentId, string attributeName, object value)
        {
            var item = GetItem(componentId);
            if (item != null)
            {
                // Unlike Get, an unknown ID here does nothing.
                item.Set(attributeName, value);
            }
        }

        public string[] GetPortIDs(string componentId)
        {
            var item = GetItem(componentId);
            if (item != null)
            {
                return item.PortIDs;
            }
            throw new Exception("get component error id " + componentId);
        }

        public IBaseCircuitAction GetItem(string componentID)
        {
            T item;
            // On a miss, item keeps default(T), which is null for the class types listed in the
            // table above.
            set.TryGetValue(componentID, out item);
            return item;
        }

        /// <summary>
        /// 根据类型初始化存储列表
        /// </summary>
        public bool InitType(string elementType)
        {
            return true;
        }

        /// <summary>
        /// 用于当电路模拟方法计算后，数据有了变化时，与Unity相关的内容不能在线程中进行。
        /// </summary>
        public void RegisterDataChangeCallback(string componentId, Action<string> callback)
        {
            var item = GetItem(componentId);
            if (item != null)
            {
                // Callbacks accumulate on the event; registering the same delegate twice makes it
                // run twice per change.
                item.RegisterDataChangeCallback(callback);
                return;
            }
            throw new Exception("get component error id " + componentId);
        }
    }
}
