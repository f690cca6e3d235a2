// Renrafen.Tool.ComModule.Item.Service: the services that ServiceRegister names and no part holds (ItemFormService, ItemJingDongService, ItemIxvonexService, ItemTmallService, IxvonexDescService, PropertyIxvonexService, SellPropertyPaipaiService, EditFoodSecurityService, ItemTransPaipaiPropertyService, ProductTmallService), written from their interfaces and callers over the module's daos.
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Item.IDao;
using Renrafen.Tool.ComModule.Item.IService;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.ToolBox.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace Renrafen.Tool.ComModule.Item.IService
{
    /// <summary>
    /// 阿里巴巴商品描述服务
    /// </summary>
    public interface IIxvonexDescService : IDescService
    {
    }
}

namespace Renrafen.Tool.ComModule.Item.Service
{
    /// <summary>
    /// 商品编辑窗体服务
    /// </summary>
    public class ItemFormService : CommonBaseService, IItemFormService
    {
        private readonly IItemFormDao _dao;

        public ItemFormService(IItemFormDao dao)
        {
            _dao = dao;
            RegisterDao(_dao);
        }

        public Sp_item GetSpItem(int itemId)
        {
            return _dao.GetSpItem(itemId);
        }
    }

    /// <summary>
    /// 京东商品服务（商品、京东商品表、SKU图片、类目、描述）
    /// </summary>
    public class ItemJingDongService : CommonBaseService, IItemJingDongService
    {
        private readonly IItemJingDongDao _dao;

        public ItemJingDongService(IItemJingDongDao dao)
        {
            _dao = dao;
            RegisterDao(_dao);
        }

        public ItemJingDongViewEntity GetItemDetail(int itemId)
        {
            Sys_shop shop = _dao.GetSysShop(itemId);
            Sp_sysSort sysSort = _dao.GetSysSortId(itemId) ?? new Sp_sysSort();
            IList<Sp_property> sellProperties = _dao.GetSpropertySellList(itemId);
            Sp_itemContent content = _dao.GetContent(itemId);
            return new ItemJingDongViewEntity
            {
                SysShop = shop,
                BaseInfoJingDongViewEntity = new BaseInfoJingDongViewEntity { Sp_jdItem = _dao.GetSp_jdItem(itemId) },
                PropertyJingDongViewEntity = new PropertyJingDongViewEntity
                {
                    ShopId = shop == null ? 0 : shop.Id,
                    SysSort = sysSort,
                    SpShopSortIdList = _dao.GetSpShopSort(itemId),
                    PropertyList = _dao.GetSpPropertyList(itemId).Where(p => p.Issellpro != 1)
                        .Select(p => new PropertyJingDongItem { PropertyId = p.Propertyid, Name = p.Name, Value = p.Value }).ToList()
                },
                SellPropertyJingDongViewEntity = new SellPropertyJingDongViewEntity
                {
                    SysSortId = sysSort.Syssortid,
                    SellPropertyList = sellProperties,
                    SellPropertyValueList = _dao.GetSpSellPropertyList(itemId)
                },
                MainPicJingDongViewEntity = new MainPicJingDongViewEntity
                {
                    ItemId = itemId,
                    spPropertyList = sellProperties,
                    SpJdSkuPicJingDongViewEntity = _dao.GetSp_jdSkuPicList(itemId).ToDictionary(p => p.Id)
                },
                Content = content == null ? null : content.Content
            };
        }

        public int CreateTestItem(ItemJingDongViewEntity viewEntity)
        {
            return _dao.CreateTestItem(ToTablesInfo(viewEntity, 0));
        }

        public void DeleteTestItem(int testItemId)
        {
            _dao.DeleteTestItem(testItemId);
        }

        public void UpdateTestItem(int testItemId)
        {
            _dao.UpdateTestItem(testItemId);
        }

        public void UpdateItem(ItemJingDongViewEntity viewEntity, int itemId)
        {
            _dao.UpdateItem(ToTablesInfo(viewEntity, itemId), itemId);
        }

