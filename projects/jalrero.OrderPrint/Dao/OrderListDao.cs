using System;
using System.Collections.Generic;
using System.Text;
using jalrero.OrderPrint.IDao;
using jalrero.OrderPrint.DbEntity.ViewEntity;
using Top.Api.Request;
using Top.Api.Response;
using static Renrafen.ToolBox.Tool.ToolServer;
using jalrero.OrderPrint.DbEntity;
using jalrero.Tool;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using jalrero.OrderPrint.Common;
using System.Data;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Jalrero.OrderCommon.DzmdInfo.Dao;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.OrderPrint.Dao
{
    public class OrderListDao : CommonBaseDao, IOrderListDao
    {
        private int _pageSize = 2000;
        IList<Bill_column> billColumnList;

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value">原始值</param>
        /// <returns>可拼接到SQL字符串中的值</returns>
        private static string EscapeSql(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        #region  后台管理接口

        /// <summary>
        /// 根据订单编号获取详细信息
        /// </summary>
        /// <param name="orderId">订单编号</param>
        /// <returns>订单详细信息实体</returns>
        public OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int orderId)
        {
            OrderAndProductDetailEntity orderAndProductDetail = new OrderAndProductDetailEntity();

            Bill_order billOrder = Session.GetEntityByKey<Bill_order>(orderId);
            IList<Bill_orderProduct> billOrderProductList = Session.GetEntityListByWhere<Bill_orderProduct>("bill_order_id = {0}", orderId);

            orderAndProductDetail.billOrder = billOrder;
            orderAndProductDetail.billOrderProductList = billOrderProductList;

            return orderAndProductDetail;
        }

        /// <summary>
        /// 保存订单信息
        /// </summary>
        /// <param name="bill_order">订单信息</param>
        public Bill_order SaveOrderDetail(Bill_order billOrder)
        {
            Bill_order i_orderInfo = Session.GetEntityByKey<Bill_order>(billOrder.Id);
            if (i_orderInfo != null)
            {
                //订单备注
                i_orderInfo.Orderremark = billOrder.Orderremark;
                //订单备注 显示
                i_orderInfo.Orderremarkflag = billOrder.Orderremarkflag;
                //快递公司id
                i_orderInfo.Logisticscompanyid = billOrder.Logisticscompanyid;
                //快递公司
                i_orderInfo.Logisticscompany = billOrder.Logisticscompany;
                //运单号
                i_orderInfo.Logisticsno = billOrder.Logisticsno;
                //收件人
                i_orderInfo.Receivername = billOrder.Receivername;
                //收件人手机
                i_orderInfo.Receivermobile = billOrder.Receivermobile;
                //收件人地址
                i_orderInfo.Receiverdistrict = billOrder.Receiverdistrict;
                //收件人地区
                i_orderInfo.Receiverdistrictid = billOrder.Receiverdistrictid;
                //收件人地址
                i_orderInfo.Receiverstreetaddress = billOrder.Receiverstreetaddress;
                //收件人固定电话
                i_orderInfo.Receiverphone = billOrder.Receiverphone;
                //收件人邮编
                i_orderInfo.Receiverzip = billOrder.Receiverzip;
                //发票抬头
                i_orderInfo.Sellercompany = billOrder.Sellercompany;

                //发票名称
                //订单主体中的卖家自己开的发票抬头,该属性要求为utf-8编码
                //例如:天猫账号.invoiceName
                //在取得订单详情时返回
                i_orderInfo.Invoicename = billOrder.Invoicename;

                //发票类型
                //格式：  发票类型+发票号码,发票类型+发票号码
                //发票类型目前包括如下几种
                //普通发票：一般指增值税普通发票；
                //专用发票：一般指增值税专用发票；
                //行政事业发票：一般指全国统一的行政事业发票；
                //定额发票：一般指全国统一的定额发票；
                //机票行程单：一般指机票购买后开具的行程单；
                //火车票行程单：一般指火车票购买后开具的行程单-限铁路局下属售票机构正规代售点出票，91商家默认售票的【原来取值名称：火车票】；
                //发票号码：开具给卖家的发票号码，不超过50个字符，不同的发票之间用英文逗号分字
                //例如：add(“buyerInvoiceCategory”,“普通发票,009017新华影业华北公司”);
                i_orderInfo.Buyerselectedinvoicecategory = billOrder.Buyerselectedinvoicecategory;

                #region 买家自定义列

                //买家自定义列1:客户留言信息
                //接口返回买家自定义信息(该属性记录的是'买家自定义列1'的值,如果没有设置该值,则null)
                i_orderInfo.Buyercustom1 = billOrder.Buyercustom1;
                //买家自定义列2:客户留言信息
                i_orderInfo.Buyercustom2 = billOrder.Buyercustom2;
                //买家自定义列3:客户留言信息
                i_orderInfo.Buyercustom3 = billOrder.Buyercustom3;

                #endregion

                //快递单模板名称
                i_orderInfo.Logisticsprinttmpname = billOrder.Logisticsprinttmpname;
                //快递单模板id
                i_orderInfo.Logisticsprinttmpid = billOrder.Logisticsprinttmpid;
                //发货模板有没有标记过是cps
                i_orderInfo.Delivery_cps = billOrder.Delivery_cps;


                if (!string.IsNullOrEmpty(billOrder.OAID) && i_orderInfo.OAID != billOrder.OAID)
                {
                    //是否存在OAID
                    //不等于已经保存过的OAID
                    i_orderInfo.OAID = billOrder.OAID;
                }

            }

            try
            {
                Session.UpdateByKey(i_orderInfo);
            }
            catch (Exception ex)
            {
                throw new Exception("保存失败");
            }

            return i_orderInfo;
        }


        /// <summary>
        /// 保存订单
        /// </summary>
        /// <param name="billOrder">订单实体</param>
        public void SaveOrder(Bill_order bill_order)
        {
            try
            {
                Session.UpdateByKey(bill_order);
            }
            catch (Exception ex)
            {
                throw new Exception("保存失败");
            }
        }

        /// <summary>
        /// 保存产品信息
        /// </summary>
        /// <param name="billOrderProduct">产品详细信息实体</param>
        public void SaveProductDetail(Bill_orderProduct product)
        {
            try
            {
                Session.UpdateByKey(product);
            }
            catch (Exception ex)
            {
                throw new Exception("保存失败");
            }
        }

        #endregion

        #region 订单操作接口

        /// <summary>
        /// 获取某类型订单列和数据数组
        /// </summary>
        /// <param name="orderState">订单状态</param>
        /// <param name="printState">打印状态</param>
        /// <returns>订单列名和数组实体</returns>
        public OrderGridColumnAndDataEntity GetOrderListColumnAndData(OrderListSearchConditionEntity searchCondition)
        {
            string sqlStr = string.Empty;
            string sqlCount = string.Empty;

            switch (searchCondition.orderState)
            {
                //全部订单
                case -1:
                    sqlCount += "gridCode = 'SY'";
                    break;
                //待发货订单
                case 0:
                    sqlCount += "gridCode = 'DFH'";
                    break;
                //待付款订单
                case 1:
                    sqlCount += "gridCode = 'DFK'";
                    break;
                //已发货订单 
                case 2:
                    sqlCount += "gridCode = 'YFH'";
                    break;
                //已退款订单
                case 3:
                    sqlCount += "gridCode = 'TKZ'";
                    break;
                //待评价订单
                case 4:
                    sqlCount += "gridCode = 'DPJ'";
                    break;
                //废弃物等单
                case 5:
                    sqlCount += "gridCode = 'SY'";
                    break;
                default:
                    sqlCount += "gridCode = 'DFH'";
                    break;
            }
            sqlCount += " order by sortIndex";
            IList<Bill_gridColumn> billGridColumnList = Session.GetEntityListByWhere<Bill_gridColumn>(sqlCount, new object[0]);

            billColumnList = Session.GetEntityListByWhere<Bill_column>("1=1", new object[0]);

            #region sqlStr

            if (searchCondition.shopId != 0)
            {
                sqlStr += " shopId = " + searchCondition.shopId + " and ";
            }

            switch (searchCondition.orderState)
            {
                //待发货
                case 0:
                    sqlStr += " state = 1 and ";
                    break;
                //待付款订单
                case 1:
                    sqlStr += " state = 0 and ";
                    break;
                //已发货订单 
                case 2:
                    sqlStr += " state = 2 and ";
                    break;
                //退款订单
                case 3:
                    sqlStr += " state = 5 and ";
                    break;
                //待评价
                case 4:
                    sqlStr += " state = 3 and (appraiseState = 0 or appraiseState = 1) and ";
                    break;
                //全部订单
                case -1:
                    break;

                default:
                    break;
            }

            //打印状态
            switch (searchCondition.printState)
            {
                case 0:
                    sqlStr += "(isLogisticsPrinted = 0 or isLogisticsPrinted is null) and (isDeliveryPrinted =0 or isDeliveryPrinted is null) and ";
                    break;
                case 1:
                    sqlStr += "isLogisticsPrinted = 1 and (isDeliveryPrinted =0 or isDeliveryPrinted is null) and ";
                    break;
                case 2:
                    sqlStr += "(isLogisticsPrinted = 0 or isLogisticsPrinted is null) and isDeliveryPrinted =1 and ";
                    break;
                case 3:
                    sqlStr += "isLogisticsPrinted = 1 and isDeliveryPrinted =1 and ";
                    break;
                case -1:

                    break;
                default:
                    break;
            }

            //交易时间
            switch (searchCondition.orderTimeValue)
            {
                case -2:
                case -1:
                    {
                        if (searchCondition.orderState != 0)
                        {
                            sqlStr += "TradeTime > '" + Taobao.TaobaoTime.AddMonths(-2).ToString("yyyy-MM-dd") + "' and ";
                        }
                    }
                    break;
                case 0:
                    {

                    }
                    break;
                case 1:
                    {
                        sqlStr += "TradeTime > '" + Taobao.TaobaoTime.AddDays(-1).ToString("yyyy-MM-dd") + "' and ";
                    }
                    break;
                case 3:
                    {
                        sqlStr += "TradeTime > '" + Taobao.TaobaoTime.AddDays(-3).ToString("yyyy-MM-dd") + "' and ";
                    }
                    break;
                case 7:
                    {
                        sqlStr += "TradeTime > '" + Taobao.TaobaoTime.AddDays(-7).ToString("yyyy-MM-dd") + "' and ";
                    }
                    break;
                case 2:
                    {
                        sqlStr += "payTime > '" + Taobao.TaobaoTime.AddDays(-1).ToString("yyyy-MM-dd") + "' and ";
                    }
                    break;
                case 6:
                    {
                        sqlStr += "payTime > '" + Taobao.TaobaoTime.AddDays(-3).ToString("yyyy-MM-dd") + "' and ";
                    }
                    break;
                case 14:
                    {
                        sqlStr += "payTime > '" + Taobao.TaobaoTime.AddDays(-7).ToString("yyyy-MM-dd") + "' and ";
                    }
                    break;
                case 15:
                    {
                        sqlStr += "TradeTime > '" + Taobao.TaobaoTime.AddDays(-15).ToString("yyyy-MM-dd") + "' and ";
                    }
                    break;
                case 30:
                    {
                        sqlStr += "payTime > '" + Taobao.TaobaoTime.AddDays(-15).ToString("yyyy-MM-dd") + "' and ";
                    }
                    break;
                default:
                    break;
            }

            //普通查询
            if (!string.IsNullOrEmpty(searchCondition.keyWord) && searchCondition.keyWord.IndexOf(",") < 0)
            {
                string propertySearch = string.Empty;

                //判断是手机号还是收件人并调用加密查询接口
                if (IsHanZi(searchCondition.keyWord) || IsHandset(searchCondition.keyWord))
                {
                    string receiveSearch = string.Empty;
                    if (IsHandset(searchCondition.keyWord))
                    {
                        receiveSearch = "(receiverMobile like '%" + searchCondition.keyWord.Substring(7, 4) + "%')";
                    }
                    else
                    {
                        receiveSearch = "(receiverName like '%" + EscapeSql(searchCondition.keyWord.Substring(0, 1)) + "%')";
                    }
                    IList<Bill_order> tempOlist = this.Session.GetEntityListByWhere<Bill_order>(receiveSearch, null);

                    propertySearch = this.soldQuery(tempOlist, searchCondition.keyWord);
                }
                if (!string.IsNullOrEmpty(propertySearch))
                {
                    sqlStr += propertySearch + " and ";
                }
                else
                {
                    string keyWord = EscapeSql(searchCondition.keyWord);
                    sqlStr += "(buyerNick like '%" + keyWord + "%' or receiverName like '%" + keyWord + "%' or logisticsNo like '%" + keyWord + "%' or orderCode like '%" + keyWord + "%' or Productname like '%" + keyWord + "%' or buyerAccount like '%" + keyWord + "%' or Outercode like '%" + keyWord + "%' or receiverMobile like '%" + keyWord + "%' or receiverstreetaddress like '%" + keyWord + "%' or receiverdistrict like '%" + keyWord + "%'";

                    string temp = "select column_name from  INFORMATION_SCHEMA.COLUMNS where table_name='bill_order' and column_name='productSellPropertys'";

                    {
                        if (this.Session.ExecuteScalarToString(temp) == "productSellPropertys")
                        {
                            sqlStr += "or productSellPropertys like '%" + keyWord + "%'";

                        }
                    }
                    sqlStr += " ) and ";
                }
            }
            else if (!string.IsNullOrEmpty(searchCondition.keyWord) && searchCondition.keyWord.IndexOf(",") > 0)
            {
                string change = "";

                string[] strs = searchCondition.keyWord.Split(',');
                for (int i = 0; i < strs.Length; i++)
                {
                    string str = strs[i];
                    if (!string.IsNullOrEmpty(str))
                    {
                        change += "'";
                        change += EscapeSql(str);
                        change += "',";
                    }
                }

                change = change.Trim(',');

                sqlStr += " (orderCode in (" + change + ") or buyerAccount in (" + change + ") or logisticsNo in (" + change + ") ) and";
            }


            if (searchCondition.orderState == 5)
            {
                sqlStr += " isDelete = 1";
            }
            else if (searchCondition.orderState == -1)
            {
                sqlStr += " (isDelete = 0 or isDelete = 1)";
            }
            else
            {
                sqlStr += " isDelete = 0";
            }

            if (searchCondition.unite == 2)
            {
                OrderGridColumnAndDataEntity billorderlist = GetUniteBillorderList(searchCondition.shopId);
                if (billorderlist != null && billorderlist.billOrderList != null && billorderlist.billOrderList.Count > 0)
                {
                    StringBuilder sb = new StringBuilder();
                    foreach (var unite in billorderlist.billOrderList)
                    {
                        sb.Append("'" + EscapeSql(unite.Ordercode) + "',");
                    }

                    sqlStr += "and orderCode not in(" + sb.ToString().Trim(',') + ")";
                }
            }
            else if (searchCondition.unite == 3)
            {
                sqlStr += " and (orderRemark <>'' and orderRemark is not null) ";
            }
            else if (searchCondition.unite == 4)
            {
                sqlStr += " and (orderRemark is null or orderRemark='') ";
            }
            else if (searchCondition.unite == 5)
            {
                sqlStr += " and nums > 1";
            }
            else if (searchCondition.unite == 6)
            {
                sqlStr += " and nums = 1";
            }
            else if (searchCondition.unite == 7)
            {
                sqlStr += " and tmallDelivery = 1";
            }
            else if (searchCondition.unite == 8)
            {
                sqlStr += " and (tmallDelivery <> 1 or tmalldelivery is NULL )";
            }
            else if (searchCondition.unite == 9)
            {
                sqlStr += " and (orderRemark is null or orderRemark='') and (buyerMessage is null or buyerMessage='')";
            }
            else if (searchCondition.unite == 10)
            {
                sqlStr += " and (Buyercustom1 ='0' or Buyercustom1 ='-1') ";
            }
            else if (searchCondition.unite == 11)
            {
                sqlStr += " and (Buyercustom1='1' or Buyercustom1  is null  or Buyercustom1='') ";
            }

            if (searchCondition.shipCompanyId != -1)
            {
                sqlStr += " and buyerIMType=" + searchCondition.shipCompanyId;
            }

            string provinceID = string.Empty;
            if (searchCondition.dicProvinceId != null && searchCondition.dicProvinceId.Count > 0)
            {
                string pronvinces = string.Empty;

                foreach (var item in searchCondition.dicProvinceId)
                {
                    if (item.Key)
                    {
                        provinceID += " and receiverprovinceid in ";
                    }
                    else
                    {
                        provinceID += " and receiverprovinceid not in ";
                    }
                    string[] strs = item.Value.Split(',');
                    for (int i = 0; i < strs.Length; i++)
                    {
                        string str = strs[i];
                        if (!string.IsNullOrEmpty(str))
                        {
                            pronvinces = pronvinces + "'" + EscapeSql(str) + "',";
                        }
                    }

                    provinceID = provinceID + "(" + pronvinces.Trim(',') + ") ";
                    pronvinces = string.Empty;
                }

            }
            sqlStr += provinceID;

            switch (searchCondition.combinationSort)
            {
                case "1":
                    sqlStr += " order by receivername,receivermobile";
                    break;
                case "2":
                    sqlStr += " order by productName";
                    if (this.Session.ExecuteScalarToString("select column_name from  INFORMATION_SCHEMA.COLUMNS where table_name='bill_order' and column_name='productSellPropertys'") == "productSellPropertys")
                    {
                        sqlStr += ",productSellPropertys";
                    }
                    break;
                case "0":

                    break;
            }

            #endregion

            if (searchCondition.combinationSort == "0")
            {
                string sortColumnName = string.Empty;
                string userConfigSortType = ConfigData.GetUserConfig("AppConfig", "OrderPrint", "SortType", "");
                if (string.IsNullOrEmpty(userConfigSortType))
                {
                    userConfigSortType = "ASC";
               }
                string userConfigSortColumn = ConfigData.GetUserConfig("AppConfig", "OrderPrint", "SortColumn", "");
                if (!string.IsNullOrEmpty(userConfigSortColumn))
                {
                    sortColumnName = " order by ";
                    if (userConfigSortColumn.Contains(","))
                    {
                        string[] columnArr = userConfigSortColumn.Trim(',').Split(',');
                        if (columnArr != null && columnArr.Length != 0)
                        {
                            foreach (string columnItem in columnArr)
                            {
                                if (!string.IsNullOrEmpty(columnItem))
                                {
                                    sortColumnName = sortColumnName + columnItem + " " + userConfigSortType + ",";
                                }
                            }
                        }
                    }
                    else
                    {
                        sortColumnName = sortColumnName + userConfigSortColumn + " " + userConfigSortType;
                    }
                    sortColumnName = sortColumnName.Trim(',');
                    sqlStr += sortColumnName;
                }
                else
                {
                    switch (searchCondition.sortingStyle)
                    {
                        //按下单时间降序
                        case 0:
                            sqlStr += " order by TradeTime DESC";
                            break;
                        //按付款时间降序
                        case 1:
                            sqlStr += " order by payTime DESC";
                            break;
                        //按支付方式降序
                        case 2:
                            sqlStr += " order by payAcountType DESC";
                            break;
                        //按地区降序
                        case 3:
                            sqlStr += " order by receiverDistrict DESC";
                            break;
                        //按物流方式降序
                        case 4:
                            sqlStr += " order by shippingType DESC";
                            break;
                        //按物流单打印状态降序
                        case 5:
                            sqlStr += " order by isLogisticsPrinted DESC";
                            break;
                        //按发货单打印状态降序
                        case 6:
                            sqlStr += " order by isDeliveryPrinted DESC";
                            break;
                        default:
                            break;

                    }
                }
            }
              

            IList<Bill_order> billOrderList = null;
            //获取每页现实订单数量
            //2019-4-19增加每页现实数量可在设置-常规设置-淘宝分页实现数量

            int pageCount = Renrafen.CommonUtil.DataConvert.ToInt(ConfigData.GetUserConfig("AppConfig", "TaobaoPage", "TaobaoPageCount", ""));
            if (pageCount == 0)
            {
                pageCount = _pageSize;
            }

            try
            {
                billOrderList = this.Session.GetEntityListByWhere<Bill_order>(sqlStr, new object[0], searchCondition.pageNum, pageCount, true);
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("数据库文件大于配置的最大数据库大小"))
                {
                    string s = ("TradeTime > '" + Taobao.TaobaoTime.AddMonths(-1).ToString("yyyy-MM-dd") + "' and ");

                    s += sqlStr;
                    MessageBox.Show("当前历史订单太多，大于配置的最大数据库大小，将只查询最近一个月的订单！");

                    billOrderList = this.Session.GetEntityListByWhere<Bill_order>(s, new object[0], searchCondition.pageNum, pageCount, true);
                }

                Log.WriteLog("捕捉到查询失败日志：" + ex.Message);
            }

            return new OrderGridColumnAndDataEntity()
            {
                billGridColumnList = billGridColumnList,
                billOrderList = billOrderList,
                billColumnList = billColumnList
            };

        }

        /// <summary>
        /// 保存商品简称
        /// </summary>
        /// <param name="bill_itemShortName">商品简称</param>
        public bool SaveProductShortName(Bill_itemShortName orderProductShortName)
        {
            if (string.IsNullOrEmpty(orderProductShortName.Itemshortname) && string.IsNullOrEmpty(orderProductShortName.Weight))
            {
                return true;
            }

            //处理所有订单
            int pageCount = 5000;
            string updateSql = string.Empty;
            try
            {
                string itemName = EscapeSql(orderProductShortName.Itemname);
                string itemShortName = EscapeSql(orderProductShortName.Itemshortname);
                string weightText = EscapeSql(orderProductShortName.Weight);
                string onlineKey = EscapeSql(orderProductShortName.Onlinekey);

                if (string.IsNullOrEmpty(orderProductShortName.Onlinekey))
                {
                    if (!string.IsNullOrEmpty(orderProductShortName.Itemshortname))
                    {
                        updateSql = "UPDATE bill_itemShortName SET Itemshortname='" + itemShortName + "',modifytime='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' WHERE itemName='" + itemName + "'";
                        this.Session.ExecuteNonQuery("UPDATE bill_orderproduct SET shorttitle='" + itemShortName +
                            "' WHERE ProductName='" + itemName + "'");
                    }
                    else if (!string.IsNullOrEmpty(orderProductShortName.Weight))
                    {
                        updateSql = "UPDATE bill_itemShortName SET weight='" + weightText + "',modifytime='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' WHERE itemName='" + itemName + "'";
                        this.Session.ExecuteNonQuery("UPDATE bill_orderproduct SET weight='" + weightText + "' WHERE ProductName='" + itemName + "'");
                    }

                    int sum = this.Session.ExecuteScalarToInt("SELECT COUNT(0) FROM Bill_orderProduct WHERE ProductName='" + itemName + "'");
                    if (sum > 0)
                    {
                        double pageSum = Math.Ceiling(sum / Renrafen.CommonUtil.DataConvert.ToDouble(pageCount));
                        for (int i = 1; i <= pageSum; i++)
                        {
                            IList<Bill_orderProduct> billOrderProduct = this.Session.GetEntityListByWhere<Bill_orderProduct>("ProductName='" + itemName + "'", null, new string[] { "id", "Bill_order_id" }, i, pageCount, true);
                            UpdateOrder(billOrderProduct, orderProductShortName.Weight);
                        }
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(orderProductShortName.Itemshortname))
                    {
                        updateSql = "UPDATE bill_itemShortName SET Itemshortname='" + itemShortName + "',modifytime='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' WHERE onlinekey='" + onlineKey + "'";
                        this.Session.ExecuteNonQuery("UPDATE bill_orderproduct SET shorttitle='" + itemShortName + "' WHERE productonlinekey='" + onlineKey + "'");
                        this.Session.ExecuteNonQuery("UPDATE bill_itemShortName SET Itemshortname='" + itemShortName + "',modifytime='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' WHERE code='" + onlineKey + "'");
                    }
                    else if (!string.IsNullOrEmpty(orderProductShortName.Weight))
                    {
                        updateSql = "UPDATE bill_itemShortName SET weight='" + weightText + "',modifytime='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' WHERE onlinekey='" + onlineKey + "'"; ;
                        this.Session.ExecuteNonQuery("UPDATE bill_orderproduct SET weight='" + weightText + "' WHERE productonlinekey='" + onlineKey + "'");
                    }
                    int sum = this.Session.ExecuteScalarToInt("SELECT COUNT(0) FROM Bill_orderProduct WHERE productonlinekey='" + onlineKey + "'");
                    if (sum > 0)
                    {
                        double pageSum = Math.Ceiling(sum / Renrafen.CommonUtil.DataConvert.ToDouble(pageCount));
                        for (int i = 1; i <= pageSum; i++)
                        {
                            IList<Bill_orderProduct> billOrderProduct = this.Session.GetEntityListByWhere<Bill_orderProduct>("productonlinekey='" + onlineKey + "'", null, i, pageCount, true);
                            UpdateOrder(billOrderProduct, orderProductShortName.Weight);
                        }
                    }
                }

                if (this.Session.ExecuteNonQuery(updateSql) <= 0)
                {
                    orderProductShortName.Modifytime = DateTime.Now;
                    this.Session.Insert(orderProductShortName);
                }

                return true;
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("保存商品简称失败，原因：" + ex.Message);
                return false;
            }
        }


        /// <summary>
        /// 保存商品序列Id简称
        /// </summary>
        /// <param name="bill_itemShortName">商品简称</param>
        public bool SaveProductSkuShortName(Bill_skuShortName orderProductShortName)
        {
            if (string.IsNullOrEmpty(orderProductShortName.ItemShortName) && string.IsNullOrEmpty(orderProductShortName.Weight))
            {
                return true;
            }

            //处理所有订单
            int pageCount = 5000;
            string updateSql = string.Empty;
            try
            {
                string itemName = EscapeSql(orderProductShortName.Itemname);
                string itemShortName = EscapeSql(orderProductShortName.ItemShortName);
                string weightText = EscapeSql(orderProductShortName.Weight);
                string skuId = EscapeSql(orderProductShortName.SkuId);
                string code = EscapeSql(orderProductShortName.Code);

                //新增了普通商品处理
                if (string.IsNullOrEmpty(orderProductShortName.Code))
                {
                    if (!string.IsNullOrEmpty(orderProductShortName.ItemShortName))
                    {
                        updateSql = "UPDATE bill_skuShortName SET Itemshortname='" + itemShortName + "',modifytime='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' WHERE itemName='" + itemName + "' and skuid='" + skuId + "'";
                        this.Session.ExecuteNonQuery("UPDATE bill_orderproduct SET shorttitle='" + itemShortName +
                            "' WHERE ProductName='" + itemName + "' and skuOnlineKey='" + skuId + "'");
                    }
                    else if (!string.IsNullOrEmpty(orderProductShortName.Weight))
                    {
                        updateSql = "UPDATE bill_skuShortName SET weight='" + weightText + "',modifytime='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' WHERE itemName='" + itemName + "' and skuid='" + skuId + "'";
                        this.Session.ExecuteNonQuery("UPDATE bill_orderproduct SET weight='" + weightText + "' WHERE ProductName='" + itemName + "' and skuOnlineKey='" + skuId + "'");
                    }

                    int sum = this.Session.ExecuteScalarToInt("SELECT COUNT(0) FROM Bill_orderProduct WHERE ProductName='" + itemName + "' and skuOnlineKey='" + skuId + "'");
                    if (sum > 0)
                    {
                        double pageSum = Math.Ceiling(sum / Renrafen.CommonUtil.DataConvert.ToDouble(pageCount));
                        for (int i = 1; i <= pageSum; i++)
                        {
                            IList<Bill_orderProduct> billOrderProduct = this.Session.GetEntityListByWhere<Bill_orderProduct>("ProductName='" + itemName + "' and skuOnlineKey='" + skuId + "'", null, i, pageCount, true);
                            UpdateOrder(billOrderProduct, orderProductShortName.Weight);
                        }
                    }
                }
                else
                {

                    if (!string.IsNullOrEmpty(orderProductShortName.ItemShortName))
                    {
                        updateSql = "UPDATE bill_skuShortName SET Itemshortname='" + itemShortName + "',modifytime='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' WHERE Code='" + code + "' and skuid='" + skuId + "'";
                        
                       

                        this.Session.ExecuteNonQuery("UPDATE bill_orderproduct SET shorttitle='" + itemShortName +
                            "' WHERE productonlinekey='" + code + "' and skuOnlineKey='"+skuId+"'");
                    }
                    else if (!string.IsNullOrEmpty(orderProductShortName.Weight))
                    {
                        updateSql = "UPDATE bill_skuShortName SET weight='" + weightText+ "',modifytime='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' WHERE Code='" + code + "' and skuid='" + skuId + "'"; ;
                        this.Session.ExecuteNonQuery("UPDATE bill_orderproduct SET weight='" + weightText + "' WHERE productonlinekey='" + code + "' and skuOnlineKey='" + skuId + "'");
                    }
                    int sum = this.Session.ExecuteScalarToInt("SELECT COUNT(0) FROM Bill_orderProduct WHERE productonlinekey='" + code + "' and skuOnlineKey='" + skuId + "'");
                    if (sum > 0)
                    {
                        double pageSum = Math.Ceiling(sum / Renrafen.CommonUtil.DataConvert.ToDouble(pageCount));
                        for (int i = 1; i <= pageSum; i++)
                        {
                            IList<Bill_orderProduct> billOrderProduct = this.Session.GetEntityListByWhere<Bill_orderProduct>("productOnlineKey='" + code + "' and skuOnlineKey='" + skuId + "'", null, i, pageCount, true);
                            UpdateOrder(billOrderProduct, orderProductShortName.Weight);
                        }
                    }
                }
                if (this.Session.ExecuteNonQuery(updateSql) <= 0)
                {
                    orderProductShortName.ModifyTime = DateTime.Now;
                    this.Session.Insert(orderProductShortName);
                }

                return true;
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("保存商品简称失败，原因：" + ex.Message);
                return false;
            }
        }


        public void UpdateOrder(IList<Bill_orderProduct> billOrderProductList, string Weight)
        {
            if (billOrderProductList != null && billOrderProductList.Count > 0)
            {
                Renrafen.DataUtil.Session session = this.Session;
                session.BeginTransaction();
                try
                {
                    foreach (Bill_orderProduct order in billOrderProductList)
                    {
                        decimal weight = 0;
                        string shullarTitle = string.Empty;
                        IList<Bill_orderProduct> tempOrderList = session.GetEntityListByWhere<Bill_orderProduct>("Bill_order_id={0}", new object[] { order.Bill_order_id }, new string[] { "weight", "nums", "shortTitle" }, true);

                        if (tempOrderList.Count > 0)
                        {
                            foreach (Bill_orderProduct tempOrder in tempOrderList)
                            {
                                weight += DataConvert.ToDecimal(tempOrder.Weight) * tempOrder.Nums;
                                shullarTitle += tempOrder.Shorttitle + ";";
                            }
                        }

                        shullarTitle = shullarTitle.Trim(';');
                        session.ExecuteNonQuery("update bill_order set weight=" + weight + ",ShortTitle='" + EscapeSql(shullarTitle) + "' where id=" + order.Bill_order_id);
                    }


                    session.Commit();

                }
                catch (Exception ex)
                {
                    session.Rollback();

                    Renrafen.CommonUtil.Log.WriteLog("更新订单失败，原因：" + ex.Message);
                }
            }

        }

        private string soldQuery(IList<Bill_order> orderlist, string query)
        {
            StringBuilder sqlStr = new StringBuilder();

            TradesSoldQueryRequest req = new TradesSoldQueryRequest();
            List<TradesSoldQueryRequest.OrderQueryDomain> queryList = new List<TradesSoldQueryRequest.OrderQueryDomain>();

            if (IsHanZi(query))
            {
                queryList.Add(new TradesSoldQueryRequest.OrderQueryDomain() { ReceiverName = query });
            }
            else if (IsHandset(query))
            {
                queryList.Add(new TradesSoldQueryRequest.OrderQueryDomain() { ReceiverMobile = query });
            }

            List<int> shopids = new List<int>();
            foreach (var item in orderlist)
            {
                if (!shopids.Contains(item.Shopid))
                {
                    shopids.Add(item.Shopid);
                }
            }
            req.QueryList_ = queryList;
            req.Scene = "1002";
            TradesSoldQueryResponse rsp = null;
            foreach (int shopid in shopids)
            {
                rsp = Taobao.Trade.TradesSoldQuery(req, shopid);
                if (rsp != null && !rsp.IsError)
                {
                    if (rsp.TidList != null && rsp.TidList.Count > 0)
                    {
                        foreach (string tid in rsp.TidList)
                        {
                            sqlStr.Append("'" + EscapeSql(tid) + "',");
                        }
                    }
                }
                else
                {
                    Log.WriteLog("加密查询失败，" + (rsp != null ? rsp.Body : string.Empty));
                }
            }
            if (sqlStr.Length > 0)
            {
                return " (orderCode in(" + sqlStr.ToString().TrimEnd(',') + "))  ";
            }

            return string.Empty;
        }

        /// <summary>
        ///判断是否是汉字
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool IsHanZi(string value)
        {
            //对数据中姓名判断,只支持汉字,少数名族姓名中带维文 ·,加*号的,
            //带维文的对于加密搜索没有意义,带*号的以汉字来处理
            bool f = false;
            char[] ch = value.ToCharArray();

            for (int i = 0; i < ch.Length; i++)
            {
                if ((int)ch[i] >= 0x4e00 && (int)ch[i] <= 0x9fbb)
                {
                    f = true;
                    break;
                }
                else
                {
                    f = false;
                    break;
                }
            }

            return ((value.Length <= 5) & f);
        }

        private bool IsHandset(string str_handset)
        {
            return System.Text.RegularExpressions.Regex.IsMatch(str_handset, @"^[1](([3][0-9])|([4][0,1,4-9])|([5][0-3,5-9])|([6][2,5,6,7])|([7][0-8])|([8][0-9])|([9][0-3,5-9]))[0-9]{8}$");
        }

        /// <summary>
        /// 根据高级查询条件获得订单列表
        /// </summary>
        /// <param name="searchCondition">查询条件</param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderListColumnAndDataByHighCondition(OrderListHighSearchConditionEntity highSearchCondition)
        {
            string sqlStr = string.Empty;

            //订单，店铺Id
            if (highSearchCondition.shopId != 0)
            {
                sqlStr += " shopId = " + highSearchCondition.shopId + " and ";
            }

            //支付方式
            if (highSearchCondition.payType != -1)
            {
                sqlStr += " payAcountType = " + highSearchCondition.payType + " and ";
            }

            //订单状态
            switch (highSearchCondition.orderState)
            {
                //待付款订单
                case 0:
                    sqlStr += " state = 0 and ";
                    break;
                //待发货订单
                case 1:
                    sqlStr += " state = 1 and ";
                    break;
                //已发货订单 
                case 2:
                    sqlStr += " state = 2 and ";
                    break;
                //已经评价订单
                case 3:
                    sqlStr += " state = 3 and ";
                    break;
                //退款订单
                case 4:
                    sqlStr += " state = 4 and ";
                    break;
                //已关闭订单
                case 5:
                    sqlStr += " state = 5 and ";
                    break;
                //全部订单
                case -1:
                    break;

                default:
                    break;
            }

            //退款状态
            if (highSearchCondition.refundState != -2)
            {
                sqlStr += " refundState = " + highSearchCondition.refundState + " and ";
            }

            //快递打印状态
            if (highSearchCondition.expressPrintState != -1)
            {
                if (highSearchCondition.expressPrintState == 1)
                {
                    sqlStr += "isLogisticsPrinted = " + highSearchCondition.expressPrintState + " and ";
                }
                else
                {
                    sqlStr += "(isLogisticsPrinted = 0 or isLogisticsPrinted is null) and ";
                }

            }

            //签收单打印状态
            if (highSearchCondition.billOfLoading != -1)
            {
                if (highSearchCondition.billOfLoading == 1)
                {
                    sqlStr += "isBillOfLoadingPrinted = " + highSearchCondition.billOfLoading + " and ";
                }
                else
                {
                    sqlStr += "(isBillOfLoadingPrinted = 0 or isBillOfLoadingPrinted is null) and ";
                }
            }

            //发货单打印状态
            if (highSearchCondition.sendPrintState != -1)
            {
                if (highSearchCondition.sendPrintState == 1)
                {
                    sqlStr += "isDeliveryPrinted =" + highSearchCondition.sendPrintState + " and ";
                }
                else
                {
                    sqlStr += "(isDeliveryPrinted = 0 or isDeliveryPrinted is null) and ";
                }
            }

            //评价状态
            if (highSearchCondition.evaluateState == 0)
            {
                sqlStr += " (appraiseState = 0 or appraiseState =1) and ";
            }
            else if (highSearchCondition.evaluateState == 1)
            {
                sqlStr += " (appraiseState = 3 or appraiseState=2 ) and ";
            }

            //优先设置卖家备注颜色
            if (highSearchCondition.remarkColor > 0)
            {
                sqlStr += " orderRemarkFlag= " + highSearchCondition.remarkColor + " and ";
            }
            //没有设置备注颜色
            else if (highSearchCondition.remarkColor == 0)
            {
                sqlStr += " (orderRemarkFlag=0 or orderRemarkFlag is null)  and ";
            }
            //具体条件
            if (!string.IsNullOrEmpty(highSearchCondition.orderCode))
            {
                sqlStr += " orderCode like '%" + EscapeSql(highSearchCondition.orderCode) + "%' and ";
            }

            if (!string.IsNullOrEmpty(highSearchCondition.buyerNick))
            {
                sqlStr += " buyerNick like '%" + EscapeSql(highSearchCondition.buyerNick) + "%' and ";
            }

            if (!string.IsNullOrEmpty(highSearchCondition.productName))
            {
                sqlStr += " productName like '%" + EscapeSql(highSearchCondition.productName) + "%' and ";
            }
            if (!string.IsNullOrEmpty(highSearchCondition.productCode))
            {
                sqlStr += " outerCode like '%" + EscapeSql(highSearchCondition.productCode) + "%' and ";
            }
            if (!string.IsNullOrEmpty(highSearchCondition.receiverName))
            {
                string newReceveName = string.Empty;
                IList<Bill_order> tempOrderList = this.Session.GetEntityListByWhere<Bill_order>(" receiverName like '%" + EscapeSql(highSearchCondition.receiverName.Substring(0, 1)) + "%' ", null);
                newReceveName = this.soldQuery(tempOrderList, highSearchCondition.receiverName);

                if (!string.IsNullOrEmpty(newReceveName))
                {
                    sqlStr += newReceveName + " and ";
                }
                else
                {
                    sqlStr += " receiverName like '%" + EscapeSql(highSearchCondition.receiverName) + "%' and ";
                }
            }

            if (!string.IsNullOrEmpty(highSearchCondition.receiverPhone))
            {
                string newReceverPhone = string.Empty;
                if (highSearchCondition.receiverPhone.Length == 11)
                {
                    IList<Bill_order> tempOrderList = this.Session.GetEntityListByWhere<Bill_order>(" (receiverMobile like '%" + EscapeSql(highSearchCondition.receiverPhone.Substring(7, 4)) + "%') ", null);
                    newReceverPhone = this.soldQuery(tempOrderList, highSearchCondition.receiverPhone);
                }

                if (!string.IsNullOrEmpty(newReceverPhone))
                {
                    sqlStr += newReceverPhone + " and ";

                }
                else
                {
                    sqlStr += " (receiverMobile = '" + EscapeSql(highSearchCondition.receiverPhone) + "') and ";
                }
            }

            if (!string.IsNullOrEmpty(highSearchCondition.receiverAddress))
            {
                sqlStr += " receiverStreetAddress like '%" + EscapeSql(highSearchCondition.receiverAddress) + "%' and ";
            }

            if (!string.IsNullOrEmpty(highSearchCondition.buyerMessage))
            {
                sqlStr += " buyerMessage like '%" + EscapeSql(highSearchCondition.buyerMessage) + "%' and ";
            }

            if (!string.IsNullOrEmpty(highSearchCondition.TradeCode))
            {
                sqlStr += " tradeCode like '%" + EscapeSql(highSearchCondition.TradeCode) + "%' and ";
            }

            if (!string.IsNullOrEmpty(highSearchCondition.paypalAccount))
            {
                sqlStr += " payAcount like '%" + EscapeSql(highSearchCondition.paypalAccount) + "%' and ";
            }

            if (!string.IsNullOrEmpty(highSearchCondition.logisticsNo))
            {
                sqlStr += " logisticsNo like '%" + EscapeSql(highSearchCondition.logisticsNo) + "%' and ";
            }

            if (!string.IsNullOrEmpty(highSearchCondition.sellerRemark))
            {
                sqlStr += " orderRemark like '%" + EscapeSql(highSearchCondition.sellerRemark) + "%' and ";
            }

            if (!string.IsNullOrEmpty(highSearchCondition.addressProvince))
            {
                sqlStr += " receiverDistrict like '%" + EscapeSql(highSearchCondition.addressProvince) + "%' and ";
            }

            if (!string.IsNullOrEmpty(highSearchCondition.addressCity))
            {
                sqlStr += " receiverDistrict like '%" + EscapeSql(highSearchCondition.addressProvince) + "%" + EscapeSql(highSearchCondition.addressCity) + "%' and ";
            }

            if (!string.IsNullOrEmpty(highSearchCondition.addressDistrict))
            {
                sqlStr += " receiverDistrict like '%" + EscapeSql(highSearchCondition.addressProvince) + "%" + EscapeSql(highSearchCondition.addressCity) + "%" + EscapeSql(highSearchCondition.addressDistrict) + "%' and ";
            }

            if (highSearchCondition.orderTimeState != -1)
            {
                sqlStr += " TradeTime between '" + highSearchCondition.orderStartTime.ToString("yyyy-MM-dd HH:mm:ss") + "' and '" + highSearchCondition.orderEndTime.ToString("yyyy-MM-dd HH:mm:ss") + "' and ";
            }

            if (highSearchCondition.payTimeState != -1)
            {
                sqlStr += " payTime between '" + highSearchCondition.payStartTime.ToString("yyyy-MM-dd HH:mm:ss") + "' and '" + highSearchCondition.payEndTime.ToString("yyyy-MM-dd HH:mm:ss") + "' and ";
            }

            if (highSearchCondition.sendtTimeState != -1)
            {
                sqlStr += " deliveryTime between '" + highSearchCondition.sendStartTime.ToString("yyyy-MM-dd HH:mm:ss") + "' and '" + highSearchCondition.sendEndTime.ToString("yyyy-MM-dd HH:mm:ss") + "' and ";
            }
            if (highSearchCondition.printTimeState != -1)
            {
                sqlStr += " logisticsPrintTime between '" + highSearchCondition.printStartTime.ToString("yyyy-MM-dd HH:mm:ss") + "' and '" + highSearchCondition.printEndTime.ToString("yyyy-MM-dd HH:mm:ss") + "' and ";
            }

            //快递单扫描查询
            if (!string.IsNullOrEmpty(highSearchCondition.scanSearch))
            {
                string scanSearch = string.Empty;
                string[] para = highSearchCondition.scanSearch.Trim().Trim(',').Split(',');
                if (para.Length == 1)
                {
                    scanSearch = "logisticsNo in ('" + EscapeSql(highSearchCondition.scanSearch) + "')";
                }
                else
                {
                    scanSearch = "logisticsNo in (";

                    foreach (string str in para)
                    {
                        scanSearch = scanSearch + "'" + EscapeSql(str) + "',";
                    }
                    scanSearch = scanSearch.Trim(',');
                    scanSearch += ")";
                }

                if (!string.IsNullOrEmpty(scanSearch))
                {
                    sqlStr = sqlStr + scanSearch + "and";
                }
            }

            if (!string.IsNullOrEmpty(highSearchCondition.Province))
            {
                sqlStr += "(";

                string[] province = highSearchCondition.Province.Split(',');
                foreach (string temp in province)
                {
                    if (!string.IsNullOrEmpty(temp))
                    {
                        sqlStr = sqlStr + " receiverDistrict like '%" + EscapeSql(temp) + "%' or ";
                    }
                }
                sqlStr = sqlStr.Trim();
                sqlStr = sqlStr.TrimEnd('r');
                sqlStr = sqlStr.TrimEnd('o');
                sqlStr += ") and";
            }

            sqlStr += " (isDelete = 0 or isDelete = 1)";

            return Session.GetEntityListByWhere<Bill_order>(sqlStr, new object[0], 1, 20000);
        }
        /// <summary>
        /// 根据订单编号获得订单列表
        /// </summary>
        /// <param name="orderCodes">订单编号</param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes)
        {
            string sqlStr = "orderCode in ('";

            for (int i = 0; i < orderCodes.Count; i++)
            {
                sqlStr = sqlStr + EscapeSql(orderCodes[i]) + "','";
            }
            sqlStr = sqlStr.TrimEnd('\'').TrimEnd(',') + ")";

            return Session.GetEntityListByWhere<Bill_order>(sqlStr, new object[0]);
        }

        /// <summary>
        /// 获取总页数from orderList
        /// </summary>
        /// <param name="searchCondition">查询条件</param>
        /// <returns>总页数</returns>
        public int GetTotalPageCount(OrderListSearchConditionEntity searchCondition, out int orderCount)
        {
            string sqlStr = string.Empty;

            sqlStr += "select Count(id) from bill_order where ";
            if (searchCondition.shopId != 0)
            {
                sqlStr += " shopId = " + searchCondition.shopId + " and ";
            }

            switch (searchCondition.orderState)
            {
                //待发货
                case 0:
                    sqlStr += " state = 1 and ";
                    break;
                //待付款订单
                case 1:
                    sqlStr += " state = 0 and ";
                    break;
                //已发货订单 
                case 2:
                    sqlStr += " state = 2 and ";
                    break;
                //退款订单
                case 3:
                    sqlStr += " state = 5 and ";
                    break;
                //待评价
                case 4:
                    sqlStr += " state = 3 and ";
                    break;
                case 7:
                    sqlStr += " state = 7 and ";
                    break;
                case 8:
                    sqlStr += " state = 8 and ";
                    break;
                case 9:
                    sqlStr += " state = 9 and ";
                    break;
                case 10:
                    sqlStr += " state = 10 and ";
                    break;
                case 11:
                    sqlStr += " state = 11 and ";
                    break;
                case 12:
                    sqlStr += " state = 12 and ";
                    break;
                //全部订单
                case -1:
                    break;

                default:
                    break;
            }

            //打印状态
            switch (searchCondition.printState)
            {
                case 0:
                    sqlStr += "(isLogisticsPrinted = 0 or isLogisticsPrinted is null) and (isDeliveryPrinted =0 or isDeliveryPrinted is null) and ";
                    break;
                case 1:
                    sqlStr += "isLogisticsPrinted = 1 and (isDeliveryPrinted =0 or isDeliveryPrinted is null) and ";
                    break;
                case 2:
                    sqlStr += "(isLogisticsPrinted = 0 or isLogisticsPrinted is null) and isDeliveryPrinted =1 and ";
                    break;
                case 3:
                    sqlStr += "isLogisticsPrinted = 1 and isDeliveryPrinted =1 and ";
                    break;
                case -1:
                    break;
                default:
                    break;
            }

            //交易时间
            switch (searchCondition.orderTimeValue)
            {
                case -2:
                case -1:
                    {
                        if (searchCondition.orderState != 0)
                        {
                            sqlStr += " TradeTime > '" + Taobao.TaobaoTime.AddMonths(-2).ToString("yyyy-MM-dd") + "' and ";
                        }
                    }
                    break;
                case 0:
                    {

                    }
                    break;
                case 1:
                    {
                        sqlStr += " TradeTime > '" + Taobao.TaobaoTime.AddDays(-1).ToString("yyyy-MM-dd") + "' and ";
                    }
                    break;
                case 3:
                    {
                        sqlStr += " TradeTime > '" + Taobao.TaobaoTime.AddDays(-3).ToString("yyyy-MM-dd") + "' and ";
                    }
                    break;
                case 7:
                    {
                        sqlStr += " TradeTime > '" + Taobao.TaobaoTime.AddDays(-7).ToString("yyyy-MM-dd") + "' and ";
                    }
                    break;
                case 2:
                    {
                        sqlStr += " payTime > '" + Taobao.TaobaoTime.AddDays(-1).ToString("yyyy-MM-dd") + "' and ";
                    }
                    break;
                case 6:
                    {
                        sqlStr += " payTime > '" + Taobao.TaobaoTime.AddDays(-3).ToString("yyyy-MM-dd") + "' and ";
                    }
                    break;
                case 14:
                    {
                        sqlStr += " payTime > '" + Taobao.TaobaoTime.AddDays(-7).ToString("yyyy-MM-dd") + "' and ";
                    }
                    break;
                case 15:
                    {
                        sqlStr += " TradeTime > '" + Taobao.TaobaoTime.AddDays(-15).ToString("yyyy-MM-dd") + "' and ";
                    }
                    break;
                case 30:
                    {
                        sqlStr += " payTime > '" + Taobao.TaobaoTime.AddDays(-15).ToString("yyyy-MM-dd") + "' and ";
                    }
                    break;
                default:
                    break;
            }

            //普通查询
            if (!string.IsNullOrEmpty(searchCondition.keyWord) && searchCondition.keyWord.IndexOf(",") < 0)
            {
                string propertySearch = string.Empty;

                //判断是手机号还是收件人并调用加密查询接口
                if (IsHanZi(searchCondition.keyWord) || IsHandset(searchCondition.keyWord))
                {
                    string receiveSearch = string.Empty;
                    if (IsHandset(searchCondition.keyWord))
                    {
                        receiveSearch = "(receiverMobile like '%" + searchCondition.keyWord.Substring(7, 4) + "%')";
                    }
                    else
                    {
                        receiveSearch = "(receiverName like '%" + EscapeSql(searchCondition.keyWord.Substring(0, 1)) + "%')";
                    }
                    IList<Bill_order> tempOlist = this.Session.GetEntityListByWhere<Bill_order>(receiveSearch, null);

                    propertySearch = this.soldQuery(tempOlist, searchCondition.keyWord);
                }
                if (!string.IsNullOrEmpty(propertySearch))
                {
                    sqlStr += propertySearch + " and ";
                }
                else
                {
                    string keyWord = EscapeSql(searchCondition.keyWord);
                    sqlStr += "(buyerNick like '%" + keyWord + "%' or receiverName like '%" + keyWord + "%' or logisticsNo like '%" + keyWord + "%' or orderCode like '%" + keyWord + "%' or Productname like '%" + keyWord + "%' or buyerAccount like '%" + keyWord + "%' or Outercode like '%" + keyWord + "%' or receiverMobile like '%" + keyWord + "%' ";
                    string temp = "select column_name from  INFORMATION_SCHEMA.COLUMNS where table_name='bill_order' and column_name='productSellPropertys'";

                    {
                        if (this.Session.ExecuteScalarToString(temp) == "productSellPropertys")
                        {
                            sqlStr += "or productSellPropertys like '%" + keyWord + "%'";

                        }
                    }
                    sqlStr += " ) and ";
                }

            }
            else if (!string.IsNullOrEmpty(searchCondition.keyWord) && searchCondition.keyWord.IndexOf(",") > 0)
            {

                string change = "";
                string[] strs = searchCondition.keyWord.Split(',');
                for (int i = 0; i < strs.Length; i++)
                {
                    string str = strs[i];
                    if (!string.IsNullOrEmpty(str))
                    {
                        change += "'";
                        change += EscapeSql(str);
                        change += "',";
                    }
                }

                change = change.Trim(',');

                sqlStr += "(orderCode in (" + change + ") or logisticsNo in (" + change + ") or receiverMobile in(" + change + ") )and";
            }


            if (searchCondition.orderState == 5)
            {
                sqlStr += " isDelete = 1 ";
            }
            else if (searchCondition.orderState == -1)
            {
                sqlStr += " (isDelete = 0 or isDelete = 1 )";
            }
            else
            {
                sqlStr += " isDelete = 0 ";
            }
            if (searchCondition.unite == 2)
            {
                OrderGridColumnAndDataEntity billorderlist = GetUniteBillorderList(searchCondition.shopId);
                if (billorderlist != null && billorderlist.billOrderList != null && billorderlist.billOrderList.Count > 0)
                {
                    StringBuilder sb = new StringBuilder();
                    foreach (Bill_order unite in billorderlist.billOrderList)
                    {
                        sb.Append("'" + EscapeSql(unite.Ordercode) + "',");
                    }

                    sqlStr += "and orderCode not in(" + sb.ToString().Trim(',') + ")";
                }

            }
            else if (searchCondition.unite == 3)
            {
                sqlStr += " and (orderRemark <>'' and orderRemark is not null) ";
            }
            else if (searchCondition.unite == 4)
            {
                sqlStr += " and (orderRemark is null or orderRemark='') ";
            }
            else if (searchCondition.unite == 5)
            {
                sqlStr += " and nums > 1";
            }
            else if (searchCondition.unite == 6)
            {
                sqlStr += " and nums = 1";
            }
            else if (searchCondition.unite == 7)
            {
                sqlStr += " and tmallDelivery = 1";
            }
            else if (searchCondition.unite == 8)
            {
                sqlStr += " and tmallDelivery <> 1";
            }
            else if (searchCondition.unite == 9)
            {
                sqlStr += " and (orderRemark is null or orderRemark='') and (buyerMessage is null or buyerMessage='')";
            }
            else if (searchCondition.unite == 10)
            {
                sqlStr += " and (Buyercustom1 ='0' or Buyercustom1 ='-1') ";
            }
            else if (searchCondition.unite == 11)
            {
                sqlStr += " and (Buyercustom1='1' or Buyercustom1  is null  or Buyercustom1='') ";
            }

            if (searchCondition.shipCompanyId != -1)
            {
                sqlStr += " and buyerIMType=" + searchCondition.shipCompanyId;
            }

            string provinceID = string.Empty;
            if (searchCondition.dicProvinceId != null && searchCondition.dicProvinceId.Count > 0)
            {
                string pronvinces = string.Empty;

                foreach (var item in searchCondition.dicProvinceId)
                {
                    if (item.Key)
                    {
                        provinceID += " and receiverprovinceid in ";
                    }
                    else
                    {
                        provinceID += " and receiverprovinceid not in ";
                    }
                    string[] strs = item.Value.Split(',');
                    for (int i = 0; i < strs.Length; i++)
                    {
                        string str = strs[i];
                        if (!string.IsNullOrEmpty(str))
                        {
                            pronvinces = pronvinces + "'" + EscapeSql(str) + "',";
                        }
                    }

                    provinceID = provinceID + "(" + pronvinces.Trim(',') + ") ";
                    pronvinces = string.Empty;
                }

            }
            sqlStr += provinceID;
            orderCount = this.Session.ExecuteScalarToInt(sqlStr);

            //获取每页现实订单数量
            //2019-4-19增加每页现实数量可在设置-常规设置-淘宝分页实现数量

            int pageCount = DataConvert.ToInt(ConfigData.GetUserConfig("AppConfig", "TaobaoPage", "TaobaoPageCount", ""));

            if (pageCount == 0)
            {
                pageCount = _pageSize;
            }


            int page = 0;
            if (orderCount > 0)
            {
                page = orderCount / pageCount;

                if (orderCount % pageCount > 0)
                {
                    page++;
                }
            }

            return page;

        }

        //获取合并里存在的单子
        public OrderGridColumnAndDataEntity GetUniteBillorderList(int shopId)
        {
            #region 读取列表Color配置信息

            string sqlStr = string.Empty;
            sqlStr += "gridCode = 'DFH'";
            sqlStr += " order by sortIndex";
            IList<Bill_gridColumn> billGridColumnList = Session.GetEntityListByWhere<Bill_gridColumn>(sqlStr, new object[0], true);
           
            #endregion
            billColumnList = Session.GetEntityListByWhere<Bill_column>("1=1", new object[0], true);

            #region 读取待发货订单

            string sqlSearchStr = string.Empty;
            string sqlUniteStr = string.Empty;

            if (shopId != 0)
            {
                sqlSearchStr = sqlSearchStr + " shopId = " + shopId + " and ";
            }

            sqlSearchStr += " state = 1 and ";
            sqlSearchStr += "deliveryPrintNo is null and ";
            sqlSearchStr += " isDelete = 0 ";
            IList<Bill_order> billOrderList = new List<Bill_order>();

            if (sqlSearchStr.Contains("shopId"))
            {
                //指定店铺时按收件信息合并
                sqlUniteStr = sqlSearchStr + " group by receivername,receivermobile,receiverdistrict,receiverstreetAddress having count(*) >1";
                IList<Bill_order> blist = Session.GetEntityListByWhere<Bill_order>(sqlUniteStr, new object[0], new string[] { "receivername", "receivermobile", "receiverdistrict", "receiverstreetAddress" }, true);
                if (blist != null && blist.Count > 0)
                {
                    foreach (Bill_order temp in blist)
                    {
                        sqlUniteStr = sqlSearchStr + " and receivername={0} and receivermobile={1} and receiverdistrict={2} and receiverstreetAddress={3}";
                        IList<Bill_order> billtemp = Session.GetEntityListByWhere<Bill_order>(sqlUniteStr, new object[] { temp.Receivername, temp.Receivermobile, temp.Receiverdistrict, temp.Receiverstreetaddress });
                        foreach (Bill_order temp2 in billtemp)
                        {
                            billOrderList.Add(temp2);
                        }
                    }

                }
            }
            else
            {
                //所有店铺时按店铺和收件信息合并
                sqlUniteStr = sqlSearchStr + " group by receivername,receivermobile,receiverdistrict,receiverstreetAddress,shopid having count(*) >1";
                IList<Bill_order> blist = Session.GetEntityListByWhere<Bill_order>(sqlUniteStr, new object[0], new string[] { "receivername", "receivermobile", "receiverdistrict", "receiverstreetAddress", "shopId" }, true);
                if (blist != null && blist.Count > 0)
                {
                    foreach (Bill_order temp in blist)
                    {
                        sqlUniteStr = sqlSearchStr + " and receivername={0} and receivermobile={1} and receiverdistrict={2} and receiverstreetAddress={3} and shopid={4}";
                        IList<Bill_order> billtemp = Session.GetEntityListByWhere<Bill_order>(sqlUniteStr, new object[] { temp.Receivername, temp.Receivermobile, temp.Receiverdistrict, temp.Receiverstreetaddress, temp.Shopid });
                        foreach (Bill_order temp2 in billtemp)
                        {
                            billOrderList.Add(temp2);
                        }
                    }

                }
            }

            if (billOrderList != null && billOrderList.Count > 0)
            {
                //对订单进行排序
                Bill_order b = new Bill_order();
                Reverser<Bill_order> reverser = new Reverser<Bill_order>(b.GetType(), "Receivername", ReverserInfo.Direction.DESC);
                (billOrderList as List<Bill_order>).Sort(reverser);
            }

            return new OrderGridColumnAndDataEntity()
            {
                billGridColumnList = billGridColumnList,
                billOrderList = billOrderList,
                billColumnList = billColumnList
            };

            #endregion
        }

        /// <summary>
        /// 获得某个订单详细信息
        /// </summary>
        /// <param name="id">订单编号</param>
        /// <returns></returns>
        public Bill_order GetOrder(int id)
        {
            return Session.GetFristEntityByWhere<Bill_order>("id={0}", id);
        }

        /// <summary>
        /// 通过运单号获取订单详情
        /// </summary>
        /// <param name="logisticNo">运单号</param>
        /// <returns>订单</returns>
        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            return this.Session.GetEntityListByWhere<Bill_order>("logisticsNo={0}", logisticNo);
        }

        /// <summary>
        /// 通过订单号获取订单详情
        /// </summary>
        /// <param name="OrderCode">订单号</param>
        /// <returns>订单</returns>
        public Bill_order GetOrderByOrderCode(string orderCode)
        {
            return this.Session.GetFristEntityByWhere<Bill_order>("ordercode={0}", orderCode);
        }

        /// <summary>
        /// 废弃订单
        /// </summary>
        public void AbandonOrder(IList<int> codeList)
        {
            if (codeList == null)
            {
                return;
            }

            foreach (int code in codeList)
            {
                try
                {
                    Bill_order order = Session.GetEntityByKey<Bill_order>(code);
                    order.Isdelete = 1;
                    Session.UpdateByKey(order);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("废弃订单:" + code + " 失败!" + ex.Message);
                }
            }
        }

        /// <summary>
        /// 恢复订单
        /// </summary>
        /// <param name="codeList">订单Id</param>
        /// <returns></returns>
        public void RecoveryOrder(IList<int> codeList)
        {
            if (codeList == null)
            {
                return;
            }

            foreach (int code in codeList)
            {
                try
                {
                    Bill_order order = Session.GetEntityByKey<Bill_order>(code);
                    order.Isdelete = 0;
                    Session.UpdateByKey(order);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("废弃订单:" + code + " 失败!" + ex.Message);
                }
            }
        }

        /// <summary>
        /// 设置快递单打印、发货单打印状态
        /// </summary>
        /// <param name="orderIdList">订单Id列表</param>
        /// <param name="isPrinted">状态</param>
        /// <param name="isLogistisc">打印类型</param>
        /// <returns>结果</returns>
        public bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc)
        {
            if (orderIdList == null)
            {
                return false;
            }

            foreach (int orderId in orderIdList)
            {
                try
                {
                    Bill_order order = Session.GetEntityByKey<Bill_order>(orderId);
                    if (isLogistisc)
                    {
                        order.Islogisticsprinted = isPrinted ? 1 : 0;
                    }
                    else
                    {
                        order.Isdeliveryprinted = isPrinted ? 1 : 0;
                    }
                    Session.UpdateByKey(order);
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex.Message);
                }

            }
            return true;
        }


        /// <summary>
        /// 根据Id获取订单
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public Bill_order GetBillOrderById(int orderId)
        {
            return this.Session.GetEntityByKey<Bill_order>(orderId);
        }


        /// <summary>
        /// 历史订单统计（总数和几个月前的订单数）
        /// </summary>
        public void GetBillOrderHistoryCount(ref int totalCount, ref int monthCount)
        {
            string sql = "select count(id) from bill_order";
            totalCount = this.Session.ExecuteScalarToInt(sql);

            //订单小于5万才做历史统计
            if (totalCount < 50000)
            {
                sql = "select count(id) from bill_order where tradetime <'" + DateTime.Now.AddMonths(-3).ToString("yyyy-MM-dd HH:mm:ss") + "'";
                monthCount = this.Session.ExecuteScalarToInt(sql);
            }

        }

        /// <summary>
        /// 按删除了的店铺去处相关的订单
        /// </summary>
        public void DelOrder()
        {
            Renrafen.DataUtil.Session session = this.Session;
            try
            {
                string sql = string.Empty;
                string sql2 = string.Empty;

                IList<Sys_shop> sys_shopList = ShopData.GetShopsBySys(new int[] { 1 });
                if (sys_shopList != null && sys_shopList.Count > 0)
                {
                    IList<Bill_order> orderlist = session.GetEntityListByWhere<Bill_order>("1=1 group by shopid having count(shopid) >0", null, new string[] { "shopid" });
                    IList<int> shopids = new List<int>();
                    if (orderlist != null && orderlist.Count > 0)
                    {
                        foreach (var order in orderlist)
                        {
                            if (!shopids.Contains(order.Shopid))
                            {
                                shopids.Add(order.Shopid);
                            }
                        }
                    }
                    foreach (var shop in sys_shopList)
                    {
                        if (shopids != null && shopids.Count > 0 && shopids.Contains(shop.Id))
                        {
                            shopids.Remove(shop.Id);
                        }
                    }
                    if (shopids != null && shopids.Count > 0)
                    {
                        //循环
                        foreach (int shop in shopids)
                        {
                            //获得总条数
                            int count = session.ExecuteScalarToInt("select count(id) from bill_order where shopid=" + shop);
                            int page = count / 2000;
                            if (count % 2000 > 0)
                            {
                                page++;
                            }
                            for (int i = 1; i <= page; i++)
                            {
                                DeleteOrders("shopid=" + shop, 1);
                            }
                            Log.WriteLog("删除店铺id为：" + shop + "的订单数量：" + count + "单");
                        }
                    }
                }
                else
                {
                    try
                    {
                        session.BeginTransaction();
                        //删除该帐号下所有数据
                        sql2 = "delete from bill_orderProduct";
                        sql = "delete from bill_order";

                        session.ExecuteNonQuery(sql2);
                        session.ExecuteNonQuery(sql);

                        session.Commit();
                    }
                    catch (Exception ex)
                    {
                        session.Rollback();
                        Log.WriteLog("删除已删除店铺的订单出错，原因：" + ex);
                    }

                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("删除已删除店铺的订单出错，原因：" + ex);
            }
        }

        private void DeleteOrders(string sqlStr, int page)
        {
            Renrafen.DataUtil.Session session = this.Session;
            string sql = string.Empty;
            IList<Bill_order> orderList2 = session.GetEntityListByWhere<Bill_order>(sqlStr, new object[0], new string[] { "id" }, page, 2000, true);
            if (orderList2 == null || orderList2.Count == 0)
            {
                return;
            }
            else
            {
                try
                {
                    session.BeginTransaction();
                    foreach (var order in orderList2)
                    {
                        //删除订单中的商品
                        sql = "delete from bill_orderProduct where bill_order_id =" + order.Id;
                        session.ExecuteNonQuery(sql);

                        //删除订单
                        sql = "delete from bill_order where id =" + order.Id;

                        session.ExecuteNonQuery(sql);
                    }

                    session.Commit();
                }
                catch (Exception ex)
                {
                    session.Rollback();
                    Log.WriteLog("删除已删除店铺的订单出错，原因：" + ex);
                }

            }
        }

        private string[] ReturnColumn(IList<Bill_gridColumn> billGridColumnList)
        {
            StringBuilder Sb = new StringBuilder();
            //读取订单表所有字段
            DataTable dtColumnn = Session.GetDataTable("select * from bill_order", new object[0]);
            if (dtColumnn != null)
            {
                foreach (DataColumn item in dtColumnn.Columns)
                {
                    Sb.Append(item.ColumnName + ",");
                }
            }

            //显示位置
            string[] strShows = null;
            StringBuilder Sb2 = new StringBuilder();

            string[] strSys = null;
            if (Sb != null && !string.IsNullOrEmpty(Sb.ToString()) && Sb.ToString().IndexOf(',') > 0)
            {
                strSys = Sb.ToString().Trim(',').Split(',');
            }

            if (strSys == null || strSys.Length < 1)
            {
                strSys = new string[] { "id", "billType", "shopid", "orderCode", "state", "TradeTime", "buyerAccount", "buyerNick", "buyerName", "buyerAddress", "buyerPhone", "buyerEmail", "buyerIMTyoe", "buyerMessage", "shippingType", "postFee", "totalFee", "payment", "payAcountType", "payAcount", "tradeCode", "payTime", "receiverDistrict", "receiverStreetAddress", "receiverZip", "receiverPhone", "receiverMobile", "logisticsType", "logisticsCompany", "logisticsCompanyid", "logisticsNo", "deliveryAddress", "deliveryAddressid", "logisticsPickupAddress", "logisticsPickupAddressid", "deliveryTime", "expectedArriveTime", "receiptTime", "appraiseState", "complainState", "modifyTime", "orderRemarkFlag", "orderRemark", "isDelete", "datailUrl", "discountFee", "invoiceName", "isLogisticsPrinted", "logisticsPrintTime", "deliveryPrintTime", "invoiceRequirement", "refundState", "downloadTime", "logisticsPrinter", "logisticsPrintTmpid", "logisticsPrintTmpName", "arriveDays", "productName", "nums", "outerCode", "buyerMemo", "dealType", "isBillofLoadingPrinted", "isTmcMessageProductOK", "shortAddress", "printShopid", "isPackage", "productSellPropertys", "receiverName", "isDeliveryPrinted", "orderType", "deliveryPrintNo" };
            }

            if (billGridColumnList != null && billGridColumnList.Count > 0)
            {

                Sb2.Append("id,shopid,orderRemarkFlag,");
                foreach (var itemSys in billGridColumnList)
                {
                    if (itemSys != null)
                    {
                        foreach (var item in strSys)
                        {
                            if (item.ToLower() == itemSys.Columncode.ToLower())
                            {
                                Sb2.Append(item + ",");
                            }
                            else if (itemSys.Columncode == "printCode" && item == "deliveryPrintNo")
                            {
                                Sb2.Append(item + ",");
                            }
                        }
                    }
                }
            }
            if (!string.IsNullOrEmpty(Sb2.ToString()))
            {
                strShows = Sb2.ToString().Trim(',').Split(',');
            }
            return strShows;
        }
        /// <summary>
        /// 对某个模块为待发货订单，已发货订单，退款订单，待评价订单的时候，有些特别的列必须要有
        /// </summary>
        /// <param name="billGridColumnList"></param>
        /// <returns></returns>
        private IList<Bill_gridColumn> ReturnSYColumn(IList<Bill_gridColumn> billGridColumnList)
        {
            IList<Bill_gridColumn> result = new List<Bill_gridColumn>();
            if (billGridColumnList != null && billGridColumnList.Count > 0)
            {
                foreach (var item in billGridColumnList)
                {
                    if ((result as List<Bill_gridColumn>).Find(p => p.Columncode == "orderCode") == null)
                    {
                        if (item.Columncode == "orderCode")
                        {
                            result.Add(item);
                        }
                        else
                        {
                            result.Add(new Bill_gridColumn()
                            {
                                Columnname = "订单编号",
                                Columncode = "orderCode",
                                Sortindex = 1
                            });
                        }
                    }

                    if ((result as List<Bill_gridColumn>).Find(p => p.Columncode == "nums") == null)
                    {
                        if (item.Columncode == "nums")
                        {
                            result.Add(item);
                        }
                        else
                        {
                            result.Add(new Bill_gridColumn()
                            {
                                Columnname = "数量",
                                Columncode = "nums",
                                Sortindex = 1
                            });
                        }
                    }

                    if ((result as List<Bill_gridColumn>).Find(p => p.Columncode == "buyerNick") == null)
                    {
                        if (item.Columncode == "buyerNick")
                        {
                            result.Add(item);
                        }
                        else
                        {
                            result.Add(new Bill_gridColumn()
                            {
                                Columnname = "买家昵称",
                                Columncode = "buyerNick",
                                Sortindex = 2
                            });
                        }
                    }

                    if ((result as List<Bill_gridColumn>).Find(p => p.Columncode == "logisticsCompany") == null)
                    {
                        if (item.Columncode == "logisticsCompany")
                        {
                            result.Add(item);
                        }
                        else
                        {
                            result.Add(new Bill_gridColumn()
                            {
                                Columnname = "快递公司",
                                Columncode = "logisticsCompany",
                                Sortindex = 3
                            });
                        }
                    }

                    if ((result as List<Bill_gridColumn>).Find(p => p.Columncode == "logisticsNo") == null)
                    {
                        if (item.Columncode == "logisticsNo")
                        {
                            result.Add(item);
                        }
                        else
                        {
                            result.Add(new Bill_gridColumn()
                            {
                                Columnname = "运单号",
                                Columncode = "logisticsNo",
                                Sortindex = 4
                            });
                        }
                    }

                    if ((result as List<Bill_gridColumn>).Find(p => p.Columncode == "receiverName") == null)
                    {
                        if (item.Columncode == "receiverName")
                        {
                            result.Add(item);
                        }
                        else
                        {
                            result.Add(new Bill_gridColumn()
                            {
                                Columnname = "收件人",
                                Columncode = "receiverName",
                                Sortindex = 5
                            });
                        }
                    }

                    if ((result as List<Bill_gridColumn>).Find(p => p.Columncode == "receiverDistrict") == null)
                    {
                        if (item.Columncode == "receiverDistrict")
                        {
                            result.Add(item);
                        }
                        else
                        {
                            result.Add(new Bill_gridColumn()
                            {
                                Columnname = "收货人所在地区",
                                Columncode = "receiverDistrict",
                                Sortindex = 6
                            });
                        }
                    }

                    if ((result as List<Bill_gridColumn>).Find(p => p.Columncode == "receiverStreetAddress") == null)
                    {
                        if (item.Columncode == "receiverStreetAddress")
                        {
                            result.Add(item);
                        }
                        else
                        {
                            result.Add(new Bill_gridColumn()
                            {
                                Columnname = "街道地址",
                                Columncode = "receiverStreetAddress",
                                Sortindex = 7
                            });
                        }
                    }

                    if ((result as List<Bill_gridColumn>).Find(p => p.Columncode == "receiverPhone") == null)
                    {
                        if (item.Columncode == "receiverPhone")
                        {
                            result.Add(item);
                        }
                        else
                        {
                            result.Add(new Bill_gridColumn()
                            {
                                Columnname = "电话",
                                Columncode = "receiverPhone",
                                Sortindex = 8
                            });
                        }
                    }

                    if ((result as List<Bill_gridColumn>).Find(p => p.Columncode == "receiverMobile") == null)
                    {
                        if (item.Columncode == "receiverMobile")
                        {
                            result.Add(item);
                        }
                        else
                        {
                            result.Add(new Bill_gridColumn()
                            {
                                Columnname = "手机",
                                Columncode = "receiverMobile",
                                Sortindex = 9
                            });
                        }
                    }
                }
            }
            else
            {
                result = billGridColumnList;
            }
            return result;
        }

        /// <summary>
        /// 获取不重复的，离当前时间近的订单打印批次
        /// </summary>
        /// <returns></returns>
        public IList<Bill_order> GetOrdersByState()
        {
            List<Bill_order> result = new List<Bill_order>();
            //只查询最近6个月的数据
            int count = 0;
            int tempRetsCount = 200;
            while (true)
            {
                if (result != null
                && result.Count >= 200
                //打印批次的数量,默认只取200个说明
                || count >= 6)
                {
                    break;
                }

                DateTime beginTime = DateTime.Now.AddMonths(-(count + 1));
                DateTime endTime = DateTime.Now.AddMonths(-count);

                IList<Bill_order> billOrders = this.Session.GetEntityListByWhere<Bill_order>(
                    "(state=1 or state=2) and printBatchTime between '" + beginTime.ToString("yyyy-MM-dd HH:mm:ss") + "' AND '" + endTime.ToString("yyyy-MM-dd HH:mm:ss") + "'" +
                    " group by printBatchTime order by printBatchTime desc", null, new string[] { "printBatchTime" }, 1, tempRetsCount);

                if (billOrders == null || billOrders.Count <= 0)
                {
                    break;
                }
                else
                {
                    result.AddRange(billOrders);
                    tempRetsCount -= billOrders.Count;
                }

                count++;
            }
            return result;
        }

        /// <summary>
        /// 多条件获取订单数据
        /// </summary>	
        /// <param name="printTime">打印批次</param>
        /// <param name="printIndex">页码</param>
        /// <returns>订单</returns>
        public IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex)
        {
            string sqlStr = string.Empty;
            sqlStr = "(state=1 or state=2) and printBatchTime is not null";

            if (!string.IsNullOrEmpty(printTime))
            {
                sqlStr += " and printBatchTime={0}";
            }

            if (!string.IsNullOrEmpty(printIndex))
            {
                if (printIndex.Contains(","))
                {
                    string temp = "";

                    string[] strs = printIndex.Split(',');
                    if (strs.Length != 0)
                    {
                        for (int i = 0; i < strs.Length; i++)
                        {
                            temp += "'";
                            temp += EscapeSql(strs[i]);

                            if (i == strs.Length - 1)
                            {
                                temp += "'";
                            }
                            else
                            {
                                temp += "',";
                            }
                        }
                    }

                    if (!string.IsNullOrEmpty(temp))
                    {
                        temp = temp.Trim(',');
                    }

                    sqlStr = sqlStr + " and printPageIndex in(" + temp + ")";
                }
                else if (printIndex.Contains("-"))
                {
                    string printPageIndex = string.Empty;
                    int begin = 0;
                    int end = 0;

                    string[] strs = printIndex.Split('-');
                    if (strs.Length > 1)
                    {
                        if (!string.IsNullOrEmpty(strs[0]))
                        {
                            begin = Renrafen.CommonUtil.DataConvert.ToInt(strs[0]);
                        }

                        if (!string.IsNullOrEmpty(strs[1]))
                        {
                            end = Renrafen.CommonUtil.DataConvert.ToInt(strs[1]);
                        }
                    }

                    if (begin == 0 || end == 0 || begin >= end)
                    {
                        sqlStr = sqlStr + " and printPageIndex in('" + EscapeSql(printIndex) + "')";
                    }
                    else
                    {
                        for (int i = begin; i <= end; i++)
                        {
                            printPageIndex = printPageIndex + i.ToString() + ",";
                        }

                        if (!string.IsNullOrEmpty(printPageIndex))
                        {
                            printPageIndex = printPageIndex.Trim(',');
                        }

                        sqlStr = sqlStr + " and printPageIndex in(" + printPageIndex + ")";
                    }
                }
                else
                {
                    sqlStr = sqlStr + " and printPageIndex in('" + EscapeSql(printIndex) + "')";
                }
            }

            sqlStr += " order by printBatchTime desc";

            return this.Session.GetEntityListByWhere<Bill_order>(sqlStr, new object[] { printTime });
        }

        /// <summary>
        /// 获取订单通过订单ID集
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderListByIds(IList<int> ids)
        {
            string sqlStr = "id in ('";

            for (int i = 0; i < ids.Count; i++)
            {
                sqlStr = sqlStr + ids[i].ToString() + "','";
            }
            sqlStr = sqlStr.TrimEnd('\'').TrimEnd(',') + ")";

            return Session.GetEntityListByWhere<Bill_order>(sqlStr, new object[0], true);
        }



        #region  面单算法计算
        /// <summary>
        /// 根据订单号获取运单子单号
        /// </summary>
        /// <param name="orderCode">订单号</param>
        /// <returns>订单</returns>
        public Bill_LogisticsNoCount GetLogisticsNoCountByOrderCode(string orderCode)
        {
            Bill_LogisticsNoCount billLcount = null;

            string sqlAttempt = "select count(*) from INFORMATION_SCHEMA.TABLES where table_name='bill_LogisticsNoCount'";
            if (this.Session.ExecuteScalarToInt(sqlAttempt, null) > 0)
            {
                billLcount = this.Session.GetFristEntityByWhere<Bill_LogisticsNoCount>("ordercode={0}", orderCode);
            }

            return billLcount;
        }

        #endregion

        #region 智能分拣

        /// <summary>
        ///根据收货地区ID 获取新的运单号
        /// </summary> 
        public DataTable GetDistrictIdAndCompanyId()
        {
            return new ShipSortingDao().GetDistrictIdAndCompanyId(1);
        }

        /// <summary>
        ///获取订单信息
        /// </summary>
        public DataTable GetOrderInfo()
        {
            string sqlOrderInfo = "select ordercode,receiverDistrictID,buyerIMType from bill_order where state=1";//订单号，客户ID,快递ID
            return Session.GetDataTable(sqlOrderInfo, null);
        }

        /// <summary>
        ///更新ShopId为当前开启的快递公司 只更新开启的ShopId
        /// </summary>
        public void UpdateOrderCompanyId(int companyId, string orderCode)
        {
            string sq = "update bill_order set buyerIMType=" + companyId + " where ordercode='" + EscapeSql(orderCode) + "'";
            Session.ExecuteNonQuery(sq);
        }

        #endregion

        #region 解密查询讲订单状态更新为等待发货

        /// <summary>
        /// 获取发货中和交易成功的订单信息
        /// </summary>
        /// <returns></returns>
        public IDictionary<int, IList<string>> GetUpdateStateOrders()
        {
            Renrafen.DataUtil.Session session = this.Session;
            IList<Sys_shop> sys_shopList = ShopData.GetShopsBySys(new int[] { 1 });
            IDictionary<int, IList<string>> result = new Dictionary<int, IList<string>>();
            if (sys_shopList != null && sys_shopList.Count > 0)
            {
                foreach (var shop in sys_shopList)
                {
                    IList<string> orderIds = new List<string>();

                    int counts = session.ExecuteScalarToInt("select count(ordercode) from bill_order where state=1 and shopId=" + shop.Id);

                    if (counts > 0)
                    {
                        int pagecount = counts / 10000;
                        if (counts % 10000 > 0)
                        {
                            pagecount++;
                        }
                        for (int i = 1; i <= pagecount; i++)
                        {
                            //获得订单的list
                            IList<Bill_order> billlist = session.GetEntityListByWhere<Bill_order>("state=1 and shopId=" + shop.Id, null, new string[] { "ordercode" }, i, 10000);
                            if (billlist != null && billlist.Count > 0)
                            {
                                foreach (Bill_order bill in billlist)
                                {
                                    if (!orderIds.Contains(bill.Ordercode))
                                    {
                                        orderIds.Add(bill.Ordercode);
                                    }
                                }
                            }
                        }
                    }

                    result.Add(shop.Id, orderIds);
                }
            }

            return result;
        }

        /// <summary>
        /// 更新订单的状态
        /// </summary> 
        public void UpdateBillOrderStatusByOrderCode(string orderCode, int state)
        {
            Renrafen.DataUtil.Session session = this.Session;
            try
            {
                session.BeginTransaction();
                string sq = "update bill_order set state=" + state + " where ordercode='" + EscapeSql(orderCode) + "'";
                Session.ExecuteNonQuery(sq);
                session.Commit();
            }
            catch (Exception ex)
            {
                session.Rollback();

                Log.WriteLog(ex);
            }
        }


        /// <summary>
        /// 获取最近拆分子包裹记录(不要移单号,移到子包裹)
        /// </summary>
        /// <param name="orderCode">订单号</param>
        /// <param name="waybillCode">运单号. 有时候一个订单会生成多个运单</param>
        /// <param name="printType">打印类型 快递单:LOGISTIC,发货单:DELIVERY.滚动发货单:ELLIPTICAL</param>
        /// <returns></returns>
        public Bill_SplitRecord GetSplitRecord(string orderCode, string waybillCode, string printType)
        {
            SplitRecordDao splitDao = new SplitRecordDao();

            return splitDao.GetSplitRecord(orderCode, waybillCode, printType);
        }

        /// <summary>
        /// 保存最近拆分包裹记录(不用加订单包裹数量)
        /// </summary>
        /// <param name="record">最近拆分包裹记录实体</param>
        public void InsertOrUpdate(Bill_SplitRecord record)
        {
            SplitRecordDao splitDao = new SplitRecordDao();

            splitDao.InsertOrUpdate(record);
        }

        #endregion

        #endregion
    }
}
