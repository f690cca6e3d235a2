/*
 * Defines the data shapes for a batch-send order list: one plain view class, one table-backed
 * entity and several int-valued enums. Bill_column keeps no fields of its own. Every property
 * reads and writes one EntityCustom record under a fixed string key. A DataTable row becomes an
 * entity by copying each column into that record under the column's name, so a property sees a
 * value only when a column name matches its key. The static helpers pass the records of a list on
 * to ValuesConnectUtil to join one field's values into a single string.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;


namespace jalrero.YZOrderPrint.DbEntity {

    /// <summary>
    /// Holds its values in auto-properties rather than an EntityCustom, so the Bill_column-style
    /// clone, join and DataTable helpers cannot be used with it.
    /// </summary>
    public class BatchSendItemViewEntity 
    {
        public int OrderId { set; get; }
        public int ShopId { set; get; }
        public string ShopName { set; get; }
        public System.Drawing.Image SysImage { set; get; }
        public string OrderCode { set; get; }        
        public string ItemName { set; get; }
        public string BuyerNick { set; get; }
        /// <summary>
        /// OrderStateId and OrderState are set separately; nothing in this class keeps the number
        /// and the text in step.
        /// </summary>
        public int OrderStateId { set; get; }
        public string OrderState { set; get; }
        public int LogisticsType { set; get; }
        public string PrintState { set; get; }
        public string LogisticsCompany { set; get; }
        public int LogisticsCompanyId { set; get; }
        public string LogisticsNo { set; get; }
    }

    /// <summary>
    /// All properties share the one EntityCustom made in the constructor. The keys they use ("id",
    /// "width", "columnname", "columncode", "modifytime") are the only fields this class reads
    /// back.
    /// </summary>
    public class Bill_column : BaseEntity {

        private EntityCustom entityCus;

        public Bill_column() {
            this.entityCus = new EntityCustom("bill_column");
        }

        public override EntityCustom EntityCustom {
            get {
                return this.entityCus;
            }
        }

        /// <summary>
        /// Each getter converts the stored object through DataConvert on every read, while each
        /// setter stores the value as given.
        /// </summary>
        public int Id {
            get {
                return DataConvert.ToInt(this.entityCus["id"]);
            }
            set {
                this.entityCus["id"] = value;
            }
        }
        public int Width {
            get {
                return DataConvert.ToInt(this.entityCus["width"]);
            }
            set {
                this.entityCus["width"] = value;
            }
        }
        public string Columnname {
            get {
                return DataConvert.ToString(this.entityCus["columnname"]);
            }
            set {
                this.entityCus["columnname"] = value;
            }
        }
        public string Columncode {
            get {
                return DataConvert.ToString(this.entityCus["columncode"]);
            }
            set {
                this.entityCus["columncode"] = value;
            }
        }
        public DateTime Modifytime {
            get {
                return DataConvert.ToDateTime(this.entityCus["modifytime"]);
            }
            set {
                this.entityCus["modifytime"] = value;
            }
        }

        /// <summary>
        /// The new instance's constructor-made record is replaced by entityCus.Clone(), so the copy
        /// never holds the same EntityCustom reference as this one.
        /// </summary>
        public Bill_column Clone() {
            Bill_column result = new Bill_column();
            result.entityCus = this.entityCus.Clone();
            return result;
        }

        /// <summary>
        /// A null or empty list returns null before anything is built. Otherwise each item's
        /// EntityCustom is gathered in list order, and the join itself is left to
        /// ValuesConnectUtil.
        /// </summary>
        public static string ConnectValuesWithChar(IList<Bill_column> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim) {
            if (list == null || list.Count <= 0) {
                return null;
            }
            IList<EntityCustom> entityCusList = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++) {
                entityCusList.Add(list[i].EntityCustom);
            }
            return ValuesConnectUtil.ConnectValuesWithChar(entityCusList, fieldName, connectChar, wrapCharType, trim);
        }

        /// <summary>
        /// Same as the overload above with the separator fixed to a comma.
        /// </summary>
        public static string ConnectValuesWithChar(IList<Bill_column> list, string fieldName, WrapCharType wrapCharType, bool trim) {
            return Bill_column.ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// Builds one entity per row and copies every column under its ColumnName. An empty table
        /// gives an empty list, not null, and a null dt throws when Rows is read.
        /// </summary>
        public static IList<Bill_column> TransDataTableToEntityList(DataTable dt) {
            IList<Bill_column> entityList = new List<Bill_column>();
            Bill_column entity = null;
            for (int i = 0; i < dt.Rows.Count; i++) {
                entity = new Bill_column();
                foreach (DataColumn column in dt.Columns) {
                    entity.EntityCustom.SetValue(column.ColumnName, dt.Rows[i][column]);
                }
                entityList.Add(entity);
            }
            return entityList;
        }
    }

    public enum LogisticsTypeEnum : int
    {
        /// <summary>
        /// 快递
        /// </summary>
        express=0,
        /// <summary>
        /// 自提
        /// </summary>
        fetch=1,
    }
    public enum AppraiseLevelEnum : int
    {
        five=5,
        four = 4,
        three = 3,
        two = 2,
        one = 1,
    }
    public enum AppraiseStateEnum : int{
        RATE_UNBUYER_UNSELLER = 0,
        RATE_BUYER = 1,
        RATE_SELLER = 2,
        RATE_BUYER_SELLER = 3,
    }

    /// <summary>
    /// The English names on the last line reuse the numbers above, for example WaitPay is 0 and
    /// Refunding is 5. Both names therefore compare equal, and converting a shared value to its
    /// name may give either one.
    /// </summary>
    public enum OrderStateEnum : int {
        等待付款=0,
        等待发货=1,
        等待确认收货 = 2,
        交易成功 = 3,
        交易关闭 = 4,
        InRefund =5,
        WaitPay = 等待付款, WaitingSend = 等待发货, SendOut = 等待确认收货, TradeSuccess = 交易成功, Abandon = 交易关闭, Refunding = InRefund,
    }
    public enum ShopSysIdEnum : int
    {
        Taobao=1,
        Paipai=2
    }
}
