using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Autofac;
using Jalrero.OrderCommon.Common;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Tool.SysAPI;
using SmsSdk.Response.Send;
using SmsSdk.Response.Templ;
using SmsSdk.Response.User;
using Xunit;

// The modules share ToolServer, CommonData and the container: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Jalrero.OrderCommon.SmallModules.Tests
{
    /// <summary>
    /// What a tool that ships these modules has set up when its jobs run: the modules'
    /// registers in ObjectGetter.Container (as the shell registers each assembly of a tool
    /// folder), the order database of the tool (CommonData's tool code and connection string)
    /// and of platform SysId (SessionHelper, found through the "Basic" system setting), the
    /// user's settings and the SMS gateway of ToolServer.
    /// </summary>
    public sealed class OrderSite : IDisposable
    {
        public const int SysId = 1;
        public readonly string Dir;
        public readonly MemoryConfig Config = new MemoryConfig();
        public readonly SmsGateway Sms = new SmsGateway();

        public OrderSite()
        {
            // SessionHelper finds a platform's tool folder beside the folder of the modules' assemblies, by the "Basic" setting
            string toolName = "ordermodules-" + Guid.NewGuid().ToString("N");
            Dir = Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(typeof(SessionHelper).Assembly.Location)), toolName);
            Directory.CreateDirectory(Path.Combine(Dir, "DB"));
            string dbFile = Path.Combine(Path.Combine(Dir, "DB"), "nsdata.sdf");
            new Session(DbTypeEnum.Sqlite, "Data source=" + dbFile).ExecuteNonQuery(
                "create table bill_order (id integer primary key autoincrement, shopid int, ordercode nvarchar(50), logisticsNo nvarchar(50), state int," +
                " logisticsCompany nvarchar(50), receiverName nvarchar(50), receiverDistrict nvarchar(100), receiverprovinceid int, nums int, weight decimal(18,2)," +
                " tradetime datetime, isdelete int default 0)");

            ToolServer.ConfigData = Config;
            ToolServer.SMS = new ApiSms { Sms = Sms };
            Config.SetSys("AppConfig", "Basic", SysId.ToString(), toolName);
            typeof(CommonData).GetField("_commonToolCode", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, "ORDERTEST");
            ToolServer.SetDdConnString("ORDERTEST", "Data source=" + dbFile);

            ObjectGetter.Container = new Container();
            foreach (Assembly module in Modules)
            {
                ContainerBuilderFactory.GetContainerBuilderFromAssebly(module).Build(ObjectGetter.Container);
            }
        }

        public static readonly Assembly[] Modules =
        {
            typeof(Jalrero.OrderCommon.SmsTmp.Service.SmsSendMessageService).Assembly,
            typeof(Jalrero.OrderCommon.DeliveryTmp.Presenter.InvoiceTemplateManagePresenter).Assembly,
            typeof(Jalrero.OrderCommon.SubPlatformModule.Presenter.ExpressReconciliationPresenter).Assembly,
        };

        public Session OrderDb()
        {
            return SessionHelper.GetSessionBySysId(SysId);
        }

        public void Dispose()
        {
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            try
            {
                Directory.Delete(Dir, true);
            }
            catch (IOException)
            {
            }
        }
    }

    /// <summary>
    /// The user's and the system's settings, kept in memory.
    /// </summary>
    public class MemoryConfig : IConfigData
    {
        private readonly Dictionary<string, string> _user = new Dictionary<string, string>();
        private readonly Dictionary<string, string> _sys = new Dictionary<string, string>();

        public void SetSys(string group, string section, string key, string value) { _sys[group + "/" + section + "/" + key] = value; }
        public string GetSysConfig(string sectionGroup, string section, string configKey, string defaultValue = "") { return Get(_sys, sectionGroup + "/" + section + "/" + configKey, defaultValue); }
        public string GetUserConfig(string sectionGroup, string section, string configKey, string defaultValue = "") { return Get(_user, sectionGroup + "/" + section + "/" + configKey, defaultValue); }
        public void SetUserConfig(string sectionGroup, string section, string configKey, string configValue) { _user[sectionGroup + "/" + section + "/" + configKey] = configValue; }
        public Dictionary<string, string> GetUserConfigBySection(string sectionGroup, string section) { throw new NotSupportedException(); }
        public void DeleteUserConfigBySection(string sectionGroup, string section) { throw new NotSupportedException(); }

        private static string Get(Dictionary<string, string> values, string key, string defaultValue)
        {
            string value;
            return values.TryGetValue(key, out value) ? value : defaultValue;
        }
    }

    public class ApiSms : IAPISMS
    {
        public ISMSOrder Sms { get; set; }
    }

    /// <summary>
    /// The SMS gateway as the SMS service sees it: a balance per account, and the messages it took.
    /// </summary>
    public class SmsGateway : ISMSOrder
    {
        public int Balance = 100;
        public string Refuse;
        public Exception Fail;
        public readonly List<string[]> Sent = new List<string[]>();

        public int GetUserMessageCount(string account) { return Balance; }

        public bool SendMessage(string account, string batchNo, string content, string cTemp, string mobile, string productId, string pTemp, out string msg)
        {
            if (Fail != null) throw Fail;
            msg = Refuse;
            if (Refuse != null) return false;
            Sent.Add(new[] { account, mobile, content });
            return true;
        }

        public bool SendMessage(string account, string batchNo, string content, string cTemp = "", string mobile = "", string productId = "", string pTemp = "")
        {
            string msg;
            return SendMessage(account, batchNo, content, cTemp, mobile, productId, pTemp, out msg);
        }

        public string SmscAdapter(string userName) { throw new NotSupportedException(); }
        public ZTSendRecordResponse GetSendRecord(string account, string batchNo, int Status, int currentPage, int pageSize, string queryData, string cTemp = "", string mobile = "", string productId = "", string pTemp = "") { throw new NotSupportedException(); }
        public SmsUserResponse GetUserMessage(string account) { throw new NotSupportedException(); }
        public SmsUserResponse GetUserFreeToReceive(string account, int count) { throw new NotSupportedException(); }
        public ZuTongTemplateResponse GetZuTongTempplate(string account, string templateProductId, string templateType, string templateContext) { throw new NotSupportedException(); }
        public ZyTemplateUpdateResponse UpdateZyTemplate(string account, string templateProductId, string templateType, string templateContext) { throw new NotSupportedException(); }
        public SmsBuyRecordResponse GetSmsBuyRecord(string account) { throw new NotSupportedException(); }
        public ZyTempAndSignQueryResponse GetZyTemplateOrSign(string account, string templateId, string smsType) { throw new NotSupportedException(); }
    }
}
