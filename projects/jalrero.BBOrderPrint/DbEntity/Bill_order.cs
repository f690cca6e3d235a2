// Bill_order: the BB tool's own copy (after the Juanpi tool's) of the order tools' Bill_order (no BB part holds it); the BB download's Dao writes it.
using System;
using System.Collections.Generic;
using System.Data;

using Renrafen.CommonUtil;
namespace jalrero.BBOrderPrint.DbEntity 
{
    /// <summary>
    /// One order held as a keyed store rather than as fields. Each property reads or writes one
    /// key, and the key text is the contract with table columns and with ConnectValuesWithChar.
    /// Renaming a property is safe, but changing a key string breaks loading from tables and
    /// joining by field name. Getters convert the stored value on every read, so a value stored in
    /// one type can be read back in the property's type.
    /// </summary>
    public class Bill_order : BaseEntity 
    {
        private EntityCustom entityCus;

        public Bill_order()
        {
            // "bill_order" is the entity name handed to the store. Every new order, including the
            // temporary one made inside Clone, starts with a store under this name.
            entityCus = new EntityCustom("bill_order");
        }

        public override EntityCustom EntityCustom
        {
            get
            {
                return entityCus;
            }
        }

        public string ProductSellPropertys
        {
            get
            {
                return DataConvert.ToString(entityCus["productSellPropertys"]);
            }
            set
            {
                entityCus["productSellPropertys"] = value;
            }
        }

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
        public string Productname
        {
            get
            {
                return DataConvert.ToString(entityCus["productname"]);
            }
            set
            {
                entityCus["productname"] = value;
            }
        }
        public int Nums
        {
            get
            {
                return DataConvert.ToInt(entityCus["nums"]);
            }
            set
            {
                entityCus["nums"] = value;
            }
        }
        public string Outercode
        {
            get
            {
                return DataConvert.ToString(entityCus["outercode"]);
            }
            set
            {
                entityCus["outercode"] = value;
            }
        }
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
        public DateTime Tradetime
        {
            get
            {
                return DataConvert.ToDateTime(entityCus["tradetime"]);
            }
            set
            {
                entityCus["tradetime"] = value;
            }
        }
        public string Buyernick
        {
            get
            {
                return DataConvert.ToString(entityCus["buyernick"]);
            }
            set
            {
                entityCus["buyernick"] = value;
            }
        }
        public string Buyername
        {
            get
            {
                return DataConvert.ToString(entityCus["buyername"]);
            }
            set
            {
                entityCus["buyername"] = value;
            }
        }
        public string Buyeraddress
        {
            get
            {
                return DataConvert.ToString(entityCus["buyeraddress"]);
            }
            set
            {
                entityCus["buyeraddress"] = value;
            }
        }

