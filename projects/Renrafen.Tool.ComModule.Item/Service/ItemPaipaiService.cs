/*
 * Converts item data between stored table rows and an editing view model, and passes the results
 * to an item DAO. GetItemDetail reads rows through the DAO and builds an ItemPaipaiViewEntity.
 * CreateTestItem and UpdateItem go the other way through GetItemPaipaiTablesInfo, which rebuilds
 * table rows and copies local pictures with ImageOperator. One online key, taken from the first
 * picture path that contains a ToolCode folder, is shared by the main photo and the picture rows.
 * Web URLs (http, https, ftp) are kept as they are; local paths are resolved against the
 * application folder on reading and transferred on writing.
 */
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Item.Dao;
using Renrafen.Tool.ComModule.Item.IDao;
using Renrafen.Tool.ComModule.Item.IService;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.Tool.ComModule.Commom;
using System;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Text.RegularExpressions;
using System.Web;
using System.IO;

namespace Renrafen.Tool.ComModule.Item.Service
{
    /// <summary>
    /// ItemPaipaiService实现
    /// </summary>
    public class ItemPaipaiService : CommonBaseService, IItemPaipaiService
    {
        #region 属性

        /// <summary>
        /// Every read and write below goes through this DAO, and nothing here checks it for null.
        /// </summary>
        private IItemPaipaiDao _dao = null;

        /// <summary>
        /// Used only by GetRealValue; GetSpItem and GetSpPicturesList each create their own
        /// ImageOperator instance.
        /// </summary>
        private ImageOperator _imageOperator = null;

        #endregion

        #region 构造函数

        /// <summary>
        /// 构造方法
        /// </summary>
        public ItemPaipaiService(IItemPaipaiDao dao)
        {
            _dao = dao;
            RegisterDao(_dao);
            _imageOperator = new ImageOperator();
        }

        #endregion

        #region GetItemDetail
        /// <summary>
        /// 获取商品信息
        /// </summary>
        /// <param name="itemId">商品id</param>
        /// <returns></returns>
        public ItemPaipaiViewEntity GetItemDetail(int itemId)
        {
            // Each part is a separate DAO call keyed by itemId; apart from the sort id, which is
            // copied into both property entities, no step uses another step's result.
            ItemPaipaiViewEntity itemPaipaiViewEntity = new ItemPaipaiViewEntity();
            //店铺软件信息
            itemPaipaiViewEntity.SysShop = _dao.GetSysShop(itemId);

            //基本信息
            itemPaipaiViewEntity.BaseInfoPaipaiViewEntity = GetBaseInfoPaipaiViewEntity(itemId);

            //商品描述（文本详细信息）
            itemPaipaiViewEntity.Content = _dao.GetContent(itemId);

            //宝贝属性
            PropertyPaipaiViewEntity propertyPaipaiViewEntity = new PropertyPaipaiViewEntity();
            //销售属性
            SellPropertyPaipaiViewEntity sellPropertyPaipaiViewEntity = new SellPropertyPaipaiViewEntity();
            //系统目录
            int syssortId = _dao.GetSysSortId(itemId);
            //宝贝属性、销售属性list
            List<PropertyItem> propertyList;
            List<PropertyItem> sellPropertyList;
            // Splits the item's property rows into ordinary and sale properties in one DAO call;
            // both lists come back non-null even when the item has none.
            GetPropertyAndSellPropertyList(itemId, out propertyList, out sellPropertyList);
            propertyPaipaiViewEntity.SysSortId = syssortId;
            propertyPaipaiViewEntity.PropertyList = propertyList;
            sellPropertyPaipaiViewEntity.SysSortId = syssortId;
            sellPropertyPaipaiViewEntity.SellPropertyList = sellPropertyList;
            // Unlike the two property lists, the custom value list and sale value list are null
            // rather than empty when the DAO returns nothing, and AllowPicProName is an empty
            // string when no custom property allows pictures.
            sellPropertyPaipaiViewEntity.CustomPropertyValueList = GetCustomPropertyValueList(itemId);
            sellPropertyPaipaiViewEntity.AllowPicProName = GetAllowPicProName(itemId);
            sellPropertyPaipaiViewEntity.SellPropertyValueList = GetSellPropertyValueList(itemId);
            itemPaipaiViewEntity.PropertyPaipaiViewEntity = propertyPaipaiViewEntity;
            itemPaipaiViewEntity.SellPropertyPaipaiViewEntity = sellPropertyPaipaiViewEntity;
            return itemPaipaiViewEntity;
        }

