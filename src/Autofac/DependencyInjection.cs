/*
 * Builds one Autofac container when DependencyInjection is first used: it scans this assembly for
 * classes marked with RegisterAttribute and registers each under the interfaces it implements,
 * sharing one instance where Singleton is set.
 */
using System;
using System.Reflection;

namespace Autofac
{
    /// <summary>
    /// 标记由容器创建的类
    /// Singleton 为 true 时只创建一个实例
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class RegisterAttribute : Attribute
    {
        public bool Singleton { get; set; }
    }

    /// <summary>
    /// 依赖注入容器
    /// 本程序集中带 [Register] 的类，按其实现的接口注册
    /// </summary>
    public static class DependencyInjection
    {
        /// <summary>
        /// A static initializer runs Build, so an exception there surfaces as a
        /// TypeInitializationException on first access.
        /// </summary>
        public static readonly IContainer Container = Build();

        static IContainer Build()
        {
            var builder = new ContainerBuilder();
            foreach (var type in typeof(DependencyInjection).Assembly.GetTypes())
            {
                var register = type.GetCustomAttribute<RegisterAttribute>();
                if (register == null) continue;
                // The registration is made under the class's interfaces, so callers resolve it
                // through an interface.
                var registration = builder.RegisterType(type).As(type.GetInterfaces());
                if (register.Singleton)
                {
                    registration.SingleInstance();
                }
            }
            return builder.Build();
        }
    }
}
