/*
 * Wraps the shop data service for tool code. Most members forward straight to the service, a few
 * open shop-setup dialogs through presenters fetched from ObjectGetter, and the rest build display
 * lists from the shop list. The category-selection presenter is fetched lazily and cached, while
 * the shop-setup presenter is fetched fresh on each call. Display lists pair each shop's name and
 * Id, as a string, with an icon chosen from its Sysid and Istmall flag, optionally limited to a
 * set of Sysids. Refresh and insert/update calls go straight to the service, so their effects and
 * failures are the service's own.
 */
using System.Collections.Generic;
using System.Drawing;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Service.ToolServer;
using Renrafen.ToolBox.IService.ToolServer;
using Renrafen.ToolBox.Presenter;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using DevExpress.XtraEditors;

namespace Renrafen.ToolBox.Presenter.ToolServer
{
    /// <summary>
    /// 网店数据
    /// </summary>
    class ShopData : IShopData
    {
        #region 变量
        /// <summary>
        /// 网店数据接口
        /// </summary>
        private IShopDataService _shopDataService = null;

        /// <summary>
        /// 选择网店类目接口
        /// </summary>
        private ISelectShopSortsPresenter _selectShopSortsPresenter = null;
        #endregion

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public ShopData(IShopDataService shopDataService)
        {
            // Only the data service is injected. _selectShopSortsPresenter stays null until
            // SelectShopSortsPresenter is first read.
            _shopDataService = shopDataService;
        }
        #endregion

        #region 属性

        /// <summary>
        /// 属性：选择网店类目接口
        /// </summary>
        private ISelectShopSortsPresenter SelectShopSortsPresenter
        {
            get
            {
                // On the first read the presenter is requested from ObjectGetter and cached. If
                // ObjectGetter returns null, the next read asks again.
                if (_selectShopSortsPresenter == null)
                {
                    ////获取选择网店类目对象
                    _selectShopSortsPresenter = ObjectGetter.GetPresenter<ISelectShopSortsPresenter>();
                }

                return _selectShopSortsPresenter;
            }
        }
        #endregion

        #region IShopData 成员
        /// <summary>
        /// 编辑网店
        /// </summary>
        /// <param name="shopId">网店标识</param>
        /// <param name="editReason">编辑原因</param>
        public void EditShop(int shopId, string editReason)
        {
            // The message box is modal, so the shop editor opens only after the user dismisses the
            // reason text.
            XtraMessageBox.Show(editReason, "网店配置错误");
            IShopSetPresenter presenter = ObjectGetter.GetPresenter<IShopSetPresenter>();
            presenter.OnViewShop(shopId);
        }
            
        /// <summary>
        /// 新增网店
        /// </summary>
        /// <returns>回值：true表示成功新增了网店，false表示取消了本操作</returns>
        public bool AddNewShop()
        {
            IShopSetPresenter presenter = ObjectGetter.GetPresenter<IShopSetPresenter>();
            // Returns the presenter's answer unchanged: true when a shop was added, false when the
            // user cancelled.
            return presenter.AddNewShop();
        }

        /// <summary>
        /// 选择网店类目
        /// </summary>
        /// <param name="shopId">网店标识</param>
        /// <param name="defaultShopIds">默认商品类目集合</param>
        /// <returns>类目集合</returns>
        public IList<int> SelectShopSorts(int shopId, IList<int> defaultShopIds)
        {
            // Goes through the lazy property, so the selection presenter is created on the first
            // selection.
            return this.SelectShopSortsPresenter.SelectShopSorts(shopId, defaultShopIds);
        }

        /// <summary>
        /// 获取所有网店集合
        /// </summary>
        /// <returns>网店集合</returns>
        public IList<Sys_shop> GetShops()
        {
            // GetShopsBySys removes entries from the list object the service returns, so any edit
            // made there touches that same list.
            return _shopDataService.GetShops();
        }