        private BaseInfoPaipaiViewEntity GetBaseInfoPaipaiViewEntity(int itemId)
        {
            BaseInfoPaipaiViewEntity viewEntity = new BaseInfoPaipaiViewEntity();
            viewEntity.Sp_item = _dao.GetItem(itemId);
            IList<Sp_pictures> pictureList = _dao.GetSpPicturesList(itemId);
            // With no picture rows, PictureInfoList is left unassigned rather than set to an empty
            // list.
            if (pictureList != null && pictureList.Count > 0)
            {
                List<PictureInfo> list = new List<PictureInfo>();
                PictureInfo pictureInfo = null;
                foreach (Sp_pictures item in pictureList)
                {
                    // A row counts as a web picture only if it has no local path and its Url holds
                    // a web scheme; every other row, including one with neither, is treated as
                    // local.
                    if (String.IsNullOrEmpty(item.Localpath) && IsWebImage(item.Url))
                    {
                        //如果是网站图片
                        pictureInfo = new PictureInfo();
                        pictureInfo.Id = item.Id;
                        pictureInfo.FullPath = item.Url;
                        pictureInfo.PicKey = DataConvert.ToLong(item.Keys);
                        pictureInfo.PicIndex = item.Picindex;
                        list.Add(pictureInfo);
                        continue;
                    }
                    //如果是本地图片
                    pictureInfo = new PictureInfo();
                    pictureInfo.Id = item.Id;
                    // Stored local paths are relative to the application folder, e.g. Localpath
                    // img\a.jpg with startup folder C:\Tool becomes C:\Tool\img\a.jpg; an empty
                    // Localpath gives the startup folder plus a backslash.
                    pictureInfo.FullPath = Application.StartupPath + "\\" + item.Localpath;
                    pictureInfo.PicKey = DataConvert.ToLong(item.Keys);
                    pictureInfo.PicIndex = item.Picindex;
                    list.Add(pictureInfo);
                }
                viewEntity.PictureInfoList = list;
            }

            return viewEntity;
        }

        private void GetPropertyAndSellPropertyList(int itemId, out List<PropertyItem> propertyList, out List<PropertyItem> sellPropertyList)
        {
            propertyList = new List<PropertyItem>();
            PropertyItem propertyItem = null;
            sellPropertyList = new List<PropertyItem>();
            PropertyItem sellPropertyItem = null;
            IList<Sp_property> list = _dao.GetSpPropertyList(itemId);
            // An item without property rows keeps the two empty lists created above.
            if (list == null || list.Count <= 0)
                return;
            foreach (var item in list)
            {
                // Only Issellpro equal to 1 marks a sale property; 0 or any other value goes to
                // the ordinary list.
                if (item.Issellpro == 1)
                {
                    sellPropertyItem = new PropertyItem();
                    sellPropertyItem.Name = item.Name;
                    sellPropertyItem.NewName = item.Aliasname;
                    sellPropertyItem.PropertyId = item.Propertyid;
                    sellPropertyItem.Value = item.Value;
                    sellPropertyList.Add(sellPropertyItem);
                }
                else
                {
                    propertyItem = new PropertyItem();
                    propertyItem.Name = item.Name;
                    propertyItem.NewName = item.Aliasname;
                    propertyItem.PropertyId = item.Propertyid;
                    propertyItem.Value = item.Value;
                    propertyList.Add(propertyItem);
                }
            }
        }

        private List<PropertyItem> GetCustomPropertyValueList(int itemId)
        {
            IList<Sp_customPropertyValue> list = _dao.GetSpCustomPropertyValueList(itemId);
            if (list == null || list.Count <= 0)
                return null;

            List<PropertyItem> resultList = new List<PropertyItem>();
            PropertyItem propertyItem = null;
            foreach (var item in list)
            {
                propertyItem = new PropertyItem();
                propertyItem.Name = item.Custompropertyname;
                propertyItem.Value = item.Custompropertyvalue;
                propertyItem.PicFile = item.PicFile;
                resultList.Add(propertyItem);
            }
            return resultList;
        }

