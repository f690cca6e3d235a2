/*
 * Registers the item-check services with an Autofac ContainerBuilder when AddRegister is called.
 * Each per-system check service is registered twice: once under its own interface, and once as
 * IItemCheckService under a string name ("1", "2", "7", "9" or "10"). ItemCheckMsgService resolves
 * that name from an item's sysId. The other services are registered under their interfaces only.
 */
using Renrafen.ToolBox.Common;
using Autofac.Builder;
using Renrafen.Tool.ComModule.ItemCheck.IService;
using Renrafen.Tool.ComModule.ItemCheck.Service;

namespace Renrafen.Tool.ComModule.ItemCheck.Register
{
    public class ServiceRegister : IRegisterBase
    {
        #region IRegister成员

        /// <summary>
        /// 业务层，注册域使用Autofac.net框架
        /// 请使用类型CheckPaiPaiService 向上转化，
        /// 不允许子类到父类的强制转化
        /// </summary>
        /// <param name="builder">注册</param>
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<CheckPaipaiService>().As<ICheckPaipaiService>();
            // The name is the string form of the number, so a lookup must pass "2" and not the
            // integer 2.
            builder.Register<CheckPaipaiService>().As<IItemCheckService>().Named(2.ToString());


            builder.Register<CheckTaobaoService>().As<ICheckTaobaoService>();
            builder.Register<CheckTaobaoService>().As<IItemCheckService>().Named(1.ToString());

            builder.Register<CheckIxvonexService>().As<ICheckIxvonexService>();
            builder.Register<CheckIxvonexService>().As<IItemCheckService>().Named(7.ToString());

            builder.Register<CheckJingDongService>().As<ICheckJingDongService>();
            builder.Register<CheckJingDongService>().As<IItemCheckService>().Named(9.ToString());


            builder.Register<CheckTmallService>().As<ICheckTmallService>();
            // No sysId equals 10; this service is chosen only for sysId 1 when the shop has
            // Istmall == 1 and ToolCode is not BATCHEDIT.
            builder.Register<CheckTmallService>().As<IItemCheckService>().Named(10.ToString());

            builder.Register<ItemCheckMsgService>().As<IItemCheckMsgService>();
            builder.Register<CheckTmallProductService>().As<ICheckTmallProductService>();


            builder.Register<TmallProductConvertService>().As<ITmallProductConvertService>();

            builder. Register<UploadTmallProductBarService>().As<IUploadTmallProductBarService>();
        }
        #endregion
    }
}