        public string Buyermessage
        {
            get
            {
                return DataConvert.ToString(entityCus["buyermessage"]);
            }
            set
            {
                entityCus["buyermessage"] = value;
            }
        }
        public int Shippingtype
        {
            get
            {
                return DataConvert.ToInt(entityCus["shippingtype"]);
            }
            set
            {
                entityCus["shippingtype"] = value;
            }
        }
        /// <summary>
        /// Money fields are decimal, so stored values are converted to decimal on every read.
        /// </summary>
        public decimal Postfee
        {
            get
            {
                return DataConvert.ToDecimal(entityCus["postfee"]);
            }
            set
            {
                entityCus["postfee"] = value;
            }
        }
        public decimal Totalfee
        {
            get
            {
                return DataConvert.ToDecimal(entityCus["totalfee"]);
            }
            set
            {
                entityCus["totalfee"] = value;
            }
        }
        public decimal Payment
        {
            get
            {
                return DataConvert.ToDecimal(entityCus["payment"]);
            }
            set
            {
                entityCus["payment"] = value;
            }
        }
        public int Payacounttype
        {
            get
            {
                return DataConvert.ToInt(entityCus["payacounttype"]);
            }
            set
            {
                entityCus["payacounttype"] = value;
            }
        }
        public string Payacount
        {
            get
            {
                return DataConvert.ToString(entityCus["payacount"]);
            }
            set
            {
                entityCus["payacount"] = value;
            }
        }
        public string Tradecode
        {
            get
            {
                return DataConvert.ToString(entityCus["tradecode"]);
            }
            set
            {
                entityCus["tradecode"] = value;
            }
        }
        public DateTime Paytime
        {
            get
            {
                return DataConvert.ToDateTime(entityCus["paytime"]);
            }
            set
            {
                entityCus["paytime"] = value;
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
        public string Receiverzip
        {
            get
            {
                return DataConvert.ToString(entityCus["receiverzip"]);
            }
            set
            {
                entityCus["receiverzip"] = value;
            }
        }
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
        /// Its key "deliverytime" differs only in case from DeliveryTime's "deliveryTime"; see that
        /// property.
        /// </summary>
        public DateTime Deliverytime
        {
            get
            {
                return DataConvert.ToDateTime(entityCus["deliverytime"]);
            }
            set
            {
                entityCus["deliverytime"] = value;
            }
        }
        public DateTime Receipttime
        {
            get
            {
                return DataConvert.ToDateTime(entityCus["receipttime"]);
            }
            set
            {
                entityCus["receipttime"] = value;
            }
        }
        public int Appraisestate
        {
            get
            {
                return DataConvert.ToInt(entityCus["appraisestate"]);
            }
            set
            {
                entityCus["appraisestate"] = value;
            }
        }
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
        public int Orderremarkflag
        {
            get
            {
                return DataConvert.ToInt(entityCus["orderremarkflag"]);
            }
            set
            {
                entityCus["orderremarkflag"] = value;
            }
        }
        public string Orderremark
        {
            get
            {
                return DataConvert.ToString(entityCus["orderremark"]);
            }
            set
            {
                entityCus["orderremark"] = value;
            }
        }
        public int Isdelete
        {
            get
            {
                return DataConvert.ToInt(entityCus["isdelete"]);
            }
            set
            {
                entityCus["isdelete"] = value;
            }
        }
        public string Detailurl
        {
            get
            {
                return DataConvert.ToString(entityCus["detailurl"]);
            }
            set
            {
                entityCus["detailurl"] = value;
            }
        }
        public string Salercustom1
        {
            get
            {
                return DataConvert.ToString(entityCus["salercustom1"]);
            }
            set
            {
                entityCus["salercustom1"] = value;
            }
        }
        public int Isdeliveryprinted
        {
            get
            {
                return DataConvert.ToInt(entityCus["isdeliveryprinted"]);
            }
            set
            {
                entityCus["isdeliveryprinted"] = value;
            }
        }
        public string Deliveryprintno
        {
            get
            {
                return DataConvert.ToString(entityCus["deliveryprintno"]);
            }
            set
            {
                entityCus["deliveryprintno"] = value;
            }
        }
        public decimal Discountfee
        {
            get
            {
                return DataConvert.ToDecimal(entityCus["discountfee"]);
            }
            set
            {
                entityCus["discountfee"] = value;
            }
        }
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
        public DateTime Logisticsprinttime
        {
            get
            {
                return DataConvert.ToDateTime(entityCus["logisticsprinttime"]);
            }
            set
            {
                entityCus["logisticsprinttime"] = value;
            }
        }
        public DateTime Deliveryprinttime
        {
            get
            {
                return DataConvert.ToDateTime(entityCus["deliveryprinttime"]);
            }
            set
            {
                entityCus["deliveryprinttime"] = value;
            }
        }
        public int Refundstate
        {
            get
            {
                return DataConvert.ToInt(entityCus["refundstate"]);
            }
            set
            {
                entityCus["refundstate"] = value;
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

        public string PPCod
        {
            get
            {
                return DataConvert.ToString(entityCus["ppCod"]);
            }
            set
            {
                entityCus["ppCod"] = value;
            }
        }

        public int IsBillOfLoadingPrinted
        {
            get
            {
                return DataConvert.ToInt(entityCus["isBillOfLoadingPrinted"]);
            }
            set
            {
                entityCus["isBillOfLoadingPrinted"] = value;
            }
        }

        public string SellShopName
        {
            get
            {
                return DataConvert.ToString(entityCus["sellShopName"]);
            }
            set
            {
                entityCus["sellShopName"] = value;
            }
        }


        /// <summary>
        /// 是否菜鸟系统打印
        /// </summary>
        public bool IsCaiNiaoPrint
        {
            get
            {
                return DataConvert.ToBoolean(entityCus["IsCaiNiaoPrint"]);
            }
            set
            {
                entityCus["IsCaiNiaoPrint"] = value;
            }
        }

        /// <summary>
        /// 关联子订单Codes
        /// </summary>
        public string OrderCodes
        {
            // A single string rather than a list, so any separator inside it is up to whoever
            // writes it.
            get
            {
                return DataConvert.ToString(entityCus["orderCodes"]);
            }
            set
            {
                entityCus["orderCodes"] = value;
            }
        }

        /// <summary>
        /// Copies the order by cloning its store. The initializer runs the constructor first, so a
        /// fresh "bill_order" store is built and then replaced by the clone. How deep the copy goes
        /// depends on EntityCustom.Clone.
        /// </summary>
        public Bill_order Clone()
        {
            return new Bill_order { entityCus = this.entityCus.Clone() };
        }

        /// <summary>
        /// Joins one field's values across many orders into a single string. fieldName is a store
        /// key such as "ordercode", not a property name such as Ordercode. A null or empty list
        /// returns null, not an empty string, so callers must allow for null.
        /// </summary>
        public static string ConnectValuesWithChar(IList<Bill_order> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            if (list == null || list.Count <= 0)
                return null;
            // The shared joiner works on stores, so each order's store is collected in list order,
            // and the output keeps that order.
            IList<EntityCustom> ecList = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
                ecList.Add(list[i].EntityCustom);
            return ValuesConnectUtil.ConnectValuesWithChar(ecList, fieldName, connectChar, wrapCharType, trim);
        }
        /// <summary>
        /// Same as the overload above, with a comma as the separator.
        /// </summary>
        public static string ConnectValuesWithChar(IList<Bill_order> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// Builds one order per table row by copying every column into the store under the column's
        /// own name. No property setter runs, so values stay in the form the table holds them, and
        /// conversion only happens when a getter reads them. A column name that matches no property
        /// key is still stored but cannot be reached through a property. A null table throws on
        /// dt.Rows; a table with no rows gives an empty list, never null.
        /// </summary>
        public static IList<Bill_order> TransDataTableToEntityList(DataTable dt)
        {
            IList<Bill_order> list = new List<Bill_order>();

            Bill_order entity = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // A new order is made for each row. If one instance were reused, every list entry
                // would point at the same store and all of them would hold the last row's values.
                entity = new Bill_order();
                foreach (DataColumn dc in dt.Columns)
                {
                    // The column name is used as the key exactly as written. A column named
                    // "roadName" fills Road, but a column named "Road" does not.
                    entity.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                list.Add(entity);
            }
            return list;
        }
        public int Billtype
        {
            get
            {
                return DataConvert.ToInt(entityCus["billtype"]);
            }
            set
            {
                entityCus["billtype"] = value;
            }
        }
        public string Buyerimaccount
        {
            get
            {
                return DataConvert.ToString(entityCus["buyerimaccount"]);
            }
            set
            {
                entityCus["buyerimaccount"] = value;
            }
        }
        public int Buyerimtype
        {
            get
            {
                return DataConvert.ToInt(entityCus["buyerimtype"]);
            }
            set
            {
                entityCus["buyerimtype"] = value;
            }
        }
}
}
