/*
 * Holds one row of the bill_order table as a typed entity over a single EntityCustom key-value
 * store. The row is an order with its receiver, shop, courier, print template, waybill, routing
 * and address details. Every getter converts the stored value with DataConvert to int, string,
 * decimal, DateTime or bool, and every setter writes the raw value back under its key. Most keys
 * are camelCase or lower-case column names, a few keep upper-case prefixes, and the three CN_
 * properties drop the underscore in their keys. TransDataTableToEntityList fills the store from
 * query results, Clone copies it, and ConnectValuesWithChar joins one field across many orders.
 */
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Jalrero.OrderCommon.Common.DbEntity
{
    public class CaiNiaoBillOrders : BaseEntity
    {
        /// <summary>
        /// Single source of truth for all properties below; setting a property only changes this
        /// store.
        /// </summary>
        private EntityCustom entityCus;

        public CaiNiaoBillOrders()
        {
            // Names the bill_order table; no column value is set by the constructor.
            this.entityCus = new EntityCustom("bill_order");
        }

        /// <summary>
        /// Gives BaseEntity code and the static helpers the same store the properties use.
        /// </summary>
        public override EntityCustom EntityCustom
        {
            get
            {
                return this.entityCus;
            }
        }

        /// <summary>
        /// Read through DataConvert.ToInt under the key "id"; a loaded row may hold any database
        /// numeric type here.
        /// </summary>
        public int Id
        {
            get
            {
                return DataConvert.ToInt(entityCus["id"]);
            }
            set
            {
                entityCus["id"] = value;
            }
        }

        /// <summary>
        /// Keyed "shopid" in lower case; PrintedShopId uses "printedShopId", so the two are
        /// separate columns even though they are compared together.
        /// </summary>
        public int Shopid
        {
            get
            {
                return DataConvert.ToInt(entityCus["shopid"]);
            }
            set
            {
                entityCus["shopid"] = value;
            }
        }

        /// <summary>
        /// 打印订单入库时，订单对应的用户默认打印机ID,
        /// 用于离线判断，订单状态为打印未入库，并且printedshopid!=shopId的订单，单独打印，不入库
        /// </summary>
        public int PrintedShopId
        {
            get
            {
                return DataConvert.ToInt(entityCus["printedShopId"]);
            }
            set
            {
                entityCus["printedShopId"] = value;
            }
        }

        /// <summary>
        /// Keyed "ordercode" in lower case, unlike the "orderCode" key used in Bill_SplitRecord, so
        /// queries feeding each entity must name the column to match.
        /// </summary>
        public string Ordercode
        {
            get
            {
                return DataConvert.ToString(entityCus["ordercode"]);
            }
            set
            {
                entityCus["ordercode"] = value;
            }
        }

        /// <summary>
        /// Kept as a plain int; no values or ranges are checked in this class.
        /// </summary>
        public int State
        {
            get
            {
                return DataConvert.ToInt(entityCus["state"]);
            }
            set
            {
                entityCus["state"] = value;
            }
        }

        public string Receivername
        {
            get
            {
                return DataConvert.ToString(entityCus["receivername"]);
            }
            set
            {
                entityCus["receivername"] = value;
            }
        }

        /// <summary>
        /// Text name of the district; Receiverdistrictid below holds its number under a separate
        /// key, and nothing keeps the two in step.
        /// </summary>
        public string Receiverdistrict
        {
            get
            {
                return DataConvert.ToString(entityCus["receiverdistrict"]);
            }
            set
            {
                entityCus["receiverdistrict"] = value;
            }
        }

        public int Receiverdistrictid
        {
            get
            {
                return DataConvert.ToInt(entityCus["receiverdistrictid"]);
            }
            set
            {
                entityCus["receiverdistrictid"] = value;
            }
        }

        public string Receiverstreetaddress
        {
            get
            {
                return DataConvert.ToString(entityCus["receiverstreetaddress"]);
            }
            set
            {
                entityCus["receiverstreetaddress"] = value;
            }
        }

        /// <summary>
        /// Landline and mobile are two separate keys, so either can be empty while the other is
        /// set.
        /// </summary>
        public string Receiverphone
        {
            get
            {
                return DataConvert.ToString(entityCus["receiverphone"]);
            }
            set
            {
                entityCus["receiverphone"] = value;
            }
        }

        public string Receivermobile
        {
            get
            {
                return DataConvert.ToString(entityCus["receivermobile"]);
            }
            set
            {
                entityCus["receivermobile"] = value;
            }
        }

        /// <summary>
        /// 包裹集散地代码
        /// </summary>
        public string PackageCenterCode
        {
            get
            {
                return DataConvert.ToString(entityCus["packageCenterCode"]);
            }
            set
            {
                entityCus["packageCenterCode"] = value;
            }
        }

        /// <summary>
        /// 包裹集散地
        /// </summary>
        public string PackageCenterName
        {
            get
            {
                return DataConvert.ToString(entityCus["packageCenterName"]);
            }
            set
            {
                entityCus["packageCenterName"] = value;
            }
        }

        /// <summary>
        /// An int code kept apart from the text name in Logisticscompany and the number in
        /// Logisticscompanyid; the entity does not link the three.
        /// </summary>
        public int Logisticstype
        {
            get
            {
                return DataConvert.ToInt(entityCus["logisticstype"]);
            }
            set
            {
                entityCus["logisticstype"] = value;
            }
        }

        public string Logisticscompany
        {
            get
            {
                return DataConvert.ToString(entityCus["logisticscompany"]);
            }
            set
            {
                entityCus["logisticscompany"] = value;
            }
        }

        public int Logisticscompanyid
        {
            get
            {
                return DataConvert.ToInt(entityCus["logisticscompanyid"]);
            }
            set
            {
                entityCus["logisticscompanyid"] = value;
            }
        }

        /// <summary>
        /// Keyed "logisticsno" in lower case, while Bill_SplitEncryptedDatas uses "logisticsNo" for
        /// its own table.
        /// </summary>
        public string Logisticsno
        {
            get
            {
                return DataConvert.ToString(entityCus["logisticsno"]);
            }
            set
            {
                entityCus["logisticsno"] = value;
            }
        }

        /// <summary>
        /// Text address paired with Deliveryaddressid under a separate key; setting one does not
        /// update the other.
        /// </summary>
        public string Deliveryaddress
        {
            get
            {
                return DataConvert.ToString(entityCus["deliveryaddress"]);
            }
            set
            {
                entityCus["deliveryaddress"] = value;
            }
        }

        public int Deliveryaddressid
        {
            get
            {
                return DataConvert.ToInt(entityCus["deliveryaddressid"]);
            }
            set
            {
                entityCus["deliveryaddressid"] = value;
            }
        }

        /// <summary>
        /// Converted with DataConvert.ToDateTime on every read, so a value loaded from a DataTable
        /// need not already be a DateTime.
        /// </summary>
        public DateTime Modifytime
        {
            get
            {
                return DataConvert.ToDateTime(entityCus["modifytime"]);
            }
            set
            {
                entityCus["modifytime"] = value;
            }
        }

        /// <summary>
        /// A print flag kept as an int, so callers compare numbers rather than test a bool.
        /// </summary>
        public int Islogisticsprinted
        {
            get
            {
                return DataConvert.ToInt(entityCus["islogisticsprinted"]);
            }
            set
            {
                entityCus["islogisticsprinted"] = value;
            }
        }

        public string Logisticsprinter
        {
            get
            {
                return DataConvert.ToString(entityCus["logisticsprinter"]);
            }
            set
            {
                entityCus["logisticsprinter"] = value;
            }
        }

        /// <summary>
        /// Template id and the name in Logisticsprinttmpname are stored separately, so renaming a
        /// template leaves the id unchanged.
        /// </summary>
        public int Logisticsprinttmpid
        {
            get
            {
                return DataConvert.ToInt(entityCus["logisticsprinttmpid"]);
            }
            set
            {
                entityCus["logisticsprinttmpid"] = value;
            }
        }

        public string Logisticsprinttmpname
        {
            get
            {
                return DataConvert.ToString(entityCus["logisticsprinttmpname"]);
            }
            set
            {
                entityCus["logisticsprinttmpname"] = value;
            }
        }

        /// <summary>
        /// A string, not an int code, so any text the caller sets is kept as is.
        /// </summary>
        public string DealType
        {
            get
            {
                return DataConvert.ToString(entityCus["dealType"]);
            }
            set
            {
                entityCus["dealType"] = value;
            }
        }

        /// <summary>
        /// Another int flag; unlike CN_IsFenxiao and CN_IsJoin it is not converted to bool.
        /// </summary>
        public int IsPackage
        {
            get
            {
                return DataConvert.ToInt(entityCus["isPackage"]);
            }
            set { entityCus["isPackage"] = value; }

        }

        public string SellShopName
        {
            get
            {
                return DataConvert.ToString(entityCus["sellShopName"]);
            }
            set { entityCus["sellShopName"] = value; }

        }

        /// <summary>
        /// Read as a decimal, so amounts keep their fractional part instead of being rounded to an
        /// int.
        /// </summary>
        public decimal InsuredAmount
        {
            get
            {

                return DataConvert.ToDecimal(entityCus["insuredAmount"]);
            }
            set { entityCus["insuredAmount"] = value; }

        }

        /// <summary>
        /// Also decimal; the code attaches no unit to it.
        /// </summary>
        public decimal Weight
        {
            get
            {

                return DataConvert.ToDecimal(entityCus["weight"]);
            }
            set { entityCus["weight"] = value; }

        }

        /// <summary>
        /// The keys of the HTKY, STO, SF, UC, YTO, ZJS and ZTO fields keep the same upper-case
        /// spelling as their property names.
        /// </summary>
        public string HTKYServiceType
        {
            get
            {
                return DataConvert.ToString(entityCus["HTKYServiceType"]);
            }
            set { entityCus["HTKYServiceType"] = value; }

        }

        public string HTKYDestAddress
        {
            get
            {
                return DataConvert.ToString(entityCus["HTKYDestAddress"]);
            }
            set { entityCus["HTKYDestAddress"] = value; }

        }

        public string StartStation
        {
            get
            {
                return DataConvert.ToString(entityCus["startStation"]);
            }
            set { entityCus["startStation"] = value; }

        }

        public string EndStation
        {
            get
            {
                return DataConvert.ToString(entityCus["endStation"]);
            }
            set { entityCus["endStation"] = value; }

        }

        /// <summary>
        /// Converted on each get through DataConvert.ToDateTime, like SFSendTime and AcceptingDate.
        /// </summary>
        public DateTime DeliveryTime
        {
            get
            {

                return DataConvert.ToDateTime(entityCus["deliveryTime"]);
            }
            set { entityCus["deliveryTime"] = value; }

        }

        public string BuyerShopName
        {
            get
            {
                return DataConvert.ToString(entityCus["buyerShopName"]);
            }
            set { entityCus["buyerShopName"] = value; }

        }

        /// <summary>
        /// The key is spelled "STODesteAddress", exactly as the property, so a column must use that
        /// spelling to fill it.
        /// </summary>
        public string STODesteAddress
        {
            get
            {
                return DataConvert.ToString(entityCus["STODesteAddress"]);
            }
            set { entityCus["STODesteAddress"] = value; }

        }

        public string SFPromptArea
        {
            get
            {
                return DataConvert.ToString(entityCus["SFPromptArea"]);
            }
            set { entityCus["SFPromptArea"] = value; }

        }

        public string SFServiceTypeE
        {
            get
            {
                return DataConvert.ToString(entityCus["SFServiceTypeE"]);
            }
            set { entityCus["SFServiceTypeE"] = value; }

        }

        public DateTime SFSendTime
        {
            get
            {

                return DataConvert.ToDateTime(entityCus["SFSendTime"]);
            }
            set { entityCus["SFSendTime"] = value; }

        }

        /// <summary>
        /// CityCode and ReCityCode live under separate keys, "cityCode" and "reCityCode".
        /// </summary>
        public string CityCode
        {
            get
            {
                return DataConvert.ToString(entityCus["cityCode"]);
            }
            set { entityCus["cityCode"] = value; }

        }

        public string ReCityCode
        {
            get
            {
                return DataConvert.ToString(entityCus["reCityCode"]);
            }
            set { entityCus["reCityCode"] = value; }

        }

        public string SFServiceTypeC
        {
            get
            {
                return DataConvert.ToString(entityCus["SFServiceTypeC"]);
            }
            set { entityCus["SFServiceTypeC"] = value; }

        }

        public string MonthAccount
        {
            get
            {
                return DataConvert.ToString(entityCus["monthAccount"]);
            }
            set { entityCus["monthAccount"] = value; }

        }

        /// <summary>
        /// A decimal price read from "itemPrice"; ItemNums holds the count as an int under its own
        /// key.
        /// </summary>
        public decimal ItemPrice
        {
            get
            {

                return DataConvert.ToDecimal(entityCus["itemPrice"]);
            }
            set { entityCus["itemPrice"] = value; }

        }

        public string CardNumber
        {
            get
            {
                return DataConvert.ToString(entityCus["cardNumber"]);
            }
            set { entityCus["cardNumber"] = value; }

        }

        public string AcceptingUnit
        {
            get
            {
                return DataConvert.ToString(entityCus["acceptingUnit"]);
            }
            set { entityCus["acceptingUnit"] = value; }

        }

        public DateTime AcceptingDate
        {
            get
            {

                return DataConvert.ToDateTime(entityCus["acceptingDate"]);
            }
            set { entityCus["acceptingDate"] = value; }

        }

        public int ItemNums
        {
            get
            {

                return DataConvert.ToInt(entityCus["itemNums"]);
            }
            set { entityCus["itemNums"] = value; }

        }

        public string UCCode
        {
            get
            {
                return DataConvert.ToString(entityCus["UCCode"]);
            }
            set { entityCus["UCCode"] = value; }

        }

        /// <summary>
        /// Three short-address fields sit under separate keys; ShortAddress does not fall back to
        /// the YTO or ZJS values.
        /// </summary>
        public string YTOShortAddress
        {
            get
            {
                return DataConvert.ToString(entityCus["YTOShortAddress"]);
            }
            set { entityCus["YTOShortAddress"] = value; }

        }

        public string ZJSShortAddress
        {
            get
            {
                return DataConvert.ToString(entityCus["ZJSShortAddress"]);
            }
            set { entityCus["ZJSShortAddress"] = value; }

        }

        public string ShortAddress
        {
            get
            {
                return DataConvert.ToString(entityCus["shortAddress"]);
            }
            set { entityCus["shortAddress"] = value; }

        }

        public string ZTOSiteName
        {
            get
            {
                return DataConvert.ToString(entityCus["ZTOSiteName"]);
            }
            set { entityCus["ZTOSiteName"] = value; }

        }

        /// <summary>
        /// 联系省市地址相关
        /// </summary>
        public string JoinProvince
        {
            get
            {
                return DataConvert.ToString(entityCus["joinProvince"]);
            }
            set { entityCus["joinProvince"] = value; }

        }

        public string JoinCity
        {
            get
            {
                return DataConvert.ToString(entityCus["joinCity"]);
            }
            set { entityCus["joinCity"] = value; }

        }

        public string JoinArea
        {
            get
            {
                return DataConvert.ToString(entityCus["joinArea"]);
            }
            set { entityCus["joinArea"] = value; }

        }

        /// <summary>
        /// The last of four address parts; each Join field is its own key, and none is built from
        /// the others.
        /// </summary>
        public string JoinDetailAddress
        {
            get
            {
                return DataConvert.ToString(entityCus["joinDetailAddress"]);
            }
            set { entityCus["joinDetailAddress"] = value; }

        }

        /// <summary>
        /// 自定义，上次记录的打印配置
        /// </summary>
        public string PrintConfig
        {
            get
            {
                // An opaque string; this class stores and returns it without parsing.
                return DataConvert.ToString(entityCus["printConfig"]);
            }
            set { entityCus["printConfig"] = value; }

        }

        /// <summary>
        /// 快递分拣编码
        /// </summary>
        public string ShippingBranchCode
        {
            get
            {
                return DataConvert.ToString(entityCus["shippingBranchCode"]);
            }
            set { entityCus["shippingBranchCode"] = value; }

        }

        /// <summary>
        /// 快递分拣名称
        /// </summary>
        public string ShippingBranchName
        {
            get
            {
                return DataConvert.ToString(entityCus["shippingBranchName"]);
            }
            set { entityCus["shippingBranchName"] = value; }

        }

        /// <summary>
        /// 打印cdx规则都是通过ShopID打印面单的
        /// 比如百世，获取到物流公司配置的ShopID，如果shopid没找到，则用登录用户的id，来获取一遍物流公司
        /// </summary>
        public int CN_ShopID
        {
            // The key is "CNShopID" without the underscore, so a DataTable column named CN_ShopID
            // would not fill this property.
            get { return DataConvert.ToInt(entityCus["CNShopID"]); }
            set { entityCus["CNShopID"] = value; }
        }

        /// <summary>
        /// 是否分销子账号
        /// </summary>
        public bool CN_IsFenxiao
        {
            // Read through DataConvert.ToBoolean from the key "CNIsFenxiao", so stored ints such
            // as 0 and 1 are converted on each get.
            get { return DataConvert.ToBoolean(entityCus["CNIsFenxiao"]); }
            set { entityCus["CNIsFenxiao"] = value; }
        }

        /// <summary>
        /// 是否加盟 1是  0否
        /// 加盟的跟直营的cdx规则不同，还有openapi对应的加盟、直营客户id等
        /// </summary>
        public bool CN_IsJoin
        {
            // Also a bool read under a key without the underscore, "CNIsJoin".
            get { return DataConvert.ToBoolean(entityCus["CNIsJoin"]); }
            set { entityCus["CNIsJoin"] = value; }
        }
        /// <summary>
        /// 是否是菜鸟平台单号
        /// </summary>
        public bool IsCaiNiaoPrint
        {
            // Unlike the CN_ fields, its key matches the property name exactly.
            get { return DataConvert.ToBoolean(entityCus["IsCaiNiaoPrint"]); }
            set { entityCus["IsCaiNiaoPrint"] = value; }
        }

        /// <summary>
        ///  拆单后订单编号，以,分割
        /// </summary>
        public string OrderCodes
        {
            get
            {
                // Returned as one string; callers split it on ',' themselves, since nothing here
                // parses it.
                return DataConvert.ToString(entityCus["orderCodes"]);
            }
            set { entityCus["orderCodes"] = value; }
        }
        public CaiNiaoBillOrders Clone()
        {
            // Creates a blank order, then replaces its store with EntityCustom.Clone of this one.
            CaiNiaoBillOrders newEntity = new CaiNiaoBillOrders();
            newEntity.entityCus = this.entityCus.Clone();
            return newEntity;
        }

        /// <summary>
        /// 获得连接指定条件的符合条件的属性，返回连接好的字符串
        /// </summary>
        /// <param name="list"></param>
        /// <param name="fieldName">数据实体的列名,如果是顶部字段则就是列名，扩展字段，那么给的是内部的key-value的key</param>
        /// <param name="connectChar">连接符</param>
        /// <param name="wrapCharType">连接数据单边包裹的字符</param>
        /// <param name="trim">连接的值是否要去前后空格</param>
        public static string ConnectValuesWithChar(IList<CaiNiaoBillOrders> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // Returns null, not an empty string, for a null or empty list.
            if (list == null || list.Count <= 0)
            {
                return null;
            }
            else
            {
                // Copies out each order's store in list order, because ValuesConnectUtil works on
                // EntityCustom, not on this type.
                IList<EntityCustom> tempLit = new List<EntityCustom>();
                for (int i = 0; i < list.Count; i++)
                {
                    tempLit.Add(list[i].EntityCustom);
                }

                return ValuesConnectUtil.ConnectValuesWithChar(tempLit, fieldName, connectChar, wrapCharType, trim);
            }
        }
        /// <summary>
        /// 获得连接指定条件的符合条件的属性，返回连接好的字符串 (默认逗号连接)
        /// </summary>
        /// <param name="list"></param>
        /// <param name="fieldName">数据实体的列名,如果是顶部字段则就是列名，扩展字段，那么给的是内部的key-value的key</param>
        /// <param name="wrapCharType">连接数据单边包裹的字符</param>
        /// <param name="trim">连接的值是否要去前后空格</param>
        public static string ConnectValuesWithChar(IList<CaiNiaoBillOrders> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Forwards to the overload above with ',' as the separator.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// One order per row in row order; a table with 4 rows and 10 columns gives 4 orders after
        /// 40 SetValue calls.
        /// </summary>
        public static IList<CaiNiaoBillOrders> TransDataTableToEntityList(DataTable dt)
        {
            IList<CaiNiaoBillOrders> list = new List<CaiNiaoBillOrders>();
            CaiNiaoBillOrders tempEntity;
            // Zero rows give an empty list; a null table throws when Rows is read.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                tempEntity = new CaiNiaoBillOrders();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Copies every column by its name, so extra query columns are kept in the
                    // store even when no property reads them.
                    tempEntity.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                list.Add(tempEntity);
            }
            return list;
        }
    }
}