        private string GetAllowPicProName(int itemId)
        {
            Sp_customProperty customProperty = _dao.GetCustomPropertyForAllowPic(itemId);
            if (customProperty == null)
                return "";
            else
                return customProperty.Custompropertyname;
        }

        private List<SellPropertyItem> GetSellPropertyValueList(int itemId)
        {
            IList<Sp_sellProperty> list = _dao.GetSpSellPropertyList(itemId);
            if (list == null || list.Count <= 0)
            {
                return null;
            }
            List<SellPropertyItem> resultList = new List<SellPropertyItem>();
            SellPropertyItem sellPropertyItem = null;
            foreach (var item in list)
            {
                sellPropertyItem = new SellPropertyItem();
                sellPropertyItem.Code = item.Code;
                sellPropertyItem.Nums = item.Nums;
                sellPropertyItem.Price = item.Price;
                sellPropertyItem.SellProInfos = item.Sellproinfos;
                sellPropertyItem.Remark = item.Remark;
                sellPropertyItem.SaleAttr = item.Saleattr;
                resultList.Add(sellPropertyItem);
            }
            return resultList;
        }

        #endregion

        #region 测试拍单
        /// <summary>
        /// 创建测拍单
        /// </summary>
        /// <param name="viewEntity"></param>
        /// <returns></returns>
        public int CreateTestItem(ItemPaipaiViewEntity viewEntity)
        {
            // Conversion runs first and throws when viewEntity is null; it also transfers and
            // compresses local pictures before the DAO writes anything, so those files exist even
            // if the DAO call then fails.
            ItemPaipaiTablesInfo info = GetItemPaipaiTablesInfo(viewEntity);
            int itemId = _dao.CreateTestItem(info);
            return itemId;
        }

        /// <summary>
        /// 删除测拍单
        /// </summary>
        /// <param name="testItemId">测拍单id</param>
        public void DeleteTestItem(int testItemId)
        {
            _dao.DeleteTestItem(testItemId);
        }
        #endregion

        #region 创建商品（包括测拍单）

