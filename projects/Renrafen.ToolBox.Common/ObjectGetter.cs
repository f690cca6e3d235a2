using Autofac;

namespace Renrafen.ToolBox.Common
{
    /// <summary>
    /// 对象获取：从程序唯一的容器中取得各层的组件
    /// Gets the components of every layer from the program's one container, into which the
    /// shell's registers and each loaded tool's registers are built.
    /// </summary>
    public static class ObjectGetter
    {
        private static IContainer _container = new Container();

        /// <summary>
        /// 程序的容器（程序启动时可换成建好的容器）
        /// </summary>
        public static IContainer Container
        {
            get { return _container; }
            set { _container = value; }
        }

        /// <summary>
        /// 获取Presenter；未注册时抛出异常
        /// </summary>
        public static T GetPresenter<T>()
        {
            return _container.Resolve<T>();
        }

        /// <summary>
        /// 获取Service；未注册时抛出异常
        /// </summary>
        public static T GetService<T>()
        {
            return _container.Resolve<T>();
        }

        /// <summary>
        /// 获取Dao；未注册时抛出异常
        /// </summary>
        public static T GetDao<T>()
        {
            return _container.Resolve<T>();
        }

        /// <summary>
        /// 获取View；未注册时抛出异常
        /// </summary>
        public static T GetView<T>()
        {
            return _container.Resolve<T>();
        }

        /// <summary>
        /// 按名称获取Presenter；该名称未注册时返回null
        /// </summary>
        public static T GetPresenterByName<T>(string name)
        {
            return GetByName<T>(name);
        }

        /// <summary>
        /// 按名称获取Service；该名称未注册时返回null
        /// Returns null when nothing is registered under the name, so callers can skip it.
        /// </summary>
        public static T GetServiceByName<T>(string name)
        {
            return GetByName<T>(name);
        }

        /// <summary>
        /// 按名称获取View；该名称未注册时返回null
        /// </summary>
        public static T GetViewByName<T>(string name)
        {
            return GetByName<T>(name);
        }

        private static T GetByName<T>(string name)
        {
            if (!_container.IsRegistered(name, typeof(T)))
            {
                return default(T);
            }
            return _container.Resolve<T>(name);
        }
    }
}
