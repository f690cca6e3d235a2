/*
 * Sends security audit logs for a shop through ToolServer.KS.Order. LogOpen, LogOrder and LogSql
 * each build one request in their constructor, stamped with the current time and, for open and
 * order logs, the shop's Appkey and the configured client IP. Their properties write straight into
 * that request, and Start sends it. Callers construct an object, fill its properties, then call
 * Start. ThreadLogOrder repeats this for several shops on a background thread, and BaseKs supplies
 * the shared IP and timestamp helpers.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using KSSDK.Request;
using KSSDK.Data;
using System.Threading;
using Renrafen.CommonUtil;

namespace jalrero.KSOrderPrint.Common
{
    /// <summary>
    /// These are process-wide switches, both off until set; as plain static fields they are shared
    /// by every thread.
    /// </summary>
    public class SecurityLogHelper
    {
        public static bool IsExport = false;      //导出时记日志
        public static bool IsPrint = false;       //打单时记日志
    }
    public class LogOpen : BaseKs
    {
        Sys_shop shop;
        OpenSecurityLogOpenRequest request;
        /// <summary>
        /// The property reads and writes the request built in the constructor directly, so no
        /// separate copy has to be kept in step.
        /// </summary>
        public List<long> orderIds
        {
            get { return request.orderIds; }
            set { request.orderIds = value; }
        }
        public string data
        {
            get { return request.data; }
            set { request.data = value; }
        }
        public int orderTotal
        {
            get { return request.orderTotal; }
            set { request.orderTotal = value; }
        }
        public LogOpen(int ShopId)
        {
            shop = ToolServer.ShopData.GetShopById(ShopId);
            // The time is taken here, so the log carries when the object was built, not when Start
            // sends it.
            request = new OpenSecurityLogOpenRequest() { openId = shop.Appkey, clientIp = CilentIP, url = "https://open.kwaixiaodian.com/", sendToUrl = "https://open.kwaixiaodian.com/", time = TimeStampToMilliSecondsToLong };
        }
        public override bool Start()
        {
            try
            {
                // Any exception from the send is discarded and Start still returns true, so a
                // failed log never interrupts the caller.
                ToolServer.KS.Order.OpenSecurityLogOpen(request, shop.Id);
            }
            catch (Exception)
            {

            }
            return true;
        }
    }
    public class LogOrder : BaseKs
    {
        Sys_shop shop;
        OpenSecurityLogOrderRequest request;
        public List<long> orerids
        {
            get { return request.orderIds; }
            set { request.orderIds = value; }
        }
        public string operation
        {
            get { return request.operation; }
            set { request.operation = value; }
        }
        public string data
        {
            get { return request.data; }
            set { request.data = value; }
        }

        public int orderTotal
        {
            get { return request.orderTotal; }
            set { request.orderTotal = value; }
        }
        public LogOrder(int ShopId)
        {
            shop = ToolServer.ShopData.GetShopById(ShopId);
            // The fields match LogOpen except that the IP goes in userIp; the time is again fixed
            // at construction.
            request = new OpenSecurityLogOrderRequest() { openId = shop.Appkey, url = "https://open.kwaixiaodian.com/", userIp = CilentIP, time = TimeStampToMilliSecondsToLong };
        }
        public override bool Start()
        {
            try
            {
                ToolServer.KS.Order.OpenSecurityLogOrder(request, shop.Id);
            }
            catch (Exception)
            {

            }
            return true;
        }
    }
    public class ThreadLogOrder
    {
        IList<Sys_shop> _shop;
        public List<long> _orerids;
        public string _operation;
        public string _data;
        public int _orderTotal;
        public ThreadLogOrder(IList<Sys_shop> shopids)
        {
            _shop = shopids;
        }
        /// <summary>
        /// Ids with no shop are dropped, so each LogOrder started later has a shop that was found.
        /// </summary>
        public ThreadLogOrder(IList<int> shopids)
        {
            _shop = new List<Sys_shop>();
            foreach(var shopid in shopids)
            {
                var shop = ToolServer.ShopData.GetShopById(shopid);
                if (shop != null)
                    _shop.Add(shop);
            }
        }
        /// <summary>
        /// The thread reads the public fields when it runs, so set them before Start. Shops are
        /// logged one after another, each with its own LogOrder, and all of them share the same id
        /// list.
        /// </summary>
        public void Start()
        {
            new Thread(delegate ()
            {
                foreach (var s in _shop)
                {
                    new LogOrder(s.Id) { orerids = _orerids, operation = _operation, orderTotal = _orderTotal, data = _data }.Start();
                }
            })
            { 
                // A background thread does not keep the process alive, so logs still pending at
                // exit can be lost.
                IsBackground=true
            }.Start();
        }

    }
    public class LogSql : BaseKs
    {
        Sys_shop shop;
        OpenSecurityLogSqlRequest request;
        public string sql
        {
            get { return request.sql; }
            set { request.sql = value; }
        }
        public LogSql(int ShopId)
        {
            shop = ToolServer.ShopData.GetShopById(ShopId);
            if (shop == null)
                return;
            // SQL logs carry only the database type and the time; no Appkey or client IP is set.
            request = new OpenSecurityLogSqlRequest() { type = "SQLSERVER", time = TimeStampToMilliSecondsToLong };
        }
        public override bool Start()
        {
            try
            {
                ToolServer.KS.Order.OpenSecurityLogSql(request, shop.Id);
            }
            catch (Exception)
            {

            }
            return true;
        }
    }
    public class BaseKs
    {
        /// <summary>
        /// The base version does nothing and reports success; the log classes override it.
        /// </summary>
        public virtual bool Start()
        {
            return true;
        }
        internal string CilentIP
        {
            // The value is read on each access from user config section AppConfig/Client, key
            // ClientIP, with empty text as the default.
            get { return ToolServer.ConfigData.GetUserConfig("AppConfig", "Client", "ClientIP", ""); }
        }
        internal string TimeStampToMilliSecondsToString
        {
            // Gives milliseconds since the Unix epoch in UTC, converted by DataConvert; the
            // seconds variants below differ only in using TotalSeconds.
            get { return DataConvert.ToString((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalMilliseconds); }
        }
        internal long TimeStampToMilliSecondsToLong
        {
            get { return DataConvert.ToLong((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalMilliseconds); }
        }
        internal string TimeStampToSecondsToString
        {
            get { return DataConvert.ToString((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds); }
        }
        internal long TimeStampToSecondsToLong
        {
            get { return DataConvert.ToLong((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds); }
        }
    }
}
