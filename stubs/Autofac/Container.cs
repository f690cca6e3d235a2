// Stand-in for the Autofac 1.x API, written from the program's callers: the container (Resolve, constructor injection, named services, singletons).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Autofac.Registrars;

namespace Autofac
{
    /// <summary>
    /// 容器接口
    /// </summary>
    public interface IContainer
    {
        /// <summary>
        /// 加入一个注册；同一服务（或同一名称和服务）后加入的优先
        /// </summary>
        void AddRegistration(ComponentRegistration registration);

        /// <summary>
        /// 解析服务 T
        /// </summary>
        T Resolve<T>();

        /// <summary>
        /// 按名称解析服务 T
        /// </summary>
        T Resolve<T>(string name);

        /// <summary>
        /// 解析服务类型
        /// </summary>
        object Resolve(Type service);

        /// <summary>
        /// 服务是否已注册
        /// </summary>
        bool IsRegistered(Type service);

        /// <summary>
        /// 名称和服务是否已注册
        /// </summary>
        bool IsRegistered(string name, Type service);
    }

    /// <summary>
    /// 容器：按服务类型或名称找到注册，用能满足参数的构造函数创建实例
    /// Finds a registration by service type (or by name and service type) and creates the
    /// instance through the constructor with the most parameters that it can all resolve.
    /// </summary>
    public class Container : IContainer
    {
        private readonly object _sync = new object();
        private readonly Dictionary<Type, ComponentRegistration> _byService = new Dictionary<Type, ComponentRegistration>();
        private readonly Dictionary<string, ComponentRegistration> _byName = new Dictionary<string, ComponentRegistration>();

        /// <summary>
        /// 加入一个注册；同一服务（或同一名称和服务）后加入的优先
        /// Adds a registration. A service (or name and service) registered again resolves to the
        /// registration added last.
        /// </summary>
        public void AddRegistration(ComponentRegistration registration)
        {
            if (registration == null)
            {
                throw new ArgumentNullException("registration");
            }
            lock (this._sync)
            {
                foreach (Type service in registration.Services)
                {
                    this._byService[service] = registration;
                    foreach (string name in registration.Names)
                    {
                        this._byName[NameKey(name, service)] = registration;
                    }
                }
            }
        }

        /// <summary>
        /// 解析服务 T；未注册时抛出 ComponentNotRegisteredException
        /// </summary>
        public T Resolve<T>()
        {
            return (T)this.Resolve(typeof(T));
        }

        /// <summary>
        /// 按名称解析服务 T；未注册时抛出 ComponentNotRegisteredException
        /// </summary>
        public T Resolve<T>(string name)
        {
            ComponentRegistration registration = this.Find(name, typeof(T));
            if (registration == null)
            {
                throw new ComponentNotRegisteredException(typeof(T), name);
            }
            return (T)this.GetInstance(registration);
        }

        /// <summary>
        /// 解析服务类型；未注册时抛出 ComponentNotRegisteredException
        /// </summary>
        public object Resolve(Type service)
        {
            ComponentRegistration registration = this.Find(service);
            if (registration == null)
            {
                throw new ComponentNotRegisteredException(service, null);
            }
            return this.GetInstance(registration);
        }

        /// <summary>
        /// 服务是否已注册
        /// </summary>
        public bool IsRegistered(Type service)
        {
            return this.Find(service) != null;
        }

        /// <summary>
        /// 名称和服务是否已注册
        /// </summary>
        public bool IsRegistered(string name, Type service)
        {
            return this.Find(name, service) != null;
        }

        private static string NameKey(string name, Type service)
        {
            return name + "|" + service.AssemblyQualifiedName;
        }

        private ComponentRegistration Find(Type service)
        {
            ComponentRegistration registration;
            lock (this._sync)
            {
                this._byService.TryGetValue(service, out registration);
            }
            return registration;
        }

        private ComponentRegistration Find(string name, Type service)
        {
            if (name == null)
            {
                return null;
            }
            ComponentRegistration registration;
            lock (this._sync)
            {
                this._byName.TryGetValue(NameKey(name, service), out registration);
            }
            return registration;
        }

        private object GetInstance(ComponentRegistration registration)
        {
            return registration.GetInstance(this.CreateInstance);
        }

        /// <summary>
        /// 构造注入：取参数全部可解析的构造函数中参数最多的一个
        /// Constructor injection: of the public constructors whose parameters can all be
        /// resolved, the one with the most parameters is used.
        /// </summary>
        private object CreateInstance(ComponentRegistration registration)
        {
            Type type = registration.ImplementationType;
            ConstructorInfo[] constructors = type.GetConstructors(BindingFlags.Instance | BindingFlags.Public)
                .OrderByDescending(c => c.GetParameters().Length).ToArray();
            foreach (ConstructorInfo constructor in constructors)
            {
                ParameterInfo[] parameters = constructor.GetParameters();
                if (!parameters.All(p => this.IsRegistered(p.ParameterType)))
                {
                    continue;
                }
                object[] args = new object[parameters.Length];
                for (int i = 0; i < parameters.Length; i++)
                {
                    args[i] = this.Resolve(parameters[i].ParameterType);
                }
                try
                {
                    return constructor.Invoke(args);
                }
                catch (TargetInvocationException ex)
                {
                    throw new DependencyResolutionException(string.Format("创建 {0} 时出错: {1}", type.FullName, ex.InnerException.Message), ex.InnerException);
                }
            }
            throw new DependencyResolutionException(string.Format("类型 {0} 没有参数都已注册的公共构造函数", type.FullName), null);
        }
    }

    /// <summary>
    /// 服务未注册
    /// </summary>
    public class ComponentNotRegisteredException : Exception
    {
        /// <summary>
        /// 构造
        /// </summary>
        public ComponentNotRegisteredException(Type service, string name)
            : base(name == null
                ? string.Format("服务 {0} 未注册", service.FullName)
                : string.Format("服务 {0} 未以名称 {1} 注册", service.FullName, name))
        {
        }
    }

    /// <summary>
    /// 组件无法创建
    /// </summary>
    public class DependencyResolutionException : Exception
    {
        /// <summary>
        /// 构造
        /// </summary>
        public DependencyResolutionException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