        /// <summary>
        /// 根据网店标识获取网店实体
        /// </summary>
        /// <param name="shopId">网店标识</param>
        /// <returns>网店实体</returns>
        public Sys_shop GetShopById(int shopId)
        {
            return _shopDataService.GetShopById(shopId);
        }

        /// <summary>
        /// 根据网店标识获取根下级类目集合
        /// </summary>
        /// <param name="shopId">网店标识</param>
        /// <returns>类目集合</returns>
        public IList<Sys_shopSort> GetShopSortsByShopId(int shopId)
        {
            return _shopDataService.GetShopSortsByShopId(shopId);
        }

        /// <summary>
        /// 根据父类目标识获取下级类目集合
        /// </summary>
        /// <param name="shopId">网店标识</param>
        /// <param name="parentSortId">父类目标识</param>
        /// <returns>类目集合</returns>
        public IList<Sys_shopSort> GetShopSortsByParentId(int shopId, int parentSortId)
        {
            return _shopDataService.GetShopSortsByParentId(shopId, parentSortId);
        }

        /// <summary>
        /// 根据类目标识获取类目实体
        /// </summary>
        /// <param name="shopSortId">类目标识</param>
        /// <returns>类目实体</returns>
        public Sys_shopSort GetShopSortById(int shopSortId)
        {
            return _shopDataService.GetShopSortById(shopSortId);
        }

        /// <summary>
        /// 根据网店标识获取物流公司集合
        /// </summary>
        /// <param name="shopId">网店标识</param>
        /// <returns>物流公司集合</returns>
        public IList<Sys_shopShip> GetShopShipsByShopId(int shopId)
        {
            return _shopDataService.GetShopShipsByShopId(shopId);
        }

        /// <summary>
        /// 根据物流公司标识获取物流公司实体
        /// </summary>
        /// <param name="shopShipId">物流公司标识</param>
        /// <returns>物流公司实体</returns>
        public Sys_shopShip GetShopShipById(int shopShipId)
        {
            return _shopDataService.GetShopShipById(shopShipId);
        }

        /// <summary>
        /// 获取图片类目
        /// </summary>
        /// <param name="pictureCategoryId">图片类目标识</param>
        /// <returns>图片类目</returns>
        public Sys_pictureCategory GetPictureCategory(int pictureCategoryId)
        {
            return _shopDataService.GetPictureCategory(pictureCategoryId);
        }

        /// <summary>
        /// 获取图片类目列表
        /// </summary>
        /// <param name="shopId">网店标识</param>
        /// <returns>图片类目集合</returns>
        public IList<Sys_pictureCategory> GetPictureCategoryList(int shopId)
        {
            return _shopDataService.GetPictureCategoryList(shopId);
        }

        /// <summary>
        /// 获取当前程序数据中的网店集合
        /// </summary>
        /// <returns>网店集合</returns>
        public IList<BeanWithImg> GetShopBeanImgs()
        {
            // Builds one entry per shop with no filtering. Any non-zero Istmall counts as a mall,
            // so a shop with Istmall 2 gets the mall icon.
            IList<BeanWithImg> list = new List<BeanWithImg>();
            IList<Sys_shop> shops = _shopDataService.GetShops();
            BeanWithImg bean = null;
            Image img = null;
            bool isMall = false;
            for (int i = 0; i < shops.Count; i++)
            {
                isMall = shops[i].Istmall == 0 ? false : true;
                img = Renrafen.ToolBox.Tool.ToolServer.GetSysImg(shops[i].Sysid, isMall);
                // The shop Id is stored as a string, so consumers must parse it back to an int.
                bean = new BeanWithImg(shops[i].Name, shops[i].Id.ToString(), img);
                list.Add(bean);
            }

            return list;
        }

        /// <summary>
        /// 根据系统集合创建新的网店
        /// </summary>
        /// <param name="sysIds">系统标识集合</param>
        /// <returns>回值：true表示成功新增了网店，false表示取消了本操作</returns>
        public bool AddNewShopBySys(int[] sysIds)
        {
            // Forwards the system ids unchanged. Any filtering by system is left to the shop-setup
            // presenter.
            IShopSetPresenter presenter = ObjectGetter.GetPresenter<IShopSetPresenter>();
            return presenter.AddNewShopBySys(sysIds);
        }

