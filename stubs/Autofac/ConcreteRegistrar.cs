// Stand-in for the Autofac 1.x API, written from the program's callers: the fluent registrar (As, Named, SingletonScoped) and the registration it yields.
using System;
using System.Collections.Generic;

namespace Autofac.Registrars
{
    /// <summary>
    /// 一个类型注册的流式设置：服务类型、名称、实例范围
    /// Fluent settings of one type registration: its services, names and instance scope.
    /// </summary>
    public class ConcreteRegistrar
    {
        private readonly Type _implementationType;
        private readonly IList<Type> _services = new List<Type>();
        private readonly IList<string> _names = new List<string>();
        private bool _singleton = false;

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="implementationType">实现类型</param>
        public ConcreteRegistrar(Type implementationType)
        {
            this._implementationType = implementationType;
        }

        /// <summary>
        /// 以服务类型 T 提供该组件；调用后组件不再以自身类型提供
        /// Exposes the component as service T. Once a service is given, the component is no
        /// longer reachable by its own type (a registration with no As is reached by its own type).
        /// </summary>
        public ConcreteRegistrar As<T>()
        {
            Type service = typeof(T);
            if (!service.IsAssignableFrom(this._implementationType))
            {
                throw new ArgumentException(string.Format("类型 {0} 不能作为服务 {1} 注册", this._implementationType.FullName, service.FullName));
            }
            if (!this._services.Contains(service))
            {
                this._services.Add(service);
            }
            return this;
        }

        /// <summary>
        /// 以名称提供该组件（按名称和服务类型解析）
        /// Exposes the component under a name, resolved by that name together with one of its
        /// service types.
        /// </summary>
        /// <param name="name">名称</param>
        public ConcreteRegistrar Named(string name)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }
            if (!this._names.Contains(name))
            {
                this._names.Add(name);
            }
            return this;
        }

        /// <summary>
        /// 单例：容器内只创建一次，之后每次解析返回同一实例
        /// Singleton: created once per container, every later resolve returns that instance.
        /// Without it a new instance is created on each resolve.
        /// </summary>
        public ConcreteRegistrar SingletonScoped()
        {
            this._singleton = true;
            return this;
        }

        /// <summary>
        /// 生成注册（Build 时调用）
        /// </summary>
        internal ComponentRegistration CreateRegistration()
        {
            IList<Type> services = new List<Type>(this._services);
            if (services.Count == 0)
            {
                services.Add(this._implementationType);
            }
            return new ComponentRegistration(this._implementationType, services, new List<string>(this._names), this._singleton);
        }
    }

    /// <summary>
    /// 容器中的一个组件注册
    /// One component registration held by a container.
    /// </summary>
    public class ComponentRegistration
    {
        private readonly object _sync = new object();
        private object _singletonInstance = null;

        /// <summary>
        /// 构造
        /// </summary>
        public ComponentRegistration(Type implementationType, IList<Type> services, IList<string> names, bool singleton)
        {
            this.ImplementationType = implementationType;
            this.Services = services;
            this.Names = names;
            this.Singleton = singleton;
        }

        /// <summary>
        /// 实现类型
        /// </summary>
        public Type ImplementationType { get; private set; }

        /// <summary>
        /// 提供的服务类型
        /// </summary>
        public IList<Type> Services { get; private set; }

        /// <summary>
        /// 名称
        /// </summary>
        public IList<string> Names { get; private set; }

        /// <summary>
        /// 是否单例
        /// </summary>
        public bool Singleton { get; private set; }

        /// <summary>
        /// 取得实例：单例只创建一次，否则每次创建
        /// Gets an instance: a singleton is created once, otherwise a new one each time.
        /// </summary>
        /// <param name="create">创建实例的方法</param>
        internal object GetInstance(Func<ComponentRegistration, object> create)
        {
            if (!this.Singleton)
            {
                return create(this);
            }
            lock (this._sync)
            {
                if (this._singletonInstance == null)
                {
                    this._singletonInstance = create(this);
                }
                return this._singletonInstance;
            }
        }
    }
}
