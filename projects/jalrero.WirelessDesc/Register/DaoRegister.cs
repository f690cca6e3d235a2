/*
 * Binds each of four data-access interfaces to its concrete class on the Autofac builder passed
 * in, so resolving one of these interfaces yields the matching implementation.
 */
using Autofac.Builder;
using Renrafen.ToolBox.Common;
using jalrero.WirelessDesc.Dao;
using jalrero.WirelessDesc.IDao;

namespace jalrero.WirelessDesc.Register {
    /// <summary>
    /// 数据层初始化
    /// </summary>
    public class DaoRegister : IRegisterBase {
        public void AddRegister (ContainerBuilder builder) {
            //注册Dao层类实现
            builder.Register<DownLoadItemDetailDao> ().As<IDownLoadItemDetailDao> ();
            builder.Register<SelectDescItemDao> ().As<ISelectDescItemDao> ();
            builder.Register<SPTaskDao> ().As<ISPTaskDao> ();
            builder.Register<CreateResultDao> ().As<ICreateResultDao> ();
        }
    }
}
