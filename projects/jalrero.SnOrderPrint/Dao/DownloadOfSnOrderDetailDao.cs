using KD.Api.Response;
using KdSDK;
using Newtonsoft.Json;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using suning_api_sdk.BizRequest.CustomCommonRequest;
using suning_api_sdk.BizRequest.CustomItemRequest;
using suning_api_sdk.BizRequest.CustomTransactionRequest;
using suning_api_sdk.BizResponse.CustomCommonResponse;
using suning_api_sdk.BizResponse.CustomCustomResponse;
using suning_api_sdk.BizResponse.CustomItemResponse;
using suning_api_sdk.BizResponse.CustomTransactionResponse;
using suning_api_sdk.Models.CustomCommonModel;
using suning_api_sdk.Models.CustomCustomModel;
using suning_api_sdk.Models.CustomItemModel;
using System;
using System.Collections.Generic;
using System.Data;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IDao;
using System.Linq;
using System.Threading;
namespace jalrero.SnOrderPrint.Dao
{
    /// <summary>
    /// Data-access class that turns one marketplace order into a Bill_order row plus its
    /// Bill_orderProduct rows. It holds per-instance caches of photos, product codes, names, model
    /// numbers and sell properties, so repeated products within the lifetime of one instance skip
    /// remote lookups.
    /// </summary>
    public class DownloadOfSnOrderDetailDao : CommonBaseDao, IDownloadOfSnOrderDetailDao
    {

        /// <summary>
        /// Queue of order-summary JSON strings waiting to be sent by StartPush. It is created
        /// lazily in PushOrder, and additions and removals are done under _lockPush.
        /// </summary>
        IList<String> _pushOrderList;        

        /// <summary>
        /// Background sender thread. It is non-null only while StartPush is running, and StartPush
        /// clears it in its finally block.
        /// </summary>
        Thread _pushOrderThread;
        private static object _objPhoto = new object();
        private static object _objProductCode = new object();
        private static object _objProductName = new object();
        private static object _objOuterCode = new object();
        private static object _objsellCode = new object();

        /// <summary>
        /// Cache keyed by productCode + itemCode, holding the chosen image URL. An empty string is
        /// cached too, so a product with no image is not queried again.
        /// </summary>
        Dictionary<string, string> dicSourceId = new Dictionary<string, string>();
        Dictionary<string, string> dicPhoto = new Dictionary<string, string>();
        /// <summary>
        /// Maps the order line productCode to the productCode returned by ItemGet. If ItemGet
        /// returns nothing, the key maps to itself, so ProductdetailQuery is always given some
        /// code.
        /// </summary>
        Dictionary<string, string> dicProductCode = new Dictionary<string, string>();
        Dictionary<string, string> dicProductName = new Dictionary<string, string>();
        /// <summary>
        /// Keyed by the mapped product code (the value in dicProductCode), not by the raw line
        /// productCode.
        /// </summary>
        Dictionary<string, string> dicOuterCode = new Dictionary<string, string>();
        /// <summary>
        /// Keyed by the raw line productCode. An empty string is stored when no child product
        /// matched, and that still counts as cached.
        /// </summary>
        Dictionary<string, string> dicsellpropertyCode = new Dictionary<string, string>();
        private string _toolCode = string.Empty;

