using System;
using System.Reflection;
using Autofac.Builder;

namespace Renrafen.ToolBox.Common
{
    /// <summary>
    /// 组件注册器工厂
    /// </summary>
    public static class ContainerBuilderFactory
    {
        /// <summary>
        /// 运行程序集中所有的注册类（IRegisterBase），返回装有其注册的注册器
        /// Runs every register class (IRegisterBase) of the assembly, in the assembly's type
        /// order, and returns the builder holding their registrations.
        /// </summary>
        /// <param name="assembly">程序集</param>
        public static ContainerBuilder GetContainerBuilderFromAssebly(Assembly assembly)
        {
            ContainerBuilder builder = new ContainerBuilder();
            Type[] types = assembly.GetTypes();
            for (int i = 0; i < types.Length; i++)
            {
                Type type = types[i];
                if (type.IsClass && !type.IsAbstract && typeof(IRegisterBase).IsAssignableFrom(type))
                {
                    IRegisterBase register = (IRegisterBase)Activator.CreateInstance(type, true);
                    register.AddRegister(builder);
                }
            }
            return builder;
        }
    }
}
