using System;
using System.Collections.Generic;
using System.Threading;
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
    /// 起始页数据：其他工具、网店及其订购状态、提示、平台列表
    /// Supplies the start page. CheckShopState works out each shop's order state from the stored
    /// deadline on a worker thread and reports it through CheckFinished on the UI thread.
    /// </summary>
    class StartPageService : IStartPageService, IServiceBase
    {
        private IStartPageDao _startPageDao = null;

        public StartPageService(IStartPageDao startPageDao)
        {
            _startPageDao = startPageDao;
        }

        public event CheckFinished CheckFinished;

        public IList<ToolViewEntity> GetOtherTools()
        {
            IList<ToolViewEntity> result = new List<ToolViewEntity>();
            IList<Tool_productsInfo> tools = _startPageDao.GetOtherTools();
            if (tools == null)
            {
                return result;
            }
            for (int i = 0; i < tools.Count; i++)
            {
                ToolViewEntity entity = new ToolViewEntity();
                entity.Code = tools[i].Code;
                entity.Name = tools[i].Name;
                entity.ToolInfo = tools[i];
                entity.IndexNum = i + 1;
                result.Add(entity);
            }
            return result;
        }

        public IList<ShopViewEntity> GetShops()
        {
            return ShopViewEntityGetter.ToViewEntities(_startPageDao.GetShops());
        }

        public IList<ToolTipViewEntity> GetToolTips()
        {
            return _startPageDao.GetToolTips();
        }

        public IList<BeanWithImg> GetSysList()
        {
            return ShopViewEntityGetter.GetSysList(null);
        }

        public IList<BeanWithImg> GetSysListBySys(int[] sysIds)
        {
            return ShopViewEntityGetter.GetSysList(sysIds);
        }

        public void DelShop(int shopId)
        {
            _startPageDao.DeleteShop(shopId);
        }

        public ShopServiceTypeEnum GetShopServiceType(int sysId)
        {
            if (sysId > 0 && Enum.IsDefined(typeof(ShopServiceTypeEnum), sysId))
            {
                return (ShopServiceTypeEnum)sysId;
            }
            return ShopServiceTypeEnum.None;
        }

        public void CheckShopState(IList<ShopViewEntity> shops, int sysId)
        {
            if (shops == null || shops.Count == 0)
            {
                return;
            }
            Thread thread = new Thread(CheckShopStateInThread);
            thread.IsBackground = true;
            thread.Start(new List<ShopViewEntity>(shops));
        }

        public void UpdateDBStructure()
        {
            _startPageDao.UpdateDBStructure();
        }

        private void CheckShopStateInThread(object parm)
        {
            Dictionary<int, string> shopCheckInfo = new Dictionary<int, string>();
            try
            {
                foreach (ShopViewEntity shop in (IList<ShopViewEntity>)parm)
                {
                    shopCheckInfo[shop.ShopId] = GetOrderStateInfo(shop);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("检查网店订购状态失败", ex);
            }
            FireCheckFinished(shopCheckInfo);
        }

        /// <summary>
        /// 订购状态说明：未订购或已到期时须先订购
        /// </summary>
        internal static string GetOrderStateInfo(ShopViewEntity shop)
        {
            if (shop.OrderDeadLine <= DateTime.MinValue || shop.OrderVerNum <= 0)
            {
                return "未订购";
            }
            if (shop.OrderDeadLine < DateTime.Now)
            {
                return "已到期（" + shop.OrderDeadLine.ToString("yyyy-MM-dd") + "），请续费";
            }
            return shop.OrderVer + " 到期时间：" + shop.OrderDeadLine.ToString("yyyy-MM-dd");
        }

        private void FireCheckFinished(Dictionary<int, string> shopCheckInfo)
        {
            CheckFinished handler = this.CheckFinished;
            if (handler == null)
            {
                return;
            }
            if (Renrafen.ToolBox.Tool.ToolServer.InvokeLabel != null && Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.InvokeRequired)
            {
                Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.Invoke(handler, new object[] { shopCheckInfo });
            }
            else
            {
                handler(shopCheckInfo);
            }
        }
    }
}