        /// <summary>
        /// 根据系统集合获取网店主要资料集合
        /// </summary>
        /// <param name="sysIds"></param>
        /// <returns></returns>
        public IList<Sys_shop> GetShopsBySys(int[] sysIds)
        { 
            // Needs a non-null list from the service, because Count is read before any check.
            IList<Sys_shop> list = _shopDataService.GetShops();
            // With null or empty sysIds, or with no shops, the full list is returned untouched.
            if (sysIds != null && sysIds.Length > 0 && list.Count > 0)
            {
                // The dictionary works as a set. A duplicate id just overwrites the same key.
                Dictionary<int, int> dicSysIds = new Dictionary<int, int>();
                for (int i = 0; i < sysIds.Length; i++)
                {
                    dicSysIds[sysIds[i]] = sysIds[i];
                }

                // After a removal, stepping j back keeps the index on the element that slid into
                // that slot. Example: Sysids [1,7,1] filtered by {1}: at j=1 the 7 is removed, j
                // goes to 0 and then 1, and the second 1 is still checked.
                for (int j = 0; j < list.Count; j++)
                {
                    if (!dicSysIds.ContainsKey(list[j].Sysid))
                    {
                        list.Remove(list[j]);
                        j--;
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// 获取当前程序数据中的网店集合
        /// </summary>
        /// <returns>网店集合</returns>
        public IList<BeanWithImg> GetShopBeanImgsBySys(int[] sysIds)
        {
            // A null or empty sysIds means no filter at all. A non-empty set limits the result to
            // shops with those Sysids.
            Dictionary<int, int> dicSysIds = new Dictionary<int, int>();
            if (sysIds != null && sysIds.Length > 0)
            {
                for (int i = 0; i < sysIds.Length; i++)
                {
                    dicSysIds[sysIds[i]] = sysIds[i];
                }
            }

            IList<BeanWithImg> list = new List<BeanWithImg>();
            IList<Sys_shop> shops = _shopDataService.GetShops();
            BeanWithImg bean = null;
            Image img = null;
            bool isMall = false;
            for (int i = 0; i < shops.Count; i++)
            {
                // Shops outside the requested systems are skipped only when a filter was given.
                if (dicSysIds.Count > 0 && !dicSysIds.ContainsKey(shops[i].Sysid))
                {
                    continue;
                }

                // Shops with Sysid 9 and Istmall exactly 1 are always left out, even with no
                // filter. GetShopBeanImgs does not do this.
                if (shops[i].Sysid == 9 && shops[i].Istmall == 1)
                {
                    continue;
                }

                isMall = shops[i].Istmall == 0 ? false : true;
                img = Renrafen.ToolBox.Tool.ToolServer.GetSysImg(shops[i].Sysid, isMall);
                bean = new BeanWithImg(shops[i].Name, shops[i].Id.ToString(), img);
                list.Add(bean);         
            }

            return list;
        }

        /// <summary>
        /// 获取网店品牌列表
        /// </summary>
        /// <param name="shopId">网店标识</param>
        /// <returns>品牌集合</returns>
        public IList<Cp_Brand> GetBrandList(int shopId)
        {
            return _shopDataService.GetBrandList(shopId);
        }

        /// <summary>
        /// 获取网店售后服务物流公司列表
        /// </summary>
        /// <param name="shopId">网店标识</param>
        /// <returns>售后服务物流公司集合</returns>
        public IList<Sys_ShopAfterSaleShip> GetAfterSaleShipList(int shopId)
        {
            return _shopDataService.GetAfterSaleShipList(shopId);
        }

        /// <summary>
        /// 刷新网店基础数据
        /// </summary>
        /// <param name="shopId">网店标识</param>
        public void RefreshShopBaseData(int shopId)
        {
            // The refresh methods return nothing, so success or failure shows only through the
            // service's own side effects or exceptions.
            _shopDataService.RefreshShopBaseData(shopId);
        }

        /// <summary>
        /// 刷新商家分类尺码与系统尺码对照表
        /// </summary>
        /// <param name="shopId">网店标识</param>
        public void RefreshSizeMapping(int shopId)
        {
            _shopDataService.RefreshSizeMapping(shopId);
        }
        
        /// <summary>
        /// 刷新网店物流公司列表
        /// </summary>
        /// <param name="shopId">网店标识</param>
        public void RefreshShopShip(int shopId)
        {
            _shopDataService.RefreshShopShip(shopId);
        }

        /// <summary>
        /// 刷新网店类目列表，也刷新公有类目
        /// </summary>
        /// <param name="shopId">网店标识</param>
        public void RefreshShopSort(int shopId)
        {
            _shopDataService.RefreshShopSort(shopId);
        }

        /// <summary>
        /// 刷新图片类目
        /// </summary>
        /// <param name="shopId">网店标识</param>
        public void RefreshPictureCategory(int shopId)
        {
            _shopDataService.RefreshPictureCategory(shopId);
        }

        /// <summary>
        /// 刷新网络授权码
        /// </summary>
        /// <param name="shopId">网店标识</param>
        /// <returns>true表示刷新授权码成功，false表示刷新授权码失败</returns>
        public bool RefreshTaobaoSession(int shopId)
        {
            // Unlike the other refresh calls, this one reports success as a bool from the service.
            return _shopDataService.RefreshTaobaoSession(shopId);
        }

        /// <summary>
        /// 根据网店标识获取尺码对应表模板集合
        /// </summary>
        /// <param name="shopId">网店标识</param>
        /// <returns>尺码对应表集合</returns>
        public IList<Sys_sizeMappingTemplate> GetSizeMappingTemplateList(int shopId)
        {
            return _shopDataService.GetSizeMappingTemplateList(shopId);
        }

        /// <summary>
        /// 根据尺码对应表模板标识获取尺码对应表模板
        /// </summary>
        /// <param name="id">尺码对应表模板标识</param>
        /// <returns>尺码对应表实体</returns>
        public Sys_sizeMappingTemplate GetSizeMappingTemplateById(int id)
        {
            return _shopDataService.GetSizeMappingTemplateById(id);
        }

        /// <summary>
        /// 根据网店标识和模板标识获取尺码对应表模板
        /// </summary>
        /// <param name="shopId">网店标识</param>
        /// <param name="templateId">尺码对应表模板标识</param>
        /// <returns>尺码对应表实体</returns>
        public Sys_sizeMappingTemplate GetSizeMappingTemplateByShopIdAndTempId(int shopId, int templateId)
        {
            return _shopDataService.GetSizeMappingTemplateByShopIdAndTempId(shopId, templateId);
        }

        /// <summary>
        /// 新增日志
        /// </summary>
        /// <param name="sysSysLog">日志实体</param>
        public void AddNewLog(Sys_sysLog sysSysLog)
        {
            _shopDataService.AddNewLog(sysSysLog);
        }

        /// <summary>
        /// 刷新拼多多shop实体的数据，包括拼多多网店主要资料和物流公司
        /// </summary>
        /// <param name="shop">网店实体</param>
        /// <returns>true表示刷新成功，false表示刷新失败</returns>
        public bool RefreshPDDShop(Sys_shop shop)
        { 
            // The bool result comes straight from the service, which also decides what gets
            // refreshed.
            return _shopDataService.RefreshPDDShop(shop);
        }

        /// <summary>
        /// 插入或修改网店
        /// </summary>
        /// <param name="shop">网店实体</param>
        public void InsertOrUpdateShop(Sys_shop shop)
        { 
            // The service decides whether the shop is inserted or updated.
            _shopDataService.InsertOrUpdateShop(shop);
        }
        #endregion 
    }
}
