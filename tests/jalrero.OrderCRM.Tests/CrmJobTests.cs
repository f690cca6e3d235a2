using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Autofac;
using jalrero.OrderCRM.Common;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IService;
using jalrero.OrderCRM.View;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tests;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Xunit;

// The tool's CommonData, ToolServer and the shell's database are shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace jalrero.OrderCRM.Tests
{
    /// <summary>
    /// The tool's jobs as the shell runs them: the shell's container, database and ToolServer (its SMS service too), the registers of the
    /// tool and of its modules run into that container, the tool's database made by its table script and its own upgrade SQL, and the
    /// SMS gateway stand-in in-process with one account.
    /// </summary>
    public sealed class CrmJobTests : IDisposable
    {
        private const string Account = "13800000001";
        private readonly MarketSite _market = new MarketSite();
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "ordercrm-" + Guid.NewGuid().ToString("N"));
        public CrmJobTests()
        {
            _market.Put("sms", "users", "[{\"account\":\"" + Account + "\",\"totalCount\":10,\"leftCount\":10,\"sendCount\":0,\"serviceStatus\":\"正常\",\"isGet\":\"false\"}]");
            Directory.CreateDirectory(Path.Combine(AppConfig.CurrentDomainDirectory, "DB"));
            Assembly shell = Assembly.Load("Renrafen.ToolBox");
            IContainer container = (IContainer)Call(shell.GetType("Renrafen.ToolBox.Program"), "BuildContainer");
            ObjectGetter.Container = container;
            Type programPresenter = shell.GetType("Renrafen.ToolBox.Presenter.ProgramPresenter");
            Call(programPresenter, "SetupDatabase");
            Call(programPresenter, "InitialToolServer");
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll")
                .Where(f => Path.GetFileName(f).StartsWith("Jalrero.OrderCommon.") || Path.GetFileName(f) == "jalrero.OrderCRM.dll"))
            {
                ContainerBuilderFactory.GetContainerBuilderFromAssebly(Assembly.Load(AssemblyName.GetAssemblyName(file))).Build(container);
            }
            Directory.CreateDirectory(_dir);
            CommonData.Initial(new ToolView { Code = "CUSTOMER" }, "Data source=" + Path.Combine(_dir, "nsdata.sdf"));
            IToolService tool = ObjectGetter.GetService<IToolService>();
            tool.UpdateSql1001();
            tool.UpdateSql1002();
            tool.UpdateSql11003();
            tool.UpdateSql11004();
            tool.UpdateSql11005();
            tool.UpdateSql11006();
        }

        [Fact]
        public void TheBoundAccountShowsItsBalanceAndAnUnknownNumberIsRefused()
        {
            IOrderListService service = ObjectGetter.GetService<IOrderListService>();
            string message;
            SmsUserMessage user = service.GetSMSUser(Account, out message);
            Assert.Equal("10", user.LeftCount);
            Assert.Equal("10", user.TotalCount);

            Assert.Null(service.GetSMSUser("13800000009", out message));
            Assert.Equal("发送信息的手机号不存在", message);
        }

        [Fact]
        public void MembersAreMadeFromTheDownloadedOrdersOfTheShopsPlatform()
        {
            int shopId = AddShop();
            using (OrderDb orders = new OrderDb())
            {
                orders.Add(shopId, "90001", "张三", "13900000011", "buyer0", 59m, DateTime.Today.AddDays(-2).AddHours(12));
                orders.Add(shopId, "90002", "张三", "13900000011", "buyer0", 41m, DateTime.Today.AddDays(-1).AddHours(12));
                orders.Add(shopId, "90003", "李四", "13900000012", "buyer1", 88m, DateTime.Today.AddDays(-1).AddHours(9));
                ObjectGetter.GetService<IUpdateSysDataService>().UpdateSysData(new Dictionary<int, int> { { 1, 1 } },
                    DateTime.Today.AddDays(-3).ToString("yyyy-MM-dd HH:mm:ss"), DateTime.Today.ToString("yyyy-MM-dd HH:mm:ss"));
            }

            // 会员管理's query: every shop, not blacklisted, any grade.
            IList<Sys_MemberInfo> members = ObjectGetter.GetService<ISMSMemberManageService>()
                .GetMemberInfoList(-1, (int)IsBlacklist.not, 0, new DateTime(), "", "", "", 1).OrderBy(m => m.Mobile).ToList();
            Assert.Equal(new[] { "张三", "李四" }, members.Select(m => m.MemberName).ToArray());
            Assert.Equal(2, members[0].PayCount);
            Assert.Equal(100m, members[0].PayAccount);
            Assert.Equal("buyer1", members[1].MemberNick);
            Assert.All(members, m => Assert.Equal(shopId, m.ShopId));
        }

        [Fact]
        public void TheTextGoesToEachMemberWithItsTagsFilledAndTheGatewayKeepsIt()
        {
            int shopId = AddShop();
            IList<Sys_MemberInfo> members = new List<Sys_MemberInfo>
            {
                Member("张三", "13900000011", "buyer0", shopId),
                Member("李四", "13900000012", "", shopId)
            };
            Sys_SmsTemplate template = Template("[买家旺旺]您好，[店铺名称]上新了，单号[订单编号]");
            ISMSMessageSendService service = ObjectGetter.GetService<ISMSMessageSendService>();

            string error = OffThread(() => service.SendMessage(members, template, Account));

            Assert.Equal("", error);
            JArray sent = JArray.Parse(_market.Read("sms", "messages"));
            string shopName = new Session(AppConfig.DbType, AppConfig.SqlServerCe_Conn).GetEntityByKey<Sys_shop>(shopId).Name;
            // 买家旺旺 is the member's nick (nothing when it has none), 店铺名称 its shop's name; a tag that members have no value for stays.
            Assert.Equal(new[] { "13900000011", "13900000012" }, sent.Select(m => (string)m["mobile"]).ToArray());
            // A marketing text ends with the opt-out words.
            Assert.Equal("buyer0您好，" + shopName + "上新了，单号[订单编号]退订回复T", (string)sent[0]["content"]);
            Assert.StartsWith("您好，" + shopName + "上新了", (string)sent[1]["content"]);
            Assert.Equal(8, (int)JArray.Parse(_market.Read("sms", "users"))[0]["leftCount"]);

            // The send history that the home page counts: the account's texts of the last 3 days (period 0), by template type (4 营销短信).
            ISMSSendLogService log = ObjectGetter.GetService<ISMSSendLogService>();
            Assert.Equal(2, log.GetSmsSendLogTotalCount(Account, "4", "0"));
            Assert.Equal(0, log.GetSmsSendLogTotalCount(Account, "1", "0"));
        }

        [Fact]
        public void AHandedInTemplateGoesToTheGatewaySignedWithItsTagsAsTheGatewaysVariablesAndWaitsInReview()
        {
            // The order list's header keeps the bound account for the template services.
            SendUserMessageHelper.SMSUserName = Account;
            Sys_SmsTemplate template = Template("【示例商家】[收货人姓名]您好，订单[订单编号]已付款退订回复T");
            template.TemplateType = 7;
            template.TemplateProductId = "160711";
            string msg;

            Sys_SmsTemplate handedIn = ObjectGetter.GetService<ISMSTemplateSelectedService>().AuditingTempalte(template, out msg, false);

            // The order-notice tags (the tool's sys_templatetags rows of type 7) go as their codes; the tool keeps the bare text.
            JObject kept = (JObject)JArray.Parse(_market.Read("sms", "templates")).Single();
            Assert.Equal("【示例商家】${receiveryname}您好，订单${ordercode}已付款", (string)kept["Content"]);
            Assert.Equal((string)kept["Id"], handedIn.TemplateId);
            Assert.Equal((int)SmsTemplateState.Auditing, handedIn.State);
            Assert.Equal("[收货人姓名]您好，订单[订单编号]已付款", handedIn.TemplateMessage);
        }

        [Fact]
        public void NothingIsSentWithoutMembersOrWhenTheBalanceIsShort()
        {
            ISMSMessageSendService service = ObjectGetter.GetService<ISMSMessageSendService>();
            Assert.Equal("没有选择要发送的会员", service.SendMessage(new List<Sys_MemberInfo>(), Template("您好"), Account));

            // 80 characters cost two texts a member: 12 for six members, more than the 10 left.
            IList<Sys_MemberInfo> members = Enumerable.Range(1, 6).Select(i => Member("客户" + i, "1390000002" + i, "", 0)).ToList();
            string error = OffThread(() => service.SendMessage(members, Template(new string('好', 80)), Account));

            Assert.StartsWith("当前短信余额不足，剩余10,待发短信数12条", error);
            Assert.False(File.Exists(Path.Combine(_market.DataDir, "sms", "messages.json")));
        }

        private static Sys_MemberInfo Member(string name, string mobile, string nick, int shopId)
        {
            Sys_MemberInfo member = new Sys_MemberInfo();
            member.MemberName = name;
            member.Mobile = mobile;
            member.MemberNick = nick;
            member.ShopId = shopId;
            return member;
        }

        /// <summary>
        /// A mass-text template (type 4, 营销短信) as the send view hands it on, signed.
        /// </summary>
        private static Sys_SmsTemplate Template(string message)
        {
            Sys_SmsTemplate template = new Sys_SmsTemplate();
            template.TemplateType = (int)TemplateType.Mass;
            template.TemplateSkuName = "常用";
            template.TemplateSignature = "示例商家";
            template.TemplateMessage = message;
            return template;
        }

        /// <summary>
        /// A Taobao shop (platform 1) saved in the shell; a new id each test.
        /// </summary>
        private static int AddShop()
        {
            Sys_shop shop = new Sys_shop();
            shop.Sysid = 1;
            shop.Name = "测试店" + Guid.NewGuid().ToString("N").Substring(0, 6);
            shop.Username = shop.Name;
            shop.Isdelete = 0;
            return new Session(AppConfig.DbType, AppConfig.SqlServerCe_Conn).Insert(shop).Id;
        }

        /// <summary>
        /// Runs the job on a worker, as the tool's windows do, while this thread runs its messages (the calls through ToolServer's invoke label).
        /// </summary>
        private static T OffThread<T>(Func<T> job)
        {
            T result = default(T);
            Exception error = null;
            bool done = false;
            Thread worker = new Thread(() =>
            {
                try
                {
                    result = job();
                }
                catch (Exception e)
                {
                    error = e;
                }
                done = true;
            });
            worker.Start();
            DateTime end = DateTime.Now.AddSeconds(60);
            while (!done)
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                Thread.Sleep(20);
            }
            if (error != null)
            {
                throw new InvalidOperationException(error.ToString());
            }
            return result;
        }

        private static object Call(Type type, string method)
        {
            return type.GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        }

        public void Dispose()
        {
            _market.Dispose();
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            try
            {
                Directory.Delete(_dir, true);
            }
            catch (IOException)
            {
            }
        }
    }

    /// <summary>
    /// The Taobao order tool's database where the member update reads it (Tool/ORDERPRINT/DB/nsdata.sdf beside the shell), with the order
    /// columns that the update reads, as the order download stores them; removed afterwards.
    /// </summary>
    internal sealed class OrderDb : IDisposable
    {
        private readonly string _file = Path.Combine(AppConfig.CurrentDomainDirectory, "Tool", "ORDERPRINT", "DB", "nsdata.sdf");
        private readonly Session _db;

        public OrderDb()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(_file));
            File.Delete(_file);
            _db = new Session(AppConfig.DbType, "Data source=" + _file + ";");
            _db.ExecuteNonQuery("create table bill_order(id integer primary key autoincrement, shopid int, ordercode nvarchar(50), receivername nvarchar(50), receivermobile nvarchar(50), buyernick nvarchar(50), payment decimal, tradetime datetime, state int, isdelete int)");
            _db.ReloadDbSchema();
        }

        public void Add(int shopId, string orderCode, string receiver, string mobile, string nick, decimal payment, DateTime tradeTime)
        {
            _db.ExecuteNonQuery("insert into bill_order(shopid, ordercode, receivername, receivermobile, buyernick, payment, tradetime, state, isdelete) values({0}, {1}, {2}, {3}, {4}, {5}, {6}, 1, 0)",
                shopId, orderCode, receiver, mobile, nick, payment, tradeTime.ToString("yyyy-MM-dd HH:mm:ss"));
        }

        public void Dispose()
        {
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            File.Delete(_file);
        }
    }
}