        /// <summary>
        /// 从图片路径获取在线key
        /// </summary>
        /// <param name="pictureInfo"></param>
        /// <returns></returns>
        private string GetOnlineKey(PictureInfo pictureInfo)
        {
            string onlineKey = string.Empty;
            if (pictureInfo != null && pictureInfo.FullPath != null)
            {
                // Extracts the folder name just below the ToolCode folder. Example with ToolCode
                // "tc": in D:\app\tc\k1\a.jpg, \tc\ is found at index 6, so startIndex is 6+4=10;
                // the last backslash is at 12, giving the key "k1".
                string paipaiDir = @"\" + this.ToolCode + @"\";
                // The match must start after index 0, so a path that begins with the ToolCode
                // folder gives no key; the forward-slash form is tried only when the backslash
                // form is not found.
                if (pictureInfo.FullPath.IndexOf(paipaiDir, StringComparison.OrdinalIgnoreCase) > 0)
                {
                    int startIndex = pictureInfo.FullPath.IndexOf(paipaiDir, StringComparison.OrdinalIgnoreCase) + paipaiDir.Length;
                    int endIndex = pictureInfo.FullPath.LastIndexOf(@"\");
                    // A picture sitting directly in the ToolCode folder, e.g. D:\app\tc\a.jpg
                    // (start 10, last backslash at 9), fails this check and leaves the key empty.
                    if (endIndex > startIndex)
                    {
                        onlineKey = pictureInfo.FullPath.Substring(startIndex, endIndex - startIndex);
                    }
                }
                else
                {
                    paipaiDir = @"/" + this.ToolCode + @"/";
                    if (pictureInfo.FullPath.IndexOf(paipaiDir, StringComparison.OrdinalIgnoreCase) > 0)
                    {
                        int startIndex = pictureInfo.FullPath.IndexOf(paipaiDir, StringComparison.OrdinalIgnoreCase) + paipaiDir.Length;
                        int endIndex = pictureInfo.FullPath.LastIndexOf(@"/");
                        if (endIndex > startIndex)
                        {
                            onlineKey = pictureInfo.FullPath.Substring(startIndex, endIndex - startIndex);
                        }
                    }
                }
            }
            return onlineKey;
        }

        /// <summary>
        /// 获取第一个在线key
        /// </summary>
        /// <param name="baseInfoPaipaiViewEntity"></param>
        /// <returns></returns>
        private string GetOnlineKey(BaseInfoPaipaiViewEntity baseInfoPaipaiViewEntity)
        {
            if (baseInfoPaipaiViewEntity == null)
                return string.Empty;

            string onlineUrl = string.Empty;
            if (baseInfoPaipaiViewEntity.PictureInfoList != null && baseInfoPaipaiViewEntity.PictureInfoList.Count > 0)
            {
                PictureInfo pictureInfo = null;
                // Scans pictures in list order and stops at the first non-empty key, so later
                // pictures never replace it; the result is empty when no picture yields a key.
                for (int i = 0; i < baseInfoPaipaiViewEntity.PictureInfoList.Count; i++)
                {
                    pictureInfo = baseInfoPaipaiViewEntity.PictureInfoList[i];
                    onlineUrl = GetOnlineKey(pictureInfo);
                    if (!String.IsNullOrEmpty(onlineUrl))
                        break;
                }
            }
            return onlineUrl;
        }

        private ItemPaipaiTablesInfo GetItemPaipaiTablesInfo(ItemPaipaiViewEntity viewEntity)
        {
            // A null view entity is rejected with a plain Exception; any other missing part is
            // tolerated and leaves its table fields unset.
            if (viewEntity == null)
                throw new Exception("未获取到商品信息");
            // Without SysShop both ids stay 0 and are written as 0 into the item, sort and
            // property rows.
            int shopId = 0, sysId = 0;
            if (viewEntity.SysShop != null)
            {
                shopId = viewEntity.SysShop.Id;
                sysId = viewEntity.SysShop.Sysid;
            }
            ItemPaipaiTablesInfo tablesInfo = new ItemPaipaiTablesInfo();
            List<PropertyItem> propertyList = null;
            List<PropertyItem> sellPropertyList = null;
            // The key is computed once, before any picture is transferred, and the same value goes
            // to both the item photo and the picture rows.
            string onlineKey = GetOnlineKey(viewEntity.BaseInfoPaipaiViewEntity);
            if (viewEntity.BaseInfoPaipaiViewEntity != null)
            {
                tablesInfo.SpItem = GetSpItem(viewEntity.BaseInfoPaipaiViewEntity, shopId, sysId, onlineKey);
                tablesInfo.SpPicturesList = GetSpPicturesList(viewEntity.BaseInfoPaipaiViewEntity.PictureInfoList, onlineKey);
                tablesInfo.SpShopSortList = GetSpShopSortList(viewEntity.BaseInfoPaipaiViewEntity.NewShopSortList, shopId);
            }
            if (viewEntity.PropertyPaipaiViewEntity != null)
            {
                tablesInfo.SpSysSort = GetSpSysSort(viewEntity.PropertyPaipaiViewEntity.SysSortId, shopId, sysId);
                // propertyList stays null when PropertyPaipaiViewEntity is missing, which
                // GetSpPropertyList treats as nothing to add.
                propertyList = viewEntity.PropertyPaipaiViewEntity.PropertyList;
            }
            if (viewEntity.SellPropertyPaipaiViewEntity != null)
            {
                // Sale-side lists are passed through unchanged; only ordinary and sale property
                // items are rebuilt into Sp_property rows below.
                tablesInfo.CustomPropertyArray = viewEntity.SellPropertyPaipaiViewEntity.CustomPropertyArray;
                tablesInfo.CustomPropertyValueList = viewEntity.SellPropertyPaipaiViewEntity.CustomPropertyValueList;
                tablesInfo.SellPropertyValueList = viewEntity.SellPropertyPaipaiViewEntity.SellPropertyValueList;
                tablesInfo.AllowPicProName = viewEntity.SellPropertyPaipaiViewEntity.AllowPicProName;
                sellPropertyList = viewEntity.SellPropertyPaipaiViewEntity.SellPropertyList;
            }
            // A view entity without PropertyPaipaiViewEntity uses sort id 0 here.
            tablesInfo.SpPropertyList = GetSpPropertyList(propertyList, sellPropertyList, shopId, sysId, onlineKey, viewEntity.PropertyPaipaiViewEntity != null ? viewEntity.PropertyPaipaiViewEntity.SysSortId : 0);
            // Content and SysShop are always set, even when Content is null.
            tablesInfo.SpItemContent = new Sp_itemContent() { Content = viewEntity.Content };
            tablesInfo.SysShop = viewEntity.SysShop;
            return tablesInfo;
        }

        private Sp_item GetSpItem(BaseInfoPaipaiViewEntity BaseInfoPaipaiViewEntity, int shopId, int sysId, string onlineKey)
        {
            // picSize is the limit passed to ImageCompress.ChangeImage; sysId 1 and 2 lower it,
            // and any other sysId keeps this default.
            long picSize = 2097152L;
            Sp_item spItem = null;
            ImageOperator imageOperator = new ImageOperator();
            if (BaseInfoPaipaiViewEntity != null && BaseInfoPaipaiViewEntity.Sp_item != null)
            {
                switch (sysId)
                {
                    case 1:
                        picSize = 524288L; break;
                    case 2:
                        picSize = 1782579L; break;
                }
                // spItem is the view entity's own Sp_item object, so shop, system, user and photo
                // values are written onto it directly.
                spItem = BaseInfoPaipaiViewEntity.Sp_item;
                spItem.Shopid = shopId;
                spItem.Sysid = sysId;
                spItem.Sszgusername = CurrentLoginUser.UserName;

                if (BaseInfoPaipaiViewEntity.PictureInfoList != null && BaseInfoPaipaiViewEntity.PictureInfoList.Count > 0)
                {
                    // Only the first picture in list order supplies the photo; with no pictures,
                    // Photo keeps its existing value.
                    PictureInfo pictureInfo = BaseInfoPaipaiViewEntity.PictureInfoList[0];
                    if (!String.IsNullOrEmpty(pictureInfo.FullPath) && IsWebImage(pictureInfo.FullPath))
                    {//如果是网站的图片
                        spItem.Photo = pictureInfo.FullPath;
                    }
                    else
                    {
                        bool isOnline = false;
                        // isOnline is true exactly when an online key was found.
                        if (!String.IsNullOrEmpty(onlineKey))
                        {
                            isOnline = true;
                        }
                        spItem.Photo = imageOperator.TransPicture(pictureInfo.FullPath, this.ToolCode, onlineKey, TransPictureType.Item, isOnline);
                        // Compression works in place on the transferred file, so TransPicture's
                        // result is treated as relative to AppConfig.CurrentDomainDirectory; a
                        // missing file skips compression, and any exception from it is caught so
                        // the item is still returned.
                        if (File.Exists(AppConfig.CurrentDomainDirectory + spItem.Photo))
                        {
                            try
                            {
                                bool picResult = ImageCompress.ChangeImage(AppConfig.CurrentDomainDirectory + spItem.Photo, picSize, AppConfig.CurrentDomainDirectory + spItem.Photo);
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }
            }
            return spItem;
        }

        private IList<Sp_pictures> GetSpPicturesList(List<PictureInfo> pictureInfoList, string onlineKey)
        {
            // Returns null for no input, but an empty list when every entry has an empty FullPath.
            if (pictureInfoList == null || pictureInfoList.Count <= 0)
            {
                return null;
            }
            bool isOnline = false;
            if (!String.IsNullOrEmpty(onlineKey))
            {
                isOnline = true;
            }
            IList<Sp_pictures> newPictureList = new List<Sp_pictures>();
            Sp_pictures sp_pictures = null;
            ImageOperator imageOperator = new ImageOperator();
            foreach (PictureInfo item in pictureInfoList)
            {
                if (String.IsNullOrEmpty(item.FullPath))
                    continue;
                sp_pictures = new Sp_pictures();
                // Web pictures keep their address in Url and get no Localpath; local ones get the
                // transferred path in Localpath and no Url, matching how
                // GetBaseInfoPaipaiViewEntity tells them apart on reading. PictureInfo.Id is not
                // copied.
                if (IsWebImage(item.FullPath))
                {//如果是网站的图片
                    sp_pictures.Url = item.FullPath;
                    sp_pictures.Picindex = item.PicIndex;
                    sp_pictures.Keys = item.PicKey.ToString();
                    newPictureList.Add(sp_pictures);
                    continue;
                }
                sp_pictures.Localpath = imageOperator.TransPicture(item.FullPath, this.ToolCode, onlineKey, TransPictureType.Item, isOnline);
                sp_pictures.Picindex = item.PicIndex;
                sp_pictures.Keys = item.PicKey.ToString();
                newPictureList.Add(sp_pictures);
            }
            return newPictureList;
        }
        
        private bool IsWebImage(String url)
        {
            if (!String.IsNullOrEmpty(url) && (url.ToLower().IndexOf("http://") >= 0 || url.ToLower().IndexOf("ftp://") >= 0 || url.ToLower().IndexOf("https://") >= 0))
            {
                return true;
            }
            return false;
        }

        private IList<Sp_shopSort> GetSpShopSortList(IList<Renrafen.ToolBox.DbEntity.Sys_shopSort> newShopSortList, int shopId)
        {
            // Each shop category becomes a row tied to shopId; null is returned when there are
            // none.
            if (newShopSortList == null || newShopSortList.Count <= 0)
                return null;

            IList<Sp_shopSort> list = new List<Sp_shopSort>();
            Sp_shopSort spShopSort = null;
            foreach (var item in newShopSortList)
            {
                spShopSort = new Sp_shopSort();
                spShopSort.Shopid = shopId;
                spShopSort.Shopsort = item.Sortname;
                spShopSort.Shopsortid = item.Id;
                list.Add(spShopSort);
            }
            return list;
        }

        private Sp_sysSort GetSpSysSort(int sysSortId, int shopId, int sysId)
        {
            // Non-positive ids and ids unknown to ToolServer.ProductData both give null, so no
            // sort row is written.
            if (sysSortId <= 0)
                return null;
            Renrafen.ToolBox.DbEntity.Sys_sysSort toolSysSort = ToolServer.ProductData.GetSortById(sysSortId);
            if (toolSysSort == null)
                return null;
            return new Sp_sysSort()
            {
                Shopid = shopId,
                Sysid = sysId,
                Syssortid = toolSysSort.Id,
                Syssortname = toolSysSort.Name,
                Syssortpath = toolSysSort.Path
            };
        }

        private IList<Sp_property> GetSpPropertyList(List<PropertyItem> propertyList, List<PropertyItem> sellPropertyList, int shopId, int sysId, string onlineKey, int sortId)
        {
            Sp_property spProperty = null;
            Renrafen.ToolBox.DbEntity.Sys_sysProperty sysProperty = null;
            // The result is never null; it is empty when both inputs are null or every entry is
            // skipped.
            IList<Sp_property> spPropertyList = new List<Sp_property>();
            if (propertyList != null)
            {
                foreach (var item in propertyList)
                {
                    // Placeholder entries named *价格* or *目录* with PropertyId 0 are skipped; every
                    // other entry needs a PropertyId value, because reading .Value on a null
                    // PropertyId throws InvalidOperationException.
                    if (item.Name == "*价格*" && item.PropertyId == 0) continue;
                    if (item.Name == "*目录*" && item.PropertyId == 0) continue;
                    spProperty = new Sp_property();
                    spProperty.Issellpro = 0;
                    // Names and values arrive URL-encoded and are decoded before storage;
                    // Propertykeys is filled only when the system property exists.
                    spProperty.Name = HttpUtility.UrlDecode(item.Name);
                    spProperty.Propertyid = item.PropertyId.Value;
                    spProperty.Shopid = shopId;
                    spProperty.Sysid = sysId;
                    spProperty.Value = HttpUtility.UrlDecode(item.Value);
                    spProperty.Modifytime = DateTime.Now;
                    sysProperty = ToolServer.ProductData.GetPropertyById(item.PropertyId.Value);
                    if (sysProperty != null)
                    {
                        spProperty.Propertykeys = sysProperty.Keys;
                    }
                    spPropertyList.Add(spProperty);
                }
            }
            if (sellPropertyList != null)
            {
                foreach (var item in sellPropertyList)
                {
                    if (item.Name == "*价格*" && item.PropertyId == 0) continue;
                    if (item.Name == "*目录*" && item.PropertyId == 0) continue;
                    // Sale rows also decode Aliasname, but they get no Propertykeys lookup.
                    spProperty = new Sp_property();
                    spProperty.Sysid = sysId;
                    spProperty.Issellpro = 1;
                    spProperty.Propertyid = item.PropertyId.Value;
                    spProperty.Name = HttpUtility.UrlDecode(item.Name);
                    spProperty.Aliasname = HttpUtility.UrlDecode(item.NewName);
                    spProperty.Shopid = shopId;
                    spProperty.Modifytime = DateTime.Now;
                    // A decoded value starting with "c" is looked up as a custom colour named
                    // "自定义颜色" plus the rest of the text; if no match is found, Name keeps the
                    // decoded name and Value keeps the decoded text.
                    if (HttpUtility.UrlDecode(item.Value).StartsWith("c"))
                    {//可能是自定义类型
                        // Example: value "c12" gives spc "12" and lookup name 自定义颜色12, searched
                        // with sysId and the passed sortId.
                        string spc=HttpUtility.UrlDecode(item.Value).Substring(HttpUtility.UrlDecode(item.Value).IndexOf('c')+1);
                        string spcName = "自定义颜色" + spc;
                        var spvalue = _dao.GetPropertyValueEntity(sysId, sortId, spcName);
                        if (spvalue != null)
                        {
                            spProperty.Name = spvalue.Name;
                            spProperty.Value = spvalue.Value;
                        }
                        else
                        {
                            spProperty.Value = HttpUtility.UrlDecode(item.Value);
                        }
                    }
                    else
                    {
                        spProperty.Value = HttpUtility.UrlDecode(item.Value);
                    }
                    
                    spPropertyList.Add(spProperty);
                }
            }
            return spPropertyList;
        }

        private void AddToSpPropertyList(List<PropertyItem> list, int shopId, int sysId, int isSellpro,
                ref IList<Sp_property> spPropertyList, string onlineKey)
        {
            // Appends to the caller's list rather than returning a new one. The same skip and
            // PropertyId rules as GetSpPropertyList apply, but values go through GetRealValue, so
            // local image paths become transferred paths.
            if (list == null || list.Count <= 0)
                return;
            Sp_property spProperty = null;
            Renrafen.ToolBox.DbEntity.Sys_sysProperty sysProperty = null;
            string value = string.Empty;
            //值是否为本地文件路径
            bool isFile = false;
            foreach (var item in list)
            {
                if (item.Name == "*价格*" && item.PropertyId == 0) continue;
                if (item.Name == "*目录*" && item.PropertyId == 0) continue;
                value = GetRealValue(item.Value, onlineKey, out isFile);
                spProperty = new Sp_property();
                spProperty.Issellpro = isSellpro;
                spProperty.Name = HttpUtility.UrlDecode(item.Name);
                spProperty.Propertyid = item.PropertyId.Value;
                spProperty.Shopid = shopId;
                spProperty.Sysid = sysId;
                spProperty.Value = value;
                sysProperty = ToolServer.ProductData.GetPropertyById(item.PropertyId.Value);
                if (sysProperty != null)
                {
                    spProperty.Propertykeys = sysProperty.Keys;
                }
                spPropertyList.Add(spProperty);
            }
        }

        private String GetRealValue(String value, String onlineKey, out bool isFile)
        {
            //如果是路径就转化成ToolCode中那种key路径
            value = HttpUtility.UrlDecode(value);
            // The pattern is not anchored, so any drive-letter path inside the text counts, e.g.
            // "C:\pics\a.jpg"; isFile then reports the match even when the file is not an image.
            isFile = Regex.IsMatch(value, @"[a-zA-Z]\:\\.*");
            if (isFile)
            {
                if (FileUtil.IsImage(value))
                {
                    // Only image paths are transferred, through the overload without an isOnline
                    // flag; non-image paths and other text come back URL-decoded but otherwise
                    // unchanged.
                    return _imageOperator.TransPicture(value, this.ToolCode, onlineKey, TransPictureType.Item);
                }
            }
            return value;
        }

        #endregion

        #region 更新商品
        /// <summary>
        /// 更新测拍单
        /// </summary>
        /// <param name="testItemId"></param>
        public void UpdateTestItem(int testItemId)
        {
            // Passes the id straight to the DAO; no view data is converted.
            _dao.UpdateTestItem(testItemId);
        }

        /// <summary>
        /// 更新拍单
        /// </summary>
        /// <param name="viewEntity"></param>
        public void UpdateItem(ItemPaipaiViewEntity viewEntity, int itemId)
        {
            // Runs the same conversion as CreateTestItem, so on every update local pictures are
            // transferred and the photo is compressed again.
            ItemPaipaiTablesInfo info = GetItemPaipaiTablesInfo(viewEntity);
            _dao.UpdateItem(info, itemId);
        }

        #endregion

    }
}
