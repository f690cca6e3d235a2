// Order-database entities that the e-waybill module (part 140, Jalrero.OrderCommon.DzmdInfo) and the order tools use and no part holds, written from their callers.
using System;
using Renrafen.CommonUtil;

namespace Jalrero.OrderCommon.Common.DbEntity
{
    /// <summary>
    /// Row of "bill_LogisticsNoCounts": the e-waybill numbers taken for one order (kept so a number can be cancelled or reused).
    /// </summary>
    public class Bill_LogisticsNoCounts : BaseEntity
    {
        private EntityCustom entityCus;

        public Bill_LogisticsNoCounts()
        {
            this.entityCus = new EntityCustom("bill_LogisticsNoCounts");
        }

        public override EntityCustom EntityCustom
        {
            get { return this.entityCus; }
        }

        public int Id
        {
            get { return DataConvert.ToInt(this.entityCus["id"]); }
            set { this.entityCus["id"] = value; }
        }
    }

    /// <summary>
    /// Row of "bill_delivery": a sender (shipping) address.
    /// </summary>
    public class Bill_delivery : BaseEntity
    {
        private EntityCustom entityCus;

        public Bill_delivery()
        {
            this.entityCus = new EntityCustom("bill_delivery");
        }

        public override EntityCustom EntityCustom
        {
            get { return this.entityCus; }
        }

        public int Id
        {
            get { return DataConvert.ToInt(this.entityCus["id"]); }
            set { this.entityCus["id"] = value; }
        }
    }

    /// <summary>
    /// Row of "bill_Express": a courier company the tool knows.
    /// </summary>
    public class Bill_Express : BaseEntity
    {
        private EntityCustom entityCus;

        public Bill_Express()
        {
            this.entityCus = new EntityCustom("bill_Express");
        }

        public override EntityCustom EntityCustom
        {
            get { return this.entityCus; }
        }

        public int Id
        {
            get { return DataConvert.ToInt(this.entityCus["id"]); }
            set { this.entityCus["id"] = value; }
        }
    }
}

namespace Jalrero.OrderCommon.Common.DbEntity.Enum
{
    /// <summary>How the program talks to the local print component (SocketPrinterHelper tries them in this order after All).</summary>
    public enum SocketEnum
    {
        All,
        Kernel32,
        WebSocketNM
    }

    /// <summary>Font size of a self-defined e-waybill template.</summary>
    public enum FontSize
    {
        Small,
        Middle,
        Big,
        Adaptive
    }

    /// <summary>Kind of the courier's e-waybill service an account has (free trial, paid, ...).</summary>
    public enum DZMDCPType
    {
        Current,
        FreeTrial,
        Payment,
        Mix
    }
}