        /// <summary>
        /// 测试商品从原商品（itemId，新建时为0）复制其余各表，京东商品信息取自界面
        /// </summary>
        private ItemJingDongTablesInfo ToTablesInfo(ItemJingDongViewEntity viewEntity, int itemId)
        {
            Sp_jdItem jdItem = viewEntity.BaseInfoJingDongViewEntity == null ? null : viewEntity.BaseInfoJingDongViewEntity.Sp_jdItem;
            int sourceId = itemId > 0 ? itemId : (jdItem == null ? 0 : jdItem.Itemid);
            Sp_item item = sourceId > 0 ? _dao.GetItem(sourceId) : null;
            if (item == null)
            {
                item = new Sp_item { Del = 1 };
                if (viewEntity.SysShop != null)
                {
                    item.Shopid = viewEntity.SysShop.Id;
                    item.Sysid = viewEntity.SysShop.Sysid;
                }
            }
            if (jdItem != null)
            {
                item.Name = jdItem.Itemname;
                item.Price = jdItem.Jdprice;
                item.Nums = jdItem.Stocknum;
            }
            ItemJingDongTablesInfo info = new ItemJingDongTablesInfo { SpItem = item, SpJdItem = jdItem };
            if (sourceId > 0)
            {
                info.SpItemContent = _dao.GetContent(sourceId);
                info.SpPicturesList = _dao.GetSpPicturesList(sourceId);
                info.SpSysSort = _dao.GetSysSortId(sourceId);
                info.SpPropertyList = _dao.GetSpPropertyList(sourceId);
                info.SpSellPropertyList = _dao.GetSpSellPropertyList(sourceId);
                info.SpJdSkuPicList = _dao.GetSp_jdSkuPicList(sourceId);
            }
            return info;
        }
    }

    /// <summary>
    /// 阿里巴巴商品服务
    /// </summary>
    public class ItemIxvonexService : CommonBaseService, IItemIxvonexService
    {
        private readonly IItemIxvonexDao _dao;

        public ItemIxvonexService(IItemIxvonexDao dao)
        {
            _dao = dao;
            RegisterDao(_dao);
        }

        public ItemIxvonexViewEntity GetItemDetail(int itemId)
        {
            int sortId = _dao.GetSysSortId(itemId);
            return new ItemIxvonexViewEntity
            {
                SysShop = _dao.GetSysShop(itemId),
                SysSortId = sortId,
                Content = _dao.GetContent(itemId),
                BaseInfoIxvonexViewEntity = new BaseInfoIxvonexViewEntity { SysSortId = sortId, sp_IxvonexItem = _dao.GetIxvonexItem(itemId) },
                SpPropertyList = _dao.GetSpPropertyList(itemId),
                SpSellPropertyList = _dao.GetSpSellPropertyList(itemId)
            };
        }

        public int CreateTestItem(ItemIxvonexViewEntity viewEntity)
        {
            return _dao.CreateTestItem(ToTablesInfo(viewEntity, 0));
        }

        public void DeleteTestItem(int testItemId)
        {
            _dao.DeleteTestItem(testItemId);
        }

        public void UpdateTestItem(int testItemId)
        {
            _dao.UpdateTestItem(testItemId);
        }

        public void UpdateItem(ItemIxvonexViewEntity viewEntity, int itemId)
        {
            _dao.UpdateItem(ToTablesInfo(viewEntity, itemId), itemId);
        }

        private ItemIxvonexTablesInfo ToTablesInfo(ItemIxvonexViewEntity viewEntity, int itemId)
        {
            Sp_ixvonexItem ixvonexItem = viewEntity.BaseInfoIxvonexViewEntity == null ? null : viewEntity.BaseInfoIxvonexViewEntity.sp_IxvonexItem;
            Sp_item item = itemId > 0 ? _dao.GetItem(itemId) : null;
            if (item == null)
            {
                item = new Sp_item { Del = 1 };
                if (viewEntity.SysShop != null)
                {
                    item.Shopid = viewEntity.SysShop.Id;
                    item.Sysid = viewEntity.SysShop.Sysid;
                }
            }
            return new ItemIxvonexTablesInfo
            {
                SpItem = item,
                SpIxvonexItem = ixvonexItem,
                SpItemContent = new Sp_itemContent { Content = viewEntity.Content },
                SpSysSort = new Sp_sysSort { Syssortid = viewEntity.SysSortId },
                SpPropertyList = viewEntity.SpPropertyList,
                SpSellPropertyList = viewEntity.SpSellPropertyList,
                SpPicturesList = itemId > 0 ? _dao.GetSpPicturesList(itemId) : null
            };
        }
    }

