/*
 * Builds a Tmall item-add request from a stored item record and submits it through
 * AddItemForSchema. Upload first runs a Tmall item check and stops with its message if it fails.
 * It then loads the item, fills the plain request fields through a series of Set helpers, and
 * fills properties through SetPorperty, GetPropertiesInfo and GetKeyAndFullValue. SKUs come from
 * SetSku and GetPropertiesBySellProInfos. The property-value-to-picture map gathered along the way
 * goes to AddItemForSchema together with the request, and any exception becomes the returned
 * UploadMessage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENRAFEN.Schema;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.ObsavelEntity;
using Top.Api.Util;
using SkuProperty = RENRAFEN.Schema.Options.SkuProperty;
using TextField = RENRAFEN.Schema.Fields.TextField;
using Kath.Intface;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.WatcherCommon;
using System.Runtime.Serialization.Json;
using Top.Api.Request;
using Top.Api.Domain;
using System.Text.RegularExpressions;
using Top.Api.Response;
using Renrafen.ToolBox.Service;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Upload.IDao;
using Renrafen.Tool.ComModule.Upload.IService;
using Renrafen.Tool.ComModule.Upload.Service;
using System.Collections;
using System.Data;
using System.Drawing;
using Renrafen.Tool.ComModule.Upload.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using System.Drawing.Imaging;

namespace Renrafen.Tool.ComModule.Upload.Service
{
    internal partial class NewItemTmallService : TaobaoService, IUploadBaseService
    {
        #region Constructor

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="newItemTaobaoDao"></param>
        /// <param name="spItemContentDao"></param>
        /// <param name="uploadPictureDao"></param>
        /// <param name="sp_sysSortDao"></param>
        public NewItemTmallService(INewItemTaobaoDao newItemTaobaoDao, ISpItemContentDao spItemContentDao, IUploadPictureDao uploadPictureDao, ISpSysSortDao sp_sysSortDao, ISpSellPropertyDao spSellPropertyDao, ISpPropertyDao spPropertyDao, ISpPicturesDao spPicturesDao, ISpFoodSecurityDao spFoodSecurityDao, ISpItemDao spItemDao)
        {
            // Stores every injected DAO in a field so the upload steps below can read item,
            // property, sell-property, sort and food-security rows.
            _newItemTaobaoDao = newItemTaobaoDao;
            _spItemContentDao = spItemContentDao;
            _uploadPictureDao = uploadPictureDao;
            _spSysSortDao = sp_sysSortDao;
            _spSellPropertyDao = spSellPropertyDao;
            _spPropertyDao = spPropertyDao;
            _spPicturesDao = spPicturesDao;
            _spFoodSecurityDao = spFoodSecurityDao;
            _spItemDao = spItemDao;

            // Seven DAOs are registered with the base service; the new-item and upload-picture
            // DAOs are stored above but are not passed to RegisterDao.
            RegisterDao(_spItemContentDao);
            RegisterDao(_spSysSortDao);
            RegisterDao(_spSellPropertyDao);
            RegisterDao(_spPropertyDao);
            RegisterDao(_spPicturesDao);
            RegisterDao(_spFoodSecurityDao);
            RegisterDao(_spItemDao);
        }

        #endregion-

        #region Field

        private INewItemTaobaoDao _newItemTaobaoDao;
        private ISpItemContentDao _spItemContentDao;
        private ISpSysSortDao _spSysSortDao;
        private ISpSellPropertyDao _spSellPropertyDao;
        private ISpPropertyDao _spPropertyDao;
        private ISpPicturesDao _spPicturesDao;
        private ISpItemDao _spItemDao;
        private ISpFoodSecurityDao _spFoodSecurityDao;
        private Dictionary<int, DataTable> _dicPropertyValue = new Dictionary<int, DataTable>();
        #endregion-

        #region Methods

        /// <summary>
        /// 开始上传
        /// </summary>
        /// <param name="uploadTaskDetail">上传任务明细表</param>
        /// <returns>返回上传信息</returns>
        public UploadMessage Upload(Sp_uploadTaskDetail uploadTaskDetail)
        {
            // Declared outside the try because SetPorperty fills it through an out parameter, and
            // it is then handed to AddItemForSchema at the end.
            Dictionary<string, string> dicProValueAndUrl = null;
            UploadMessage uploadMessage = new UploadMessage();
            try
            {
                // The check service is resolved by the name "10" and given this service's ToolCode
                // so the check runs for the same tool; any non-empty message ends the upload with
                // IsOk false before the item is loaded.
                var service = ObjectGetter.GetServiceByName<ItemCheck.IService.IItemCheckService>(10.ToString());  //10代表天猫  
                service.ToolCode = this.ToolCode;
                string checkMessage = service.CheckItem(uploadTaskDetail.Itemid);
                if (!string.IsNullOrEmpty(checkMessage))
                {
                    uploadMessage.ErrorMessage = checkMessage;
                    uploadMessage.IsOk = false;
                    return uploadMessage;
                }

                //获取商品内容（商品基本信息、详情、图片、类别、资质、扩展属性）
                Sp_item spItem = _spItemDao.Get(uploadTaskDetail.Itemid);

                // Each request field is filled from the Sp_item loaded above, so that item must
                // exist for the steps below to succeed; an exception from any step is caught
                // below.
                Top.Api.Request.ItemAddRequest request = new Top.Api.Request.ItemAddRequest();
                
                request.Title = spItem.Name;
                request.Barcode = spItem.Barcode;
                request.AuctionPoint = DataConvert.ToLong(spItem.Auctionpoint);

                if (!string.IsNullOrEmpty(spItem.SellPoint))  //商品卖点
                {
                    request.SellPoint = spItem.SellPoint;
                }

                SetStuffStatus(spItem, request);  //新旧程度

                // A null province or city becomes an empty string rather than null; other values
                // are trimmed.
                request.LocationState = spItem.Province != null ? spItem.Province.Trim() : string.Empty;
                request.LocationCity = spItem.City != null ? spItem.City.Trim() : string.Empty;

                SetType(spItem, request);  //商品类型
                request.Price = spItem.Price.ToString();
                request.Increment = spItem.Pricerise.ToString();
                request.Num = spItem.Nums;

                request.ValidThru = DataConvert.ToLong(spItem.Validdate);

                SetFreightPayer(spItem, request);  //运费承担方式

                // Weight is sent only when positive, so zero or a negative weight leaves
                // ItemWeight unset on the request.
                if (spItem.Weight > 0)
                {
                    request.ItemWeight = DataConvert.ToString(spItem.Weight);  //重量
                }

                string size = spItem.Size;
                // The numeric part is the text after the first ':'; with no ':' IndexOf gives -1,
                // so the whole string is converted. Example: "bulk:0.5" gives 0.5, which is above
                // zero and contains "bulk:", so the trimmed size is sent; a size without the
                // "bulk:" prefix is never sent.
                decimal size_v = string.IsNullOrEmpty(size) ? 0 : DataConvert.ToDecimal(size.Substring(size.IndexOf(':') + 1));
                if (!string.IsNullOrEmpty(size) && size_v > 0 && size.Contains("bulk:"))
                {
                    request.ItemSize = spItem.Size.Trim();  //规格
                }

                request.SubStock = spItem.Substock;  //库存计数方式

                SetApproveStatus(spItem, request);  //审批状态

                request.HasShowcase = DataConvert.ToBoolean(spItem.Isrmd);  //橱窗
                request.SellPromise = DataConvert.ToBoolean(spItem.Isreturn);  //退货承诺
                request.HasDiscount = DataConvert.ToBoolean(spItem.Discount);  //会员打折
                SetHasInvoice(spItem, request);  //是否提供发票
                SetHasWarranty(spItem, request);  //是否保修
                request.OuterId = spItem.Code;  //外部商家自己定义的商品ID
                SetSellerCids(spItem, request);  //店铺中的分类

                SetDescAndWirelessDesc(spItem, request);  //商品描述(传入详情内容)

                SetFoodSecurity(spItem, request);  //食品安全

                SetCid(spItem, request);  //商品的叶子类目
                
                string propertyAlias = string.Empty;
                // Besides the two out values, SetPorperty writes Props, InputPids, InputStr and,
                // when short enough, PropertyAlias onto the request.
                SetPorperty(spItem, request, out dicProValueAndUrl, out propertyAlias);
                
                // SKU strings are built after the properties, from the item's sell-property rows.
                SetSku(spItem, request);

                // A missing or non-positive product id is sent explicitly as 0 rather than left
                // unset.
                if (spItem.Productid > 0)  //产品管理Id
                {
                    request.ProductId = Convert.ToInt64(spItem.Productid);
                }
                else
                {
                    request.ProductId = 0;
                }

                // The final message comes from the schema-based add, which receives the finished
                // request, the item and the picture map collected by SetPorperty.
                uploadMessage = AddItemForSchema(request, spItem,dicProValueAndUrl);
            }
            catch (Exception e)
            {
                // Any exception from the check, the DAO reads or the request building is turned
                // into the returned message instead of propagating.
                uploadMessage = GetUploadMessage(e);
            }
            return uploadMessage;
        }

        /// <summary>
        /// 商品sku属性赋值(Id和skuInfo)
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="request"></param>
        private void SetSku(Sp_item spItem, ItemAddRequest request)
        {
            // Six parallel lists get one entry per sell-property row, in the same order, so
            // position i in each joined string describes the same SKU.
            List<string> lstSkuProperties = new List<string>();
            List<string> lstSkuPrices = new List<string>();
            List<string> lstSkuQuantities = new List<string>();
            List<string> lstSkuOuterIds = new List<string>();
            List<string> lstSkuBarcode = new List<string>();
            List<string> lstSkuHdHeight = new List<string>();

            // When the DAO returns null the request's SKU fields are left untouched; an empty list
            // sets them all to empty strings.
            IList<Sp_sellProperty> lstSellPro = _spSellPropertyDao.GetListByItemId(spItem.Id);
            if (lstSellPro != null)
            {
                string spPicUrl = string.Empty;
                Dictionary<int, string> dicProValueIdAndValue = new Dictionary<int, string>();
                foreach (var item in lstSellPro)
                {
                    // Uses the one-argument overload, which works on the raw segment text and does
                    // no value lookups.
                    lstSkuProperties.Add(GetPropertiesBySellProInfos(item.Sellproinfos));
                    lstSkuQuantities.Add(item.Nums.ToString());
                    lstSkuPrices.Add(item.Price.ToString());
                    lstSkuOuterIds.Add(item.Code);
                    lstSkuBarcode.Add(item.Barcode);
                    lstSkuHdHeight.Add(item.NewSkuInfo);
                }

                // Comma separates SKUs, so the i-th comma-delimited element of every SKU string
                // belongs to the i-th sell-property row.
                request.SkuProperties = string.Join(",", lstSkuProperties.ToArray());
                request.SkuPrices = string.Join(",", lstSkuPrices.ToArray());
                request.SkuQuantities = string.Join(",", lstSkuQuantities.ToArray());
                request.SkuOuterIds = string.Join(",", lstSkuOuterIds.ToArray());
                request.SkuBarcode = string.Join(",", lstSkuBarcode.ToArray());
                request.SkuHdHeight = string.Join(",", lstSkuHdHeight.ToArray());
            }
        }

        /// <summary>
        /// 通过Sp_SellProperty的Sellproinfos解析SKu串
        /// </summary>
        /// <param name="sellProInfos"></param>
        /// <returns></returns>
        private string GetPropertiesBySellProInfos(string sellProInfos)
        {
            // Splits the stored text on '|' and turns each segment into one "pid:vid" entry; the
            // entries are joined with ';'. A null input throws from Split.
            List<string> valueList = new List<string>();
            string[] sellProList = sellProInfos.Split('|');
            string sellProValueId = string.Empty;
            foreach (string item in sellProList)
            {
                // Reset for each segment so that a segment which matches no case adds an empty
                // entry instead of repeating the previous one.
                sellProValueId = string.Empty;
                if (item.Contains(":"))
                {
                    string[] innerSellProList = item.Split(':');
                    // Only segments with exactly four ':'-separated parts produce a value; a
                    // two-part segment such as "5:7" yields an empty entry.
                    if (innerSellProList.Length == 4)
                    {
                        // Example: "5:7-10:9:red" has "-10" in its second part and becomes the
                        // compound "5:7-10$9:red", while "5:7:9:red" becomes "5:7".
                        if (innerSellProList[1].Contains("-10") || innerSellProList[1].Contains("-11") || innerSellProList[1].Contains("-12") || innerSellProList[1].Contains("-13") || innerSellProList[1].Contains("-14"))
                        {
                            sellProValueId = innerSellProList[0] + ":" + innerSellProList[1] + "$" + innerSellProList[2] + ":" + innerSellProList[3];
                        }
                        else
                        {
                            sellProValueId = innerSellProList[0] + ":" + innerSellProList[1];
                        }
                    }
                }
                else
                {
                    // A segment with no ':' is passed through unchanged.
                    sellProValueId = item;
                }

                valueList.Add(sellProValueId);
            }
            return string.Join(";", valueList.ToArray());
        }

        /// <summary>
        /// 通过Sp_SellProperty的Sellproinfos解析SKu串
        /// </summary>
        /// <param name="sellProInfos"></param>
        /// <returns></returns>
        private string GetPropertiesBySellProInfos(string sellProInfos, ref Dictionary<int, string> dicProValueIdAndValue)
        { 
            // Resolves each value id in the stored sell-property text to its value string, caching
            // lookups in the caller's dictionary so repeated ids are resolved only once across
            // calls.
            Sys_sysPropertyValue sysPropertyValueInfo = null;
            IList<Sys_sysPropertyValue> lstSysPropertyValue = null;
            string proValueAndProIdFulStr = string.Empty;
            if (string.IsNullOrEmpty(sellProInfos))
            {
                return proValueAndProIdFulStr;
            }

            List<string> valueList = new List<string>();
            int proValueId = 0;
            int proId = 0;
            string proValueStr = string.Empty;
            string secondProValueStr = string.Empty;
            // The pattern matches a '|', digits, ':' and then an optional minus sign with digits,
            // capturing the value id. Because "|" is prefixed to the input, the first segment
            // matches too: "|5:7|6:-3" yields ids 7 and -3.
            string regStr = @"\|\d*:(?<proValueId>(\-?)\d*)";
            Regex re = new Regex(regStr, RegexOptions.IgnoreCase);
            MatchCollection ms = Regex.Matches("|" + sellProInfos, regStr, RegexOptions.IgnoreCase);
            string[] sellProList = sellProInfos.Split('|');
            
            // i counts matched segments and indexes sellProList, so it assumes each segment
            // produces exactly one match, in order.
            int i = 0;//此下标用于排除一些无属性值的属性
            foreach (Match m in ms)
            {
                if (m.Success)
                {
                    if (m.Groups["proValueId"].Success)
                    {
                        proValueId = DataConvert.ToInt(m.Groups["proValueId"].Value);
                        if (dicProValueIdAndValue.ContainsKey(proValueId))
                        {
                            proValueStr = dicProValueIdAndValue[proValueId];
                        }
                        else
                        {
                            // On a cache miss the value is looked up by id; a found value is
                            // stored in the dictionary for later calls.
                            sysPropertyValueInfo = ToolServer.ProductData.GetPropertyValueById(proValueId);
                            if (sysPropertyValueInfo != null)
                            {
                                proValueStr = sysPropertyValueInfo.Value;
                                dicProValueIdAndValue[proValueId] = proValueStr;
                            }
                            else
                            {
                                #region 销售属性的复合属性值需要从Sp_sellProperty的Sellproinfos解析该复合属性值如：1627207:28314-10$122256034:critical冷水;解析后的值应为：1627207:28314-10$hide:critical冷水

                                // Id not found as a system value: the segment is treated as a
                                // compound sale value and rebuilt from its own parts.
                                if (sellProList.Length > 0)
                                {
                                    string foreachValue = sellProList[i].ToString();

                                    // Fewer than three ':' parts means the raw segment text is
                                    // used as the value.
                                    string[] tmpValue = foreachValue.Split(':');
                                    if (tmpValue.Length < 3)
                                    {
                                        proValueStr = sellProList[i].ToString();
                                    }
                                    else
                                    {
                                        // Convert.ToInt32 throws when the first part is not
                                        // numeric; the exception reaches Upload's catch.
                                        proId = Convert.ToInt32(tmpValue[0].ToString());
                                        lstSysPropertyValue = ToolServer.ProductData.GetPropertyValuesByPropertyId(proId);
                                        if (lstSysPropertyValue.Count > 0)
                                        {
                                            // The prefix before the first ':' of the property's
                                            // first system value is taken, so that text must
                                            // contain ':' or Substring throws. The result is
                                            // "prefix:valueId$" followed by the third part, plus
                                            // ":" and the fourth part when present.
                                            string tmpStr = lstSysPropertyValue[0].Value.Substring(0, lstSysPropertyValue[0].Value.IndexOf(':'));
                                            proValueStr = tmpStr + ":" + proValueId + "$";
                                            if (tmpValue.Length > 3)
                                            {
                                                secondProValueStr = tmpValue[2].ToString() + ":" + tmpValue[3].ToString();
                                            }
                                            else
                                            {
                                                secondProValueStr = tmpValue[2].ToString();
                                            }
                                            proValueStr += secondProValueStr;//即用"hide"替换"28314-10"
                                        }
                                    }
                                }
                                #endregion
                            }
                        }

                        valueList.Add(proValueStr);
                        i++;
                    }
                }
            }
            return string.Join(";", valueList.ToArray());
        }

        /// <summary>
        /// 属性及属性别名赋值
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="request">请求实体</param>
        /// <param name="dicProValueAndUrl">展示图片</param>
        /// <param name="propertyAlias">属性别名</param>
        private void SetPorperty(Sp_item spItem, ItemAddRequest request, out Dictionary<string, string> dicProValueAndUrl, out string propertyAlias)
        {
            // Each list is filled by GetPropertiesInfo and then joined into the request, with an
            // empty string set explicitly when a list is empty.
            List<string> lstProps = new List<string>();  //一级类目及所有类目下非销售属性列表(格式为: pid:vid)
            List<string> lstInputPids = new List<string>();  //类目属性中关键属性的pid列表，属性进行自定义录入
            List<string> lstInputStr = new List<string>();  //类目属性中关键属性自定义录入的值
            List<string> lstPropertyAlias = new List<string>();

            dicProValueAndUrl = new Dictionary<string, string>();

            GetPropertiesInfo(spItem, ref lstProps, ref lstInputPids, ref lstInputStr, ref lstPropertyAlias, ref dicProValueAndUrl);
            if (lstProps.Count > 0)
            {
                request.Props = string.Join(";", lstProps.ToArray());
            }
            else
            {
                request.Props = "";
            }

            if (lstInputPids.Count > 0)
            {
                request.InputPids = string.Join(",", lstInputPids.ToArray());
            }
            else
            {
                request.InputPids = "";
            }

            if (lstInputStr.Count > 0)
            {
                for (int i = 0; i < lstInputStr.Count; i++)
                {
                    // ASCII commas inside a value are swapped for the full-width comma so they are
                    // not read as separators when the values are joined with ','.
                    lstInputStr[i] = lstInputStr[i].Replace(',', '，');
                }
                request.InputStr = string.Join(",", lstInputStr.ToArray());
            }
            else
            {
                request.InputStr = "";
            }

            propertyAlias = string.Empty;
            if (lstPropertyAlias.Count > 0)
            {
                for (int i = 0; i < lstPropertyAlias.Count; i++)
                {
                    // Semicolons inside an alias entry become full-width so the ';' join below
                    // stays unambiguous.
                    lstPropertyAlias[i] = lstPropertyAlias[i].Replace(';', '；');
                }
                propertyAlias = string.Join(";", lstPropertyAlias.ToArray());
                // The alias string is sent only when it is under 512 characters; for example three
                // 200-character entries give 602 characters, so PropertyAlias stays unset while
                // the out parameter still carries the full text.
                if (propertyAlias.Length < 512)
                {
                    request.PropertyAlias = propertyAlias;
                }
            }
        }

        /// <summary>
        /// 获取属性及属性别名(普通属性和输入型属性的key和value)
        /// </summary>
        /// <param name="sp_Item">商品实体</param>
        /// <param name="lstProps">一级类目及所有类目下非销售属性列表</param>
        /// <param name="lstInputPids">类目属性中关键属性的pid列表，属性进行自定义录入</param>
        /// <param name="lstInputStr">类目属性中关键属性自定义录入的值</param>
        /// <param name="dicProValueAndUrl">属性值对应展示图片</param>
        private void GetPropertiesInfo(Sp_item sp_Item, ref List<string> lstProps, ref List<string> lstInputPids, ref List<string> lstInputStr, ref List<string> lstPropertyAlias, ref Dictionary<string, string> dicProValueAndUrl)
        {
            #region 类目属性

            // Sorts each stored property row by its system value type into plain props, aliases,
            // pictures, or input pid/value pairs. A null list leaves every output untouched.
            IList<Sp_property> lstProperty = _spPropertyDao.GetList(sp_Item.Id);
            if (lstProperty != null)
            {
                List<int> lstSaleProId = new List<int>();
                int proId = 0;//普通属性Id
                int valueType = 0;//属性类型[1：普通属性；2：销售属性；3：输入型属性；4：品牌属性；5：series属性]
                int parentId = 0;
                string parentProValue = string.Empty;  //父类Id
                string proValue = string.Empty;  //普通属性值
                string key = string.Empty;
                bool haveParentId = false;  //是否有父Id的标识符
                string saveKey = string.Empty;
                Dictionary<string, string> dicValueAndKey = new Dictionary<string, string>();
                foreach (var item in lstProperty)//对属性列表进行循环
                {
                    // Rows without a system property still add their raw non-empty value to Props,
                    // and their picture URL when one is set.
                    if (item == null || item.SysProperty == null)//平台操作员录入新属性时
                    {
                        if (item != null && !string.IsNullOrEmpty(item.Value))
                        {
                            lstProps.Add(item.Value);

                            if (!string.IsNullOrEmpty(item.PicUrl))
                            {
                                // Only the first picture URL seen for a given value is kept.
                                if (!dicProValueAndUrl.ContainsKey(item.Value))
                                {
                                    dicProValueAndUrl.Add(item.Value, item.PicUrl);
                                }
                            }
                        }
                        continue;
                    }

                    // Sale-property ids are gathered as rows are visited, so a type-2 row is
                    // recognised as an alias only if its parent sale property came earlier in the
                    // list.
                    if (item.SysProperty.Issellpro)
                    {
                        proId = item.Propertyid;
                        if (!lstSaleProId.Contains(proId))
                        {
                            lstSaleProId.Add(proId);
                        }
                    }
                    valueType = item.SysProperty.Valuetype;
                    proValue = item.Value;
                    // Value types below 2, including 0, are handled as plain properties: each is
                    // added to Props, and to the alias and picture lists when those fields are
                    // set.
                    if (item.SysProperty.Valuetype < 2)//1:普通属性,
                    {
                        lstProps.Add(proValue);
                        if (!string.IsNullOrEmpty(item.Aliasname))
                        {
                            lstPropertyAlias.Add(item.Value + ":" + item.Aliasname);
                        }

                        if (!string.IsNullOrEmpty(item.PicUrl))
                        {
                            if (!dicProValueAndUrl.ContainsKey(item.Value))
                            {
                                dicProValueAndUrl.Add(item.Value, item.PicUrl);
                            }
                        }

                        IList<Sys_sysPropertyValue> lstValues = ToolServer.ProductData.GetPropertyValuesByPropertyId(item.Propertyid);
                        bool isInputValue = true;
                        // A value equal to one of the property's system values is not custom
                        // input; with no system values at all, it always counts as input.
                        if (lstValues.Count > 0)//属性值不在系统属性值列表中时视为输入属性
                        {
                            foreach (var sysItem in lstValues)
                            {
                                if (sysItem.Value == proValue)
                                {
                                    isInputValue = false;
                                    break;
                                }
                            }
                        }

                        // Custom input values containing '-' are grouped in dicValueAndKey by
                        // their pid text; the Substring needs a ':' in the value or it throws.
                        if (proValue.Contains("-") && isInputValue)
                        {
                            if (dicValueAndKey.Keys.Count > 0)
                            {
                                foreach (var kvItem in dicValueAndKey.Keys)
                                {
                                    // The first existing key whose text contains this pid gets the
                                    // row's name appended after ';'; otherwise a new entry maps
                                    // the value to the name.
                                    if (kvItem.Contains(proValue.Substring(0, proValue.IndexOf(':'))))
                                    {
                                        haveParentId = true;
                                        saveKey = kvItem;
                                        break;
                                    }
                                    else
                                    {
                                        haveParentId = false;
                                    }
                                }

                                if (haveParentId)
                                {
                                    dicValueAndKey[saveKey] = dicValueAndKey[saveKey] + ";" + item.Name;
                                }
                                else
                                {
                                    dicValueAndKey[proValue] = item.Name;
                                }

                            }
                            else
                            {
                                dicValueAndKey[proValue] = item.Name;
                            }
                        }
                    }
                    else if (item.SysProperty.Valuetype == 2) //2:销售属性标签
                    {
                        parentId = item.SysProperty.Parentid;
                        parentProValue = item.SysProperty.Parentpropertyvalue;
                        // A tag whose parent is a sale property already seen becomes the alias
                        // "parentValue:value".
                        if (lstSaleProId.Contains(parentId))
                        {
                            lstPropertyAlias.Add(parentProValue + ":" + proValue);
                        }
                        else
                        {
                            key = item.SysProperty.Keys;
                            // With no parent value, or "0", the row's key and value go straight
                            // into the input pid and value lists as a pair.
                            if (string.IsNullOrEmpty(parentProValue) || parentProValue == "0")
                            {
                                if (!string.IsNullOrEmpty(key))
                                {
                                    lstInputPids.Add(key);
                                    lstInputStr.Add(proValue);
                                }
                            }
                            else
                            {
                                // keyExist means the parent value text contains "key:". In that
                                // case the tag value is prepended or stored alone; otherwise it is
                                // added after the row's name.
                                bool keyExist = parentProValue.IndexOf(key + ":") >= 0;
                                if (dicValueAndKey.ContainsKey(parentProValue))
                                {
                                    if (keyExist)
                                    {
                                        // Semicolons in the value are made full-width only when
                                        // merging into an existing entry; a new entry stores the
                                        // value as it is.
                                        dicValueAndKey[parentProValue] = proValue.Replace(";", "；") + ";" + dicValueAndKey[parentProValue];
                                    }
                                    else
                                    {
                                        dicValueAndKey[parentProValue] = dicValueAndKey[parentProValue] + ";" + item.Name + ";" + proValue.Replace(";", "；");
                                    }

                                }
                                else
                                {
                                    if (keyExist)
                                    {
                                        dicValueAndKey[parentProValue] = proValue;
                                    }
                                    else
                                    {
                                        dicValueAndKey[parentProValue] = item.Name + ";" + proValue;
                                    }
                                }
                            }
                        }
                    }
                    else if (item.SysProperty.Valuetype == 3)  //3:输入型属性
                    {
                        parentProValue = item.SysProperty.Parentpropertyvalue;
                        // The indexer is used here, so a later type-3 row with the same parent
                        // value overwrites the earlier one in the picture map. Value types other
                        // than 0 to 3 fall through without adding anything.
                        dicProValueAndUrl[parentProValue] = proValue;
                    }
                }

                // Each grouped entry becomes one input pair. The key is the text before the first
                // ':' when that ':' is not at position 0; for example "20000:-1" gives "20000".
                foreach (var kv in dicValueAndKey)
                {
                    if (kv.Key.IndexOf(':') > 0)
                    {
                        key = kv.Key.Remove(kv.Key.IndexOf(':'));
                    }
                    else
                    {
                        key = kv.Key;
                    }

                    proValue = kv.Value;
                    // The key and value are passed by ref, so GetKeyAndFullValue may replace both
                    // before they are added. Every path adds pids and strings in pairs, which
                    // keeps InputPids and InputStr the same length and order.
                    GetKeyAndFullValue(sp_Item.Id, ref key, ref proValue, kv.Key);

                    lstInputPids.Add(key);
                    lstInputStr.Add(proValue);
                }
            }
            #endregion
        }

        /// <summary>
        /// 获取属性类目对应key和value值
        /// </summary>
        /// <param name="itemId">宝贝Id</param>
        /// <param name="parentPropertyValue">修改前的父属性值</param>
        /// <param name="key">修改后的父属性Id</param>
        /// <param name="value">修改后的父属性值</param>
        private void GetKeyAndFullValue(int itemId, ref string key, ref string value, string parentPropertyValue)
        {
            // The item's sort row must exist; its Syssortid, together with the original parent
            // value, is passed to the overload that takes a bool flag, which may rewrite key and
            // value through ref.
            Sp_sysSort sysSortModel = _spSysSortDao.GetEntityByItemId(itemId);
            int tmpSortId = sysSortModel.Syssortid;

            GetKeyAndFullValue(true, tmpSortId, parentPropertyValue, ref key, ref value);
        }

        #endregion-

    }
}
