// Replacement for ASETool's key-value coding: CKVCClass reads and writes the public property whose [KVC]
// name is given, converting the value to the property's type (Lua hands integers as long, decimals as double).
using System;
using System.Reflection;
using UnityEngine;

namespace ASETool
{
    [AttributeUsage(AttributeTargets.Property)]
    public class KVCAttribute : Attribute
    {
        [Flags]
        public enum KVCType
        {
            Read = 1,
            Write = 2,
            Double = 4,
            ActionAttribute = 8
        }

        public KVCAttribute(string name, KVCType type)
        {
            Name = name;
            Type = type;
        }

        public string Name { get; }
        public KVCType Type { get; }
    }

    public class CKVCClass
    {
        /// <summary>The property's value, null for an unknown name.</summary>
        public object Get(string name)
        {
            return Find(name)?.GetValue(this);
        }

        public void Set(string name, object value)
        {
            var property = Find(name);
            if (property != null && !property.CanWrite)
            {
                ColoredLogger.LogError(Color.yellow, "KVC {0} {1} is read-only", GetType().Name, name);
            }
            else if (property != null)
            {
                property.SetValue(this, Convert.ChangeType(value, property.PropertyType));
            }
        }

        PropertyInfo Find(string name)
        {
            foreach (var property in GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
            {
                if (property.GetCustomAttribute<KVCAttribute>()?.Name == name)
                {
                    return property;
                }
            }
            ColoredLogger.LogError(Color.yellow, "KVC {0} has no attribute {1}", GetType().Name, name);
            return null;
        }
    }
}
