/*
 * Maps data-access classes to the interfaces they implement on an Autofac container builder, so
 * that code resolving an interface such as IProductDataDao receives the matching Dao class.
 * DaoRegister implements IRegisterBase, and its one method, AddRegister, makes all the mappings on
 * whatever builder the caller passes in. The mappings fall into two groups: one for the tool
 * database and one for the TrialBalance data access classes. The class keeps no state of its own,
 * so the caller must hand it the builder before that builder is built into a container.
 */
using Renrafen.ToolBox.Common;
using Autofac.Builder;
using Renrafen.ToolBox.Dao.ToolServer;
using Renrafen.ToolBox.IDao.ToolServer;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.Dao;
using Renrafen.ToolBox.Business.Dao;
using Renrafen.ToolBox.Business.IDao;

namespace Renrafen.ToolBox.Register
{
    /// <summary>
    /// Dao层的数据访问
    /// 注册依赖类
    /// </summary>
    public class DaoRegister : IRegisterBase
    {

        /// <summary>
        /// Adds one mapping per statement to the given builder. Each statement passes the concrete
        /// class as a Type and then uses As&lt;T&gt;() so that the class is exposed under its
        /// interface rather than under its own type. Because nothing is stored between calls,
        /// calling this on a second builder repeats the same mappings there. The order of the
        /// statements only groups them for reading, since each maps a different pair.
        /// </summary>
        public void AddRegister(ContainerBuilder builder)
        {


            #region ToolServer

            //工具数据库--商品基础表、商品同步记录
            builder.Register(typeof(ProductDataDao)).As<IProductDataDao>();
            //工具数据库--店铺基础资料。告诉程序，每个店铺对应的上传数量。用于商品自动铺货
            builder.Register(typeof(ShopDataDao)).As<IShopDataDao>();
            //工具数据库--控制写工具server_url SOFTWARE_URL
            builder.Register(typeof(ConfigDataDao)).As<IConfigDataDao>();
            //工具数据库--判断当前机器是否合法授权 单机授权
            builder.Register(typeof(SysDataDao)).As<ISysDataDao>();
            //工具数据库--店铺分组、服务器图片空间、渠道、对标类型
            builder.Register(typeof(BaseDataDao)).As<IBaseDataDao>();
            //存下载和上架的属性修改记录
            builder.Register(typeof(DownloadOrUpdatePropertyDao)).As<IDownloadOrUpdatePropertyDao>();

            #endregion

            #region TrialBalance

            //取不同时间段充值记录
            builder.Register(typeof(ChargeDao)).As<IChargeDao>();//Dao/Charge/
            //客户端登录认证接口
            builder.Register(typeof(LoginDao)).As<ILoginDao>();//SzDaoCenter/Login/
            //修改密码界面数据显示
            builder.Register(typeof(PwdDao)).As<IPwdDao>();//SzDaoCenter/Login/
            //基础数据类
            builder.Register(typeof(SysBaseDataDao)).As<ISysBaseDataDao>();//SzDaoCenter/SysBaseData/
            //客户端后台--获取启动界面
            //系统公告--帮助--提醒模块中的小灯泡显示
            builder.Register(typeof(MainDao)).As<IMainDao>();//Dao/MainDaos/
            //系统公告--帮助--run业务代码
            builder.Register(typeof(AssemblyLoaderDao)).As<IAssemblyLoaderDao>();//Dao/MainDaos/
            //系统公告--帮助--更新提示的业务代码
            builder.Register(typeof(DownOrUpgradeToolDao)).As<IDownOrUpgradeToolDao>();//Dao/MainDaos/
            //记录客户端异常的界面
            builder.Register(typeof(ExceptionDao)).As<IExceptionDao>();//Dao/MainDaos/
            //系统公告--帮助--启动业务代码
            builder.Register(typeof(AssemblyLoaderDao)).As<IAssemblyLoaderDao>();//Dao/MainDaos/
            //获取分类和店铺
            builder.Register(typeof(ToolBaseDataDao)).As<IToolBaseDataDao>();//SzDaoCenter/ToolBaseData/
            //查找工具
            builder.Register(typeof(FindToolDao)).As<IFindToolDao>();//SzDaoCenter/FindTool/                
            //启动页面--启动界面显示的数据集合
            builder.Register(typeof(StartPageDao)).As<IStartPageDao>();//Dao/StartPage/
            //查看商品工具--商品分类的读取
            builder.Register(typeof(SelectPrdSortDao)).As<ISelectPrdSortDao>();//Dao/ViewProduct/
            //查看商品工具--店铺分类的读取
            builder.Register(typeof(SelectShopSortsDao)).As<ISelectShopSortsDao>();//Dao/ViewProduct/
            //商品预览--店铺设定的数据库操作
            builder.Register(typeof(ShopSetDao)).As<IShopSetDao>();//Dao/ViewProduct/
            //查看商品工具--调用售宝通数据库读取代码
            builder.Register(typeof(ViewToolDao)).As<IViewToolDao>();//Dao/ViewProduct/
            //更新数据库
            builder.Register(typeof(UpdateDbDao)).As<IUpdateDbDao>();//Dao/UpdateDbDao/
            //消息--业务代码
            builder.Register(typeof(MsgDao)).As<IMsgDao>();//Dao/MsgDao/

            //系统设置--设置数据在线上的操作
            builder.Register(typeof(SetDao)).As<ISetDao>();//Business/Dao/ISetDao

            #endregion

        }
    }
}
