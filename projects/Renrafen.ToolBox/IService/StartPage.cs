/*
 * Declares the start-page service and the shop service type enumeration. The service lists tools,
 * shops, tooltips and systems, deletes shops, maps a system id to a ShopServiceTypeEnum, checks
 * shop state with completion signalled through CheckFinished, and updates the shop database
 * structure.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.IService
{
    interface IStartPageService : IServiceBase
    {
        IList<ToolViewEntity> GetOtherTools();
        IList<ShopViewEntity> GetShops();
        IList<ToolTipViewEntity> GetToolTips();
        IList<Renrafen.CommonUtil.BeanWithImg> GetSysList();
        /// <summary>
        /// Same result type as GetSysList, narrowed to the given system ids.
        /// </summary>
        IList<Renrafen.CommonUtil.BeanWithImg> GetSysListBySys(int[] sysIds);

        /// <summary>
        /// 删除店铺
        /// </summary>
        /// <param name="shopId"></param>
        void DelShop(int shopId);

        ShopServiceTypeEnum GetShopServiceType(int sysId);
        void CheckShopState(IList<ShopViewEntity> shop, int sysId);
        /// <summary>
        /// Handlers attached after CheckFinished has fired do not receive that notification.
        /// </summary>
        event CheckFinished CheckFinished;

        /// <summary>
        /// 修改所有店铺的数据库，缩小XiaoShopName字段的长度(修复XiaoShopName变长导致软件变慢bug)
        /// </summary>
        void UpdateDBStructure();
    }

    /// <summary>
    /// Values are explicit and out of numeric order, and several equal the ShopFunToolEnum number
    /// for the same platform, such as ShopService_JD and JDORDER both being 9, so convert between
    /// them by value, never by declaration position.
    /// </summary>
    public enum ShopServiceTypeEnum
    {
        /// <summary>
        /// None = 0 is the value an unset field of this enum holds.
        /// </summary>
        None = 0,
        ShopService_Taobao = 1,
        ShopService_Paipai = 2,
        ShopService_Amazon = 5,
        ShopService_Ixvonex = 7,
        ShopService_QQ = 8,
        ShopService_JD = 9,
        ShopService_Supplier = 11,
        ShopService_Suning = 12,
        ShopService_VDain = 18,
        ShopService_MLS = 15,
        ShopService_YHD = 10,
        ShopService_YouZ = 22,
        ShopService_Zhe800 = 21,
        ShopService_PELBETEC = 20,
        ShopService_DD = 13,
        ShopService_VPH = 19,
        ShopService_PDD = 26,
        ShopService_WM = 28,
        ShopService_FCC = 31,
        /// <summary>
        /// 梦饰上销
        /// </summary>
        ShopService_MD = 32,
        ShopService_PELRENIX = 34,
        ShopService_BELTETRA = 35,
        ShopService_PQD = 36,
        ShopService_CCJ = 37,
        ShopService_BB = 38,
        ShopService_JP = 24,
        ShopService_BRINEREN = 39,
        ShopService_RRD = 42,
        ShopService_ZZPT = 46,
        ShopService_EVVELIN = 47,
        ShopService_MT = 49,
        ShopService_JG = 43,
        ShopService_XP = 45,
        ShopService_MELLEDOR = 50,
        ShopService_C2M = 51,
        ShopService_CJDD = 57,
        ShopService_KS = 59,
        ShopService_GALLATOR = 61,
        ShopService_ELM = 63,
        ShopService_DYXDCJDD = 1066
    }
}
