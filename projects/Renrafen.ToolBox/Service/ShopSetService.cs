using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.Service
{
    /// <summary>
    /// 网店设置：可配置的平台列表、已配置的网店、删除网店
    /// Lists the platforms a shop can be set up for (Sys_sysInfo rows with a shop presenter) and
    /// the configured shops, and deletes a shop.
    /// </summary>
    class ShopSetService : IShopSetService, IServiceBase
    {
        private IShopSetDao _shopSetDao = null;

        public ShopSetService(IShopSetDao shopSetDao)
        {
            _shopSetDao = shopSetDao;
        }

        public IList<BeanWithImg> GetSysList()
        {
            return ShopViewEntityGetter.GetSysList(null);
        }

        public IList<BeanWithImg> GetSysListBySys(int[] sysIds)
        {
            return ShopViewEntityGetter.GetSysList(sysIds);
        }

        public IList<ShopViewEntity> GetShops()
        {
            return ShopViewEntityGetter.ToViewEntities(_shopSetDao.GetShops());
        }

        public void DelShop(int shopId)
        {
            _shopSetDao.DeleteShop(shopId);
        }
    }

    /// <summary>
    /// 网店实体与视图实体的转换、平台列表（起始页和网店设置共用）
    /// </summary>
    static class ShopViewEntityGetter
    {
        /// <summary>
        /// 可配置网店的平台：基础数据中的平台，且 ShopServiceTypeEnum 中有其服务
        /// </summary>
        internal static IList<BeanWithImg> GetSysList(int[] sysIds)
        {
            IList<BeanWithImg> result = new List<BeanWithImg>();
            IList<Sys_sysInfo> sysInfos = ObjectGetter.GetDao<IFindToolDao>().GetSysList();
            if (sysInfos == null)
            {
                return result;
            }
            foreach (Sys_sysInfo sys in sysInfos)
            {
                if (!Enum.IsDefined(typeof(ShopServiceTypeEnum), sys.Id) || sys.Id == (int)ShopServiceTypeEnum.None)
                {
                    continue;
                }
                if (sysIds != null && sysIds.Length > 0 && Array.IndexOf(sysIds, sys.Id) < 0)
                {
                    continue;
                }
                BeanWithImg bean = new BeanWithImg();
                bean.Value = sys.Id.ToString();
                bean.Name = sys.Name;
                bean.Img = Renrafen.ToolBox.Tool.ToolServer.GetSysImg(sys.Id);
                result.Add(bean);
            }
            return result;
        }

        internal static IList<ShopViewEntity> ToViewEntities(IList<Sys_shop> shops)
        {
            IList<ShopViewEntity> result = new List<ShopViewEntity>();
            if (shops == null)
            {
                return result;
            }
            foreach (Sys_shop shop in shops)
            {
                result.Add(ToViewEntity(shop));
            }
            return result;
        }

        internal static ShopViewEntity ToViewEntity(Sys_shop shop)
        {
            ShopViewEntity viewEntity = new ShopViewEntity();
            viewEntity.ShopId = shop.Id;
            viewEntity.ShopName = shop.Name;
            viewEntity.Acount = shop.Username;
            viewEntity.SysId = shop.Sysid;
            viewEntity.SysImg = Renrafen.ToolBox.Tool.ToolServer.GetSysImg(shop.Sysid);
            viewEntity.SysName = GetSysName(shop.Sysid);
            viewEntity.Remark = shop.Remark;
            viewEntity.IsMall = shop.Istmall == 1;
            viewEntity.SsUserName = shop.Sszgusername;
            viewEntity.OrderVer = shop.OrderVer;
            viewEntity.OrderVerNum = shop.OrderVerNum;
            viewEntity.OrderState = shop.OrderState;
            viewEntity.OrderDeadLine = shop.OrderDeadLine;
            viewEntity.R2_expires_in = shop.R2_expires_in;
            viewEntity.W2_expires_in = shop.W2_expires_in;
            viewEntity.StateInfo = string.Empty;
            return viewEntity;
        }

        private static string GetSysName(int sysId)
        {
            Sys_sysInfo sys = Renrafen.ToolBox.Tool.ToolServer.SysData == null ? null : Renrafen.ToolBox.Tool.ToolServer.SysData.GetSysInfoById(sysId);
            return sys == null ? string.Empty : sys.Name;
        }
    }
}
