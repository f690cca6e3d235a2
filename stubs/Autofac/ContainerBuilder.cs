// Stand-in for the Autofac 1.x API, written from the program's callers: the builder that the registers fill and that is built into a container.
using System;
using System.Collections.Generic;
using Autofac.Registrars;

namespace Autofac.Builder
{
    /// <summary>
    /// 组件注册器：收集注册，再由 Build 加入容器
    /// Collects component registrations; Build adds them, in the order made, to a container.
    /// </summary>
    public class ContainerBuilder
    {
        /// <summary>
        /// 已登记的注册（按登记顺序）
        /// </summary>
        private readonly IList<ConcreteRegistrar> _registrars = new List<ConcreteRegistrar>();

        /// <summary>
        /// 注册一个由容器创建的类型（构造注入）
        /// Registers a type that the container creates through its constructor.
        /// </summary>
        /// <typeparam name="T">实现类型</typeparam>
        public ConcreteRegistrar Register<T>()
        {
            return this.Register(typeof(T));
        }

        /// <summary>
        /// 注册一个由容器创建的类型（构造注入）
        /// Registers a type that the container creates through its constructor.
        /// </summary>
        /// <param name="implementationType">实现类型</param>
        public ConcreteRegistrar Register(Type implementationType)
        {
            if (implementationType == null)
            {
                throw new ArgumentNullException("implementationType");
            }
            ConcreteRegistrar registrar = new ConcreteRegistrar(implementationType);
            this._registrars.Add(registrar);
            return registrar;
        }

        /// <summary>
        /// 把本注册器的注册加入已有容器；同一服务后加入的注册优先
        /// Adds this builder's registrations to an existing container. For a service registered
        /// more than once, the registration added last is the one resolved.
        /// </summary>
        /// <param name="container">目标容器</param>
        public void Build(IContainer container)
        {
            if (container == null)
            {
                throw new ArgumentNullException("container");
            }
            for (int i = 0; i < this._registrars.Count; i++)
            {
                container.AddRegistration(this._registrars[i].CreateRegistration());
            }
        }
    }
}
