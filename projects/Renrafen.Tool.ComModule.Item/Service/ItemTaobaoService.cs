/*
 * Reads a goods item from the data access object into a nested view entity, and turns an edited
 * view entity back into table rows for creating a test item or updating an item. GetItemDetail
 * gathers the shop, base info and pictures, content, ordinary and sell properties, sell-property
 * combinations and food-security data, each read separately by item id. GetItemTaobaoTablesInfo
 * does the reverse through the private conversion helpers. On the way back, an online key taken
 * from the picture paths is passed with ToolCode to ImageOperator.TransPicture, which maps local
 * files to stored paths, while web URLs are kept as they are.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Web;
using Renrafen.Tool.ComModule.Item.IDao;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.Item.IService;
using System.Text.RegularExpressions;

namespace Renrafen.Tool.ComModule.Item.Service
{
    /// <summary>
    /// 宝贝商品service
    /// </summary>
    public class ItemTaobaoService : CommonBaseService, IItemTaobaoService
    {
        #region 全局变量
        private IItemTaobaoDao _dao = null;
        /// <summary>
        /// Only GetRealValue uses this instance; GetSpItem and GetSpPicturesList each create their
        /// own ImageOperator.
        /// </summary>
        private ImageOperator _imageOperator = null;
        #endregion

        #region 构造函数
        public ItemTaobaoService(IItemTaobaoDao dao)
        {
            _dao = dao;
            RegisterDao(_dao);
            _imageOperator = new ImageOperator();
        }
        #endregion

        #region IItemTaobaoService成员
        public ItemTaobaoViewEntity GetItemDetail(int itemId)
        {
            ItemTaobaoViewEntity viewEntity = new ItemTaobaoViewEntity();
            viewEntity.SysShop = _dao.GetSysShop(itemId);
            viewEntity.BaseInfoTaobaoViewEntity = GetBaseInfoTaobaoViewEntity(itemId);

            // With no content row, Content and WirelessDesc stay null.
            Sp_itemContent itemContent = _dao.GetContent(itemId);
            if (itemContent != null)
            {
                viewEntity.Content = itemContent.Content;
                viewEntity.WirelessDesc = itemContent.WirelessDesc;
            }
            #region 属性
            PropertyTaobaoViewEntity propertyTaobaoViewEntity = new PropertyTaobaoViewEntity();
            SellPropertyTaobaoViewEntity sellPropertyTaobaoViewEntity = new SellPropertyTaobaoViewEntity();
            // The same sort id is set on both property view entities.
            int sysSortId = _dao.GetSysSortId(itemId);
            List<PropertyItem> propertyList = null;
            List<PropertyItem> sellPropertyList = null;
            // Splits the item's single property table into ordinary and sell properties using the
            // Issellpro flag.
            GetPropertyAndSellPropertyList(itemId, out propertyList, out sellPropertyList);
            propertyTaobaoViewEntity.SysSortId = sysSortId;
            propertyTaobaoViewEntity.PropertyList = propertyList;
            sellPropertyTaobaoViewEntity.SysSortId = sysSortId;
            sellPropertyTaobaoViewEntity.SellPropertyList = sellPropertyList;
            // This is null when the item has no sell-property combination rows.
            sellPropertyTaobaoViewEntity.SellPropertyValueList = GetSellPropertyValueList(itemId);
            viewEntity.PropertyTaobaoViewEntity = propertyTaobaoViewEntity;
            viewEntity.SellPropertyTaobaoViewEntity = sellPropertyTaobaoViewEntity;
            #endregion
            viewEntity.FoodSecurity = _dao.GetFoodSecurity(itemId);
            return viewEntity;
        }
        /// <summary>
        /// 获取基本信息的视图信息
        /// </summary>
        /// <param name="itemId">商品编号</param>
        /// <returns>获取基本信息的视图信息</returns>
        private BaseInfoTaobaoViewEntity GetBaseInfoTaobaoViewEntity(int itemId)
        {
            BaseInfoTaobaoViewEntity baseInfoTaobaoViewEntity = new BaseInfoTaobaoViewEntity();
            baseInfoTaobaoViewEntity.Sp_item = _dao.GetItem(itemId);
            IList<Sp_pictures> sp_pictures = _dao.GetSpPicturesList(itemId);
            // PictureInfoList stays null when the item has no picture rows; GetOnlineKey and
            // GetSpPicturesList both accept that.
            if (sp_pictures != null && sp_pictures.Count > 0)
            {
                List<PictureInfo> pictureInfoList = new List<PictureInfo>();
                PictureInfo pictureInfo = null;
                foreach (Sp_pictures sp in sp_pictures)
                {
                    // A picture is treated as online only when it has no local path and its Url
                    // holds a web scheme. Otherwise FullPath is built under the startup folder:
                    // Localpath "img\a.jpg" gives StartupPath + "\img\a.jpg", and an empty
                    // Localpath with a non-web Url gives just the startup folder plus a backslash.
                    if (string.IsNullOrEmpty(sp.Localpath) && IsWebImage(sp.Url))
                    {
                        pictureInfo = new PictureInfo();
                        pictureInfo.Id = sp.Id;
                        pictureInfo.FullPath = sp.Url;
                        pictureInfo.PicKey = DataConvert.ToLong(sp.Keys);
                        pictureInfo.PicIndex = sp.Picindex;
                        pictureInfoList.Add(pictureInfo);
                    }
                    else
                    {
                        pictureInfo = new PictureInfo();
                        pictureInfo.Id = sp.Id;
                        pictureInfo.FullPath = Application.StartupPath + "\\" + sp.Localpath;
                        pictureInfo.PicKey = DataConvert.ToLong(sp.Keys);
                        pictureInfo.PicIndex = sp.Picindex;
                        pictureInfoList.Add(pictureInfo);
                    }
                }
                baseInfoTaobaoViewEntity.PictureInfoList = pictureInfoList;
            }
            return baseInfoTaobaoViewEntity;
        }
        private void GetPropertyAndSellPropertyList(int itemId, out List<PropertyItem> propertyList, out List<PropertyItem> sellPropertyList)
        {
            // Both lists are created before the query, so callers always receive non-null lists,
            // which are empty when the item has no property rows.
            propertyList = new List<PropertyItem>();
            PropertyItem propertyItem = null;
            sellPropertyList = new List<PropertyItem>();
            PropertyItem sellPropertyItem = null;
            IList<Sp_property> sp_propertyList = _dao.GetSpPropertyList(itemId);
            if (sp_propertyList == null || sp_propertyList.Count <= 0) return;
            foreach (Sp_property sp in sp_propertyList)
            {
                // Any Issellpro other than 1 counts as an ordinary property, and only sell
                // properties carry Aliasname and PicFile.
                if (sp.Issellpro == 1)
                {
                    sellPropertyItem = new PropertyItem();
                    sellPropertyItem.Name = sp.Name;
                    sellPropertyItem.PropertyId = sp.Propertyid;
                    sellPropertyItem.Value = sp.Value;
                    sellPropertyItem.Aliasname = sp.Aliasname;
                    sellPropertyItem.PicFile = sp.PicUrl;
                    sellPropertyList.Add(sellPropertyItem);
                }
                else
                {
                    propertyItem = new PropertyItem();
                    propertyItem.Name = sp.Name;
                    propertyItem.PropertyId = sp.Propertyid;
                    propertyItem.Value = sp.Value;
                    propertyList.Add(propertyItem);
                }
            }
        }
        /// <summary>
        /// 获取销售属性组合的相关信息
        /// </summary>
        /// <param name="itemId">商品编号</param>
        /// <returns>返回销售属性组合的相关信息</returns>
        private List<SellPropertyItem> GetSellPropertyValueList(int itemId)
        {
            IList<Sp_sellProperty> sp_sellPropertyList = _dao.GetSpSellPropertyList(itemId);
            // Returns null rather than an empty list; GetSpSellPropertyList treats null and empty
            // the same way.
            if (sp_sellPropertyList == null || sp_sellPropertyList.Count <= 0)
                return null;
            List<SellPropertyItem> sellPropertyItemList = new List<SellPropertyItem>();
            SellPropertyItem sellPropertyItem = null;
            foreach (Sp_sellProperty sp in sp_sellPropertyList)
            {
                sellPropertyItem = new SellPropertyItem();
                sellPropertyItem.Code = sp.Code;
                sellPropertyItem.Nums = sp.Nums;
                sellPropertyItem.Price = sp.Price;
                sellPropertyItem.SellProInfos = sp.Sellproinfos;
                sellPropertyItem.Remark = sp.Remark;
                sellPropertyItem.BarCode = sp.Barcode;
                sellPropertyItemList.Add(sellPropertyItem);
            }
            return sellPropertyItemList;
        }
        /// <summary>
        /// 新建测试商品
        /// </summary>
        /// <param name="viewEntity">商品信息</param>
        /// <returns>获取测试商品编号</returns>
        public int CreateTestItem(ItemTaobaoViewEntity viewEntity)
        {
            // The conversion runs first, so a null view entity throws in GetItemTaobaoTablesInfo
            // before anything reaches the data access object.
            ItemTaobaoTablesInfo tablesInfo = GetItemTaobaoTablesInfo(viewEntity);
            return _dao.CreateTestItem(tablesInfo);
        }
        public void DeleteTestItem(int testItemId)
        {
            _dao.DeleteTestItem(testItemId);
        }
        private string GetOnlineKey(PictureInfo pictureInfo)
        {
            string onlineKey = string.Empty;
            if (pictureInfo != null && pictureInfo.FullPath != null)
            {
                // Takes the folder path between the first "\ToolCode\" segment (matched ignoring
                // case) and the last backslash. With ToolCode "T", "C:\app\T\k1\a.jpg" gives start
                // 9 and end 11, so the key is "k1", and "C:\app\T\k1\k2\a.jpg" gives "k1\k2". A
                // file directly inside the ToolCode folder gives end = start - 1, so the key is
                // empty.
                string tag = "\\" + ToolCode + "\\";
                int start, end;
                // The tag must appear after the first character, because the test is IndexOf > 0.
                if (pictureInfo.FullPath.IndexOf(tag, StringComparison.OrdinalIgnoreCase) > 0)
                {
                    start = pictureInfo.FullPath.IndexOf(tag, StringComparison.OrdinalIgnoreCase) + tag.Length;
                    end = pictureInfo.FullPath.LastIndexOf("\\");
                    if (end > start)
                    {
                        onlineKey = pictureInfo.FullPath.Substring(start, end - start);
                    }
                }
                else
                {
                    tag = "/" + ToolCode + "/";
                    if (pictureInfo.FullPath.IndexOf(tag, StringComparison.OrdinalIgnoreCase) > 0)
                    {
                        start = pictureInfo.FullPath.IndexOf(tag, StringComparison.OrdinalIgnoreCase) + tag.Length;
                        end = pictureInfo.FullPath.LastIndexOf("/");
                        if (end > start)
                        {
                            onlineKey = pictureInfo.FullPath.Substring(start, end - start);
                        }
                    }
                }
            }
            return onlineKey;
        }
        private string GetOnlineKey(BaseInfoTaobaoViewEntity baseInfoTaobaoViewEntity)
        {
            if (baseInfoTaobaoViewEntity == null)
                return string.Empty;
            string onlineKey = string.Empty;
            // Pictures are scanned in list order and the first non-empty key wins. The result is
            // empty when the entity or list is null or no picture yields a key.
            if (baseInfoTaobaoViewEntity.PictureInfoList != null && baseInfoTaobaoViewEntity.PictureInfoList.Count > 0)
            {
                PictureInfo pictureInfo = null;
                for (int i = 0; i < baseInfoTaobaoViewEntity.PictureInfoList.Count; i++)
                {
                    pictureInfo = baseInfoTaobaoViewEntity.PictureInfoList[i];
                    onlineKey = GetOnlineKey(pictureInfo);
                    if (!string.IsNullOrEmpty(onlineKey)) break;
                }
            }
            return onlineKey;
        }
        private ItemTaobaoTablesInfo GetItemTaobaoTablesInfo(ItemTaobaoViewEntity viewEntity)
        {
            // Both CreateTestItem and UpdateItem depend on this rejection of a null view entity.
            if (viewEntity == null)
                throw new Exception("未获取到商品信息");
            // The shop and system ids default to 0 when SysShop is missing, and they are stamped
            // onto the item, category, shop sort, property and sell-property rows.
            int shopId = 0;
            int sysId = 0;
            if (viewEntity.SysShop != null)
            {
                shopId = viewEntity.SysShop.Id;
                sysId = viewEntity.SysShop.Sysid;
            }
            ItemTaobaoTablesInfo tablesInfo = new ItemTaobaoTablesInfo();
            List<PropertyItem> propertyList = null;
            List<PropertyItem> sellPropertyList = null;
            // The key is computed once and shared by the item photo, the picture rows and
            // file-valued properties, so all transferred files are mapped with the same key.
            string onlineKey = GetOnlineKey(viewEntity.BaseInfoTaobaoViewEntity);
            // A section missing from the view entity leaves its rows null in tablesInfo.
            if (viewEntity.BaseInfoTaobaoViewEntity != null)
            {
                tablesInfo.SpItem = GetSpItem(viewEntity.BaseInfoTaobaoViewEntity, shopId, sysId, onlineKey);
                tablesInfo.SpPicturesList = GetSpPicturesList(viewEntity.BaseInfoTaobaoViewEntity.PictureInfoList, onlineKey);
                tablesInfo.SpShopSortList = GetSpShopSortList(viewEntity.BaseInfoTaobaoViewEntity.NewShopSortList, shopId);
            }
            if (viewEntity.PropertyTaobaoViewEntity != null)
            {
                tablesInfo.SpSysSort = GetSpSysSort(viewEntity.PropertyTaobaoViewEntity.SysSortId, shopId, sysId);
                propertyList = viewEntity.PropertyTaobaoViewEntity.PropertyList;
            }
            if (viewEntity.SellPropertyTaobaoViewEntity != null)
            {
                tablesInfo.SpSellPropertyList = GetSpSellPropertyList(viewEntity.SellPropertyTaobaoViewEntity.SellPropertyValueList, shopId, sysId);
                sellPropertyList = viewEntity.SellPropertyTaobaoViewEntity.SellPropertyList;
            }
            if(viewEntity.FoodSecurity!=null)
            {
                tablesInfo.SpFoodSecurity = GetSpFoodSecurity(viewEntity.FoodSecurity);
            }
            // This call runs even when both property sections are missing, and then produces an
            // empty list rather than null.
            tablesInfo.SpPropertyList = GetSpPropertyList(propertyList, sellPropertyList, shopId, sysId, onlineKey);
            // The content row is built from Content alone.
            tablesInfo.SpItemContent = new Sp_itemContent() { Content = viewEntity.Content };
            return tablesInfo;
        }
        private Sp_foodSecurity GetSpFoodSecurity(Sp_foodSecurity sp_foodSecurity)
        {
            if (sp_foodSecurity == null)
                return null;
            // Builds a new row with the listed fields copied, so the saved row is a separate
            // object from the view entity's FoodSecurity; any field not listed keeps its default.
            return new Sp_foodSecurity() { Contact = sp_foodSecurity.Contact, Designcode = sp_foodSecurity.Designcode, Factory = sp_foodSecurity.Factory, Factorysite = sp_foodSecurity.Factorysite, Foodadditive = sp_foodSecurity.Foodadditive,  Itemid = sp_foodSecurity.Itemid, Mix = sp_foodSecurity.Mix, Period = sp_foodSecurity.Period, Planstorage = sp_foodSecurity.Planstorage, Prdlicenseno = sp_foodSecurity.Prdlicenseno,   Productdateend = sp_foodSecurity.Productdateend, Productdatestart = sp_foodSecurity.Productdatestart, Stockdateend = sp_foodSecurity.Stockdateend, Stockdatestart = sp_foodSecurity.Stockdatestart, Supplier = sp_foodSecurity.Supplier,HealthProductNo=sp_foodSecurity.HealthProductNo };
        }
        private Sp_item GetSpItem(BaseInfoTaobaoViewEntity BaseInfoTaobaoViewEntity, int shopId, int sysId, string onlineKey)
        {
            Sp_item sp_item = null;
            ImageOperator imageOperator = new ImageOperator();
            if (BaseInfoTaobaoViewEntity != null && BaseInfoTaobaoViewEntity.Sp_item != null)
            {
                // Target size in bytes for the main picture by system: sysId 1 gives 500 * 1024 =
                // 512000, sysId 2 gives 1782579, and any other sysId keeps 2 * 1024 * 1024 =
                // 2097152.
                long compressSize = 2 * 1024 * 1024;// 默认长传的图片大小即是宝贝主图大小，taobao指2M
                switch (sysId)
                {
                    case 1:
                        compressSize = 500 * 1024;
                        break;
                    case 2:
                        compressSize = 1782579;
                        break;
                }
                // Sp_item is a reference type, so setting Shopid, Sysid and Sszgusername (the
                // logged-in user's name) also changes the caller's view entity. The method returns
                // null when there is no base info or item.
                sp_item = BaseInfoTaobaoViewEntity.Sp_item;
                sp_item.Shopid = shopId;
                sp_item.Sysid = sysId;
                sp_item.Sszgusername = Renrafen.ToolBox.Common.CurrentLoginUser.UserName;
                if (BaseInfoTaobaoViewEntity.PictureInfoList != null && BaseInfoTaobaoViewEntity.PictureInfoList.Count > 0)
                {
                    // Only the first picture becomes the item photo. A web address is stored as it
                    // is; a local file is transferred and Photo holds the returned path.
                    PictureInfo pictureInfo = BaseInfoTaobaoViewEntity.PictureInfoList[0];
                    if (!string.IsNullOrEmpty(pictureInfo.FullPath) && IsWebImage(pictureInfo.FullPath))
                    {
                        sp_item.Photo = pictureInfo.FullPath;
                    }
                    else
                    {
                        bool IsRemapFilePath = false;
                        if (!string.IsNullOrEmpty(onlineKey))
                        {
                            IsRemapFilePath = true;
                        }
                        sp_item.Photo = imageOperator.TransPicture(pictureInfo.FullPath, ToolCode, onlineKey, TransPictureType.ItemMainPic, IsRemapFilePath);
                        // Photo is resolved against AppConfig.CurrentDomainDirectory. Compression
                        // reads and writes that same file, and any exception is caught and
                        // ignored, so a compression failure does not stop the save.
                        if (System.IO.File.Exists(AppConfig.CurrentDomainDirectory + sp_item.Photo))
                        {
                            try
                            {
                                bool resultCompress = ImageCompress.ChangeImage(AppConfig.CurrentDomainDirectory + sp_item.Photo, compressSize, AppConfig.CurrentDomainDirectory + sp_item.Photo);
                            }
                            catch (System.Exception)
                            {
                            }
                        }
                    }
                }
            }
            return sp_item;
        }
        private IList<Sp_pictures> GetSpPicturesList(List<PictureInfo> pictureInfoList, string onlineKey)
        {
            // Returns null for a null or empty list.
            if (pictureInfoList == null || pictureInfoList.Count <= 0)
                return null;
            bool IsRemapFilePath = false;
            if (!string.IsNullOrEmpty(onlineKey))
            {
                IsRemapFilePath = true;
            }
            IList<Sp_pictures> spPicturesList = new List<Sp_pictures>();
            Sp_pictures sp_pictures = null;
            ImageOperator imageOperator = new ImageOperator();
            foreach (PictureInfo pictureInfo in pictureInfoList)
            {
                // Pictures with an empty FullPath are dropped, so the row count can be smaller
                // than the input and the PicIndex values copied below can have gaps.
                if (string.IsNullOrEmpty(pictureInfo.FullPath))
                    continue;
                sp_pictures = new Sp_pictures();
                // Web pictures keep their URL and get no Localpath, and local ones get the
                // transferred path and no Url. This matches the split GetBaseInfoTaobaoViewEntity
                // makes when loading.
                if (IsWebImage(pictureInfo.FullPath))
                {
                    sp_pictures.Url = pictureInfo.FullPath;
                    sp_pictures.Picindex = pictureInfo.PicIndex;
                    // PicKey is written back as its decimal string.
                    sp_pictures.Keys = pictureInfo.PicKey.ToString();
                    spPicturesList.Add(sp_pictures);
                }
                else
                {
                    sp_pictures.Localpath = imageOperator.TransPicture(pictureInfo.FullPath, ToolCode, onlineKey, TransPictureType.ItemMainPic, IsRemapFilePath);
                    sp_pictures.Picindex = pictureInfo.PicIndex;
                    sp_pictures.Keys = pictureInfo.PicKey.ToString();
                    spPicturesList.Add(sp_pictures);
                }
            }
            return spPicturesList;
        }
        private bool IsWebImage(string url)
        {
            if (!string.IsNullOrEmpty(url) && (url.ToLower().IndexOf("http://") >= 0 || url.ToLower().IndexOf("ftp://") >= 0 || url.ToLower().IndexOf("https://") >= 0))
            {
                return true;
            }
            return false;
        }
        private IList<Sp_shopSort> GetSpShopSortList(IList<Sys_shopSort> newShopSortList, int shopId)
        {
            // Returns null when no shop sorts were chosen; otherwise each chosen sort becomes one
            // row tied to shopId, with its Sortname and Id.
            if (newShopSortList == null || newShopSortList.Count <= 0)
                return null;
            IList<Sp_shopSort> shopSortList = new List<Sp_shopSort>();
            Sp_shopSort sp_shopSort = null;
            foreach (Sys_shopSort shopSort in newShopSortList)
            {
                sp_shopSort = new Sp_shopSort();
                sp_shopSort.Shopid = shopId;
                sp_shopSort.Shopsort = shopSort.Sortname;
                sp_shopSort.Shopsortid = shopSort.Id;
                shopSortList.Add(sp_shopSort);
            }
            return shopSortList;
        }
        private Sp_sysSort GetSpSysSort(int sysSortId, int shopId, int sysId)
        {
            // Ids of zero or less, and ids that ToolServer.ProductData does not resolve, produce
            // no category row; otherwise the row copies the sort's id, name and path.
            if (sysSortId <= 0) return null;
            Sys_sysSort sys_sysSort = ToolServer.ProductData.GetSortById(sysSortId);
            if (sys_sysSort == null) return null;
            return new Sp_sysSort() { Shopid = shopId, Sysid = sysId, Syssortid = sys_sysSort.Id, Syssortname = sys_sysSort.Name, Syssortpath = sys_sysSort.Path };
        }
        private IList<Sp_sellProperty> GetSpSellPropertyList(List<SellPropertyItem> sellPropertyValueList, int shopId, int sysId)
        {
            // Returns null for a null or empty list.
            if (sellPropertyValueList == null || sellPropertyValueList.Count <= 0)
                return null;
            IList<Sp_sellProperty> sp_sellPropertyList = new List<Sp_sellProperty>();
            Sp_sellProperty sp_sellProperty = null;
            foreach (SellPropertyItem sellPropertyItem in sellPropertyValueList)
            {
                sp_sellProperty = new Sp_sellProperty();
                sp_sellProperty.Shopid = shopId;
                sp_sellProperty.Sysid = sysId;
                // The code is URL-decoded before saving.
                sp_sellProperty.Code = HttpUtility.UrlDecode(sellPropertyItem.Code);
                // Nums and Price are read with .Value, so every combination must have both set.
                sp_sellProperty.Nums = sellPropertyItem.Nums.Value;
                sp_sellProperty.Price = sellPropertyItem.Price.Value;
                sp_sellProperty.Sellproinfos = sellPropertyItem.SellProInfos;
                sp_sellProperty.Remark = sellPropertyItem.Remark;
                sp_sellProperty.Barcode = sellPropertyItem.BarCode;
                sp_sellPropertyList.Add(sp_sellProperty);
            }
            return sp_sellPropertyList;
        }
        private IList<Sp_property> GetSpPropertyList(List<PropertyItem> propertyList, List<PropertyItem> sellPropertyList, int shopId, int sysId, string onlineKey)
        {
            IList<Sp_property> spPropertyList = new List<Sp_property>();
            // Ordinary properties are added first with Issellpro 0, then sell properties with 1,
            // which is the flag GetPropertyAndSellPropertyList splits on when loading. Either list
            // may be null and then adds nothing.
            AddToSpPropertyList(propertyList, shopId, sysId, 0, ref spPropertyList, onlineKey);
            AddToSpPropertyList(sellPropertyList, shopId, sysId, 1, ref spPropertyList, onlineKey);
            return spPropertyList;
        }
        private void AddToSpPropertyList(List<PropertyItem> list, int shopId, int sysId, int isSellpro, ref IList<Sp_property> spPropertyList, string onlineKey)
        {
            if (list != null && list.Count > 0)
            {
                Sp_property sp_property = null;
                Sys_sysProperty sys_sysProperty = null;
                string value = string.Empty;
                bool isFile = false;
                string picFile;
                foreach (PropertyItem propertyItem in list)
                {
               
                    #region 过滤知道没有任何主权的属性
                    // Items named "*价格*" or "*目录*" whose PropertyId equals 0 are skipped. A null
                    // PropertyId does not match these checks, and the .Value reads below need a
                    // value for every item that is kept.
                    if (propertyItem.Name == "*价格*" && propertyItem.PropertyId == 0)
                        continue;
                    if (propertyItem.Name == "*目录*" && propertyItem.PropertyId == 0)
                        continue;
                    #endregion

                    // When the value is a local file path, the decoded or transferred path also
                    // becomes the row's Name in place of the decoded property name.
                    value = GetRealValue(propertyItem.Value, onlineKey, out isFile);

                    sp_property = new Sp_property();
                    sp_property.Issellpro = isSellpro;
                    sp_property.Name = isFile ? value : HttpUtility.UrlDecode(propertyItem.Name);
                    sp_property.Propertyid = propertyItem.PropertyId.Value;
                    sp_property.Shopid = shopId;
                    sp_property.Sysid = sysId;
                    sp_property.Value = value;
                    if (!string.IsNullOrEmpty(propertyItem.PicFile))
                    {
                        // PicFile goes through the same decoding and transfer as the value.
                        picFile = GetRealValue(propertyItem.PicFile, onlineKey, out isFile);
                        sp_property.PicUrl = picFile;
                    }
                    sp_property.Aliasname = propertyItem.Aliasname;
                    // Propertykeys is filled from the system property with this id when
                    // ToolServer.ProductData finds one; otherwise it is left unset.
                    sys_sysProperty = ToolServer.ProductData.GetPropertyById(propertyItem.PropertyId.Value);
                    if (sys_sysProperty != null)
                    {
                        sp_property.Propertykeys = sys_sysProperty.Keys;
                    }
                    spPropertyList.Add(sp_property);
                }
            }
        }
        private string GetRealValue(string value, string onlineKey, out bool isFile)
        {
            // The value is decoded first. It counts as a file when it contains a drive letter, a
            // colon and a backslash anywhere, as in "C:\img\a.jpg". Only such paths that
            // FileUtil.IsImage accepts are transferred; any other value, file or not, is returned
            // decoded.
            value = HttpUtility.UrlDecode(value);
            isFile = Regex.IsMatch(value, @"[a-zA-Z]\:\\.*");
            if (isFile)
            {
                if (FileUtil.IsImage(value))
                {
                    return _imageOperator.TransPicture(value, ToolCode, onlineKey, TransPictureType.ItemMainPic);
                }
            }
            return value;
        }
        /// <summary>
        /// 修改测试商品
        /// </summary>
        /// <param name="testItemId">测试商品编号</param>
        public void UpdateTestItem(int testItemId)
        {
            _dao.UpdateTestItem(testItemId);
        }
        /// <summary>
        /// 修改宝贝商品
        /// </summary>
        /// <param name="viewEntity">修改信息</param>
        /// <param name="itemId">商品编号</param>
        public void UpdateItem(ItemTaobaoViewEntity viewEntity, int itemId)
        {
            // Runs the same conversion as CreateTestItem, so a null entity throws before the
            // update reaches the data access object.
            ItemTaobaoTablesInfo tablesInfo = GetItemTaobaoTablesInfo(viewEntity);
            _dao.UpdateItem(tablesInfo, itemId);
        }
        #endregion
    }
}