        #region 生成 保存订单信息
        /// <summary>
        /// 保存订单详细信息
        /// </summary>
        /// <param name="response"></param>
        /// <param name="shopId"></param>
        /// <param name="isCover"></param>
        /// <param name="dt"></param>
        public void SaveOrderDetail(orderGetGetResponse response, int shopId, bool isCover, System.Data.DataTable dt)
        {
            // Every failure inside this method is logged by message only and then swallowed. The
            // caller cannot tell that the order was not saved, and rows written before the failure
            // stay written.
            try
            {
                // Orders are matched by orderCode alone. A found row keeps its Id, so the save
                // further down updates it instead of inserting it.
                Bill_order model = Session.GetFristEntityByWhere<Bill_order>("orderCode= {0}", DataConvert.ToString(response.orderCode));
                if (model == null)
                {
                    model = new Bill_order();
                    model.Isdelete = 0;
                }
                else
                {
                    model.Id = model.Id;
                }
                #region 获取订单信息
                model.Billtype = 0;
                model.Invoicename = response.invoiceHead;
                model.Buyeraccount = response.userName;

                model.Shippingtype = 3;
                //评价状态

                if (!string.IsNullOrEmpty(response.evaluationMark)) { model.Appraisestate = DataConvert.ToInt(response.evaluationMark); }
                //收获地址
                if (!string.IsNullOrEmpty(response.customerAddress))
                {
                    // Double quotes are swapped for full-width quotes only when the address also
                    // contains a backslash. Otherwise the address is stored unchanged.
                    if (response.customerAddress.Contains("\\"))
                    {
                        model.Buyeraddress = response.customerAddress.Replace('"', '“');
                    }
                    else
                    {
                        model.Buyeraddress = response.customerAddress;
                    }

                }
                else
                {
                    model.Buyeraddress = response.customerAddress;
                }
                model.Buyerimaccount = response.userName;
                model.Buyerimtype = 0;

                // The buyer remark is capped at 490 characters. For example, a 600-character
                // remark is stored as its first 490 characters.
                if (!string.IsNullOrEmpty(response.buyerOrdRemark) && response.buyerOrdRemark.Length >= 490)
                {
                    model.Buyermessage = response.buyerOrdRemark.Substring(0, 490);
                }
                else
                {
                    model.Buyermessage = response.buyerOrdRemark;
                }
                model.Buyername = response.customerName;
                model.Buyernick = response.userName;
                model.Buyerphone = response.mobNum;

                // Buyer contact details come encrypted in response.sid and are decrypted through
                // the platform, with the order code used as authId. If the decrypt call returns
                // null, the receiver fields keep whatever values they had before.
                DecryptGetRequest req = new DecryptGetRequest();
                DecryptGetParamJsonReq decryptParam = new DecryptGetParamJsonReq();
                decryptParam.authId = response.orderCode;
                decryptParam.cipherText = response.sid;
                req.paramJson = new List<DecryptGetParamJsonReq>();
                req.paramJson.Add(decryptParam);

                DecryptGetResponse pResponse = ToolServer.Suning.Order.DecryptGet(req,shopId);
                // Only the first decrypted entry is used. If data or decryptInfos is null here, a
                // NullReferenceException ends the whole save.
                if (pResponse != null && pResponse.data.decryptInfos.Count > 0)
                {
                    OrderDecrypt oder = JsonConvert.DeserializeObject<OrderDecrypt>(pResponse.data.decryptInfos[0].plainText);
                    if (!string.IsNullOrEmpty(oder.customerAddress) && !string.IsNullOrEmpty(response.districtName) && !string.IsNullOrEmpty(response.cityName) && !string.IsNullOrEmpty(response.provinceName))
                    {
                        // Province, city and district names are removed from the decrypted address
                        // to leave just the street part. For example, "广东省深圳市南山区科技路1号" with those
                        // three names removed becomes "省市科技路1号", because only the exact names are
                        // stripped and their suffixes are not. This step is skipped when any of
                        // the three names is empty.
                        model.Receiverstreetaddress = oder.customerAddress.Replace(response.districtName, "").Replace(response.cityName, "").Replace(response.provinceName, "");
                    }
                    // When the decrypted name or mobile number is empty, the matching invoice
                    // recipient field is used instead. Phone and mobile both take oder.mobNum.
                    model.Receivername = string.IsNullOrEmpty(oder.customerName) ? response.invoiceRecipientName : oder.customerName;
                    model.Receiverphone = string.IsNullOrEmpty(oder.mobNum) ? response.invoiceRecipientPhone : oder.mobNum;
                    model.Receivermobile = string.IsNullOrEmpty(oder.mobNum) ? response.invoiceRecipientHandPhone : oder.mobNum;
                }
                model.Detailurl = "http://trade.taobao.com/trade/detail/trade_item_detail.htm?biz_order_id=" + response.orderCode + "&his=false";
                {
                    model.Downloadtime = DateTime.Now;
                    model.Modifytime = DateTime.Now;

                    if (!string.IsNullOrEmpty(response.orderCode)) model.Ordercode = DataConvert.ToString(response.orderCode);
                    model.Orderremark = response.sellerOrdRemark;

                    // The pay type is read from the first payment entry of the first line only.
                    if (response.orderDetail != null && response.orderDetail.Count > 0 && response.orderDetail[0].paymentList.Count > 0)
                    {
                        model.Payacounttype = DataConvert.ToInt(response.orderDetail[0].paymentList[0].paycode);//付款类型
                    }

                    //深圳新区名称改变处理
                    if (response.cityName.Contains("深圳") && response.districtName.Contains("坪山"))
                    {
                        response.districtName = "坪山新区";
                    }
                    if (response.cityName.Contains("深圳") && response.districtName.Contains("大鹏"))
                    {
                        response.districtName = "大鹏新区";
                    }

                    if (response.cityName.Contains("深圳") && response.districtName.Contains("龙华"))
                    {
                        response.districtName = "龙华新区";
                    }
                    

                    if (response.cityName.Contains("深圳") && response.districtName.Contains("光明"))
                    {
                        response.districtName = "光明新区";
                    }


                    // The district is resolved from the most specific level down: an exact
                    // district match within the city, then a partial match, then the name with its
                    // suffix stripped, then a configured rename table, then the province parent,
                    // and finally the city itself.
                    if (!string.IsNullOrEmpty(response.provinceName) && !string.IsNullOrEmpty(response.cityName) && !string.IsNullOrEmpty(response.districtName))
                    {
                        IList<Sys_sysDistrict> districtCityList = ToolServer.BaseData.GetDistrictByParentName(1, response.cityName);//市级地区
                        if (districtCityList != null && districtCityList.Count > 0)
                        {
                            Sys_sysDistrict districtdistrict = districtCityList.ToList().Find(p => p.District == response.districtName);//区级地区
                            // The exact match failed, so this tries any district whose name
                            // contains the marketplace name. For example, "南山" will match "南山区".
                            if (districtdistrict == null && response.districtName != null)
                            {
                                districtdistrict = districtCityList.ToList().Find(p => p.District.Contains(response.districtName));
                            }
                            if (districtdistrict == null)
                            {
                                if (!string.IsNullOrEmpty(response.districtName))
                                {
                                    // One trailing 区, 县 or 市 is removed, but only when the name is
                                    // longer than two characters. This keeps a two-character name
                                    // such as "和县" whole, because stripping it would leave a
                                    // single character that matches too broadly. Note that
                                    // response.districtName itself is changed here, and the
                                    // shortened value is what ends up in Receiverdistrict and in
                                    // the push.
                                    if (response.districtName.Substring(response.districtName.Length - 1, 1) == "区" || response.districtName.Substring(response.districtName.Length - 1, 1) == "县" || response.districtName.Substring(response.districtName.Length - 1, 1) == "市")
                                    {
                                        if (response.districtName.Length > 2)
                                        {
                                            response.districtName = response.districtName.Substring(0, response.districtName.Length - 1);
                                        }
                                    }
                                }
                                if (response.districtName != null)
                                {
                                    districtdistrict = districtCityList.ToList().Find(p => p.District.Contains(response.districtName));
                                }
                            }
                            //特殊地区名称转义
                            if (districtdistrict == null)
                            {
                                // This step is reached only when every name match has failed. The
                                // rename table comes from configuration, keyed by city, and maps a
                                // new district name to an old one. Matching is by substring in
                                // either direction.
                                Dictionary<string, Dictionary<string, string>> newNameDistrictDic = GetNewNameDistrictDic();
                                foreach (string cityKey in newNameDistrictDic.Keys)
                                {
                                    if (cityKey.IndexOf(response.cityName) >= 0 || response.cityName.IndexOf(cityKey) >= 0)
                                    {
                                        Dictionary<string, string> oldAndNewNameDic = newNameDistrictDic[cityKey];
                                        foreach (string newName in oldAndNewNameDic.Keys)
                                        {
                                            if (response.districtName.IndexOf(newName) >= 0 || newName.IndexOf(response.districtName) >= 0)
                                            {
                                                districtdistrict = districtCityList.ToList().Find(p => p.District.Contains(oldAndNewNameDic[newName]));

                                                break;
                                            }
                                            else if (response.districtName.IndexOf(newName.Replace("区", "").Replace("县", "").Replace("市", "")) >= 0 || newName.IndexOf(response.districtName.Replace("区", "").Replace("县", "").Replace("市", "")) >= 0)
                                            {
                                                districtdistrict = districtCityList.ToList().Find(p => p.District.Contains(oldAndNewNameDic[newName]));

                                                break;
                                            }
                                        }
                                    }
                                    // The search stops at the first city whose rename table
                                    // produced a district.
                                    if (districtdistrict != null)
                                    {
                                        break;
                                    }
                                }
                            }

                            if (districtdistrict != null)
                            {
                                model.Receiverdistrictid = districtdistrict.Id;
                            }
                            else
                            {
                                //根据父级地区查询
                                Sys_sysDistrict provincedistrict = districtCityList.ToList().Find(p => p.Parent.Contains(response.provinceName));//省级地区
                                if (provincedistrict != null)
                                {
                                    model.Receiverdistrictid = provincedistrict.Id;
                                }
                                else
                                {
                                    //直辖市
                                    Sys_sysDistrict zxsdistrict = ToolServer.BaseData.GetDistrictByName(1, response.cityName);//市级地区
                                    if (zxsdistrict != null)
                                    {
                                        model.Receiverdistrictid = zxsdistrict.Id;
                                    }
                                }
                            }
                        }
                        else
                        {
                            //直辖市
                            districtCityList = ToolServer.BaseData.GetDistrictByParentName(1, response.provinceName);//省级地区
                            if (districtCityList != null && districtCityList.Count > 0)
                            {
                                Sys_sysDistrict provincedistrict = districtCityList.ToList().Find(p => p.District.Contains(response.cityName));//市级地区

                                if (provincedistrict != null)
                                {
                                    model.Receiverdistrictid = provincedistrict.Id;
                                }
                            }
                        }
                    }
                    else if (!string.IsNullOrEmpty(response.provinceName) && !string.IsNullOrEmpty(response.cityName))
                    {
                        // If the province is found directly, no id is assigned on this path. Only
                        // when it is not found is the first child of the province used.
                        Sys_sysDistrict provincedistrict = ToolServer.BaseData.GetDistrictByName(1, response.provinceName);
                        if (provincedistrict == null)
                        {
                            IList<Sys_sysDistrict> districtCityList = ToolServer.BaseData.GetDistrictByParentName(1, response.provinceName);//省级地区
                            if (districtCityList != null && districtCityList.Count > 0)
                            {
                                provincedistrict = districtCityList[0];
                            }
                            if (provincedistrict != null)
                            {
                                model.Receiverdistrictid = provincedistrict.Id;
                            }
                        }
                    }

                    // Both branches store the same "province city district" text, which is
                    // separated by spaces and also holds empty parts. Receiverdistrictid stays 0
                    // when nothing matched.
                    if (model.Receiverdistrictid > 0)
                    {
                        model.Receiverdistrict = response.provinceName + " " + response.cityName + " " + response.districtName;
                    }
                    else
                    {
                        model.Receiverdistrict = response.provinceName + " " + response.cityName + " " + response.districtName;
                    }
                    model.Refundstate = -1;
                    model.Shopid = shopId;
                    // OrderStateConvert maps any unknown status code to WaitBuyerPay.
                    if (!string.IsNullOrEmpty(response.orderTotalStatus)) { model.State = OrderStateConvert(response.orderTotalStatus); }
                    // The sale time is used for the trade, receipt and pay times alike.
                    if (!string.IsNullOrEmpty(response.orderSaleTime))
                    {
                        model.Tradetime = DataConvert.ToDateTime(response.orderSaleTime);
                        model.Receipttime = DataConvert.ToDateTime(response.orderSaleTime);
                        model.Paytime = DataConvert.ToDateTime(response.orderSaleTime);
                    }
                    //订单备注颜色
                    OrdernoteGetRequest orderNoteGetRequest = new OrdernoteGetRequest();
                    orderNoteGetRequest.orderCode = response.orderCode;
                    OrdernoteGetResponse orderNoteGetResponse = ToolServer.Suning.Order.OrdernoteGet(orderNoteGetRequest,shopId);

                    if (orderNoteGetResponse != null && orderNoteGetResponse.colorMarkFlag != null)
                    {
                        model.Orderremarkflag = DataConvert.ToInt(orderNoteGetResponse.colorMarkFlag);
                    }
                    #region 明细数量，费用相关
                    ItemDetailQueryRequest itemDetailQueryReq = new ItemDetailQueryRequest();
                    ItemGetRequest itemGetReq = new ItemGetRequest();
                    ItemGetResponse itemResponse = null;
                    Decimal totalPrice = 0;
                    IList<Bill_orderProduct> orderProducts = new List<Bill_orderProduct>();
                    string productName = string.Empty;
                    string outercode = string.Empty;
                    string productSellPropertys = string.Empty;
                    int nums = 0;
                    Decimal postfee = 0;
                    Decimal payment = 0;
                    int logisticstype = -1;
                    String ddlcompany = string.Empty;
                    bool isReturn = false;
                    // If orderDetail is null, this throws. The guard on the pay type above covers
                    // null, but this line does not.
                    if (response.orderDetail.Count > 0)
                    {
                        foreach (var detail in response.orderDetail)
                        {
                            if (detail.returnOrderFlag == "1")
                            {
                                isReturn = true;
                            }
                            Bill_orderProduct products = null;
                            products = new Bill_orderProduct();
                            products.Outercode = detail.productCode;

                            //生成产品图片路径Photo
                            if (dicPhoto.ContainsKey(detail.productCode + detail.itemCode))
                            {
                                products.Photo = dicPhoto[detail.productCode + detail.itemCode];
                            }
                            else
                            {
                                ItemDetailQueryRequest reqPro = new ItemDetailQueryRequest();
                                reqPro.productCode = detail.productCode;
                                ItemDetailQueryResponse rspPro = ToolServer.Suning.Item.ItemdetailQuery(reqPro,shopId);
                                if (rspPro != null)
                                {
                                    products.Photo = ReturnMainPic(rspPro, detail, shopId);
                                    dicPhoto.Add(detail.productCode + detail.itemCode, products.Photo);
                                }
                            }

                            if (!string.IsNullOrEmpty(detail.coupontotalMoney)) { products.Adjustfee = DataConvert.ToDecimal(detail.coupontotalMoney); }
                            products.Modifytime = DateTime.Now;
                            // Every word after the first space in the line's product name becomes
                            // the sell property. For example, "Phone Black 128G" gives "Black
                            // 128G". A detail lookup below may overwrite this value.
                            string[] names = detail.productName.Split(' ');
                            if (names.Length >= 2)
                            {
                                for (int i = 1; i < names.Length; i++)
                                {
                                    products.Productsellproperty += names[i] + " ";
                                }
                            }

                            if (!string.IsNullOrEmpty(products.Productsellproperty))
                            {
                                products.Productsellproperty = products.Productsellproperty.Trim();
                            }
                            // saleNum is parsed as a decimal and then made into an int, so text
                            // like "2.00" gives 2.
                            if (!string.IsNullOrEmpty(detail.saleNum)) { products.Nums = DataConvert.ToInt(DataConvert.ToDecimal(detail.saleNum)); }
                            // When isCover is false, a name cached from ItemGet replaces the order
                            // line's name. When isCover is true, the order's own name is always
                            // kept.
                            if (!isCover)
                            {
                                if (dicProductName.ContainsKey(detail.productCode))
                                {
                                    if (string.IsNullOrEmpty(dicProductName[detail.productCode]))
                                        products.Productname = detail.productName;
                                    else
                                        products.Productname = dicProductName[detail.productCode];
                                }
                                else
                                {
                                    products.Productname = detail.productName;
                                }
                            }
                            else
                            {
                                products.Productname = detail.productName;
                            }

                            // A non-empty itemCode is taken as the outer code, and the
                            // product-detail lookups are skipped completely.
                            if (!string.IsNullOrEmpty(detail.itemCode))
                            {
                                products.Outercode = detail.itemCode;
                                products.Skuoutercode = detail.itemCode;
                            }
                            else
                            {
                                if (!dicProductCode.ContainsKey(detail.productCode))
                                {
                                    itemGetReq.productCode = detail.productCode;
                                    itemGetReq.productName = products.Productname;
                                    itemResponse = ToolServer.Suning.Item.ItemGet(itemGetReq, shopId);
                                    if (itemResponse != null && !string.IsNullOrEmpty(itemResponse.productCode))
                                    {
                                        dicProductCode.Add(detail.productCode, itemResponse.productCode);
                                    }
                                    else
                                    {
                                        dicProductCode.Add(detail.productCode, detail.productCode);
                                    }
                                    if (!dicProductName.ContainsKey(detail.productCode) && itemResponse != null && !string.IsNullOrEmpty(itemResponse.productName))
                                    {
                                        dicProductName.Add(detail.productCode, itemResponse.productName);
                                    }
                                }

                                ProductdetailQueryRequest pdReq = new ProductdetailQueryRequest();
                                ProductdetailQueryResponse pdRes = new ProductdetailQueryResponse();
                                if (dicProductCode.ContainsKey(detail.productCode))
                                {
                                    // Detail data is fetched again if either the model number or
                                    // the sell property is missing from the cache for this
                                    // product.
                                    if (!dicOuterCode.ContainsKey(dicProductCode[detail.productCode]) || !dicsellpropertyCode.ContainsKey(detail.productCode))
                                    {
                                        pdReq.productCode = dicProductCode[detail.productCode];
                                        pdRes = ToolServer.Suning.Item.ProductdetailQuery(pdReq, shopId);
                                        if (pdRes != null && pdRes.pars != null && pdRes.pars.Count > 0)
                                        {
                                            foreach (ProductParam par in pdRes.pars)
                                            {
                                                // The first parameter whose name contains "型号"
                                                // supplies the outer code. If no such parameter
                                                // exists, dicOuterCode gets no entry, and the
                                                // product is queried again on every later line.
                                                if (par.parName.Contains("型号"))
                                                {
                                                    products.Outercode = par.parValue;
                                                    products.Skuoutercode = par.parValue;
                                                    dicOuterCode[pdReq.productCode] = par.parValue;
                                                    break;
                                                }
                                            }

                                            //遍历子产品详细信息
                                            string sellProperty = string.Empty;
                                            if (pdRes.childProduct != null)
                                            {
                                                foreach (ChildProductdetailQuery childProduct in pdRes.childProduct)
                                                {
                                                    // Only the child product whose code equals the
                                                    // line's productCode adds its parameter values,
                                                    // joined by spaces.
                                                    if (childProduct.productCode == detail.productCode)
                                                    {
                                                        foreach (ProductParam par in childProduct.pars)
                                                        {
                                                            sellProperty += par.parValue + " ";
                                                        }
                                                        break;
                                                    }
                                                }
                                            }
                                            if (!string.IsNullOrEmpty(sellProperty))
                                            {
                                                products.Productsellproperty = sellProperty.TrimEnd(' ');
                                            }
                                            lock (_objsellCode)
                                            {
                                                // An empty string is cached when no child matched.
                                                // Later lines then use that empty value instead of
                                                // the name-derived property.
                                                dicsellpropertyCode[detail.productCode] = sellProperty;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // This path is taken only when both caches already hold
                                        // the product, so the indexers cannot miss.
                                        products.Outercode = dicOuterCode[dicProductCode[detail.productCode]];
                                        products.Skuoutercode = dicOuterCode[dicProductCode[detail.productCode]];

                                        products.Productsellproperty = dicsellpropertyCode[detail.productCode];
                                    }
                                }
                                else
                                {
                                    if (!dicOuterCode.ContainsKey(dicProductCode[detail.productCode]) || !dicsellpropertyCode.ContainsKey(detail.productCode))
                                    {
                                        pdReq.productCode = dicProductCode[detail.productCode];
                                        pdRes = ToolServer.Suning.Item.ProductdetailQuery(pdReq, shopId);
                                        if (pdRes != null && pdRes.pars != null && pdRes.pars.Count > 0)
                                        {
                                            foreach (ProductParam par in pdRes.pars)
                                            {
                                                if (par.parName.Contains("型号"))
                                                {
                                                    products.Outercode = par.parValue;
                                                    products.Skuoutercode = par.parValue;
                                                    dicOuterCode.Add(pdReq.productCode, par.parValue);
                                                    break;
                                                }
                                            }
                                            //遍历子产品详细信息
                                            string sellProperty = string.Empty;
                                            // Unlike the branch above, this one does not check
                                            // childProduct for null.
                                            foreach (ChildProductdetailQuery childProduct in pdRes.childProduct)
                                            {
                                                if (childProduct.productCode == detail.productCode)
                                                {
                                                    foreach (ProductParam par in childProduct.pars)
                                                    {
                                                        sellProperty += par.parValue + " ";
                                                    }
                                                    break;
                                                }
                                            }
                                            if (!string.IsNullOrEmpty(sellProperty))
                                            {
                                                products.Productsellproperty = sellProperty.TrimEnd(' ');
                                            }
                                            lock (_objsellCode)
                                            {
                                                dicsellpropertyCode[detail.productCode] = sellProperty;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        products.Outercode = dicOuterCode[dicProductCode[detail.productCode]];
                                        products.Skuoutercode = dicOuterCode[dicProductCode[detail.productCode]];

                                        products.Productsellproperty = dicsellpropertyCode[detail.productCode];
                                    }

                                }
                            }

                            products.Skuonlinekey = detail.productCode;
                            products.Productonlinekey = detail.productCode;
                            products.OrderLineNumber = detail.orderLineNumber;
                            // Express company code "01" sets the shipping type to 0, and its
                            // company and tracking number are ignored. The other codes are
                            // recorded. When lines differ, the last non-empty value wins.
                            if (detail.expresscompanycode != "01")
                            {
                                if (!string.IsNullOrEmpty(detail.expresscompanycode)) ddlcompany = detail.expresscompanycode;
                                if (!string.IsNullOrEmpty(detail.expressno)) model.Logisticsno = detail.expressno;
                            }
                            else
                            {
                                model.Shippingtype = 0;
                            }
                            // The zip code and logistics type are taken from each line in turn, so
                            // the last line decides them.
                            model.Receiverzip = detail.receivezipCode;
                            // When disType is empty, the type is 0. The values "01" and "02" give
                            // 1 and 2, and "3" (no leading zero) gives 3. Any other value keeps
                            // the previous line's value, or -1 for the first line.
                            if (string.IsNullOrEmpty(detail.disType))
                            {
                                logisticstype = 0;
                            }
                            else if (detail.disType == "01")
                            {
                                //1-塞特商配
                                logisticstype = 1;
                            }
                            else if (detail.disType == "02")
                            {
                                //2-第三方配送
                                logisticstype = 2;
                            }
                            else if (detail.disType == "3")
                            {
                                logisticstype = 3;
                            }
                            if (!string.IsNullOrEmpty(detail.unitPrice)) { products.Price = DataConvert.ToDecimal(detail.unitPrice); }
                            if (!string.IsNullOrEmpty(detail.orderLineStatus)) { products.Productstate = DataConvert.ToInt(detail.orderLineStatus); }
                            if (detail.returnOrderFlag == "1")
                            {
                                products.Refundstate = 0;
                            }
                            else
                            {
                                products.Refundstate = -1;
                            }

                            // The short title is copied from any earlier product row with the same
                            // SKU key that already has one.
                            string shortCondition = "shortTitle is not null and skuOnlineKey={0}";
                            Bill_orderProduct tempOP = Session.GetFristEntityByWhere<Bill_orderProduct>(shortCondition, products.Skuonlinekey);
                            if (tempOP != null) { products.Shorttitle = tempOP.Shorttitle; }

                            // The line total is unit price times quantity, for example 19.90 × 3 =
                            // 59.70. The coupon amount is kept separately in Adjustfee and is not
                            // subtracted.
                            Decimal pdPrice = products.Price * products.Nums;
                            totalPrice += pdPrice;
                            // Freight and payment are added up from the line fields, so the order
                            // Payment is the sum of the lines' payAmount.
                            if (!string.IsNullOrEmpty(detail.transportFee)) { postfee += DataConvert.ToDecimal(detail.transportFee); }
                            if (!string.IsNullOrEmpty(detail.payAmount)) { payment += DataConvert.ToDecimal(detail.payAmount); }
                            products.Totalprice = pdPrice;
                            orderProducts.Add(products);
                            // New names stop being added once the joined names reach 400
                            // characters. The last name added can take the total past 400.
                            if (productName.Length < 400)
                            {
                                productName += products.Productname + ",";
                            }
                            outercode += products.Outercode + ",";
                            nums = nums + products.Nums;
                            productSellPropertys += products.Productsellproperty + ",";
                        }
                    }
                    // A single returned line marks the whole order as state 5 with a refund
                    // pending. This overrides the converted status.
                    if (isReturn)
                    {
                        model.State = 5;
                        model.Refundstate = 0;
                    }
                    model.Totalfee = totalPrice;
                    // More than one name gets the "【多件】" prefix. For example, "A,B," becomes
                    // "【多件】A,B". A single name keeps its trailing comma.
                    model.Productname = productName.Trim(',').IndexOf(',') > 0 ? "【多件】" + productName.Trim(',') : productName;
                    if (!string.IsNullOrEmpty(productSellPropertys))
                    {
                        model.ProductSellPropertys = productSellPropertys.Trim(',');
                    }
                    // The joined outer codes are cut to 90 characters before the commas at the
                    // ends are trimmed. The last code may be cut off partway.
                    if (outercode.Length >= 90)
                    {
                        model.Outercode = outercode.Substring(0, 90).Trim(',');
                    }
                    else
                    {
                        model.Outercode = outercode.Trim(',');
                    }
                    model.Nums = nums;
                    model.Payment = payment;
                    model.Postfee = postfee;
                    model.Logisticstype = logisticstype;

                    // The express code is converted to a company for system id 12. An empty code
                    // is passed on unchanged when no line supplied one.
                    Sys_shipCompany shipCompany = ToolServer.BaseData.ConvertShipCompanyBySysIdAndValue(12, ddlcompany);

                    if (shipCompany != null)
                    {
                        model.Logisticscompany = shipCompany.Name;
                        model.Logisticscompanyid = shipCompany.Id;
                    }
                    // dt maps district ids (column "tid") to ship company ids. Each matching row
                    // overwrites Buyerimtype, so the last match wins. A district id of 0 can also
                    // match a row whose tid is 0.
                    if (dt.Rows.Count > 0)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            if (model.Receiverdistrictid == DataConvert.ToInt(dr["tid"].ToString()))
                            {
                                model.Buyerimtype = DataConvert.ToInt(dr["shipcompanyid"].ToString());
                            }
                        }
                    }
                    int orderid = 0;
                    string orderCode = string.Empty;
                    // For an existing order, the header is updated and all its line rows are
                    // deleted and then inserted again. Editing the rows in place would leave stale
                    // lines behind. None of these steps runs in a transaction.
                    if (model.Id > 0)
                    {
                        Session.UpdateByKey(model);

                        orderid = model.Id;
                        orderCode = model.Ordercode;
                        Session.DeleteByWhere<Bill_orderProduct>("bill_order_id ={0} and orderCode={1}",orderid, orderCode);
                        foreach (Bill_orderProduct op in orderProducts)
                        {
                            op.Bill_order_id = orderid;
                            op.Ordercode = orderCode;
                            Session.Insert(op);
                        }
                    }
                    else
                    {                       
                        // Only newly inserted orders are pushed, so a re-download of an existing
                        // order sends nothing. model.Id is read after the insert, which assumes
                        // Session.Insert fills in the new key.
                        Session.Insert(model);
                        orderid = model.Id;
                        orderCode = model.Ordercode;
                        foreach (Bill_orderProduct op in orderProducts)
                        {
                            op.Bill_order_id = orderid;
                            op.Ordercode = orderCode;

                            Session.Insert(op);
                        }

                        //推送订单信息
                        try
                        {
                            Sys_shop pushModel = ToolServer.ShopData.GetShopById(shopId);
                            string shopName = "";
                            if (pushModel != null)
                            {
                                shopName = pushModel.Name;
                            }
                            // The push uses the district name after the renaming and suffix
                            // stripping above. An empty phone is replaced by the mobile number,
                            // but a null phone is not.
                            PushOrder(12, shopName, response.provinceName, response.cityName, response.districtName, model.Receiverdistrict,
                                   model.Receiverstreetaddress, model.Receiverphone == "" ? model.Receivermobile : model.Receiverphone, model.Receivername, model.Productname, model.Totalfee, model.Nums, model.Tradetime.ToString("yyyy-MM-dd HH:mm:ss"));
                        }
                        catch (Exception pushEx)
                        {
                            Log.WriteLog(pushEx);
                        }
                    }
                    #endregion
                }
                #endregion
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex.Message);
            }
        }
        #endregion

        #region 明细单订单信息

        /// <summary>
        /// 订单详细接口保存
        /// </summary>
        /// <param name="orderQuery"></param>
        /// <param name="shopId"></param>
        /// <param name="isCover"></param>
        /// <param name="dt"></param>
        public void SaveOrderDetail(OrderQuery orderQuery, int shopId, bool isCover, System.Data.DataTable dt)
        {
            try
            {
                Bill_order model = Session.GetFristEntityByWhere<Bill_order>("orderCode= {0}", DataConvert.ToString(orderQuery.orderCode));
                if (model == null)
                {
                    model = new Bill_order();
                    model.Isdelete = 0;
                }
                else
                {
                    model.Id = model.Id;
                }
                model.Billtype = 0;
                model.Invoicename = orderQuery.invoiceHead;
                model.Buyeraccount = orderQuery.userName;

                model.Shippingtype = 3;
                //评价状态

                if (!string.IsNullOrEmpty(orderQuery.evaluationMark)) { model.Appraisestate = DataConvert.ToInt(orderQuery.evaluationMark); }

                //收获地址
                if (!string.IsNullOrEmpty(orderQuery.customerAddress))
                {
                    if (orderQuery.customerAddress.Contains("\\"))
                    {
                        model.Buyeraddress = orderQuery.customerAddress.Replace('"', '“');
                    }
                    else
                    {
                        model.Buyeraddress = orderQuery.customerAddress;
                    }

                }
                else
                {
                    model.Buyeraddress = orderQuery.customerAddress;
                }
                model.Buyerimaccount = orderQuery.userName;
                model.Buyerimtype = 0;

                if (!string.IsNullOrEmpty(orderQuery.buyerOrdRemark) && orderQuery.buyerOrdRemark.Length >= 490)
                {
                    model.Buyermessage = orderQuery.buyerOrdRemark.Substring(0, 490);
                }
                else
                {
                    model.Buyermessage = orderQuery.buyerOrdRemark;
                }
                model.Buyername = orderQuery.customerName;
                model.Buyernick = orderQuery.userName;
                model.Buyerphone = orderQuery.mobNum;
                model.Detailurl = "http://trade.taobao.com/trade/detail/trade_item_detail.htm?biz_order_id=" + orderQuery.orderCode + "&his=false";
                {
                    model.Downloadtime = DateTime.Now;
                    model.Modifytime = DateTime.Now;

                    if (!string.IsNullOrEmpty(orderQuery.orderCode)) model.Ordercode = DataConvert.ToString(orderQuery.orderCode);
                    if (!string.IsNullOrEmpty(orderQuery.sellerOrdRemark))
                    {
                        // The seller remark is appended to the stored remark, not written over it.
                        // Saving the same order again repeats the text.
                        model.Orderremark += orderQuery.sellerOrdRemark;
                    }

                    if (orderQuery.orderDetail != null && orderQuery.orderDetail.Count > 0 && orderQuery.orderDetail[0].paymentList.Count > 0)
                    {
                        model.Payacounttype = DataConvert.ToInt(orderQuery.orderDetail[0].paymentList[0].paycode);//付款类型
                    }

                    //收货地区
                    if (!string.IsNullOrEmpty(orderQuery.customerAddress) && !string.IsNullOrEmpty(orderQuery.districtName) && !string.IsNullOrEmpty(orderQuery.cityName) && !string.IsNullOrEmpty(orderQuery.provinceName))
                    {
                        model.Receiverstreetaddress = orderQuery.customerAddress.Replace(orderQuery.districtName, "").Replace(orderQuery.cityName, "").Replace(orderQuery.provinceName, "");
                    }

                    if (!string.IsNullOrEmpty(orderQuery.provinceName) && !string.IsNullOrEmpty(orderQuery.cityName) && !string.IsNullOrEmpty(orderQuery.districtName))
                    {
                        IList<Sys_sysDistrict> districtCityList = ToolServer.BaseData.GetDistrictByParentName(1, orderQuery.cityName);//市级地区
                        if (districtCityList != null && districtCityList.Count > 0)
                        {
                            Sys_sysDistrict districtdistrict = districtCityList.ToList().Find(p => p.District == orderQuery.districtName);//区级地区
                            if (districtdistrict == null && orderQuery.districtName != null)
                            {
                                districtdistrict = districtCityList.ToList().Find(p => p.District.Contains(orderQuery.districtName));
                            }
                            // The suffix is stripped here without the length guard used in the
                            // other overload, so the stripped name is tried on every miss.
                            if (districtdistrict == null && orderQuery.districtName != null)
                            {
                                districtdistrict = districtCityList.ToList().Find(p => p.District.Contains(orderQuery.districtName.Replace("县", "").Replace("区", "").Replace("市", "")));
                            }
                            if (districtdistrict != null)
                            {
                                model.Receiverdistrictid = districtdistrict.Id;
                            }
                            else
                            {
                                //根据父级地区查询
                                Sys_sysDistrict provincedistrict = districtCityList.ToList().Find(p => p.Parent.Contains(orderQuery.provinceName));//省级地区
                                // The stripped name is tried once more when no entry has a parent
                                // that contains the province name.
                                if (provincedistrict == null && orderQuery.districtName != null)
                                {
                                    provincedistrict = districtCityList.ToList().Find(p => p.District.Contains(orderQuery.districtName.Replace("县", "").Replace("区", "").Replace("市", "")));
                                }
                                if (provincedistrict != null)
                                {
                                    model.Receiverdistrictid = provincedistrict.Id;
                                }
                                else
                                {
                                    //直辖市
                                    Sys_sysDistrict zxsdistrict = ToolServer.BaseData.GetDistrictByName(1, orderQuery.cityName);//市级地区
                                    if (zxsdistrict != null)
                                    {
                                        model.Receiverdistrictid = zxsdistrict.Id;
                                    }
                                }
                            }
                        }
                        else
                        {
                            //直辖市
                            districtCityList = ToolServer.BaseData.GetDistrictByParentName(1, orderQuery.provinceName);//省级地区
                            if (districtCityList != null && districtCityList.Count > 0)
                            {
                                Sys_sysDistrict provincedistrict = districtCityList.ToList().Find(p => p.District.Contains(orderQuery.cityName));//市级地区

                                if (provincedistrict != null)
                                {
                                    model.Receiverdistrictid = provincedistrict.Id;
                                }
                            }
                        }
                    }
                    else if (!string.IsNullOrEmpty(orderQuery.provinceName) && !string.IsNullOrEmpty(orderQuery.cityName))
                    {
                        Sys_sysDistrict provincedistrict = ToolServer.BaseData.GetDistrictByName(1, orderQuery.provinceName);
                        if (provincedistrict == null)
                        {
                            IList<Sys_sysDistrict> districtCityList = ToolServer.BaseData.GetDistrictByParentName(1, orderQuery.provinceName);//省级地区
                            if (districtCityList != null && districtCityList.Count > 0)
                            {
                                provincedistrict = districtCityList[0];
                            }
                            if (provincedistrict != null)
                            {
                                model.Receiverdistrictid = provincedistrict.Id;
                            }
                        }
                    }
                    if (!string.IsNullOrEmpty(orderQuery.customerAddress) && !string.IsNullOrEmpty(orderQuery.districtName) && !string.IsNullOrEmpty(orderQuery.cityName) && !string.IsNullOrEmpty(orderQuery.provinceName))
                    {
                        model.Receiverstreetaddress = orderQuery.customerAddress.Replace(orderQuery.districtName, "").Replace(orderQuery.cityName, "").Replace(orderQuery.provinceName, "");
                    }

                    if (model.Receiverdistrictid > 0)
                    {
                        model.Receiverdistrict = orderQuery.provinceName + " " + orderQuery.cityName + " " + orderQuery.districtName;
                    }
                    else
                    {
                        model.Receiverdistrict = orderQuery.provinceName + " " + orderQuery.cityName + " " + orderQuery.districtName;
                    }
                    model.Receivermobile = string.IsNullOrEmpty(orderQuery.mobNum) ? orderQuery.invoiceRecipientHandPhone : orderQuery.mobNum;
                    model.Receivername = string.IsNullOrEmpty(orderQuery.customerName) ? orderQuery.invoiceRecipientName : orderQuery.customerName;
                    model.Receiverphone = string.IsNullOrEmpty(orderQuery.mobNum) ? orderQuery.invoiceRecipientPhone : orderQuery.mobNum;
                    model.Refundstate = -1;
                    model.Shopid = shopId;
                    if (!string.IsNullOrEmpty(orderQuery.orderTotalStatus)) { model.State = OrderStateConvert(orderQuery.orderTotalStatus); }
                    if (!string.IsNullOrEmpty(orderQuery.orderSaleTime))
                    {
                        model.Tradetime = DataConvert.ToDateTime(orderQuery.orderSaleTime);
                        model.Receipttime = DataConvert.ToDateTime(orderQuery.orderSaleTime);
                        model.Paytime = DataConvert.ToDateTime(orderQuery.orderSaleTime);
                    }
                    //订单备注颜色
                    OrdernoteGetRequest orderNoteGetRequest = new OrdernoteGetRequest();
                    orderNoteGetRequest.orderCode = orderQuery.orderCode;

                    OrdernoteGetResponse orderNoteGetResponse = ToolServer.Suning.Order.OrdernoteGet(orderNoteGetRequest, shopId);

                    if (orderNoteGetResponse != null && orderNoteGetResponse.colorMarkFlag != null)
                    {
                        model.Orderremarkflag = DataConvert.ToInt(orderNoteGetResponse.colorMarkFlag);
                    }
                    #region 明细数量，费用相关
                    ItemDetailQueryRequest itemDetailQueryReq = new ItemDetailQueryRequest();
                    ProductGetRequest prdGetRequest = new ProductGetRequest();
                    ItemGetRequest itemGetReq = new ItemGetRequest();
                    ItemGetResponse itemResponse = null;
                    Decimal totalPrice = 0;
                    IList<Bill_orderProduct> orderProducts = new List<Bill_orderProduct>();
                    string productName = string.Empty;
                    string outercode = string.Empty;
                    string productSellPropertys = string.Empty;
                    int nums = 0;
                    Decimal postfee = 0;
                    Decimal payment = 0;
                    int logisticstype = -1;
                    String ddlcompany = string.Empty;
                    bool isReturn = false;
                    if (orderQuery.orderDetail.Count > 0)
                    {
                        foreach (var detail in orderQuery.orderDetail)
                        {
                            if (detail.returnOrderFlag == "1")
                            {
                                isReturn = true;
                            }
                            Bill_orderProduct products = null;
                            products = new Bill_orderProduct();
                            products.Outercode = detail.productCode;

                            //生成产品图片路径Photo
                            if (dicPhoto.ContainsKey(detail.productCode + detail.itemCode))
                            {
                                products.Photo = dicPhoto[detail.productCode + detail.itemCode];
                            }
                            else
                            {
                                ItemDetailQueryRequest reqPro = new ItemDetailQueryRequest();
                                reqPro.productCode = detail.productCode;
                                ItemDetailQueryResponse rspPro = ToolServer.Suning.Item.ItemdetailQuery(reqPro, shopId);
                                if (rspPro != null)
                                {
                                    products.Photo = ReturnMainPic(rspPro, detail, shopId);
                                    // The indexer together with the lock means a duplicate key
                                    // replaces the old value instead of throwing.
                                    lock (_objPhoto)
                                    {
                                        try
                                        {
                                            dicPhoto[detail.productCode + detail.itemCode] = products.Photo;
                                        }
                                        catch
                                        {
                                        }
                                    }
                                }
                            }

                            if (!string.IsNullOrEmpty(detail.coupontotalMoney)) { products.Adjustfee = DataConvert.ToDecimal(detail.coupontotalMoney); }
                            products.Modifytime = DateTime.Now;
                            string[] names = detail.productName.Split(' ');
                            if (names.Length >= 2)
                            {
                                for (int i = 1; i < names.Length; i++)
                                {
                                    products.Productsellproperty += names[i] + " ";
                                }
                            }

                            if (!string.IsNullOrEmpty(products.Productsellproperty))
                            {
                                products.Productsellproperty = products.Productsellproperty.Trim();
                            }
                            if (!string.IsNullOrEmpty(detail.saleNum)) { products.Nums = DataConvert.ToInt(DataConvert.ToDecimal(detail.saleNum)); }
                            if (!isCover)
                            {
                                if (dicProductName.ContainsKey(detail.productCode))
                                {
                                    if (string.IsNullOrEmpty(dicProductName[detail.productCode]))
                                        products.Productname = detail.productName;
                                    else
                                        products.Productname = dicProductName[detail.productCode];
                                }
                                else
                                {
                                    products.Productname = detail.productName;
                                }
                            }
                            else
                            {
                                products.Productname = detail.productName;
                            }

                            if (!string.IsNullOrEmpty(detail.itemCode))
                            {
                                products.Outercode = detail.itemCode;
                                products.Skuoutercode = detail.itemCode;
                            }
                            else
                            {
                                if (!dicProductCode.ContainsKey(detail.productCode))
                                {
                                    itemGetReq.productCode = detail.productCode;
                                    itemGetReq.productName = detail.productName;
                                    itemResponse = ToolServer.Suning.Item.ItemGet(itemGetReq, shopId);
                                    if (itemResponse != null && !string.IsNullOrEmpty(itemResponse.productCode))
                                    {
                                        // If another caller has added the key already, Add throws
                                        // and the empty catch keeps the value that was there
                                        // first.
                                        lock (_objProductCode)
                                        {
                                            try
                                            {
                                                dicProductCode.Add(detail.productCode, itemResponse.productCode);
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                    else
                                    {
                                        lock (_objProductCode)
                                        {
                                            try
                                            {
                                                dicProductCode.Add(detail.productCode, detail.productCode);
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                    if (!dicProductName.ContainsKey(detail.productCode) && itemResponse != null && itemResponse.productName != null)
                                    {
                                        lock (_objProductName)
                                        {
                                            try
                                            {
                                                dicProductName.Add(detail.productCode, itemResponse.productName);
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                }

                                ProductdetailQueryRequest pdReq = new ProductdetailQueryRequest();
                                ProductdetailQueryResponse pdRes = new ProductdetailQueryResponse();
                                if (dicProductCode.ContainsKey(detail.productCode))
                                {
                                    if (!dicOuterCode.ContainsKey(dicProductCode[detail.productCode]) || !dicsellpropertyCode.ContainsKey(detail.productCode))
                                    {
                                        pdReq.productCode = dicProductCode[detail.productCode];
                                        pdRes = ToolServer.Suning.Item.ProductdetailQuery(pdReq, shopId);
                                        if (pdRes != null && pdRes.pars != null && pdRes.pars.Count > 0)
                                        {
                                            foreach (ProductParam par in pdRes.pars)
                                            {
                                                if (par.parName.Contains("型号"))
                                                {
                                                    products.Outercode = par.parValue;
                                                    products.Skuoutercode = par.parValue;
                                                    lock (_objOuterCode)
                                                    {
                                                        try
                                                        {
                                                            dicOuterCode[pdReq.productCode] = par.parValue;
                                                        }
                                                        catch
                                                        {
                                                        }
                                                    }
                                                    break;
                                                }
                                            }
                                        }

                                        // The sell-property lookup runs even when pdRes has no
                                        // parameters, which the other overload does not do.
                                        if (pdRes != null && pdRes.childProduct != null)
                                        {
                                            //遍历子产品详细信息
                                            string sellProperty = string.Empty;
                                            foreach (ChildProductdetailQuery childProduct in pdRes.childProduct)
                                            {
                                                if (childProduct.productCode == detail.productCode)
                                                {
                                                    foreach (ProductParam par in childProduct.pars)
                                                    {
                                                        sellProperty += par.parValue + " ";
                                                    }
                                                    break;
                                                }
                                            }
                                            if (!string.IsNullOrEmpty(sellProperty))
                                            {
                                                products.Productsellproperty = sellProperty.TrimEnd(' ');
                                            }
                                            lock (_objsellCode)
                                            {
                                                dicsellpropertyCode[detail.productCode] = sellProperty;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        products.Outercode = dicOuterCode[dicProductCode[detail.productCode]];
                                        products.Skuoutercode = dicOuterCode[dicProductCode[detail.productCode]];

                                        products.Productsellproperty = dicsellpropertyCode[detail.productCode];
                                    }
                                }
                                else
                                {
                                    if (!dicOuterCode.ContainsKey(dicProductCode[detail.productCode]) || !dicsellpropertyCode.ContainsKey(detail.productCode))
                                    {
                                        pdReq.productCode = dicProductCode[detail.productCode];
                                        pdRes = ToolServer.Suning.Item.ProductdetailQuery(pdReq, shopId);
                                        if (pdRes != null && pdRes.pars != null && pdRes.pars.Count > 0)
                                        {
                                            foreach (ProductParam par in pdRes.pars)
                                            {
                                                if (par.parName.Contains("型号"))
                                                {
                                                    products.Outercode = par.parValue;
                                                    products.Skuoutercode = par.parValue;
                                                    lock (_objOuterCode)
                                                    {
                                                        try
                                                        {
                                                            dicOuterCode[pdReq.productCode] = par.parValue;
                                                        }
                                                        catch
                                                        {
                                                        }
                                                    }
                                                    break;
                                                }
                                            }
                                        }
                                        if (pdRes != null && pdRes.childProduct != null)
                                        {
                                            //遍历子产品详细信息
                                            string sellProperty = string.Empty;
                                            foreach (ChildProductdetailQuery childProduct in pdRes.childProduct)
                                            {
                                                if (childProduct.productCode == detail.productCode)
                                                {
                                                    foreach (ProductParam par in childProduct.pars)
                                                    {
                                                        sellProperty += par.parValue + " ";
                                                    }
                                                    break;
                                                }
                                            }
                                            if (!string.IsNullOrEmpty(sellProperty))
                                            {
                                                products.Productsellproperty = sellProperty.TrimEnd(' ');
                                            }
                                            lock (_objsellCode)
                                            {
                                                dicsellpropertyCode[detail.productCode] = sellProperty;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        products.Outercode = dicOuterCode[dicProductCode[detail.productCode]];
                                        products.Skuoutercode = dicOuterCode[dicProductCode[detail.productCode]];

                                        products.Productsellproperty = dicsellpropertyCode[detail.productCode];
                                    }
                                }
                            }

                            products.Skuonlinekey = detail.productCode;
                            products.Productonlinekey = detail.productCode;
                            products.OrderLineNumber = detail.orderLineNumber;
                            if (detail.expresscompanycode != "01")
                            {
                                if (!string.IsNullOrEmpty(detail.expresscompanycode)) ddlcompany = detail.expresscompanycode;
                                if (!string.IsNullOrEmpty(detail.expressno)) model.Logisticsno = detail.expressno;
                            }
                            else
                            {
                                model.Shippingtype = 0;
                            }
                            model.Receiverzip = detail.receivezipCode;
                            if (string.IsNullOrEmpty(detail.disType))
                            {
                                logisticstype = 0;
                            }
                            else if (detail.disType == "01")
                            {
                                //1-塞特商配
                                logisticstype = 1;
                            }
                            else if (detail.disType == "02")
                            {
                                //2-第三方配送
                                logisticstype = 2;
                            }
                            else if (detail.disType == "3")
                            {
                                logisticstype = 3;
                            }
                            if (!string.IsNullOrEmpty(detail.unitPrice)) { products.Price = DataConvert.ToDecimal(detail.unitPrice); }
                            if (!string.IsNullOrEmpty(detail.orderLineStatus)) { products.Productstate = DataConvert.ToInt(detail.orderLineStatus); }
                            if (detail.returnOrderFlag == "1")
                            {
                                products.Refundstate = 0;
                            }
                            else
                            {
                                products.Refundstate = -1;
                            }

                            string shortCondition = "shortTitle is not null and skuOnlineKey={0}";
                            Bill_orderProduct tempOP = Session.GetFristEntityByWhere<Bill_orderProduct>(shortCondition, products.Skuonlinekey);
                            if (tempOP != null) { products.Shorttitle = tempOP.Shorttitle; }

                            Decimal pdPrice = products.Price * products.Nums;
                            totalPrice += pdPrice;
                            if (!string.IsNullOrEmpty(detail.transportFee)) { postfee += DataConvert.ToDecimal(detail.transportFee); }
                            if (!string.IsNullOrEmpty(detail.payAmount)) { payment += DataConvert.ToDecimal(detail.payAmount); }
                            products.Totalprice = pdPrice;
                            orderProducts.Add(products);
                            if (productName.Length < 400)
                            {
                                productName += products.Productname + ",";
                            }
                            outercode += products.Outercode + ",";
                            nums = nums + products.Nums;
                            productSellPropertys += products.Productsellproperty + ",";
                        }
                    }
                    if (isReturn)
                    {
                        model.State = 5;
                        model.Refundstate = 0;
                    }
                    model.Totalfee = totalPrice;
                    model.Productname = productName.Trim(',').IndexOf(',') > 0 ? "【多件】" + productName.Trim(',') : productName;
                    if (!string.IsNullOrEmpty(productSellPropertys))
                    {
                        model.ProductSellPropertys = productSellPropertys.Trim(',');
                    }
                    if (outercode.Length >= 90)
                    {
                        model.Outercode = outercode.Substring(0, 90).Trim(',');
                    }
                    else
                    {
                        model.Outercode = outercode.Trim(',');
                    }
                    model.Nums = nums;
                    model.Payment = payment;
                    model.Postfee = postfee;
                    model.Logisticstype = logisticstype;

                    Sys_shipCompany shipCompany = ToolServer.BaseData.ConvertShipCompanyBySysIdAndValue(12, ddlcompany);

                    if (shipCompany != null)
                    {
                        model.Logisticscompany = shipCompany.Name;
                        model.Logisticscompanyid = shipCompany.Id;
                    }
                    if (dt.Rows.Count > 0)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            if (model.Receiverdistrictid == DataConvert.ToInt(dr["tid"].ToString()))
                            {
                                model.Buyerimtype = DataConvert.ToInt(dr["shipcompanyid"].ToString());
                            }
                        }
                    }
                    int orderid = 0;
                    string orderCode = string.Empty;
                    if (model.Id > 0)
                    {
                        Session.UpdateByKey(model);

                        orderid = model.Id;
                        orderCode = model.Ordercode;
                        Session.DeleteByWhere<Bill_orderProduct>("bill_order_id ={0} and orderCode={1}", orderid, orderCode);
                        foreach (Bill_orderProduct op in orderProducts)
                        {
                            op.Bill_order_id = orderid;
                            op.Ordercode = orderCode;
                            Session.Insert(op);
                        }
                    }
                    else
                    {
                        Session.Insert(model);
                        orderid = model.Id;
                        orderCode = model.Ordercode;
                        foreach (Bill_orderProduct op in orderProducts)
                        {
                            op.Bill_order_id = orderid;
                            op.Ordercode = orderCode;

                            Session.Insert(op);
                        }

                        //推送订单信息
                        try
                        {
                            Sys_shop pushModel = ToolServer.ShopData.GetShopById(shopId);
                            string shopName = "";
                            if (pushModel != null)
                            {
                                shopName = pushModel.Name;
                            }
                            PushOrder(12, shopName, orderQuery.provinceName, orderQuery.cityName, orderQuery.districtName, model.Receiverdistrict,
                                   model.Receiverstreetaddress, model.Receiverphone == "" ? model.Receivermobile : model.Receiverphone, model.Receivername, model.Productname, model.Totalfee, model.Nums, model.Tradetime.ToString("yyyy-MM-dd HH:mm:ss"));
                        }
                        catch (Exception pushEx)
                        {
                            Log.WriteLog(pushEx);
                        }
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex.Message);
            }
        }
        #endregion

        #region 状态转换

        /// <summary>
        /// Any unknown value, including "virtual", maps to VirtualDelivery. A null argument throws
        /// at Trim.
        /// </summary>
        private int OrderShipWayConvert(string apiShipWay)
        {
            switch (apiShipWay.Trim())
            {
                case "free":
                    return (int)OrderShipWayType.FreeShipping;
                case "post":
                    return (int)OrderShipWayType.SelfPickup;
                case "express":
                    return (int)OrderShipWayType.CommonExpress;
                case "ems":
                    return (int)OrderShipWayType.EMS;
                case "virtual":
                    return (int)OrderShipWayType.VirtualDelivery;
                default: return (int)OrderShipWayType.VirtualDelivery;
            }
        }

        /// <summary>
        /// Marketplace order status codes are mapped to local OrderState values, and unknown codes
        /// map to WaitBuyerPay. A null argument throws, so callers check for empty first.
        /// </summary>
        private int OrderStateConvert(string apiOrderState)
        {
            switch (apiOrderState.Trim())
            {
                case "5":
                    return (int)OrderState.WaitBuyerPay;
                case "10":
                    return (int)OrderState.WaitSendGoods;
                case "20":
                    return (int)OrderState.WaitBuyerReceive;
                case "21":
                    return (int)OrderState.Replenish;//新增状态
                case "30":
                    return (int)OrderState.Success;
                case "40":
                    return (int)OrderState.Closed;
                default:
                    return (int)OrderState.WaitBuyerPay;
            }
        }

        /// <summary>
        /// Unknown states return -1. Paid-and-signed and finished states both map to 5, and both
        /// closed states map to 8.
        /// </summary>
        private int OrderProductStateConvert(string apiOrderState)
        {
            switch (apiOrderState.Trim())
            {
                case "WAIT_BUYER_PAY":
                    return 0;
                case "TRADE_NO_CREATE_PAY":
                    return 0;
                case "WAIT_SELLER_SEND_GOODS":
                    return 1;
                case "WAIT_BUYER_CONFIRM_GOODS":
                    return 4;
                case "TRADE_CLOSED":
                    return 8;
                case "TRADE_CLOSED_BY_TAOBAO":
                    return 8;
                case "TRADE_BUYER_SIGNED":
                    return 5;
                case "TRADE_FINISHED":
                    return 5;
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Only the 4/4, 4/5 and 5/4 combinations of seller and buyer rating map to an appraise
        /// state. Every other pair counts as not appraised.
        /// </summary>
        private int AppraiseStateConvert(Int64 sellerRate, Int64 buyerRate)
        {
            if (sellerRate == 4 && buyerRate == 4)
            {
                return (int)AppraiseState.Neutral;
            }
            else if (sellerRate == 4 && buyerRate == 5)
            {
                return (int)AppraiseState.BuyerPositive;
            }
            else if (buyerRate == 4 && sellerRate == 5)
            {
                return (int)AppraiseState.SellerPositive;
            }
            else
            {
                return (int)AppraiseState.NonAppraise;
            }
        }

        /// <summary>
        /// Unknown refund states return -1, which is also the value used elsewhere for "no refund".
        /// </summary>
        private int RefundStateConvert(string apiRefundState)
        {
            switch (apiRefundState.Trim())
            {
                case "WAIT_SELLER_AGREE": return (int)RefundState.WaitSellerAgree;
                case "WAIT_BUYER_SEND": return (int)RefundState.WaitBuyerSend;
                case "WAIT_SELLER_RECEIVE": return (int)RefundState.WaitSellerReceive;
                case "REFUND_CLOSED": return (int)RefundState.RefundClosed;
                case "REFUND_SUCCESS": return (int)RefundState.RefundSuccess;
                case "WAIT_BUYER_MODIFY": return (int)RefundState.WaitBuyerModify;
            }
            return -1;
        }
        #endregion

        #region physical
        /// <summary>
        /// 获取物流公司ID
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private int GetLogisticsCompanyid(string name)
        {
            IList<Sys_shipCompany> shipList = ToolServer.BaseData.GetShipCompanyList();
            if (shipList != null && shipList.Count > 0)
            {
                List<Sys_shipCompany> shipnamelist = shipList.ToList().FindAll(p => p.Name.Contains(name));
                if (shipnamelist != null && shipnamelist.Count > 0)
                {
                    return shipnamelist[0].Id;
                }
                else
                {
                    //设置默认物流公司    
                    Sys_shipCompany shipMode = shipList.ToList().Find(p => p.Name == "其他");
                    if (shipMode != null)
                    {
                        return shipMode.Id;
                    }
                }
            }
            return 0;
        }

        #endregion

        //订单下载工具编码
        public string ToolCode
        {
            get
            {
                if (_toolCode == string.Empty)
                {
                    _toolCode = "IxvonexOrderPrint";
                }
                return _toolCode;
            }
            set
            {
                _toolCode = value;
            }
        }

        /// <summary>
        /// 获取产品主图路径
        /// </summary>
        /// <param name="response"></param>
        /// <param name="detail"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        private string ReturnMainPic(ItemDetailQueryResponse response, OrderQueryOrderDetailRes detail, int shopId)
        {
            string result = string.Empty;
            if (response != null)
            {
                if (!string.IsNullOrEmpty(response.supplierImg1Url))
                {
                    result = response.supplierImg1Url;
                }
                else if (!string.IsNullOrEmpty(response.supplierImg2Url))
                {
                    result = response.supplierImg2Url;
                }
                else if (!string.IsNullOrEmpty(response.supplierImg3Url))
                {
                    result = response.supplierImg3Url;
                }
                else if (!string.IsNullOrEmpty(response.supplierImg4Url))
                {
                    result = response.supplierImg4Url;
                }
                else if (!string.IsNullOrEmpty(response.supplierImg5Url))
                {
                    result = response.supplierImg5Url;
                }
                else
                {
                    ItemGetRequest itemGetReq = new ItemGetRequest();
                    ItemGetResponse itemResponse = null;
                    itemGetReq.productCode = detail.productCode;
                    itemGetReq.productName = detail.productName;
                    itemResponse = ToolServer.Suning.Item.ItemGet(itemGetReq, shopId);
                    if (itemResponse != null)
                    {
                        if (!string.IsNullOrEmpty(itemResponse.img1Url))
                        {
                            result = itemResponse.img1Url;
                        }
                        else if (itemResponse.childItem != null)
                        {
                            foreach (ChildItemGet childItem in itemResponse.childItem)
                            {
                                if (detail.itemCode == childItem.itemCode)
                                {
                                    result = childItem.img1Url;
                                    break;
                                }
                            }
                        }
                    }
                }

            }
            return result;
        }

        /// <summary>
        /// 获取产品主图路径
        /// </summary>
        /// <param name="response"></param>
        /// <param name="detail"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        private string ReturnMainPic(ItemDetailQueryResponse response, orderGetGetOrderDetailRes detail, int shopId)
        {
            string result = string.Empty;
            if (response != null)
            {
                if (!string.IsNullOrEmpty(response.supplierImg1Url))
                {
                    result = response.supplierImg1Url;
                }
                else if (!string.IsNullOrEmpty(response.supplierImg2Url))
                {
                    result = response.supplierImg2Url;
                }
                else if (!string.IsNullOrEmpty(response.supplierImg3Url))
                {
                    result = response.supplierImg3Url;
                }
                else if (!string.IsNullOrEmpty(response.supplierImg4Url))
                {
                    result = response.supplierImg4Url;
                }
                else if (!string.IsNullOrEmpty(response.supplierImg5Url))
                {
                    result = response.supplierImg5Url;
                }
                else
                {
                    ItemGetRequest itemGetReq = new ItemGetRequest();
                    ItemGetResponse itemResponse = null;
                    itemGetReq.productCode = detail.productCode;
                    itemGetReq.productName = detail.productName;
                    itemResponse = ToolServer.Suning.Item.ItemGet(itemGetReq, shopId);
                    if (itemResponse != null)
                    {
                        if (!string.IsNullOrEmpty(itemResponse.img1Url))
                        {
                            result = itemResponse.img1Url;
                        }
                        else if (itemResponse.childItem != null)
                        {
                            foreach (ChildItemGet childItem in itemResponse.childItem)
                            {
                                if (detail.itemCode == childItem.itemCode)
                                {
                                    result = childItem.img1Url;
                                    break;
                                }
                            }
                        }
                    }
                }

            }
            return result;
        }



        /// <summary>
        /// Parses the NewNameDistrict configuration in the form "city|new:old,new:old;city|...".
        /// Segments without exactly one '|', or pairs without exactly one ':', are skipped. A later
        /// duplicate city or name replaces the earlier one.
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> GetNewNameDistrictDic()
        {
            string districtNames = ToolServer.ConfigData.GetSysConfig("AppConfig", "Basic", "NewNameDistrict", "");
            Dictionary<string, Dictionary<string, string>> newNameDistrictDic = new Dictionary<string, Dictionary<string, string>>();
            if (!string.IsNullOrEmpty(districtNames))
            {
                string[] dicStrs = districtNames.Split(';');
                foreach (string dicStr in dicStrs)
                {
                    string[] dicTemps = dicStr.Split('|');
                    if (dicTemps.Length == 2)
                    {
                        Dictionary<String, String> dicTemp = new Dictionary<string, string>();
                        string[] dicItems = dicTemps[1].Split(',');

                        foreach (string dicItem in dicItems)
                        {
                            string[] dics = dicItem.Split(':');
                            if (dics.Length == 2)
                            {
                                dicTemp[dics[0]] = dics[1];
                            }
                        }
                        newNameDistrictDic[dicTemps[0]] = dicTemp;
                    }
                }
                return newNameDistrictDic;
            }
            return newNameDistrictDic;
        }

        #region 订单信息推送
        private void PushOrder(int sysId,string shopName, string province, string city, string district, string area, string address, string phone, string name, string productName, decimal totalPrice, int productNum, string orderTime)
        {
            // Pushing is on unless the OrderInfoPush setting says otherwise.
            bool isPush = DataConvert.ToBoolean(ToolServer.ConfigData.GetSysConfig("AppConfig", "Basic", "OrderInfoPush", "true"));
            if (!isPush)
            {
                return;
            }
            // The JSON is built by string joining with no escaping. A quote or backslash in any
            // field produces invalid JSON. The decimal price is written with the current culture's
            // formatting.
            string orderInfo = "{\"sysId\":" + sysId + ",\"shopName\":\"" + shopName + "\",\"province\":\"" + province + "\",\"city\":\"" + city + "\",\"district\":\"" + district + "\",\"area\":\"" + area + "\",\"address\":\"" + address + "\",\"phone\":\"" + phone + "\",\"name\":\"" + name + "\",\"productName\":\"" + productName + "\",\"totalPrice\":" + totalPrice + ",\"productNum\":" + productNum + ",\"orderTime\":\"" + orderTime + "\"}";
            lock (_lockPush)
            {
                if (_pushOrderList != null)
                {
                    _pushOrderList.Add(orderInfo);
                }
                else
                {
                    _pushOrderList = new List<string>();
                    _pushOrderList.Add(orderInfo);
                }
            }

            // The thread is started only when none is running. The check is made outside the lock,
            // so two callers can both see null.
            if (_pushOrderThread == null)
            {
                _pushOrderThread = new Thread(new ThreadStart(StartPush));
                _pushOrderThread.IsBackground = true;
                _pushOrderThread.Start();
            }
        }

        private static readonly object _lockPush = new object();
        /// <summary>
        /// Sends queued orders one at a time. Each one is encrypted and then pushed, and it is
        /// removed from the queue only after the call returns. An exception stops the loop, and the
        /// unsent items stay queued until the next PushOrder starts a new thread.
        /// </summary>
        private void StartPush()
        {
            bool nextRun = true;
            try
            {
                while (nextRun)
                {
                    if (_pushOrderList != null && _pushOrderList.Count > 0)
                    {
                        string orderInfo = _pushOrderList[0];

                        //加密
                        RijndaelCryptThreaSafe rijInfo = new RijndaelCryptThreaSafe("ENCRYPTION_KEY_PLACEHOLDER", "ENCRYPTION_IV_PLACEHOLDER");
                        orderInfo = rijInfo.EncryptTo(orderInfo);

                        PushOrderInfoResponse response = KdSDK.GetKdExpressMessage.PushOrderInfo(orderInfo);
                        // A failed response is only logged. The item is still removed from the
                        // queue, so it is not sent again.
                        if (response != null && response.Success.ToLower() == "false")
                        {
                            Log.WriteLog(response.ErrMessage);
                        }
                        lock (_lockPush)
                        {
                            _pushOrderList.RemoveAt(0);
                        }
                        Thread.Sleep(5);
                    }
                    else
                    {
                        nextRun = false;
                        Thread.Sleep(500);
                    }
                }

            }
            catch (Exception et)
            {
                Log.WriteLog(et);
            }
            finally
            {
                if (_pushOrderThread != null)
                {
                    _pushOrderThread = null;
                }
            }
        }
        #endregion

        /// <summary>
        /// 获取配送模的id和 所属物流公司的id
        /// </summary>
        /// <returns></returns>
        public DataTable GetDistrictIdAndCompanyId()
        {
            Jalrero.OrderCommon.DzmdInfo.Dao.ShipSortingDao dao = new Jalrero.OrderCommon.DzmdInfo.Dao.ShipSortingDao();
            return dao.GetDistrictIdAndCompanyId(12);
        }
    }
}