    /// <summary>
    /// 天猫商品服务：天猫商品与淘宝商品在同样的表中，另有类目和清除无线描述
    /// </summary>
    class ItemTmallService : ItemTaobaoService, IItemTmallService
    {
        private readonly IItemTmallDao _tmallDao;

        public ItemTmallService(IItemTmallDao tmallDao, IItemTaobaoDao taobaoDao)
            : base(taobaoDao)
        {
            _tmallDao = tmallDao;
            RegisterDao(_tmallDao);
        }

        /// <summary>
        /// 天猫商品的信息：淘宝商品的各页信息，也作天猫各页的实体（基本信息、属性、销售属性）
        /// </summary>
        public new ItemTmallViewEntity GetItemDetail(int itemId)
        {
            ItemTaobaoViewEntity taobao = base.GetItemDetail(itemId);
            BaseInfoTaobaoViewEntity baseInfo = taobao.BaseInfoTaobaoViewEntity;
            return new ItemTmallViewEntity
            {
                SysShop = taobao.SysShop,
                BaseInfoTaobaoViewEntity = baseInfo,
                PropertyTaobaoViewEntity = taobao.PropertyTaobaoViewEntity,
                SellPropertyTaobaoViewEntity = taobao.SellPropertyTaobaoViewEntity,
                BaseInfoTmallViewEntity = new BaseInfoTmallViewEntity { Sp_item = baseInfo.Sp_item, PictureInfoList = baseInfo.PictureInfoList, NewShopSortList = baseInfo.NewShopSortList },
                PropertyTmallViewEntity = new PropertyTmallViewEntity { itemId = itemId, SysSortId = taobao.PropertyTaobaoViewEntity.SysSortId, PropertyList = taobao.PropertyTaobaoViewEntity.PropertyList },
                SellPropertyTmallViewEntity = new SellPropertyTmallViewEntity
                {
                    ItemId = itemId,
                    SysSortId = taobao.SellPropertyTaobaoViewEntity.SysSortId,
                    shopId = taobao.SysShop == null ? 0 : taobao.SysShop.Id,
                    SellPropertyList = taobao.SellPropertyTaobaoViewEntity.SellPropertyList,
                    SellPropertyValueList = taobao.SellPropertyTaobaoViewEntity.SellPropertyValueList
                },
                Content = taobao.Content,
                WirelessDesc = taobao.WirelessDesc,
                FoodSecurity = taobao.FoodSecurity
            };
        }

        public int CreateTestItem(ItemTmallViewEntity viewEntity)
        {
            return base.CreateTestItem(ToTaobao(viewEntity));
        }

        public void UpdateItem(ItemTmallViewEntity viewEntity, int itemId)
        {
            base.UpdateItem(ToTaobao(viewEntity), itemId);
        }

        /// <summary>
        /// 天猫各页的实体存到淘宝商品同样的表：交给淘宝商品的实体
        /// </summary>
        private static ItemTaobaoViewEntity ToTaobao(ItemTmallViewEntity viewEntity)
        {
            if (viewEntity.BaseInfoTmallViewEntity != null)
            {
                BaseInfoTmallViewEntity baseInfo = viewEntity.BaseInfoTmallViewEntity;
                viewEntity.BaseInfoTaobaoViewEntity = new BaseInfoTaobaoViewEntity { Sp_item = baseInfo.Sp_item, PictureInfoList = baseInfo.PictureInfoList, NewShopSortList = baseInfo.NewShopSortList };
            }
            if (viewEntity.PropertyTmallViewEntity != null)
            {
                viewEntity.PropertyTaobaoViewEntity = new PropertyTaobaoViewEntity { SysSortId = viewEntity.PropertyTmallViewEntity.SysSortId, PropertyList = viewEntity.PropertyTmallViewEntity.PropertyList };
            }
            if (viewEntity.SellPropertyTmallViewEntity != null)
            {
                SellPropertyTmallViewEntity sell = viewEntity.SellPropertyTmallViewEntity;
                viewEntity.SellPropertyTaobaoViewEntity = new SellPropertyTaobaoViewEntity { SysSortId = sell.SysSortId, SellPropertyList = sell.SellPropertyList, SellPropertyValueList = sell.SellPropertyValueList };
            }
            return viewEntity;
        }

