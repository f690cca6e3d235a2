/*
 * Turns one downloaded platform order into a stored Bill_order row plus one Bill_orderProduct row
 * per bought or gift item. SaveOrderDetail decrypts the receiver through Decypt when needed and
 * merges remarks into one message. It builds product lines with short titles, weights and
 * locations from earlier rows, cleans the province/city/town text and resolves district ids
 * against two district tables. It can also fetch the couriers that serve the buyer's city, then
 * updates or inserts the order. Slow lookups, the courier code map and per-city courier lists are
 * cached in instance dictionaries guarded by static locks. On SQL Server, BillOrderEquel and
 * CheckObject copy changed fields onto the stored order before it is updated, and PushOrder queues
 * JSON texts that a background StartPush thread encrypts and sends one at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Data;
using OBLALIA.Request;
using OBLALIA.Response;
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.IDao;
using jalrero.PDDOrderPrint.DbEntity.Enum;
using jalrero.PDDOrderPrint.DbEntity.Res;
using Renrafen.DataUtil;
using Jalrero.OrderCommon.DzmdInfo.Dao;
using System.Threading;
using System.Reflection;
using jalrero.PDDOrderPrint.Common;
using KD.Api.Response;

namespace jalrero.PDDOrderPrint.Dao
{
    /// <summary>
    /// The caches below are instance fields, so SaveOrderDetail calls made on the same instance
    /// share _productInfo, AvailableCompany and CompaniesCompany, while separate instances each
    /// build their own copies under the same static locks.
    /// </summary>
    public class DownloadOfPDDOrderDetailDao : CommonBaseDao, IDownloadOfPDDDetailDao
    {
        /// <summary>
        /// 读取配置的老名字对新名字的区域字典
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, Dictionary<string, string>> GetNewNameDistrictDic()
        {
            // The setting is read from the Basic section on every call; an empty or missing value
            // yields an empty dictionary, so the rename matching in SaveOrderDetail then finds
            // nothing to try.
            string newNameDistrict = ToolServer.ConfigData.GetSysConfig("AppConfig", "Basic", "NewNameDistrict", "");
            Dictionary<string, Dictionary<string, string>> newNameDistrictDic = new Dictionary<string, Dictionary<string, string>>();
            if (!string.IsNullOrEmpty(newNameDistrict))
            {
                // The text is a list of city groups separated by ';', each written as
                // 'city|left:right,left:right'; for 'X市|甲区:乙区,丙县:丁县' the result maps 'X市' to
                // {甲区→乙区, 丙县→丁县}.
                string[] provinctSplit = newNameDistrict.Split(';');
                string[] cityDistrictArr;
                string[] oldAndNewNameArr;
                string oldName, newName;
                Dictionary<string, string> oldAndNewNameDic;
                foreach (string s in provinctSplit)
                {
                    cityDistrictArr = s.Split('|');
                    // A group without exactly one '|' is skipped silently, while 'X市|' still adds
                    // X市 with an empty inner map because its only pair has no ':' and is dropped.
                    if (cityDistrictArr.Length == 2)
                    {
                        oldAndNewNameDic = new Dictionary<string, string>();
                        foreach (string ss in cityDistrictArr[1].Split(','))
                        {
                            oldAndNewNameArr = ss.Split(':');
                            if (oldAndNewNameArr.Length == 2)
                            {
                                oldName = oldAndNewNameArr[0];
                                newName = oldAndNewNameArr[1];
                                oldAndNewNameDic[oldName] = newName;
                            }
                        }
                        // A city that appears in two groups keeps only the later group's map, and
                        // inside a group a repeated left name keeps the later right name.
                        newNameDistrictDic[cityDistrictArr[0]] = oldAndNewNameDic;
                    }
                }
                return newNameDistrictDic;
            }
            return newNameDistrictDic;
        }      

        //保存获取的sku商家编码
        Dictionary<string, string> dicSourceId = new Dictionary<string, string>();

        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="ordercode">订单编号（唯一）</param>
        /// <param name="name">密文姓名</param>
        /// <param name="phone">密文电话</param>
        /// <param name="address">密文地址</param>
        /// <param name="shopid">店铺Id</param>
        /// <returns></returns>
        public IList<DataDecrypt> Decypt(string ordercode, string name, string phone, string address, int shopid,int tryNum)
        {
            // Stays null, and is returned as null, when the response, its inner Response or its
            // DataDecryptList is missing, or when the retries below run out without a successful
            // item.
            IList<DataDecrypt> dataDecrypt = null;
            PddOpenDecryptMaskBatchRequest request = new PddOpenDecryptMaskBatchRequest();
            IList<DecryptData> dataList = new List<DecryptData>();
            // All three entries carry the order code as DataTag, so the results are told apart by
            // their DataType, not by tag; SaveOrderDetail reads type 5 as the name, 6 as the phone
            // and 7 or 8 as the address.
            DecryptData ddata = new DecryptData();
            ddata.DataTag = ordercode;
            ddata.Encrypted_Data = name;
            dataList.Add(ddata);

            DecryptData ddata1 = new DecryptData();
            ddata1.DataTag = ordercode;
            ddata1.Encrypted_Data = phone;
            dataList.Add(ddata1);

            DecryptData ddata2 = new DecryptData();
            ddata2.DataTag = ordercode;
            ddata2.Encrypted_Data = address;
            dataList.Add(ddata2);

            request.DataList = dataList;

            // Name, phone and address are sent in one batch call for the given shop id.
            PddOpenDecryptMaskBatchResponse response = ToolServer.PDD.NewOrder.PddOpenDecryptMaskBatch(request, shopid);
            if (response != null && response.Response != null && response.Response.DataDecryptList != null)
            {
                // Every item is visited: a failing item logs its message, raises tryNum and, while
                // tryNum is at most 3, resends the whole batch recursively and takes that call's
                // result; a successful item sets the result to the full returned list. The last
                // item visited therefore decides the value returned. With one failing item per
                // reply and a first call of 0, calls run with 0, 1, 2 and 3, and the call with 3
                // sends no further request and returns null.
                foreach (DataDecrypt d in response.Response.DataDecryptList)
                {
                    if (d.ErrorCode != "0")
                    {
                        Log.WriteLog("解密失败，失败原因：" + d.ErrorMsg);
                        // tryNum is this call's own copy, so two failing items in one reply raise
                        // it twice before their retries start.
                        tryNum++;
                        if (tryNum <= 3)
                        {
                            dataDecrypt=Decypt(ordercode, name, phone, address, shopid,tryNum);
                        }
                    }
                    else
                    {
                        dataDecrypt = response.Response.DataDecryptList;
                    }
                }
            }
            return dataDecrypt;
        }

        /// <summary>
        /// 用于截取订单短标题的类目字典
        /// </summary>
        Dictionary<string, Bill_orderProduct> _productInfo = new Dictionary<string, Bill_orderProduct>();

        /// <summary>
        /// City id to the '/'-joined courier names recommended for that city; a city is added only
        /// after a non-empty recommendation, so a city that got none is asked again on its next
        /// order.
        /// </summary>
        Dictionary<int, string> AvailableCompany = new Dictionary<int, string>();
        /// <summary>
        /// Courier id to courier code from the company list call; it is loaded once while empty and
        /// is then used to turn recommended ids into names.
        /// </summary>
        Dictionary<long, string> CompaniesCompany = new Dictionary<long, string>();

        /// <summary>
        /// All five locks are static and thus shared by every instance, while most of the
        /// dictionaries they guard belong to one instance; _lockdowm serialises only the lookup of
        /// an existing order.
        /// </summary>
        static readonly object _lockdowm =new object();
        static readonly object _lockProduct = new object();
        static readonly object _lockPush = new object();
        static readonly object _lockCompany = new object();
        static readonly object _lockCompanies = new object();

        public string ToolCode { get; set; }

        /// <summary>
        /// Returns true once the order and its product rows are written and false when any step
        /// throws; errors are logged, never rethrown. The three _decryptMask arguments count as
        /// decrypted receiver data only when all three are non-empty. The _Promise arguments are
        /// stored as given, the delivery time only when non-empty. isCover picks the outer code
        /// rule, isSort enables spec reordering, and dt supplies tid/shipcompanyid rows for
        /// Buyerimtype.
        /// </summary>
        public bool SaveOrderDetail(OBLALIA.Response.OrderIN pddorder, Sys_shop shop, bool isCover, bool isSort, System.Data.DataTable dt, string _decryptMaskName, string _decryptMaskPhone, string _decryptMaskAddress, string _Promiselogisticscode, string _Promisedeliverytime, string _Promisewrapper)
        {
            try
            {
                // The address clean-up below edits pddOrder, while the encrypted receiver fields
                // and the region ids Province_Id and City_Id are read from the pddorder argument.
                PddOrder pddOrder = (PddOrder)(new PddOrder().Clone(pddorder));

                string decryptMaskName = _decryptMaskName;
                string decryptMaskPhone = _decryptMaskPhone;
                string decryptMaskAddress = _decryptMaskAddress;
                bool isDecryptMask = false;

                // When all three pre-decrypted values are given, the phone-length test below is
                // skipped and these values are used as the receiver data.
                if (!string.IsNullOrEmpty(_decryptMaskName) && !string.IsNullOrEmpty(_decryptMaskPhone) && !string.IsNullOrEmpty(_decryptMaskAddress))
                {
                    isDecryptMask = true;
                }

                //查看是否带解密传过来的电话号码
                if (!isDecryptMask && pddorder.Receiver_Phone.Length > 11)
                {
                    // A phone longer than 11 characters is taken as encrypted text, so name, phone
                    // and address (Receiver_Address, else Address) go to Decypt with a try count
                    // of 0. If Decypt returns null, isDecryptMask still stays true while the mask
                    // values keep the passed-in arguments, so empty ones leave the receiver name
                    // and phone unset further down.
                    isDecryptMask = true;
                    string decryAddress = string.Empty;
                    if (!string.IsNullOrEmpty(pddorder.Receiver_Address))
                    {
                        decryAddress = pddorder.Receiver_Address;
                    }
                    else
                    {
                        decryAddress = pddorder.Address;
                    }
                    // The shop id from the Sys_shop argument selects the shop for the decrypt
                    // call.
                    IList<DataDecrypt> dataDecrypt = Decypt(pddorder.Order_Sn, pddorder.Receiver_Name, pddorder.Receiver_Phone, decryAddress, shop.Id, 0);
                    if (dataDecrypt != null && dataDecrypt.Count > 0)
                    {
                        foreach (DataDecrypt d in dataDecrypt)
                        {
                            // Each returned item is routed by its DataType; any other type is
                            // ignored, and a later item of the same type overwrites an earlier
                            // one.
                            if (d.DataType == 5)
                            {
                                decryptMaskName = d.DecryptedData;
                            }
                            else if (d.DataType == 6)//手机号
                            {
                                decryptMaskPhone = d.DecryptedData;
                            }
                            else if (d.DataType == 7 || d.DataType == 8)
                            {
                                decryptMaskAddress = d.DecryptedData;
                            }
                        }
                    }
                }
                // Town is saved before any normalisation, because the platform district step later
                // prefixes this untouched value to the street address.
                string town = pddOrder.Town;

                Bill_order billOrder = new Bill_order();//临时订单主表
                Bill_order oldOrder = null;

                IList<Bill_orderProduct> orderProductList = new List<Bill_orderProduct>();//订单商品集合
                // The existing order is found by order code under _lockdowm, so concurrent saves
                // query one at a time; the later write is not inside this lock.
                lock (_lockdowm)
                {
                    oldOrder = Session.GetFristEntityByWhere<Bill_order>("orderCode= {0}"
                    , new object[] { pddOrder.Order_Sn });//获取原订单信息            
               } 

                // A new order starts with Isdelete 0. For an existing order on SQL Server,
                // billOrder stays a fresh object carrying only the old Id, and BillOrderEquel
                // later copies its changed fields onto oldOrder. On other databases billOrder is
                // the loaded row itself, so fields this method leaves alone keep their stored
                // values, and the merging of message, phones and logistics below starts from the
                // stored row.
                if (oldOrder == null)
                {
                    billOrder = new Bill_order();
                    billOrder.Isdelete = 0;
                }
                else
                {
                    //sqlserver update使用the inserted 无法获取已经更新的自增量的值
                    if (AppConfig.DbType == DbTypeEnum.SQLSERVER)
                    {
                        billOrder.Id = oldOrder.Id;
                    }
                    else
                    {
                        billOrder = oldOrder;
                    }
                }

                // Location is rebuilt from empty on each save; every product line below appends
                // its stored location followed by ';'.
                billOrder.Location = string.Empty;

                billOrder.Promiselogisticscode = _Promiselogisticscode;
                billOrder.Promisewrapper = _Promisewrapper;

                if (!string.IsNullOrEmpty(_Promisedeliverytime))
                {
                    billOrder.Promisedeliverytime = DataConvert.ToDateTime(_Promisedeliverytime);
                }

                billOrder.MtkType = pddOrder.MtkType;
                billOrder.GroupStatus = pddOrder.GroupStatus;
                billOrder.RemarkTag = pddOrder.RemarkTag;
                billOrder.Billtype = pddOrder.Is_Pre_Sale;
                billOrder.Shopid = shop.Id;                
                // ExpressState -1 and Logisticstype 0 are written on every save, whatever the
                // order held before.
                billOrder.ExpressState = -1;               
                billOrder.Ordercode = pddOrder.Order_Sn;                
                billOrder.Logisticstype = 0;                

                //订单被取消的订单，京东订单表里面保存为5，取消的订单ERP的状态为8，此处增加转换代码
                if (pddOrder.Refund_Status == 2 || pddOrder.Refund_Status == 3 || pddOrder.Refund_Status == 4)
                {
                    pddOrder.Order_Status = 5;
                }
                // Refund statuses 2, 3 and 4 force Order_Status 5 just above, so such orders get
                // whatever state OrderStateGetter gives for 5, whatever their original status.
                billOrder.State = jalrero.PDDOrderPrint.DbEntity.OrderStateGetter.GetOrderStateByState(pddOrder.Order_Status.ToString());
                billOrder.RiskControlState = pddOrder.Risk_Control_Status;
                billOrder.Payment = DataConvert.ToDecimal(pddOrder.Pay_Amount);

                // Holds paid amount plus platform discount as text: Pay_Amount 90 and
                // Platform_Discount 10 give '100'.
                billOrder.Buyercustom1 = (DataConvert.ToDecimal(pddOrder.Pay_Amount) + DataConvert.ToDecimal(pddOrder.Platform_Discount)).ToString();
                billOrder.Buyercustom2 = pddOrder.Platform_Discount;//返回平台优惠金额
                billOrder.Buyercustom3 = pddOrder.Seller_Discount;//返回商家优惠金额
                billOrder.Salercustom1 = pddOrder.capital_free_discount;//白条贴现分摊让利

                billOrder.Tradetime = DataConvert.ToDateTime(pddOrder.Confirm_Time);

                billOrder.LastShipTime = DataConvert.ToDateTime(pddOrder.Last_Ship_Time);

                billOrder.Modifytime = DateTime.Now;

                billOrder.Deliverytime = DataConvert.ToDateTime(pddOrder.Shipping_Time);

                #region 用来标识是否加价 物流宝1 插件客户端与聚推网数据传输时由tms去判断
                // Buyeremail is used here as a flag: '1' when Remark contains the surcharge marker
                // text, '0' otherwise, including when Remark is empty.
                if (!string.IsNullOrEmpty(pddOrder.Remark))
                {
                    if (pddOrder.Remark.Contains("顺丰加价"))
                    {
                        billOrder.Buyeremail = "1";
                    }
                    else
                    {
                        billOrder.Buyeremail = "0";
                    }
                }
                else
                {
                    billOrder.Buyeremail = "0";
                }
                #endregion

                //拼多多的订单备注 buyermessage 取 BuyerMemo+Remark（插件保存为备注）字段
                if (!string.IsNullOrEmpty(pddOrder.BuyerMemo) && !string.IsNullOrEmpty(pddOrder.Remark))
                {
                    // With both buyer memo and remark the message is replaced outright by
                    // 'memo/remark', both trimmed, so any stored message is dropped.
                    billOrder.Buyermessage = pddOrder.BuyerMemo.Trim() + "/" + pddOrder.Remark.Trim();
                }
                else if (!string.IsNullOrEmpty(pddOrder.BuyerMemo))
                {
                    // With only a memo, it is appended to the stored message without a separator
                    // unless the message already contains it, so repeated downloads do not repeat
                    // the memo; on SQL Server the stored message is always empty here because
                    // billOrder is new.
                    if (!string.IsNullOrEmpty(billOrder.Buyermessage))
                    {
                        if (billOrder.Buyermessage.Contains(pddOrder.BuyerMemo.Trim()) == false)
                        {
                            billOrder.Buyermessage += pddOrder.BuyerMemo.Trim();
                        }
                    }
                    else
                    {
                        billOrder.Buyermessage = pddOrder.BuyerMemo.Trim();
                    }
                }
                else if (!string.IsNullOrEmpty(billOrder.Buyermessage))
                {
                    // Reached with no memo but a stored message: the remark loses leading and
                    // trailing newlines and is appended without a separator unless already
                    // contained.
                    if (!string.IsNullOrEmpty(pddOrder.Remark))
                    {
                        pddOrder.Remark = pddOrder.Remark.Trim('\n');
                    }
                    if (billOrder.Buyermessage.Contains(pddOrder.Remark.Trim()) == false)
                    {
                        billOrder.Buyermessage += pddOrder.Remark.Trim();
                    }
                }
                else
                {
                    // With no memo and no stored message, the trimmed remark alone becomes the
                    // message.
                    billOrder.Buyermessage = pddOrder.Remark.Trim();
                }

                // The fixed platform phrase is removed first together with its trailing ';' and
                // then bare, so the first removal leaves no stray separator.
                if (billOrder.Buyermessage.Contains("商家生成订单下载报表，准备发货;"))
                {
                    billOrder.Buyermessage = billOrder.Buyermessage.Replace("商家生成订单下载报表，准备发货;", "");
                }
                if (billOrder.Buyermessage.Contains("商家生成订单下载报表，准备发货"))
                {
                    billOrder.Buyermessage = billOrder.Buyermessage.Replace("商家生成订单下载报表，准备发货", "");
                }

                //字符大于499被截取
                if (!string.IsNullOrEmpty(billOrder.Buyermessage) && billOrder.Buyermessage.Length > 499)
                {
                    // The message is cut to 499 characters before the address-change segments are
                    // removed, and capped again at 500 afterwards.
                    billOrder.Buyermessage = billOrder.Buyermessage.Substring(0, 499);
                }

                billOrder.Postfee = DataConvert.ToDecimal(pddOrder.PostAge);
                billOrder.Paytime = DataConvert.ToDateTime(pddOrder.Confirm_Time);
                billOrder.Coupons = DataConvert.ToString(pddOrder.Discount_Amount);
                // Replace works on non-overlapping pairs, so ';;' becomes ';' but ';;;' only
                // becomes ';;'.
                billOrder.Buyermessage = billOrder.Buyermessage.Replace(";;", ";");
                //如果订单备注中有修改收货地址的信息，去掉此类信息  只保留用户留言和卖家备注
                if (billOrder.Buyermessage.IndexOf(";") >= 0 && billOrder.Buyermessage.IndexOf("更新收货地址由") >= 0 && billOrder.Buyermessage.IndexOf("修改为") >= 0)
                {
                    // Only a message that has a ';' and both address-change markers is split on
                    // ';', and every segment containing either marker is dropped:
                    // '留言;更新收货地址由A修改为B;备注' becomes '留言;备注'. A segment that merely contains '修改为'
                    // is dropped as well, and a message without ';' is left whole.
                    string[] sArry = billOrder.Buyermessage.Split(';');
                    string ss = "";
                    for (int i = 0; i < sArry.Length; i++)
                    {
                        if (sArry[i].IndexOf("更新收货地址由") < 0 && sArry[i].IndexOf("修改为") < 0)
                        {
                            ss = ss + sArry[i] + ";";
                        }
                    }
                    // Trimming ';' removes the separator left after the last kept segment and any
                    // empty leading segment.
                    ss = ss.Trim(';');
                    billOrder.Buyermessage = ss;
                }

                if (billOrder.Buyermessage.Length > 500)
                {
                    billOrder.Buyermessage = billOrder.Buyermessage.Substring(0, 500);
                }

                #region 订单商品明细
                // These totals run over both normal and gift lines: itemPrice becomes Totalfee,
                // totalNums becomes Nums, totalWeight becomes Weight, and the joined texts fill
                // the summary fields of the order.
                decimal itemPrice = 0;

                IList<OBLALIA.Response.Item_List> itemList = pddOrder.ItemList;//获取订单的商品明细信息

                orderProductList = new List<Bill_orderProduct>();
                string productNames = string.Empty; //商品标题集合
                string skuProperties = string.Empty; //获取sku集合
                string shortTitles = string.Empty;//获取短标题集合
                string outerCodes = string.Empty;//获取外部商品ID集
                int totalNums = 0;//商品总数量
                string buyerNick = "";
                decimal totalWeight = 0;//商品总重量
                // An empty item list skips straight to the gift list, leaving the order with gift
                // lines only or with none.
                if (itemList.Count > 0)
                {
                    foreach (OBLALIA.Response.Item_List itemDic in itemList)
                    {
                        // Each line is written later with the final order id and code; nothing in
                        // this loop touches the database except the lookups and the short-name
                        // code update.
                        Bill_orderProduct oop = new Bill_orderProduct();

                        //是否礼包
                        oop.IsGift = 0;

                        //保存图片
                        oop.Photo = itemDic.Goods_Img;

                        oop.Ordercode = pddOrder.Order_Sn;
                        oop.Productonlinekey = itemDic.Goods_Id;
                        oop.Modifytime = System.DateTime.Now;
                        // Goods_Count is read as a decimal and then converted to int, and that
                        // count also multiplies the line price and weight.
                        oop.Nums =DataConvert.ToInt( DataConvert.ToDecimal(itemDic.Goods_Count));

                        // Without isCover the platform goods id is the outer code. With isCover a
                        // non-empty Outer_Id is used, except when it is a single character that
                        // converts to 0 or less and is all digits, such as '0', which falls back
                        // to Outer_Goods_Id and then Goods_Id; '7' and 'AB12' are kept. With no
                        // Outer_Id, Outer_Goods_Id is tried before Goods_Id.
                        if (!isCover)
                        {
                            oop.Outercode = itemDic.Goods_Id;
                        }
                        //指定编码格式
                        else if (!string.IsNullOrEmpty(itemDic.Outer_Id) && itemDic.Outer_Id.Length >= 1)
                        {
                            if (itemDic.Outer_Id.Length == 1 && DataConvert.ToInt(itemDic.Outer_Id) <= 0)
                            {
                                if (IsNumber(itemDic.Outer_Id) == false)
                                {
                                    oop.Outercode = itemDic.Outer_Id;
                                }
                                else
                                {
                                    if (!string.IsNullOrEmpty(itemDic.Outer_Goods_Id))
                                    {
                                        oop.Outercode = itemDic.Outer_Goods_Id;
                                    }
                                    else
                                    {
                                        oop.Outercode = itemDic.Goods_Id;
                                    }
                                }
                            }
                            else
                            {
                                oop.Outercode = itemDic.Outer_Id;
                            }
                        }
                        else if (!string.IsNullOrEmpty(itemDic.Outer_Goods_Id))
                        {
                            oop.Outercode = itemDic.Outer_Goods_Id;
                        }
                        else
                        {
                            oop.Outercode = itemDic.Goods_Id;
                        }

                        // Codes of 50 or more characters keep their first 50, so the stored code
                        // never exceeds 50 characters; SKU ids get the same cap below.
                        if (!string.IsNullOrEmpty(oop.Outercode) && oop.Outercode.Length >= 50)
                        {
                            oop.Outercode = oop.Outercode.Substring(0, 50);
                        }

                        oop.Skuoutercode = itemDic.Sku_Id;
                        if (!string.IsNullOrEmpty(oop.Skuoutercode) && oop.Skuoutercode.Length >= 50)
                        {
                            oop.Skuoutercode = oop.Skuoutercode.Substring(0, 50);
                        }

                        oop.Price = DataConvert.ToDecimal(itemDic.Goods_Price);

                        string goodSize = itemDic.Goods_Spec;
                        // With isSort, a spec whose second part looks like a colour, or whose
                        // first part contains '码', is swapped to 'second,first' and anything after
                        // the second part is dropped: 'XL码,红色' becomes '红色,XL码', and 'M,黑色,加绒'
                        // becomes '黑色,M'. A spec like '红色,XL' that fails all three tests is kept
                        // whole.
                        if (isSort == true && itemDic.Goods_Spec.Contains(","))
                        {
                            string[] goodsArray = itemDic.Goods_Spec.Split(',');
                            if (goodsArray.Length > 1)
                            {
                                if (goodsArray[1].Contains("色") || CheckColor(goodsArray[1]) || goodsArray[0].Contains("码"))
                                {
                                    goodSize = goodsArray[1] + "," + goodsArray[0];
                                }
                                else
                                {
                                    goodSize = itemDic.Goods_Spec;
                                }
                            }
                        }

                        // buyerNick ends as the Goods_Id of the last line handled, gifts included,
                        // and is stored as Buyernick.
                        buyerNick = itemDic.Goods_Id;
                        oop.Productonlinekey = itemDic.Goods_Id;
                        oop.Productsellproperty = goodSize;
                        oop.Productname = itemDic.Goods_Name;

                        // Line total is Price times Nums, for example 12.50 × 3 = 37.50, which is
                        // also added to itemPrice for Totalfee.
                        decimal itemtotalprice = oop.Price * oop.Nums;
                        oop.Totalprice = itemtotalprice;
                        itemPrice += itemtotalprice;

                        orderProductList.Add(oop);

                        // Names are appended only while the text is under 400 characters, so the
                        // last name appended can carry it past 400.
                        if (productNames.Length < 400)
                        {
                            productNames = productNames + oop.Productname + ",";
                        }
                        #region 遍历商品短标题和商品编码
                        // When the SetDownLoadBySkuIdValue user setting is 'true', short title and
                        // weight come only from Bill_skuShortName keyed by SKU id and Goods_Id,
                        // and none of the fallbacks below are tried; the returned row must also
                        // repeat the same SKU id.
                        if (ToolServer.ConfigData.GetUserConfig("AppConfig", "SetDownLoadBySkuId", "SetDownLoadBySkuIdValue", "") == "true")
                        {
                            string sql = "skuid={0} AND code={1} ";
                            var bill_SkuShortName = Session.GetFristEntityByWhere<Bill_skuShortName>(sql, new object[] { oop.Skuoutercode, oop.Productonlinekey }, true);
                            if (bill_SkuShortName != null && bill_SkuShortName.SkuId == oop.Skuoutercode && (!string.IsNullOrEmpty(bill_SkuShortName.ItemShortName) || !string.IsNullOrEmpty(bill_SkuShortName.Weight)))
                            {
                                oop.Shorttitle = bill_SkuShortName.ItemShortName;
                                oop.Weight = bill_SkuShortName.Weight;
                            }
                        }
                        else if (!string.IsNullOrEmpty(oop.Outercode))
                        {
                            // An outer code not yet in _productInfo is looked up in earlier
                            // product rows first; a code already present skips that query and goes
                            // straight to the short-name table in the else branch.
                            if (!_productInfo.ContainsKey(oop.Outercode))
                            {
                                DateTime dt3 = DateTime.Now;
                                string sql2 = "(shortTitle is not null and outerCode={0}) or (weight is not null  and outerCode={0}) ";
                                Bill_orderProduct bill_orderProduct = Session.GetFristEntityByWhere<Bill_orderProduct>(sql2, new object[] { oop.Outercode });
                                // The measured query time decides caching: only a lookup slower
                                // than one second records the code, with the row found or with
                                // null.
                                TimeSpan ts10025 = DateTime.Now - dt3;
                                if (bill_orderProduct != null)
                                {
                                    if (!string.IsNullOrEmpty(bill_orderProduct.Shorttitle) || !string.IsNullOrEmpty(bill_orderProduct.Weight))
                                    {
                                        if (ts10025.TotalSeconds > 1)
                                        {
                                            lock (_lockProduct)
                                            {
                                                if (!_productInfo.ContainsKey(oop.Outercode))
                                                {
                                                    _productInfo.Add(oop.Outercode, bill_orderProduct);
                                                }
                                            }
                                        }
                                        // A hit on an earlier product row ends the search for this
                                        // line, and the goto jumps to the shared totals.
                                        oop.Shorttitle = bill_orderProduct.Shorttitle;
                                        oop.Weight = bill_orderProduct.Weight;
                                        //跳出当前函数
                                        goto fenlei;
                                    }
                                }

                                if (ts10025.TotalSeconds > 1)
                                {
                                    lock (_lockProduct)
                                    {
                                        if (!_productInfo.ContainsKey(oop.Outercode))
                                        {
                                            _productInfo.Add(oop.Outercode, null);
                                        }
                                    }
                                }

                                // Next the short-name table is searched by outer code, then by
                                // Goods_Id.
                                sql2 = "(itemshortname is not null and code={0}) or (weight is not null  and code={0}) ";
                                Bill_itemShortName tempBis = Session.GetFristEntityByWhere<Bill_itemShortName>(sql2, new object[] { oop.Outercode }, true);
                                if (tempBis != null)
                                {
                                    if (!string.IsNullOrEmpty(tempBis.Itemshortname) || !string.IsNullOrEmpty(tempBis.Weight))
                                    {
                                        oop.Shorttitle = tempBis.Itemshortname;
                                        oop.Weight = tempBis.Weight;
                                        //跳出当前函数
                                        goto fenlei;
                                    }
                                }

                                //用itemid再取一次商家编码
                                sql2 = "(itemshortname is not null  and code={0})  or (weight is not null  and code={0}) ";
                                Bill_itemShortName tempBis2 = Session.GetFristEntityByWhere<Bill_itemShortName>(sql2, new object[] { itemDic.Goods_Id }, true);
                                if (tempBis2 != null && (!string.IsNullOrEmpty(tempBis2.Itemshortname) || !string.IsNullOrEmpty(tempBis2.Weight)))
                                {
                                    oop.Shorttitle = tempBis2.Itemshortname;
                                    oop.Weight = tempBis2.Weight;
                                    // A short-name row found by Goods_Id is rewritten to carry
                                    // this line's outer code, so a later lookup by outer code
                                    // finds it directly; this update is written at once, outside
                                    // the order transaction.
                                    if (tempBis2.Code != oop.Outercode)
                                    {
                                        tempBis2.Code = oop.Outercode;
                                        Session.UpdateByKey<Bill_itemShortName>(tempBis2);
                                    }
                                    goto fenlei;
                                }
                            }
                            else
                            {
                                string sql2 = "(itemshortname is not null and code={0}) or (weight is not null  and code={0}) ";
                                Bill_itemShortName tempBis = Session.GetFristEntityByWhere<Bill_itemShortName>(sql2, new object[] { oop.Outercode }, true);
                                if (tempBis != null)
                                {
                                    if (!string.IsNullOrEmpty(tempBis.Itemshortname) || !string.IsNullOrEmpty(tempBis.Weight))
                                    {
                                        oop.Shorttitle = tempBis.Itemshortname;
                                        oop.Weight = tempBis.Weight;
                                        //跳出当前函数
                                        goto fenlei;
                                    }
                                }
                                //用itemid再取一次商家编码
                                sql2 = "(itemshortname is not null  and code={0})  or (weight is not null  and code={0}) ";
                                Bill_itemShortName tempBis2 = Session.GetFristEntityByWhere<Bill_itemShortName>(sql2, new object[] { itemDic.Goods_Id }, true);
                                if (tempBis2 != null && (!string.IsNullOrEmpty(tempBis2.Itemshortname) || !string.IsNullOrEmpty(tempBis2.Weight)))
                                {
                                    oop.Shorttitle = tempBis2.Itemshortname;
                                    oop.Weight = tempBis2.Weight;
                                    if (tempBis2.Code != oop.Outercode)
                                    {
                                        tempBis2.Code = oop.Outercode;
                                        Session.UpdateByKey<Bill_itemShortName>(tempBis2);
                                    }
                                    goto fenlei;
                                }
                            }
                        }
                        else if (!_productInfo.ContainsKey(oop.Productname))
                        {
                            // With no outer code, the product name is the key: earlier product
                            // rows first, then the short-name table by item name.
                            DateTime dt3 = DateTime.Now;
                            string sql2 = "(shortTitle is not null and productname={0}) or (weight is not null  and productname={0}) ";
                            Bill_orderProduct bill_orderProduct = Session.GetFristEntityByWhere<Bill_orderProduct>(sql2, new object[] { oop.Productname }, true);
                            TimeSpan ts10025 = DateTime.Now - dt3;
                            if (bill_orderProduct != null)
                            {
                                if (!string.IsNullOrEmpty(bill_orderProduct.Shorttitle) || !string.IsNullOrEmpty(bill_orderProduct.Weight))
                                {
                                    if (ts10025.TotalSeconds > 1)
                                    {
                                        lock (_lockProduct)
                                        {
                                            if (!_productInfo.ContainsKey(oop.Productname))
                                            {
                                                _productInfo.Add(oop.Productname, bill_orderProduct);
                                            }
                                        }
                                    }
                                    oop.Shorttitle = bill_orderProduct.Shorttitle;
                                    oop.Weight = bill_orderProduct.Weight;
                                    //跳出当前函数
                                    goto fenlei;
                                }
                            }

                            // Here a slow lookup that found nothing records the name and jumps to
                            // the totals, so this line skips the short-name table; the outer-code
                            // branch above continues instead.
                            if (ts10025.TotalSeconds > 1)
                            {
                                lock (_lockProduct)
                                {
                                    if (!_productInfo.ContainsKey(oop.Productname))
                                    {
                                        _productInfo.Add(oop.Productname, null);
                                    }
                                    //跳出当前函数                            
                                    goto fenlei;
                                }
                            }


                            sql2 = "(itemshortname is not null  and itemname={0})  or (weight is not null  and itemname={0}) ";
                            Bill_itemShortName bill_itemShortName2 = Session.GetFristEntityByWhere<Bill_itemShortName>(sql2, new object[] { oop.Productname }, true);
                            if (bill_itemShortName2 != null && (!string.IsNullOrEmpty(bill_itemShortName2.Itemshortname) || !string.IsNullOrEmpty(bill_itemShortName2.Weight)))
                            {
                                oop.Shorttitle = bill_itemShortName2.Itemshortname;
                                oop.Weight = bill_itemShortName2.Weight;
                            }
                        }
                        else
                        {
                            // A product name already cached goes straight to the short-name table
                            // by item name.
                            string sql2 = "(itemshortname is not null  and itemname={0})  or (weight is not null  and itemname={0}) ";
                            Bill_itemShortName bill_itemShortName2 = Session.GetFristEntityByWhere<Bill_itemShortName>(sql2, new object[] { oop.Productname }, true);
                            if (bill_itemShortName2 != null && (!string.IsNullOrEmpty(bill_itemShortName2.Itemshortname) || !string.IsNullOrEmpty(bill_itemShortName2.Weight)))
                            {
                                oop.Shorttitle = bill_itemShortName2.Itemshortname;
                                oop.Weight = bill_itemShortName2.Weight;
                            }
                        }
                    #endregion
                    // Every line reaches these totals whether or not a title was found; the goto
                    // statements above only skip the remaining lookups, and a missing short title
                    // still adds a ',' so titles stay aligned with outer codes.
                    fenlei :
                        shortTitles = shortTitles + oop.Shorttitle + ",";
                        outerCodes = outerCodes + oop.Outercode + ",";
                        totalNums += oop.Nums;
                        skuProperties = skuProperties + oop.Productsellproperty + ",";
                        // Weight is stored as text; each line adds its converted weight times
                        // Nums, so '0.5' with 4 pieces adds 2.
                        totalWeight = totalWeight + (DataConvert.ToDecimal(oop.Weight) * oop.Nums);
                        // The location comes from Bill_skuShortName by outer code and SKU id for
                        // every line, apart from the title lookup, and each non-empty location is
                        // appended with ';'.
                        string locationSql = "code={0} and  skuId={1}";
                        Bill_skuShortName model = Session.GetFristEntityByWhere<Bill_skuShortName>(locationSql, new object[] { oop.Outercode, oop.Skuoutercode });
                        if (model != null)
                        {
                            if (!string.IsNullOrEmpty(model.Location))
                            {
                                billOrder.Location = billOrder.Location + model.Location + ";";
                            }
                        }
                    }
                }

                //保存礼品列表
                if (pddOrder.Gift_List != null && pddOrder.Gift_List.Count > 0)
                {
                    // GiftType 1 marks that the order has gift lines; nothing here sets it back
                    // when an order has none.
                    billOrder.GiftType = 1;
                    foreach (OBLALIA.Response.Gift_List itemDic in pddOrder.Gift_List)
                    {
                        // Gift lines follow the same rules as normal lines but with IsGift 1, and
                        // their Ordercode is only filled when the rows are written.
                        Bill_orderProduct oop = new Bill_orderProduct();

                        //是否礼包
                        oop.IsGift = 1;
                        oop.Productonlinekey = itemDic.Goods_Id;

                        //保存图片
                        oop.Photo = itemDic.Goods_Img;

                        oop.Modifytime = System.DateTime.Now;
                        oop.Nums =DataConvert.ToInt( DataConvert.ToDecimal(itemDic.Goods_Count));

                        if (!isCover)
                        {
                            oop.Outercode = itemDic.Goods_Id;
                        }
                        //指定编码格式
                        else if (!string.IsNullOrEmpty(itemDic.Outer_Id) && itemDic.Outer_Id.Length >= 1)
                        {
                            if (itemDic.Outer_Id.Length == 1 && DataConvert.ToInt(itemDic.Outer_Id) <= 0)
                            {
                                if (IsNumber(itemDic.Outer_Id) == false)
                                {
                                    oop.Outercode = itemDic.Outer_Id;
                                }
                                else
                                {
                                    if (!string.IsNullOrEmpty(itemDic.Outer_Goods_Id))
                                    {
                                        oop.Outercode = itemDic.Outer_Goods_Id;
                                    }
                                    else
                                    {
                                        oop.Outercode = itemDic.Goods_Id;
                                    }
                                }
                            }
                            else
                            {
                                oop.Outercode = itemDic.Outer_Id;
                            }
                        }
                        else if (!string.IsNullOrEmpty(itemDic.Outer_Goods_Id))
                        {
                            oop.Outercode = itemDic.Outer_Goods_Id;
                        }
                        else
                        {
                            oop.Outercode = itemDic.Goods_Id;
                        }

                        if (!string.IsNullOrEmpty(oop.Outercode) && oop.Outercode.Length >= 50)
                        {
                            oop.Outercode = oop.Outercode.Substring(0, 50);
                        }

                        oop.Skuoutercode = itemDic.Sku_Id;
                        if (!string.IsNullOrEmpty(oop.Skuoutercode) && oop.Skuoutercode.Length >= 50)
                        {
                            oop.Skuoutercode = oop.Skuoutercode.Substring(0, 50);
                        }

                        oop.Price = DataConvert.ToDecimal(itemDic.Goods_Price);

                        string goodSize = itemDic.Goods_Spec;
                        if (isSort == true && itemDic.Goods_Spec.Contains(","))
                        {
                            string[] goodsArray = itemDic.Goods_Spec.Split(',');
                            if (goodsArray.Length > 1)
                            {
                                if (goodsArray[1].Contains("色") || CheckColor(goodsArray[1]) || goodsArray[0].Contains("码"))
                                {
                                    goodSize = goodsArray[1] + "," + goodsArray[0];
                                }
                                else
                                {
                                    goodSize = itemDic.Goods_Spec;
                                }
                            }
                        }

                        buyerNick = itemDic.Goods_Id;
                        oop.Productonlinekey = itemDic.Goods_Id;
                        oop.Productsellproperty = goodSize;
                        oop.Productname = itemDic.Goods_Name;

                        decimal itemtotalprice = oop.Price * oop.Nums;
                        oop.Totalprice = itemtotalprice;
                        itemPrice += itemtotalprice;

                        orderProductList.Add(oop);

                        if (productNames.Length < 400)
                        {
                            productNames = productNames + oop.Productname + ",";
                        }
                        #region 遍历商品短标题和商品编码
                        if (ToolServer.ConfigData.GetUserConfig("AppConfig", "SetDownLoadBySkuId", "SetDownLoadBySkuIdValue", "") == "true")
                        {
                            string sql = "skuid={0} AND code={1} ";
                            var bill_SkuShortName = Session.GetFristEntityByWhere<Bill_skuShortName>(sql, new object[] { oop.Skuoutercode, oop.Productonlinekey }, true);
                            if (bill_SkuShortName != null && bill_SkuShortName.SkuId == oop.Skuoutercode && (!string.IsNullOrEmpty(bill_SkuShortName.ItemShortName) || !string.IsNullOrEmpty(bill_SkuShortName.Weight)))
                            {
                                oop.Shorttitle = bill_SkuShortName.ItemShortName;
                                oop.Weight = bill_SkuShortName.Weight;
                            }
                        }
                        else if (!string.IsNullOrEmpty(oop.Outercode))
                        {
                            if (!_productInfo.ContainsKey(oop.Outercode))
                            {
                                DateTime dt3 = DateTime.Now;
                                string sql2 = "(shortTitle is not null and outerCode={0}) or (weight is not null  and outerCode={0}) ";
                                Bill_orderProduct bill_orderProduct = Session.GetFristEntityByWhere<Bill_orderProduct>(sql2, new object[] { oop.Outercode });
                                TimeSpan ts10025 = DateTime.Now - dt3;
                                if (bill_orderProduct != null)
                                {
                                    if (!string.IsNullOrEmpty(bill_orderProduct.Shorttitle) || !string.IsNullOrEmpty(bill_orderProduct.Weight))
                                    {
                                        if (ts10025.TotalSeconds > 1)
                                        {
                                            lock (_lockProduct)
                                            {
                                                if (!_productInfo.ContainsKey(oop.Outercode))
                                                {
                                                    _productInfo.Add(oop.Outercode, bill_orderProduct);
                                                }
                                            }
                                        }
                                        oop.Shorttitle = bill_orderProduct.Shorttitle;
                                        oop.Weight = bill_orderProduct.Weight;
                                        //跳出当前函数
                                        goto fenlei;
                                    }
                                }

                                if (ts10025.TotalSeconds > 1)
                                {
                                    lock (_lockProduct)
                                    {
                                        if (!_productInfo.ContainsKey(oop.Outercode))
                                        {
                                            _productInfo.Add(oop.Outercode, null);
                                        }
                                    }
                                }

                                sql2 = "(itemshortname is not null and code={0}) or (weight is not null  and code={0}) ";
                                Bill_itemShortName tempBis = Session.GetFristEntityByWhere<Bill_itemShortName>(sql2, new object[] { oop.Outercode }, true);
                                if (tempBis != null)
                                {
                                    if (!string.IsNullOrEmpty(tempBis.Itemshortname) || !string.IsNullOrEmpty(tempBis.Weight))
                                    {
                                        oop.Shorttitle = tempBis.Itemshortname;
                                        oop.Weight = tempBis.Weight;
                                        //跳出当前函数
                                        goto fenlei;
                                    }
                                }

                                //用itemid再取一次商家编码
                                sql2 = "(itemshortname is not null  and code={0})  or (weight is not null  and code={0}) ";
                                Bill_itemShortName tempBis2 = Session.GetFristEntityByWhere<Bill_itemShortName>(sql2, new object[] { itemDic.Goods_Id }, true);
                                if (tempBis2 != null && (!string.IsNullOrEmpty(tempBis2.Itemshortname) || !string.IsNullOrEmpty(tempBis2.Weight)))
                                {
                                    oop.Shorttitle = tempBis2.Itemshortname;
                                    oop.Weight = tempBis2.Weight;
                                    if (tempBis2.Code != oop.Outercode)
                                    {
                                        tempBis2.Code = oop.Outercode;
                                        Session.UpdateByKey<Bill_itemShortName>(tempBis2);
                                    }
                                    goto fenlei;
                                }
                            }
                            else
                            {
                                string sql2 = "(itemshortname is not null and code={0}) or (weight is not null  and code={0}) ";
                                Bill_itemShortName tempBis = Session.GetFristEntityByWhere<Bill_itemShortName>(sql2, new object[] { oop.Outercode }, true);
                                if (tempBis != null)
                                {
                                    if (!string.IsNullOrEmpty(tempBis.Itemshortname) || !string.IsNullOrEmpty(tempBis.Weight))
                                    {
                                        oop.Shorttitle = tempBis.Itemshortname;
                                        oop.Weight = tempBis.Weight;
                                        //跳出当前函数
                                        goto fenlei;
                                    }
                                }
                                //用itemid再取一次商家编码
                                sql2 = "(itemshortname is not null  and code={0})  or (weight is not null  and code={0}) ";
                                Bill_itemShortName tempBis2 = Session.GetFristEntityByWhere<Bill_itemShortName>(sql2, new object[] { itemDic.Goods_Id }, true);
                                if (tempBis2 != null && (!string.IsNullOrEmpty(tempBis2.Itemshortname) || !string.IsNullOrEmpty(tempBis2.Weight)))
                                {
                                    oop.Shorttitle = tempBis2.Itemshortname;
                                    oop.Weight = tempBis2.Weight;
                                    if (tempBis2.Code != oop.Outercode)
                                    {
                                        tempBis2.Code = oop.Outercode;
                                        Session.UpdateByKey<Bill_itemShortName>(tempBis2);
                                    }
                                    goto fenlei;
                                }
                            }
                        }
                        else if (!_productInfo.ContainsKey(oop.Productname))
                        {
                            DateTime dt3 = DateTime.Now;
                            string sql2 = "(shortTitle is not null and productname={0}) or (weight is not null  and productname={0}) ";
                            Bill_orderProduct bill_orderProduct = Session.GetFristEntityByWhere<Bill_orderProduct>(sql2, new object[] { oop.Productname }, true);
                            TimeSpan ts10025 = DateTime.Now - dt3;
                            if (bill_orderProduct != null)
                            {
                                if (!string.IsNullOrEmpty(bill_orderProduct.Shorttitle) || !string.IsNullOrEmpty(bill_orderProduct.Weight))
                                {
                                    if (ts10025.TotalSeconds > 1)
                                    {
                                        lock (_lockProduct)
                                        {
                                            if (!_productInfo.ContainsKey(oop.Productname))
                                            {
                                                _productInfo.Add(oop.Productname, bill_orderProduct);
                                            }
                                        }
                                    }
                                    oop.Shorttitle = bill_orderProduct.Shorttitle;
                                    oop.Weight = bill_orderProduct.Weight;
                                    //跳出当前函数
                                    goto fenlei;
                                }
                            }

                            if (ts10025.TotalSeconds > 1)
                            {
                                lock (_lockProduct)
                                {
                                    if (!_productInfo.ContainsKey(oop.Productname))
                                    {
                                        _productInfo.Add(oop.Productname, null);
                                    }
                                    //跳出当前函数                            
                                    goto fenlei;
                                }
                            }

                            sql2 = "(itemshortname is not null  and itemname={0})  or (weight is not null  and itemname={0}) ";
                            Bill_itemShortName bill_itemShortName2 = Session.GetFristEntityByWhere<Bill_itemShortName>(sql2, new object[] { oop.Productname }, true);
                            if (bill_itemShortName2 != null && (!string.IsNullOrEmpty(bill_itemShortName2.Itemshortname) || !string.IsNullOrEmpty(bill_itemShortName2.Weight)))
                            {
                                oop.Shorttitle = bill_itemShortName2.Itemshortname;
                                oop.Weight = bill_itemShortName2.Weight;
                            }
                        }
                        else
                        {
                            string sql2 = "(itemshortname is not null  and itemname={0})  or (weight is not null  and itemname={0}) ";
                            Bill_itemShortName bill_itemShortName2 = Session.GetFristEntityByWhere<Bill_itemShortName>(sql2, new object[] { oop.Productname }, true);
                            if (bill_itemShortName2 != null && (!string.IsNullOrEmpty(bill_itemShortName2.Itemshortname) || !string.IsNullOrEmpty(bill_itemShortName2.Weight)))
                            {
                                oop.Shorttitle = bill_itemShortName2.Itemshortname;
                                oop.Weight = bill_itemShortName2.Weight;
                            }
                        }
                    #endregion

                    fenlei:
                        shortTitles = shortTitles + oop.Shorttitle + ",";
                        outerCodes = outerCodes + oop.Outercode + ",";
                        totalNums += oop.Nums;
                        skuProperties = skuProperties + oop.Productsellproperty + ",";
                        totalWeight = totalWeight + (DataConvert.ToDecimal(oop.Weight) * oop.Nums);
                        string locationSql = "code={0} and  skuId={1}";
                        Bill_skuShortName model = Session.GetFristEntityByWhere<Bill_skuShortName>(locationSql, new object[] { oop.Outercode, oop.Skuoutercode });
                        if (model != null)
                        {
                            if (!string.IsNullOrEmpty(model.Location))
                            {
                                billOrder.Location = billOrder.Location + model.Location + ";";
                            }
                        }
                    }
                }                
                // Totalfee is the sum of all line totals, gifts included, not the paid amount.
                billOrder.Buyernick = buyerNick;
                billOrder.Totalfee = itemPrice;
                //主订单表只展示10条商品名称+sku
                billOrder.Productname = productNames.Trim(',').IndexOf(',') > 0 ? "【多件】" + productNames.Trim(',') : productNames;

                // Product names that, once trimmed, still contain a ',' past the first character
                // get the '【多件】' prefix, so 'A,B,' becomes '【多件】A,B'; a single name keeps its
                // trailing comma, as in 'A,'.
                if (outerCodes.Length >= 100)
                {
                    // Outer codes of 100 characters or more keep their first 99, with commas
                    // trimmed from both ends.
                    billOrder.Outercode = outerCodes.Substring(0, 99).Trim(',');
                }
                else
                {
                    billOrder.Outercode = outerCodes.Trim(',');
                }
                    

                billOrder.Nums = totalNums;
                if (!string.IsNullOrEmpty(skuProperties))
                {
                    billOrder.ProductSellPropertys = skuProperties.Trim(',');
                }
                if (!string.IsNullOrEmpty(shortTitles))
                {
                    billOrder.ShortTitle = shortTitles.Trim(',');
                }
                
                billOrder.Weight = totalWeight;
                billOrder.ShortTitle = billOrder.ShortTitle.Trim(',');

                #endregion

                // A new tracking number wins; with none, the stored one is kept, which matters on
                // SQL Server where billOrder starts empty.
                if (!string.IsNullOrEmpty(pddOrder.Tracking_Number))
                {
                    billOrder.Logisticsno = pddOrder.Tracking_Number;
                }
                else if (oldOrder != null)
                {
                    billOrder.Logisticsno = oldOrder.Logisticsno;
                }
                string logisticsId = pddOrder.Logistics_Id;
                //保存物流资料，如果插件取值异常，保留原数据
                //物流名称 取物流编码
                if (!string.IsNullOrEmpty(logisticsId) && logisticsId != "0")
                {
                    // A courier id of '0' or empty keeps the stored courier; a non-zero id that
                    // maps to no company under system id 26 sets neither field.
                    Sys_shipCompany shipCompany = ToolServer.BaseData.ConvertShipCompanyBySysIdAndValue(26, logisticsId);
                    if (shipCompany != null)
                    {
                        billOrder.Logisticscompany = shipCompany.Name;
                        billOrder.Logisticscompanyid = shipCompany.Id;
                    }
                }
                else if (oldOrder != null)
                {
                    billOrder.Logisticscompany = oldOrder.Logisticscompany;
                    billOrder.Logisticscompanyid = oldOrder.Logisticscompanyid;
                }
                //保存一单多物流
                if (pddOrder.Extra_Delivery != null && pddOrder.Extra_Delivery.Count > 0)
                {
                    StringBuilder sbs = new StringBuilder();
                    foreach (Extra_Delivery_List deliveryList in pddOrder.Extra_Delivery)
                    {
                        // Each extra delivery with a courier id other than '0', a tracking number
                        // and a known company adds 'name_number;', so two give 'A_111;B_222;';
                        // when none qualify ExtraDeliveryList keeps its previous value.
                        if (!string.IsNullOrEmpty(deliveryList.Logistics_Id) && deliveryList.Logistics_Id != "0" && !string.IsNullOrEmpty(deliveryList.Tracking_Number))
                        {
                            Sys_shipCompany shipCompany = ToolServer.BaseData.ConvertShipCompanyBySysIdAndValue(26, deliveryList.Logistics_Id);
                            if (shipCompany != null)
                            {
                                sbs.Append(shipCompany.Name + "_" + deliveryList.Tracking_Number + ";");
                            }
                        }
                    }
                    if (sbs.Length > 0)
                    {
                        billOrder.ExtraDeliveryList = sbs.ToString();
                    }
                }

                #region pdd地址处理
                // The decrypted name fills both receiver and buyer name; an empty one leaves both
                // as they were.
                if (isDecryptMask)
                {
                    if (!string.IsNullOrEmpty(decryptMaskName))
                    {
                        billOrder.Receivername = decryptMaskName;
                        billOrder.Buyername = decryptMaskName;
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(pddOrder.Receiver_Name))
                    {
                        billOrder.Receivername = pddOrder.Receiver_Name;
                        billOrder.Buyername = pddOrder.Receiver_Name;
                    }
                }
                //判断是否未出库订单，如果为未出库订单，且标记发货的时候，不用改动联系方式，若为正常订单（未发货，已发货，已出库）都需要更新联系方式
                //拼多多收货人联系号码 分手机号码和收货固定电话传过来
                if (billOrder.State == 1)
                {
                    // State 1 overwrites the contacts: a decrypted phone goes to both mobile and
                    // phone, while a plain 11-character number goes to mobile only and any other
                    // length to phone only.
                    if (isDecryptMask)
                    {
                        if (!string.IsNullOrEmpty(decryptMaskPhone))
                        {
                            billOrder.Receivermobile = decryptMaskPhone;
                            billOrder.Receiverphone = decryptMaskPhone;
                        }
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(pddOrder.Receiver_Phone))
                        {
                            if (pddOrder.Receiver_Phone.Length == 11)
                            {
                                billOrder.Receivermobile = pddOrder.Receiver_Phone;
                            }
                            else
                            {
                                billOrder.Receiverphone = pddOrder.Receiver_Phone;
                            }

                        }
                    }
                }
                else
                {
                    // Other states only fill blanks, so contacts already stored on the order are
                    // kept.
                    if (isDecryptMask)
                    {
                        if (string.IsNullOrEmpty(billOrder.Receivermobile) && !string.IsNullOrEmpty(decryptMaskPhone))
                        {
                            billOrder.Receivermobile = decryptMaskPhone;
                        }

                        if (string.IsNullOrEmpty(billOrder.Receiverphone) && !string.IsNullOrEmpty(decryptMaskPhone))
                        {
                            billOrder.Receiverphone = decryptMaskPhone;
                        }
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(billOrder.Receivermobile) && !string.IsNullOrEmpty(pddOrder.Receiver_Phone) && pddOrder.Receiver_Phone.Length == 11)
                        {
                            billOrder.Receivermobile = pddOrder.Receiver_Phone;
                        }

                        if (string.IsNullOrEmpty(billOrder.Receiverphone) && !string.IsNullOrEmpty(pddOrder.Receiver_Phone) && pddOrder.Receiver_Phone.Length != 11)
                        {
                            billOrder.Receiverphone = pddOrder.Receiver_Phone;
                        }
                    }
                }

                //2018-01-19  订单采集线收货人地址过长，导致无法保存订单。地址截取保存到50位，取根据收件人保存
                if (isDecryptMask)
                {
                    // An address longer than 100 characters keeps its first 50, while one of 100
                    // or fewer is stored whole; the plain address below follows the same rule.
                    if (!string.IsNullOrEmpty(decryptMaskAddress))
                    {
                        if (decryptMaskAddress.Length > 100)
                        {
                            billOrder.Buyeraddress = decryptMaskAddress.Substring(0, 50);
                        }
                        else
                        {
                            billOrder.Buyeraddress = decryptMaskAddress;
                        }
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(pddOrder.Address))
                    {
                        //这里判断一下，如果地址太长了，则截取
                        if (pddOrder.Address.Length > 100)
                        {
                            billOrder.Buyeraddress = pddOrder.Address.Substring(0, 50);
                        }
                        else
                        {
                            billOrder.Buyeraddress = pddOrder.Address;
                        }
                    }
                }
                // The original encrypted values are kept alongside the decrypted ones, with
                // Address standing in when Receiver_Address is empty.
                if (isDecryptMask)
                {
                    if (!string.IsNullOrEmpty(pddorder.Receiver_Name))
                    {
                        billOrder.EncryptReceiverName = pddorder.Receiver_Name;
                    }
                    if (!string.IsNullOrEmpty(pddorder.Receiver_Phone))
                    {
                        billOrder.EncryptReceiverPhone = pddorder.Receiver_Phone;
                    }
                    if (!string.IsNullOrEmpty(pddorder.Receiver_Address))
                    {
                        billOrder.EncryptReceiverAddress = pddorder.Receiver_Address;
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(pddorder.Address))
                        {
                            billOrder.EncryptReceiverAddress = pddorder.Address;
                        }
                    }
                }
                //订单结构更新
                billOrder.Buyerimtype = 0;

                //2018-01-20  用于显示聚推标准地址
                if (!string.IsNullOrEmpty(pddOrder.Province))
                {
                    // Built from the raw province, city and town before the renaming below, unlike
                    // Receiverdistrict.
                    billOrder.PddReceiverDistrict = pddOrder.Province + " " + pddOrder.City + " " + pddOrder.Town;
                }

                //特殊处理pdd地址数据 导致重复
                bool isChongqingCounty = pddOrder.Province.IndexOf("重庆") >= 0 && pddOrder.City.IndexOf("县") >= 0;
                // isChongqingCounty is computed once and reused in both matching steps: City
                // becomes '重庆市' for the district text and '重庆' for matching.
                if (isChongqingCounty)
                {
                    pddOrder.City = "重庆市";//我们系统结果是 重庆市 重庆市 沙坪坝区  这样匹配了
                }

                //江西 省直辖县级行政区划 景德镇市 鄱阳县，要去掉省直辖县级行政区划
                if (pddOrder.City.IndexOf("省直辖县级行政区划") >= 0)
                {
                    // The marker is removed from Address, and City then takes the Town value, so
                    // 'X省 省直辖县级行政区划 Y市' ends with City 'Y市' and Town 'Y市'.
                    pddOrder.Address = pddOrder.Address.Replace("省直辖县级行政区划", "");
                }

                if (pddOrder.City.IndexOf("省直辖县级行政区划") >= 0)
                {
                    pddOrder.City = pddOrder.Town;
                }
                if (!string.IsNullOrEmpty(pddOrder.Province))
                {
                    // Receiverdistrict uses the cleaned names joined by spaces, and is left unset
                    // when Province is empty.
                    billOrder.Receiverdistrict = pddOrder.Province + " " + pddOrder.City + " " + pddOrder.Town;
                }

                //生成街道地址,替换省市区
                String replaceWord = string.Empty;
                if (isDecryptMask)
                {
                    if (!string.IsNullOrEmpty(decryptMaskAddress))
                    {
                        replaceWord = decryptMaskAddress;
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(pddOrder.Address))
                    {
                        replaceWord = pddOrder.Address;
                    }
                }

                // The street address is what remains after the province, city and town names are
                // cut from the address: with province 'A省', city 'B市' and town 'C区', 'A省B市C区X路1号'
                // becomes 'X路1号'.
                if (!string.IsNullOrEmpty(replaceWord))
                {
                    // The names are used as regular expression patterns. A name found more than
                    // once keeps the text after its first occurrence, while a single occurrence is
                    // removed. An empty name matches at every position, so the substring branch
                    // runs and keeps the text whole.
                    if (System.Text.RegularExpressions.Regex.Matches(replaceWord, pddOrder.Province).Count > 1)
                    {
                        replaceWord = replaceWord.Substring(replaceWord.IndexOf(pddOrder.Province) + pddOrder.Province.Length, replaceWord.Length - (replaceWord.IndexOf(pddOrder.Province) + pddOrder.Province.Length));
                    }
                    else
                    {
                        replaceWord = replaceWord.Replace(pddOrder.Province, "");
                    }

                    // The city and town counts are taken on pddOrder.Address, while the province
                    // count above uses the working text.
                    if (System.Text.RegularExpressions.Regex.Matches(pddOrder.Address, pddOrder.City).Count > 1)
                    {
                        replaceWord = replaceWord.Substring(replaceWord.IndexOf(pddOrder.City) + pddOrder.City.Length, replaceWord.Length - (replaceWord.IndexOf(pddOrder.City) + pddOrder.City.Length));
                    }
                    else
                    {
                        replaceWord = replaceWord.Replace(pddOrder.City, "");
                    }

                    if (System.Text.RegularExpressions.Regex.Matches(pddOrder.Address, pddOrder.Town).Count > 1)
                    {
                        replaceWord = replaceWord.Substring(replaceWord.IndexOf(pddOrder.Town) + pddOrder.Town.Length, replaceWord.Length - (replaceWord.IndexOf(pddOrder.Town) + pddOrder.Town.Length));
                    }
                    else
                    {
                        replaceWord = replaceWord.Replace(pddOrder.Town, "");
                    }
                    // Over 100 characters keeps the first 50, the same cap as Buyeraddress.
                    if (replaceWord.Length > 100)
                    {
                        replaceWord = replaceWord.Substring(0, 50);
                    }
                }
                //2016-10-20      如果街道地址为空，直接等于地址
                if (string.IsNullOrEmpty(replaceWord))
                {
                    // When nothing is left, the decrypted address is used, or for a non-decrypted
                    // order the _decryptMaskAddress argument as passed, which may itself be empty.
                    replaceWord = decryptMaskAddress;
                }

                if (!string.IsNullOrEmpty(replaceWord))
                {
                    billOrder.Receiverstreetaddress = replaceWord;
                    billOrder.PddReceiverStreetAddress = replaceWord;
                }

                //地区id
                //修改：2017-06-01
                //目的：1. 进行规则统一处理
                //      2. 优先匹配地区编码（province,city,town,address的数据前缀都为58，原聚收银规则）
                //      3. 匹配机构表districtid的规则为，优先匹配city，若匹配到则取该region,若无，则取province对应的region
                if (isChongqingCounty)
                {
                    pddOrder.City = "重庆";
                }
                //处理其他区
                if (pddOrder.Town.IndexOf("其他区") >= 0)
                {
                    // Towns containing '其他区' are rewritten to the '其它区' form before matching.
                    pddOrder.Town = "其它区";
                }
                //深圳  自动完成匹配
                if (pddOrder.City.Contains("深圳") && pddOrder.Town.Contains("坪山"))
                {
                    // In a city containing '深圳', towns containing '坪山', '大鹏', '龙华' or '光明' are
                    // forced to their '新区' names, so '龙华区' becomes '龙华新区'.
                    pddOrder.Town = "坪山新区";
                }
                if (pddOrder.City.Contains("深圳") && pddOrder.Town.Contains("大鹏"))
                {
                    pddOrder.Town = "大鹏新区";
                }
                if (pddOrder.City.Contains("深圳") && pddOrder.Town.Contains("龙华"))
                {
                    pddOrder.Town = "龙华新区";
                }
                if (pddOrder.City.Contains("深圳") && pddOrder.Town.Contains("光明"))
                {
                    pddOrder.Town = "光明新区";
                }
                #endregion

                #region 系统内地区匹配
                // First match against the system district table (queried with id 1); the resulting
                // district id later gives the city and province ids and the Buyerimtype lookup.
                if (!string.IsNullOrEmpty(pddOrder.Province) && !string.IsNullOrEmpty(pddOrder.City) && !string.IsNullOrEmpty(pddOrder.Town))//province,city,town都存在的情况
                {
                    // Children of the city are fetched; when none come back the query is retried
                    // with '盟' removed from the city name, so 'X盟' is tried as 'X'.
                    IList<Sys_sysDistrict> districtList = ToolServer.BaseData.GetDistrictByParentName(1, pddOrder.City);
                    if (districtList == null || districtList.Count == 0)
                    {
                        districtList = ToolServer.BaseData.GetDistrictByParentName(1, pddOrder.City.Replace("盟", ""));
                    }
                    if (districtList != null && districtList.Count > 0)
                    {
                        //成都 武侯区
                        Sys_sysDistrict townDistrict = districtList.FirstOrDefault(p => p.District == pddOrder.Town);

                        // An exact town name is tried first, then any district whose name contains
                        // the town.
                        if (townDistrict == null && pddOrder.Town != null)
                        {
                            townDistrict = districtList.FirstOrDefault(p => p.District.Contains(pddOrder.Town));
                        }
                        //2017-11-02 对pdd进行兼容
                        if (townDistrict == null)
                        {
                            //台山市墟镇大街道 photo_edit_1509601110408.jpg 台山市 台山市 墟镇大街道
                            if (!string.IsNullOrEmpty(pddOrder.Town))
                            {
                                // A town ending in '区', '县' or '市' with more than two characters
                                // loses that last character before a contains-match, so '武侯区' is
                                // searched as '武侯' while a two-character name is kept. The change
                                // stays on pddOrder.Town for the rest of the method.
                                if (pddOrder.Town.Substring(pddOrder.Town.Length - 1, 1) == "区" || pddOrder.Town.Substring(pddOrder.Town.Length - 1, 1) == "县" || pddOrder.Town.Substring(pddOrder.Town.Length - 1, 1) == "市")
                                {
                                    if (pddOrder.Town.Length > 2)
                                    {
                                        pddOrder.Town = pddOrder.Town.Substring(0, pddOrder.Town.Length - 1);
                                    }
                                }
                            }
                            //根据名称匹配
                            if (pddOrder.Town != null)
                            {
                                townDistrict = districtList.FirstOrDefault(p => p.District.Contains(pddOrder.Town));
                            }
                        }
                        //如果第一次匹配失败，则二次匹配
                        if (townDistrict == null)
                        {
                            //替换 220|常州市温州市绍兴市(newNameDistrict) 两组老的名字电话号码无法匹配对应的服务网店，该改造兼容一下
                            //判断是否匹配到，如果没有则到新的名字查找
                            Dictionary<string, Dictionary<string, string>> newNameDistrictDic = this.GetNewNameDistrictDic();
                            // The rename table is tried last: a city key overlapping the city name
                            // is chosen, then a left name overlapping the town, directly or with
                            // '区', '县' and '市' removed from both; the district whose name contains
                            // the paired right name is used. With 'X市|甲区:乙区', City 'X市' and Town
                            // '甲区' pick the district containing '乙区'.
                            foreach (string oldCityName in newNameDistrictDic.Keys)
                            {
                                if (oldCityName.IndexOf(pddOrder.City) >= 0 || pddOrder.City.IndexOf(oldCityName) >= 0)
                                {
                                    Dictionary<string, string> oldAndNewNameDic = newNameDistrictDic[oldCityName];
                                    foreach (string newName in oldAndNewNameDic.Keys)
                                    {
                                        if (pddOrder.Town.IndexOf(newName) >= 0 || newName.IndexOf(pddOrder.Town) >= 0)
                                        {
                                            townDistrict = districtList.FirstOrDefault(p => p.District.Contains(oldAndNewNameDic[newName]));
                                            break;
                                        }
                                        else if (pddOrder.Town.IndexOf(newName.Replace("区", "").Replace("县", "").Replace("市", "")) >= 0 || newName.IndexOf(pddOrder.Town.Replace("区", "").Replace("县", "").Replace("市", "")) >= 0)
                                        {
                                            townDistrict = districtList.FirstOrDefault(p => p.District.Contains(oldAndNewNameDic[newName]));
                                            break;
                                        }
                                    }
                                }
                                if (townDistrict != null)
                                {
                                    break;
                                }
                            }
                        }
                        if (townDistrict != null)
                        {
                            billOrder.Receiverdistrictid = townDistrict.Id;
                        }
                        else //匹配不到地区数据：1. 先匹配省份
                        {
                            // A city child whose Parent text contains the province is used unless
                            // the province is one of the four municipality names; those, and a
                            // miss, fall to a lookup by city name that also prefixes the
                            // normalised Town to the street address.
                            Sys_sysDistrict provinceDistrict = districtList.FirstOrDefault(p => p.Parent.Contains(pddOrder.Province));
                            if (provinceDistrict != null && pddOrder.Province.IndexOf("北京") < 0 && pddOrder.Province.IndexOf("天津") < 0 && pddOrder.Province.IndexOf("上海") < 0 && pddOrder.Province.IndexOf("重庆") < 0)
                            {
                                billOrder.Receiverdistrictid = provinceDistrict.Id;
                            }
                            else //2. 兼容省市匹配
                            {
                                Sys_sysDistrict cityDistrict = ToolServer.BaseData.GetDistrictByName(1, pddOrder.City);
                                if (cityDistrict != null)
                                {
                                    billOrder.Receiverdistrictid = cityDistrict.Id;
                                    //调整兼容后，要重请求组合地址
                                    billOrder.Receiverstreetaddress = pddOrder.Town + billOrder.Receiverstreetaddress;
                                }
                            }
                        }
                    }
                    else//1. 匹配不到地区数据：省
                    {
                        // When the city has no children, the province's children are searched for
                        // one containing the city name; the town is prefixed unless the street
                        // already starts with it or the town equals the city.
                        districtList = ToolServer.BaseData.GetDistrictByParentName(1, pddOrder.Province);
                        if (districtList != null && districtList.Count > 0)
                        {
                            Sys_sysDistrict cityDistrict = districtList.FirstOrDefault(p => p.District.Contains(pddOrder.City));
                            if (cityDistrict != null)
                            {
                                billOrder.Receiverdistrictid = cityDistrict.Id;
                                if (billOrder.Receiverstreetaddress.IndexOf(pddOrder.Town) != 0 && pddOrder.Town != pddOrder.City)
                                {
                                    billOrder.Receiverstreetaddress = pddOrder.Town + billOrder.Receiverstreetaddress;
                                }

                            }
                        }
                    }
                }
                else if (!string.IsNullOrEmpty(pddOrder.Province) && !string.IsNullOrEmpty(pddOrder.City))//province,city存在的情况
                {
                    // With only province and city, the district id is set only when the province
                    // is not found by name and its first child is taken instead; a province found
                    // directly sets nothing here.
                    Sys_sysDistrict cityDistrict = ToolServer.BaseData.GetDistrictByName(1, pddOrder.Province);
                    if (cityDistrict == null)
                    {
                        IList<Sys_sysDistrict> cdst = ToolServer.BaseData.GetDistrictByParentName(1, pddOrder.Province);
                        if (cdst != null && cdst.Count > 0)
                        {
                            cityDistrict = cdst[0];
                        }
                        if (cityDistrict != null)
                        {
                            billOrder.Receiverdistrictid = cityDistrict.Id;
                        }
                    }
                }
                //省市区
                if (billOrder.Receiverdistrictid != 0)
                {
                    // The district's parent gives the city id and the grandparent's parent the
                    // province id, so 武侯区 → 成都 → 四川 yields city 成都 and province 四川. When the
                    // parent has Parentid 0, as for a district directly under 北京, the district
                    // itself is stored as the city and 北京 as the province.
                    Sys_sysDistrict dInof = ToolServer.BaseData.GetDistrictById(billOrder.Receiverdistrictid);
                    Sys_sysDistrict pInof = ToolServer.BaseData.GetDistrictById(dInof.Parentid);

                    billOrder.Receivercityid = dInof.Parentid;
                    //房县，上饶
                    if (pInof != null && pInof.Parentid != 0)
                    {
                        billOrder.Receiverprovinceid = pInof.Parentid;
                    }
                    else//北京东城区/直辖市，那么就默认产生的地区为市级的，提供能匹配到网点
                    {
                        //情况1：东城区 北京 ；情况2： 北京
                        billOrder.Receivercityid = dInof.Id;
                        billOrder.Receiverprovinceid = dInof.Parentid;
                    }
                }
                #endregion

                #region 系统PDD地区匹配
                //2016-10-16 获取pdd地区
                int pddDistrictId = 0;
                //特殊处理pdd地址数据 导致重复
                if (isChongqingCounty)
                {
                    // The same renames run again because trimming in the previous step can change
                    // Town: '坪山新区' trimmed to '坪山新' is reset here to '坪山新区'.
                    pddOrder.City = "重庆";
                }

                if (pddOrder.Town.IndexOf("其他区") >= 0)
                {
                    pddOrder.Town = "其它区";
                }

                //深圳  自动完成匹配
                if (pddOrder.City.Contains("深圳") && pddOrder.Town.Contains("坪山"))
                {
                    pddOrder.Town = "坪山新区";
                }
                if (pddOrder.City.Contains("深圳") && pddOrder.Town.Contains("大鹏"))
                {
                    pddOrder.Town = "大鹏新区";
                }
                if (pddOrder.City.Contains("深圳") && pddOrder.Town.Contains("龙华"))
                {
                    pddOrder.Town = "龙华新区";
                }
                if (pddOrder.City.Contains("深圳") && pddOrder.Town.Contains("光明"))
                {
                    pddOrder.Town = "光明新区";
                }

                // Second match, against the platform district table (queried with id 26); its only
                // outputs are PddReceiverdistrictid and the street prefixes.
                if (!string.IsNullOrEmpty(pddOrder.Province) && !string.IsNullOrEmpty(pddOrder.City) && !string.IsNullOrEmpty(pddOrder.Town))//province,city,town都存在的情况
                {
                    Sys_sysDistrict cityDistrict = null;
                    IList<Sys_sysDistrict> districtList = null;
                    // The literal marker city takes the first district named like the town. Any
                    // other city takes a level-2 entry whose parent, looked up by code, overlaps
                    // the province, which tells apart same-named cities in different provinces.
                    if (pddOrder.City == "省直辖县级行政区划")
                    {
                        districtList = ToolServer.BaseData.GetDistrictListByName(26, pddOrder.Town);
                        if (districtList != null && districtList.Count > 0)
                        {
                            cityDistrict = districtList[0];
                        }
                    }
                    else
                    {
                        districtList = ToolServer.BaseData.GetDistrictListByName(26, pddOrder.City);
                        if (districtList != null)
                        {
                            foreach (Sys_sysDistrict district in districtList)
                            {
                                if (district.Levels == 2)
                                {
                                    Sys_sysDistrict tempDistrict = ToolServer.BaseData.GetDistrictByCode(26, DataConvert.ToString(district.Parentid));
                                    if (tempDistrict != null)
                                    {
                                        if (tempDistrict.District.IndexOf(pddOrder.Province) >= 0 || pddOrder.Province.IndexOf(tempDistrict.District) >= 0)
                                        {
                                            cityDistrict = district;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Without a province-confirmed match the city is looked up by name with '盟'
                    // removed.
                    if (cityDistrict == null)
                    {
                        cityDistrict = ToolServer.BaseData.GetDistrictByName(26, pddOrder.City.Replace("盟", ""));
                    }
                    IList<Sys_sysDistrict> districtList2 = null;
                    if (cityDistrict != null)
                    {
                        // Children are fetched by the city's Districtcode, not by its Id.
                        districtList2 = ToolServer.BaseData.GetDistrictByParentId(26, DataConvert.ToInt(cityDistrict.Districtcode));
                    }
                    if (districtList2 != null && districtList2.Count > 0)
                    {
                        //成都 武侯区
                        Sys_sysDistrict townDistrict = districtList2.FirstOrDefault(p => p.District == pddOrder.Town);

                        // The town matching mirrors the system step above but against this list,
                        // including the trimming and the rename table.
                        if (townDistrict == null && pddOrder.Town != null)
                        {
                            townDistrict = districtList2.FirstOrDefault(p => p.District.Contains(pddOrder.Town));
                        }
                        //2017-11-02 对pdd进行兼容
                        if (townDistrict == null)
                        {
                            //台山市墟镇大街道 photo_edit_1509601110408.jpg 台山市 台山市 墟镇大街道
                            if (!string.IsNullOrEmpty(pddOrder.Town))
                            {
                                if (pddOrder.Town.Substring(pddOrder.Town.Length - 1, 1) == "区" || pddOrder.Town.Substring(pddOrder.Town.Length - 1, 1) == "县" || pddOrder.Town.Substring(pddOrder.Town.Length - 1, 1) == "市")
                                {
                                    if (pddOrder.Town.Length > 2)
                                    {
                                        pddOrder.Town = pddOrder.Town.Substring(0, pddOrder.Town.Length - 1);
                                    }
                                }
                            }
                            //根据名称匹配
                            if (pddOrder.Town != null)
                            {
                                townDistrict = districtList2.FirstOrDefault(p => p.District.Contains(pddOrder.Town));
                            }
                        }
                        //如果第一次匹配失败，则二次匹配
                        if (townDistrict == null)
                        {
                            //替换 220|常州市温州市绍兴市(newNameDistrict) 两组老的名字电话号码无法匹配对应的服务网店，该改造兼容一下
                            //判断是否匹配到，如果没有则到新的名字查找
                            Dictionary<string, Dictionary<string, string>> newNameDistrictDic = this.GetNewNameDistrictDic();
                            foreach (string oldCityName in newNameDistrictDic.Keys)
                            {
                                if (oldCityName.IndexOf(pddOrder.City) >= 0 || pddOrder.City.IndexOf(oldCityName) >= 0)
                                {
                                    Dictionary<string, string> oldAndNewNameDic = newNameDistrictDic[oldCityName];
                                    foreach (string newName in oldAndNewNameDic.Keys)
                                    {
                                        if (pddOrder.Town.IndexOf(newName) >= 0 || newName.IndexOf(pddOrder.Town) >= 0)
                                        {
                                            townDistrict = districtList2.FirstOrDefault(p => p.District.Contains(oldAndNewNameDic[newName]));
                                            break;
                                        }
                                        else if (pddOrder.Town.IndexOf(newName.Replace("区", "").Replace("县", "").Replace("市", "")) >= 0 || newName.IndexOf(pddOrder.Town.Replace("区", "").Replace("县", "").Replace("市", "")) >= 0)
                                        {
                                            townDistrict = districtList2.FirstOrDefault(p => p.District.Contains(oldAndNewNameDic[newName]));
                                            break;
                                        }
                                    }
                                }
                                if (townDistrict != null)
                                {
                                    break;
                                }
                            }
                        }
                        if (townDistrict != null)
                        {
                            pddDistrictId = townDistrict.Id;
                        }
                        else //匹配不到地区数据：1. 先匹配省份
                        {
                            Sys_sysDistrict provinceDistrict = districtList2.FirstOrDefault(p => p.Parent.Contains(pddOrder.Province));
                            if (provinceDistrict != null && pddOrder.Province.IndexOf("北京") < 0 && pddOrder.Province.IndexOf("天津") < 0 && pddOrder.Province.IndexOf("上海") < 0 && pddOrder.Province.IndexOf("重庆") < 0)
                            {
                                pddDistrictId = provinceDistrict.Id;
                            }
                            else //2. 兼容省市匹配
                            {
                                cityDistrict = ToolServer.BaseData.GetDistrictByName(26, pddOrder.City);
                                if (cityDistrict != null)
                                {
                                    pddDistrictId = cityDistrict.Id;

                                    // This fallback prefixes the town value saved at the start of
                                    // the method, not the normalised Town used in the system step.
                                    billOrder.Receiverstreetaddress = town + billOrder.Receiverstreetaddress;
                                }
                            }
                        }
                    }
                    else//1. 匹配不到地区数据：省
                    {
                        // When the city has no children, the province is found by name and its
                        // children searched for the city, again prefixing the saved town.
                        Sys_sysDistrict provinceDistrict = ToolServer.BaseData.GetDistrictByName(26, pddOrder.Province);
                        if (provinceDistrict != null)
                        {
                            districtList2 = ToolServer.BaseData.GetDistrictByParentId(26, DataConvert.ToInt(provinceDistrict.Districtcode));
                        }
                        if (districtList2 != null && districtList2.Count > 0)
                        {
                            cityDistrict = districtList2.FirstOrDefault(p => p.District.Contains(pddOrder.City));
                            if (cityDistrict != null)
                            {
                                pddDistrictId = cityDistrict.Id;
                                billOrder.Receiverstreetaddress = town + billOrder.Receiverstreetaddress;
                            }
                        }
                    }
                }
                else if (!string.IsNullOrEmpty(pddOrder.Province) && !string.IsNullOrEmpty(pddOrder.City))//province,city存在的情况
                {
                    // As in the system step, an id is stored only when the province is not found
                    // by name and its first child is used.
                    Sys_sysDistrict provinceDistrict = ToolServer.BaseData.GetDistrictByName(26, pddOrder.Province);
                    if (provinceDistrict == null)
                    {
                        IList<Sys_sysDistrict> provincList = ToolServer.BaseData.GetDistrictByParentName(26, pddOrder.Province);
                        if (provincList != null && provincList.Count > 0)
                        {
                            provinceDistrict = provincList[0];
                        }
                        if (provinceDistrict != null)
                        {
                            pddDistrictId = provinceDistrict.Id;
                        }
                    }
                }
                // Stays 0 when nothing matched, which is also stored.
                billOrder.PddReceiverdistrictid = pddDistrictId;
                #endregion

                // Each row whose tid equals the system district id sets Buyerimtype to its
                // shipcompanyid, so the last matching row wins; with no match Buyerimtype stays 0.
                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        if (billOrder.Receiverdistrictid == DataConvert.ToInt(row["tid"].ToString()))
                        {
                            billOrder.Buyerimtype = DataConvert.ToInt(row["shipcompanyid"].ToString());
                        }
                    }
                }
                billOrder.Downloadtime = System.DateTime.Now;


                //列出可以发货的快递公司名称
                //配置串 无需额外添加配置
                if (DataConvert.ToString(ToolServer.ConfigData.GetSysConfig("AppConfig", "PDD", "AvailableCompanyName", "")) == "1")
                {

                    #region 以0开头的地区没有可用快递公司 当前地区Id 广州市区36707，广州市所有地区36611，广州市及下所有地址36114
                    // Couriers are fetched only when the AvailableCompanyName setting is '1' and
                    // the order's Province_Id is one of the seven listed values.
                    if (pddorder.Province_Id == 28 /*广东省*/
                        || pddorder.Province_Id == 29 /*广西省*/
                        || pddorder.Province_Id == 5 /*四川省*/
                        || pddorder.Province_Id == 20 /*重庆省*/
                        || pddorder.Province_Id == 21 /*福建省*/
                        || pddorder.Province_Id == 19 /*浙江省*/
                        || pddorder.Province_Id == 9/*上海省*/
                        )
                    {
                        //获取物流公司集合 lgs_companies.get
                        if (CompaniesCompany.Count == 0)
                        {
                            // The count is checked again inside the lock, so only the first caller
                            // loads the list; a failed or empty reply leaves it empty and the next
                            // order tries again.
                            lock (_lockCompanies)
                            {
                                if (CompaniesCompany.Count == 0) //标准40年后编码：28
                                {
                                    CompaniesGetRequest companiesRequest = new CompaniesGetRequest();
                                    CompaniesGetResponse companiesResponse = ToolServer.PDD.NewOrder.PddCompaniesGet(companiesRequest, shop.Id);
                                    if (companiesResponse != null && companiesResponse.Logistics_companies_get_response != null && companiesResponse.Logistics_companies_get_response.Logistics_company != null && companiesResponse.Logistics_companies_get_response.Logistics_company.Count > 0)
                                    {
                                        foreach (Logistics_companies logistiscCompanies in companiesResponse.Logistics_companies_get_response.Logistics_company)
                                        {
                                            if (!CompaniesCompany.ContainsKey(logistiscCompanies.Id))
                                            {
                                                CompaniesCompany.Add(logistiscCompanies.Id, logistiscCompanies.Code);
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        if (CompaniesCompany.Count != 0)
                        {
                            //获取订单实际揽件快递公司集合
                            if (!AvailableCompany.ContainsKey(pddorder.City_Id))
                            {
                                // A city id of 0 or below is never requested, so such orders get
                                // no courier names.
                                if (pddorder.City_Id > 0)
                                {
                                    // The recommend call runs while holding the static
                                    // _lockCompany, so saves in every instance wait for each other
                                    // here.
                                    lock (_lockCompany)
                                    {
                                        LogisticsAvailableCompanyRecommendRequest logisticCompanyRecommendRequest = new LogisticsAvailableCompanyRecommendRequest();
                                        logisticCompanyRecommendRequest.CityId = new long[] { pddorder.City_Id };
                                        LogisticsAvailableCompanyRecommendResponse logisticCompanyRecommendResponse = ToolServer.PDD.NewOrder.logisticsAvailableCompanyRecommend(logisticCompanyRecommendRequest, shop.Id);
                                        if (logisticCompanyRecommendResponse != null && logisticCompanyRecommendResponse.Response != null && logisticCompanyRecommendResponse.Response.CompanyIdList != null && logisticCompanyRecommendResponse.Response.CompanyIdList.Count > 0)
                                        {
                                            string availableStr = string.Empty;
                                            string companyName;
                                            // Only the first entry of CompanyIdList is used; each
                                            // id is mapped to a code through CompaniesCompany and
                                            // then to a name, so an id missing from the map throws
                                            // KeyNotFoundException and the outer catch returns
                                            // false.
                                            foreach (long companyId in logisticCompanyRecommendResponse.Response.CompanyIdList[0].CompanyId)
                                            {
                                                companyName = jalrero.PDDOrderPrint.DbEntity.Enum.LogisticsCompanyGetter.GetLogisticsCompanyName(CompaniesCompany[companyId]);//快递名称，超长截取问题
                                                if (!string.IsNullOrEmpty(companyName))//已经确认没有匹配不到的，但是如果出现匹配不到的，就会出现空格
                                                {
                                                    availableStr = availableStr + companyName + "/";
                                                }
                                            }
                                            //去除首尾符号
                                            availableStr = availableStr.Trim('/');
                                            //截取不合理
                                            availableStr = availableStr.Replace("快递", "").Replace("包裹", "");
                                            // Names are joined with '/' and then lose '快递' and
                                            // '包裹', so 'A快递' and 'B包裹' give 'A/B'.
                                            billOrder.AvailableCompanyName = availableStr;
                                            if (!AvailableCompany.ContainsKey(pddorder.City_Id))
                                            {
                                                AvailableCompany.Add(pddorder.City_Id, availableStr);
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // A cached city reuses its string without a remote call.
                                lock (_lockCompany)
                                {
                                    if (AvailableCompany.ContainsKey(pddorder.City_Id))
                                    {
                                        billOrder.AvailableCompanyName = AvailableCompany[pddorder.City_Id];
                                    }
                                }
                            }
                        }
                    }
                    #endregion
                }

                int orderId = 0;
                string orderCode = string.Empty;
                // A positive Id means an existing order: order update, removal of its old product
                // rows and insertion of the new ones run in one transaction.
                if (billOrder.Id > 0)
                {
                    Session session = Session;
                    try
                    {
                        session.BeginTransaction();
                        if (AppConfig.DbType == DbTypeEnum.SQLSERVER)
                        {
                            // On SQL Server, BillOrderEquel copies the changed compared fields
                            // onto oldOrder, which is written only when something differed; the
                            // product rows are rewritten either way.
                            if (BillOrderEquel(billOrder, oldOrder) == false)
                            {
                                session.UpdateByKey<Bill_order>(oldOrder);
                            }
                            orderId = oldOrder.Id;
                            orderCode = oldOrder.Ordercode;
                        }
                        else
                        {
                            session.UpdateByKey<Bill_order>(billOrder);
                            orderId = billOrder.Id;
                            orderCode = billOrder.Ordercode;
                        }

                        // All product rows of the order are deleted by order id and code, with
                        // quotes in the code doubled, and then the fresh list is inserted, so
                        // removed items disappear and duplicates do not build up.
                        string ssqlh = "delete from bill_orderProduct where bill_order_id =" + orderId.ToString() + " and ordercode='" + (orderCode ?? string.Empty).Replace("'", "''") + "'";

                        session.ExecuteNonQuery(ssqlh);

                        foreach (Bill_orderProduct item in orderProductList)
                        {
                            item.Bill_order_id = orderId;
                            item.Ordercode = orderCode;
                            session.Insert<Bill_orderProduct>(item);
                        }
                        // Any exception before this point rolls back the update, the delete and
                        // the inserts together, and the save returns false.
                        session.Commit();
                        return true;
                    }
                    catch (Exception ex)
                    {
                        session.Rollback();
                        Log.WriteLog("保存订单" + billOrder.Ordercode + "失败，原因：" + ex.Message);
                        return false;
                    }
                }
                else
                {
                    // A new order is inserted without a transaction, so a failure after the order
                    // row is written leaves that row with only the product rows inserted so far.
                    Session session = Session;
                    try
                    {
                        session.Insert<Bill_order>(billOrder);
                        // The id is read from billOrder after Insert, and every product row is
                        // tied to it.
                        orderId = billOrder.Id;
                        orderCode = billOrder.Ordercode;

                        foreach (Bill_orderProduct item in orderProductList)
                        {
                            item.Bill_order_id = orderId;
                            item.Ordercode = orderCode;
                            session.Insert<Bill_orderProduct>(item);
                        }
                        return true;
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog("保存订单" + billOrder.Ordercode + "失败，原因：" + ex.Message);
                        return false;
                    }
                }

            }
            catch (Exception ex)
            {
                // Any failure before the write, including a null field met during the clean-up,
                // ends here and returns false with the full exception text logged.
                Log.WriteLog("保存订单失败,原因：" + ex?.ToString());
                return false;
            }
        }
        /// <summary>
        /// 获取排序工具店铺对应的省市区的地区人员信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetDistrictIdAndCompanyId()
        {
            // Builds a ShipSortingDao for system id 26 and returns its district/company table as
            // is.
            ShipSortingDao shipSortingDao = new ShipSortingDao();
            shipSortingDao.SysId = 26;
            return shipSortingDao.GetDistrictIdAndCompanyId(26);
        }

        /// <summary>
        /// 验证颜色·
        /// </summary>
        /// <param name="strColor"></param>
        /// <returns></returns>
        private bool CheckColor(string strColor)
        {
            bool tempBool = false;
            // True when the text contains any listed colour word, so '酒红' and '碎花' both match
            // through '红' and '花'.
            string[] colorArray = { "白", "灰", "银", "黑", "红", "藕", "卡其", "姜", "黄", "杏", "桔", "金", "香槟", "绿", "青", "蓝", "藏青", "紫", "咖啡", "巧克力", "栗", "棕", "褐", "驼", "花", "透明" };
            for (int i = 0; i < colorArray.Length; i++)
            {
                if (strColor.Contains(colorArray[i]))
                {
                    tempBool = true;
                    break;
                }
            }
            return tempBool;
        }

        Dictionary<long, string> dicPhoto = new Dictionary<long, string>();

        /// <summary>
        /// Compares only the listed properties of the new order (obj1) with the stored one (obj2).
        /// Each difference is written onto obj2 through CheckObject, and the method returns false
        /// when any differed or a comparison failed.
        /// </summary>
        public bool BillOrderEquel(Bill_order obj1, Bill_order obj2)
        {
            Type t1 = obj1.GetType();
            Type t2 = obj2.GetType();
            PropertyInfo[] properties1 = t1.GetProperties();
            PropertyInfo[] properties2 = t2.GetProperties();
            bool IsMatch = true;
            object value1;
            object value2;
            string valueType;
            string valueName;
            // Starts at 1, so the first property in the reflected array is never compared; both
            // arrays are read by the same index.
            for (int i = 1; i < properties1.Length; i++)
            {
                value1 = properties1[i].GetValue(obj1, null);
                value2 = properties2[i].GetValue(obj2, null);
                valueType = properties1[i].PropertyType.Name;
                valueName = properties1[i].Name;
                //检测订单主表存在数据差异（付款时间，交易时间，买家留言，运费）
                if (("payment,tradetime,buyermessage,postfee,paytime,coupons,orderremark,logisticscompany,logisticscompanyid,logisticsno,receiverzip,receivername,buyername,receivermobile,buyeraddress,buyerimtype,receiverdistrict,receiverstreetaddress,receiverdistrictid,state,totalfee,nums,weight,productname,outercode,productsellpropertys,shorttitle,availablecompanyname").Contains(valueName.ToLower()))
                {
                    // The check is a substring test on one long text, so any property whose
                    // lower-case name occurs anywhere in it is compared: 'id' matches inside
                    // 'logisticscompanyid', while 'location' is not compared.
                    CheckObject(obj2, value1, value2, valueType, valueName, properties1, i, ref IsMatch);
                }
            }
            return IsMatch;
        }
        /// <summary>
        /// Converts both values by property type name, and when they differ writes the converted
        /// new value onto obj and clears IsMatch; an exception is logged and also clears IsMatch.
        /// </summary>
        private void CheckObject(object obj, object obj1, object obj2, string typeName, string fileName, PropertyInfo[] properties1, int i, ref bool IsMatch)
        {
            try
            {
                // Names come from PropertyType.Name, so Int64 and Nullable types fall to the
                // default branch and compare as strings, and 'long' and 'float' never match.
                switch (typeName.ToLower())
                {
                    case "decimal":
                    case "float":
                        obj1 = DataConvert.ToDecimal(obj1);
                        obj2 = DataConvert.ToDecimal(obj2);
                        break;
                    case "bool":
                    case "boolean":
                        obj1 = DataConvert.ToBoolean(obj1);
                        obj2 = DataConvert.ToBoolean(obj2);
                        break;
                    case "int32":
                        obj1 = DataConvert.ToInt(obj1);
                        obj2 = DataConvert.ToInt(obj2);
                        break;
                    case "long":
                        obj1 = DataConvert.ToLong(obj1);
                        obj2 = DataConvert.ToLong(obj2);
                        break;
                    case "string":
                        obj1 = DataConvert.ToString(obj1);
                        obj2 = DataConvert.ToString(obj2);
                        break;
                    case "double":
                        obj1 = DataConvert.ToDouble(obj1);
                        obj2 = DataConvert.ToDouble(obj2);
                        break;
                    case "datetime":
                        obj1 = DataConvert.ToDateTime(obj1);
                        obj2 = DataConvert.ToDateTime(obj2);
                        break;
                    default:
                        obj1 = DataConvert.ToString(obj1);
                        obj2 = DataConvert.ToString(obj2);
                        break;
                }
                // Boxed values are compared with Equals after conversion, so 5.0m and 5.00m count
                // as equal, while '' and a null string both become the same converted text.
                if (!(obj1.Equals(obj2)))
                {
                    properties1[i].SetValue(obj, obj1, null);
                    IsMatch = false;
                }
            }
            catch (Exception e)
            {
                Log.WriteLog("对比赋值出错,原因：" + e.Message + ",值：" + (obj1 == null ? null : obj1.ToString()) + " " + (obj2 == null ? null : obj2.ToString()));
                IsMatch = false;
            }
        }
        /// <summary>
        /// True only for a non-empty text made solely of ASCII digits; '0' and '007' pass, '-1' and
        /// '1.5' fail.
        /// </summary>
        private bool IsNumber(string s)
        {
            if (string.IsNullOrEmpty(s))
                return false;

            System.Text.RegularExpressions.Regex rex =
            new System.Text.RegularExpressions.Regex("^[0-9]*$");
            return rex.IsMatch(s);
        }

        /// <summary>
        /// Queue of pending JSON texts and the worker that drains it; both are created on demand
        /// and reset by StartPush.
        /// </summary>
        IList<string> _pushOrderList = null;
        System.Threading.Thread _pushOrderThread = null;

        /// <summary>
        /// Nothing is queued when the OrderInfoPush setting converts to false.
        /// </summary>
        private void PushOrder(int sysId, string shopName, string province, string city, string district, string area, string address, string phone, string name, string productName, decimal totalPrice, int productNum, string orderTime)
        {
            //数据采集靠前，需要判断是否接收下载订单数据
            if (!Renrafen.CommonUtil.DataConvert.ToBoolean(ToolServer.ConfigData.GetSysConfig("AppConfig", "Basic", "OrderInfoPush", "true")))
            {
                return;
            }
            // The values are placed into the JSON text as given, with numbers unquoted and all
            // other fields quoted.
            string sData = "{\"sysId\":" + sysId.ToString() + ",\"shopName\":\"" + shopName + "\",\"province\":\"" + province + "\",\"city\":\"" + city + "\",\"district\":\"" + district + "\",\"area\":\"" + area +
                "\",\"address\":\"" + address + "\",\"phone\":\"" + phone + "\",\"name\":\"" + name + "\",\"productName\":\"" + productName + "\",\"totalPrice\":" + totalPrice.ToString() +
                ",\"productNum\":" + productNum.ToString() + ",\"orderTime\":\"" + orderTime + "\"}";

            // The list is created on first use under _lockPush, the same lock StartPush takes to
            // remove items.
            lock (_lockPush)
            {
                if (_pushOrderList != null)
                {
                    _pushOrderList.Add(sData);
                }
                else
                {
                    _pushOrderList = new List<string>();
                    _pushOrderList.Add(sData);
                }
            }

            // A worker is started only when none is recorded; since StartPush clears the field
            // when it stops, a later call starts a fresh one.
            if (_pushOrderThread == null)
            {
                _pushOrderThread = new Thread(StartPush);
                _pushOrderThread.IsBackground = true;
                _pushOrderThread.Start();
            }
        }

        /// <summary>
        /// Runs on a background thread, sending queued items oldest first until it finds the queue
        /// empty.
        /// </summary>
        private void StartPush()
        {
            bool isStart = true;
            try
            {

                while (isStart)
                {
                    // The emptiness check is made before taking the lock; removal happens under
                    // the lock.
                    if (_pushOrderList != null && _pushOrderList.Count > 0)
                    {
                        string pushData = "";
                        lock (_lockPush)
                        {
                            pushData = _pushOrderList[0];
                            _pushOrderList.RemoveAt(0);
                        }
                        if (!string.IsNullOrEmpty(pushData))
                        {
                            // Each item is encrypted with a Rijndael helper built per item from
                            // fixed key and IV texts before sending.
                            pushData = new RijndaelCryptThreaSafe("YOUR_PUSH_ENCRYPT_KEY", "YOUR_PUSH_ENCRYPT_IV").EncryptTo(pushData);

                            PushOrderInfoResponse response = KdSDK.GetKdExpressMessage.PushOrderInfo(pushData);

                            // A reply whose Success is 'false' in any letter case is logged and
                            // the item is dropped, not retried.
                            if (response != null && response.Success.ToLower() == "false")
                            {
                                Log.WriteLog(response.ErrMessage);
                            }
                        }
                        // A 5 ms pause separates sends.
                        Thread.Sleep(5);
                    }
                    else
                    {
                        // An empty queue ends the loop after a 500 ms pause, so items queued
                        // during that pause wait for the next PushOrder call to start a worker.
                        isStart = false;
                        Thread.Sleep(500);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            finally
            {
                // Clearing the field, also after an exception, lets the next PushOrder start a new
                // worker.
                if (_pushOrderThread != null)
                {
                    _pushOrderThread = null;
                }
            }
        }

    }
}