        public Sp_sysSort GetItemSysSort(int itemId)
        {
            return _tmallDao.GetItemSysSort(itemId);
        }

        public void OnClearWire(int itemId)
        {
            _tmallDao.OnClearWire(itemId);
        }
    }

    /// <summary>
    /// 阿里巴巴商品描述服务（同商品描述服务）
    /// </summary>
    public class IxvonexDescService : DescService, IIxvonexDescService
    {
    }

    /// <summary>
    /// 阿里巴巴子属性（类目属性取自产品数据，同拍拍网）
    /// </summary>
    public class PropertyIxvonexService : PropertyPaipaiService, IPropertyIxvonexService
    {
    }

    /// <summary>
    /// 拍拍网销售属性的子属性（类目属性取自产品数据，同淘宝）
    /// </summary>
    public class SellPropertyPaipaiService : SellPropertyTaobaoService, ISellPropertyPaipaiService
    {
    }

    /// <summary>
    /// 食品安全：类目（路径及名称）含设置 AppConfig/Taobao/FoodSecuritySort 中的一项时需填写
    /// </summary>
    public class EditFoodSecurityService : CommonBaseService, IEditFoodSecurityService
    {
        public bool GetIsSHoeFoodSecurityBySortId(int sortId)
        {
            Sys_sysSort sort = ProductData.GetSortById(sortId);
            if (sort == null)
            {
                return false;
            }
            string fullSort = sort.Path + sort.Name;
            string config = ConfigData.GetSysConfig("AppConfig", "Taobao", "FoodSecuritySort", string.Empty);
            return config.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Any(s => fullSort.Contains(s));
        }
    }

    /// <summary>
    /// 拍拍网商品颜色、尺码（自定义属性）的转换
    /// </summary>
    public class ItemTransPaipaiPropertyService : CommonBaseService, IItemTransPaipaiPropertyService
    {
        private readonly IItemPaipaiDao _dao;

        public ItemTransPaipaiPropertyService(IItemPaipaiDao dao)
        {
            _dao = dao;
            RegisterDao(_dao);
        }

        public Sp_item GetSpItemById(int itemId)
        {
            return _dao.GetItem(itemId);
        }

        public string GetColorValueId(int itemId, string propertyValueName)
        {
            return _dao.GetColorValueId(itemId, propertyValueName);
        }

        public IList<Sp_customPropertyValue> GetOldSizePropList(int spItemId)
        {
            return _dao.GetOldSizePropList(spItemId);
        }

        public IList<Sp_customPropertyValue> GetOldProductColor(int itemId)
        {
            return _dao.GetOldProductColor(itemId);
        }

        public void SaveChangeProductSellProperty(IList<Sp_customPropertyValue> newColorEntityList, IList<Sp_customPropertyValue> newSizeEntityList, int spItemId)
        {
            _dao.SaveChangeProductSellProperty(newColorEntityList, newSizeEntityList, spItemId);
        }
    }

    /// <summary>
    /// 天猫产品对接流程服务（产品、规格、销售属性）
    /// </summary>
    public class ProductTmallService : CommonBaseService, IProductTmallService
    {
        private readonly IProductTmallDao _dao;

        public ProductTmallService(IProductTmallDao dao)
        {
            _dao = dao;
            RegisterDao(_dao);
        }

        public Cp_item GetCpItemById(int id)
        {
            return _dao.GetCpItemById(id);
        }

        public void UpdateCpItem(List<Cp_item> list)
        {
            _dao.UpdateCpItem(list);
        }

        public IList<Cp_Spec> getCpSpecListByCpId(int cpItemId)
        {
            return _dao.getCpSpecListByCpId(cpItemId);
        }

        public IList<Cp_sellpro> getCpSellProListByCpId(int cpItemId)
        {
            return _dao.getCpSellProListByCpId(cpItemId);
        }

        public void saveSpecListAndCpSellPro(IList<Cp_Spec> specList, IList<Cp_sellpro> cpSellProList, int cpItemId)
        {
            _dao.saveSpecListAndCpSellPro(specList, cpSellProList, cpItemId);
        }
    }
}
