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
using jalrero.OrderCRM.IPresenter;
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
        public void TheRechargePageGetsTheBoundAccountAsItIs()
        {
            string url = ObjectGetter.GetService<IOrderListService>().OnBatchTurnSMSC("+8613800000001");
            Assert.Equal("+8613800000001", System.Web.HttpUtility.ParseQueryString(new Uri(url).Query)["userName"]);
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

        [Fact]
        public void ImportedOrdersMakeMembersAndTheSameOrderTwiceCountsOnce()
        {
            IImportMemberInfoPresenter import = ObjectGetter.GetPresenter<IImportMemberInfoPresenter>();
            import.UpdateMemberInfo(Orders(Order("张三", "13900000011", 59m, -2), Order("张三", "13900000011", 41m, -1), Order("李四", "13900000012", 88m, -1)));
            import.UpdateMemberInfo(Orders(Order("张三", "13900000011", 41m, -1)));

            IList<Sys_MemberInfo> members = Members();
            Assert.Equal(new[] { "张三", "李四" }, members.Select(m => m.MemberName).ToArray());
            Assert.Equal(2, members[0].PayCount);
            Assert.Equal(100m, members[0].PayAccount);
            Assert.Equal(DateTime.Today.AddDays(-1).AddHours(12), members[0].RecentlyTime);
            Assert.Equal(0, members[0].ShopId);
        }

        [Fact]
        public void AConditionGroupTakesTheMembersThatMeetItAlsoLaterOnesAndLetsThemGoWhenDeleted()
        {
            IImportMemberInfoPresenter import = ObjectGetter.GetPresenter<IImportMemberInfoPresenter>();
            import.UpdateMemberInfo(Orders(Order("张三", "13900000011", 59m, -2), Order("张三", "13900000011", 41m, -1), Order("李四", "13900000012", 88m, -1)));
            ISMSAddMemberGroupPresenter add = ObjectGetter.GetPresenter<ISMSAddMemberGroupPresenter>();
            Sys_MemberGruop group = new Sys_MemberGruop();
            group.GroupName = "复购";
            group.GroupType = (int)GroupType.GROUPTYPECUSTOM;
            group.TradeCount = "> 1";
            group.TradeAccount = "";
            group.RecentlyStartTime = DateTime.Today.AddDays(-7);
            group.RecentlyEndTime = DateTime.Today.AddDays(1);
            Assert.False(add.CheckGroupNameRepeat("复购"));
            add.AddMemberGroup(group);
            Assert.True(add.CheckGroupNameRepeat("复购"));

            Assert.Equal(new[] { "复购", "" }, Members().Select(m => m.GroupName ?? "").ToArray());
            // A member who meets the conditions later joins on the next import.
            import.UpdateMemberInfo(Orders(Order("李四", "13900000012", 10m, 0)));
            ISMSMemberGroupManagePresenter manage = ObjectGetter.GetPresenter<ISMSMemberGroupManagePresenter>();
            Assert.Equal(2, manage.GetMemberGoupCount("复购"));

            manage.DeleteMemberGroup(manage.GetMemberGroupList().Single().Id, "复购");
            Assert.Empty(manage.GetMemberGroupList());
            Assert.All(Members(), m => Assert.Equal("", m.GroupName));
        }

        [Fact]
        public void AMemberJoinsAndLeavesAGroupWhoseNameIsPartOfAnother()
        {
            ObjectGetter.GetPresenter<IImportMemberInfoPresenter>().UpdateMemberInfo(Orders(Order("张三", "13900000011", 59m, -1)));
            ISMSMemberManagePresenter manage = ObjectGetter.GetPresenter<ISMSMemberManagePresenter>();
            int id = Members().Single().MemberId;
            foreach (string group in new[] { "VIP客户", "VIP", "老客" })
            {
                manage.UpdateOrDeleteMemberGroupById(id, group, true);
            }
            Assert.Equal("VIP客户;VIP;老客", Members().Single().GroupName);

            manage.UpdateOrDeleteMemberGroupById(id, "VIP", false);
            Assert.Equal("VIP客户;老客", Members().Single().GroupName);
        }

        [Fact]
        public void TheAmountSetsAMembersGradeAndTheOrderCountCanOnlyRaiseIt()
        {
            ObjectGetter.GetPresenter<IImportMemberInfoPresenter>().UpdateMemberInfo(Orders(Order("张三", "13900000011", 59m, -2), Order("张三", "13900000011", 41m, -1),
                Order("李四", "13900000012", 88m, -1), Order("王五", "13900000013", 10m, -6), Order("王五", "13900000013", 10m, -5), Order("王五", "13900000013", 10m, -4),
                Order("王五", "13900000013", 10m, -3), Order("王五", "13900000013", 10m, -2), Order("王五", "13900000013", 10m, -1)));
            ISMSMemberGradeSetPresenter grades = ObjectGetter.GetPresenter<ISMSMemberGradeSetPresenter>();
            Assert.Empty(grades.GetMemberGradeList());
            decimal[] amounts = { 50m, 100m, 500m, 1000m };
            int[] counts = { 2, 5, 10, 20 };
            grades.UpdateMemberGrade(Enumerable.Range(0, 4).Select(i => Grade(i + 2, amounts[i], counts[i])).ToList(), true);

            Assert.True(grades.UpdateHistoryMemberInfo());

            // 张三 100 in 2 orders: grade 3 by amount; 李四 88 in 1: grade 2; 王五 60 in 6 orders: grade 2 by amount, 3 by count.
            Assert.Equal(new[] { 3, 2, 3 }, Members().Select(m => m.MemberGrades).ToArray());
        }

        [Fact]
        public void ASignatureGoesToTheGatewayAndItsReviewStateIsReadBackOnlyWithABoundAccount()
        {
            ISMSSignatureManagerPresenter signatures = ObjectGetter.GetPresenter<ISMSSignatureManagerPresenter>();
            Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("APPConfig", "SMSC", "SMSCUSER", "");
            Assert.False(signatures.SaveSignature("测试签名"));
            Assert.Null(signatures.CheckIsHave("测试签名"));

            Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("APPConfig", "SMSC", "SMSCUSER", Account);
            SendUserMessageHelper.SMSUserName = Account;
            Assert.True(signatures.SaveSignature("测试签名"));

            JArray kept = JArray.Parse(_market.Read("sms", "templates"));
            Assert.Equal("测试签名", (string)kept.Single()["Content"]);
            Sys_SmsSignature saved = signatures.CheckIsHave("测试签名");
            Assert.Equal((int)SmsSignatureState.Auditing, saved.State);
            Assert.Contains("测试签名", signatures.GetAllSignatureList().Select(b => b.Name));
            // Passed at the gateway: the check reads state 1 back.
            kept[0]["Status"] = "1";
            _market.Put("sms", "templates", kept.ToString());
            Assert.Equal((int)SmsSignatureState.AuditPass, signatures.CheckIsHave("测试签名").State);

            signatures.DeleteSignatureById(saved.Id);
            Assert.Null(signatures.CheckIsHave("测试签名"));
        }

        [Fact]
        public void AnOwnTemplateBecomesTheDefaultOnceAndIsHandedInForReview()
        {
            SendUserMessageHelper.SMSUserName = Account;
            ISMSTemplateCreatedPresenter created = ObjectGetter.GetPresenter<ISMSTemplateCreatedPresenter>();
            Sys_SmsTemplate template = Template("【示例商家】您好，新品上架退订回复T");
            template.TemplateSkuId = 5;
            template.TemplateProductId = "";
            Assert.True(created.CheckTemplateRepeat(5, "您好，新品上架"));

            created.InsertTempalte(template, false);

            // Kept bare (no signature, no opt-out words), as the default of its type, not yet handed in.
            Assert.False(created.CheckTemplateRepeat(5, "您好，新品上架"));
            Sys_SmsTemplate kept = ObjectGetter.GetService<ISMSTemplateCreatedService>().GetTemplate((int)TemplateType.Mass, 5);
            Assert.Equal("您好，新品上架", kept.TemplateMessage);
            Assert.Equal((int)SmsTemplateState.NotAuditing, kept.State);
            string msg;
            Assert.True(created.UpdateTemplateAuditing(kept.Id, out msg));
            Assert.StartsWith("【示例商家】您好，新品上架", (string)JArray.Parse(_market.Read("sms", "templates")).Single()["Content"]);
            Assert.Equal((int)SmsTemplateState.Auditing, ObjectGetter.GetService<ISMSTemplateCreatedService>().GetTemplateById(kept.Id).State);
        }

        [Fact]
        public void AReviewStateReadBackWhenTheTemplatesAreListedIsKept()
        {
            SendUserMessageHelper.SMSUserName = Account;
            Sys_SmsTemplate template = Template("【示例商家】您好，新品上架退订回复T");
            template.TemplateSkuId = 5;
            template.TemplateProductId = "";
            ObjectGetter.GetPresenter<ISMSTemplateCreatedPresenter>().InsertTempalte(template, false);
            ISMSTemplateCreatedService created = ObjectGetter.GetService<ISMSTemplateCreatedService>();
            int id = created.GetTemplate((int)TemplateType.Mass, 5).Id;
            string msg;
            Assert.True(created.UpdateTemplateAuditing(id, out msg));
            // Passed at the gateway: the template list reads state 1 back and keeps it.
            JArray kept = JArray.Parse(_market.Read("sms", "templates"));
            kept[0]["Status"] = "1";
            _market.Put("sms", "templates", kept.ToString());

            ObjectGetter.GetService<ISMSTemplateSelectedService>().GetTemplateList((int)TemplateType.Mass, 5);

            Assert.Equal((int)SmsTemplateState.AuditPass, created.GetTemplateById(id).State);
        }

        [Fact]
        public void AnOrderNoticeGoesToTheReceiversOfTheOrdersInTheChosenState()
        {
            int shopId = AddShop();
            ISMSBillMessageSendPresenter bills = ObjectGetter.GetPresenter<ISMSBillMessageSendPresenter>();
            IList<Bill_order> orders;
            using (OrderDb db = new OrderDb())
            {
                db.Add(shopId, "90001", "张三", "13900000011", "buyer0", 59m, DateTime.Now.AddHours(-5));
                db.Add(shopId, "90002", "李四", "13900000012", "buyer1", 41m, DateTime.Now.AddDays(-5));
                // 近3天, waiting for shipping (state 1), every shop.
                orders = bills.GetBillOrderList(0, "", "", DateTime.Now.AddDays(-3).ToString("yyyy-MM-dd HH:mm:ss"), 1, "");
                Assert.Empty(bills.GetBillOrderList(0, "", "", DateTime.Now.AddDays(-3).ToString("yyyy-MM-dd HH:mm:ss"), 0, ""));
            }
            Assert.Equal(new[] { "90001" }, orders.Select(o => o.Ordercode).ToArray());
            Assert.Equal(new Session(AppConfig.DbType, AppConfig.SqlServerCe_Conn).GetEntityByKey<Sys_shop>(shopId).Name, bills.GetShopNameByShopId(orders[0].Shopid));
            Sys_SmsTemplate template = Template("[收货人姓名]您好，订单[订单编号]已收到");
            template.TemplateType = 5;

            string error = OffThread(() => ObjectGetter.GetService<ISMSMessageSendService>().SendMessage(orders, template, Account));

            Assert.Equal("", error);
            JObject sent = (JObject)JArray.Parse(_market.Read("sms", "messages")).Single();
            Assert.Equal("13900000011", (string)sent["mobile"]);
            Assert.Contains("张三您好，订单90001已收到", (string)sent["content"]);
        }

        /// <summary>
        /// 延迟发货提醒 → 查询 with 全部: the Youzan tool keeps its orders in DB/nsdata.db, beside the order modules' own DB/nsdata.sdf; its
        /// shop's waiting orders are listed with the Taobao shop's.
        /// </summary>
        [Fact]
        public void TheNoticeQueryOfEveryShopReadsAToolThatKeepsItsOrdersInNsdataDb()
        {
            int taobao = AddShop();
            int youzan = AddShop(22);
            IList<Bill_order> orders;
            using (OrderDb tb = new OrderDb())
            using (OrderDb yz = new OrderDb("YOUZORDER", "nsdata.db"))
            {
                new Session(AppConfig.DbType, "Data source=" + Path.Combine(Path.GetDirectoryName(yz.DbFile), "nsdata.sdf")).ExecuteNonQuery("create table sys_shipTemplate (id integer primary key autoincrement)");
                tb.Add(taobao, "7001001", "张三", "13900000011", "buyer0", 59m, DateTime.Now.AddHours(-5));
                yz.Add(youzan, "7004001", "赵六", "13900000014", "buyer3", 53.9m, DateTime.Now.AddHours(-3));
                orders = ObjectGetter.GetPresenter<ISMSBillMessageSendPresenter>().GetBillOrderList(0, "", "", DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd HH:mm:ss"), 1, "");
            }
            Assert.Equal(new[] { "7001001:" + taobao, "7004001:" + youzan }, orders.Select(o => o.Ordercode + ":" + o.Shopid).OrderBy(c => c).ToArray());
        }

        [Fact]
        public void TheListedTextsAreExportedWithTheTextsEachCostsAndFailedOnesAsNumbersOnly()
        {
            _market.Put("sms", "messages", "[" + Sent("13900000011", new string('好', 70), 0) + "," + Sent("13900000012", new string('好', 71), 0) + "]");
            IList<SMSSendLog> logs = ObjectGetter.GetService<ISMSSendLogService>().GetSendLog(Account, "", "1", "0", "-1", "")
                .Values.SelectMany(p => p).OrderBy(l => l.SendMobile).ToList();
            IExportOrderPresenter export = ObjectGetter.GetPresenter<IExportOrderPresenter>();
            export.ExportOrderIdList = logs;
            export.SendState = 1;

            System.Data.DataTable table = export.GetExportOrderTable();

            Assert.Equal(new[] { "13900000011", "13900000012" }, table.Rows.Cast<System.Data.DataRow>().Select(r => (string)r["手机号"]).ToArray());
            // One text for each 70 characters begun.
            Assert.Equal(new[] { "1", "2" }, table.Rows.Cast<System.Data.DataRow>().Select(r => Convert.ToString(r["短信扣除数量"])).ToArray());
            export.SendState = 0;
            Assert.Equal(new[] { "手机号" }, export.GetExportOrderTable().Columns.Cast<System.Data.DataColumn>().Select(c => c.ColumnName).ToArray());
            export.ExportOrderIdList = new List<SMSSendLog>();
            Assert.Null(export.GetExportOrderTable());
        }

        [Fact]
        public void TheHomePageCountsYesterdaysTextsAndTheFreeTextsAreClaimedOnce()
        {
            _market.Put("sms", "messages", "[" + Sent("13900000011", "您好", -1) + "," + Sent("13900000012", "您好", -1) + "," + Sent("13900000013", "您好", 0) + "]");
            ICrmHomePageService home = ObjectGetter.GetService<ICrmHomePageService>();

            Assert.Equal(2, home.GetSendLogCount(Account));

            SmsUserMessage claimed = home.GetFreeToReceive(Account, 20);
            Assert.Equal("30", claimed.LeftCount);
            Assert.Equal("已领取", home.GetFreeToReceive(Account, 20).IsGet);
            Assert.Equal(30, (int)JArray.Parse(_market.Read("sms", "users"))[0]["leftCount"]);
        }

        /// <summary>
        /// A text as the gateway stand-in keeps it, sent days (0 today, -1 yesterday) ago.
        /// </summary>
        private static string Sent(string mobile, string content, int days)
        {
            return new JObject(new JProperty("account", Account), new JProperty("batchNo", "1"), new JProperty("mobile", mobile), new JProperty("content", content),
                new JProperty("pTemp", "营销短信"), new JProperty("modifyTime", DateTime.Today.AddDays(days).AddHours(DateTime.Now.Hour / 2).ToString("yyyy-MM-dd HH:mm:ss")),
                new JProperty("state", true), new JProperty("errorMsg", "")).ToString();
        }

        private static Bill_order Order(string receiver, string mobile, decimal payment, int days)
        {
            Bill_order order = new Bill_order();
            order.Receivername = receiver;
            order.Receivermobile = mobile;
            order.Payment = payment;
            order.Tradetime = DateTime.Today.AddDays(days).AddHours(12);
            return order;
        }

        /// <summary>
        /// The orders as the import dialog hands them on, one key a row.
        /// </summary>
        private static Dictionary<string, Bill_order> Orders(params Bill_order[] orders)
        {
            return Enumerable.Range(0, orders.Length).ToDictionary(i => "row" + i, i => orders[i]);
        }

        private static Sys_MemberGrade Grade(int code, decimal amount, int count)
        {
            Sys_MemberGrade grade = new Sys_MemberGrade();
            grade.GradeCode = code;
            grade.GradeName = "等级" + code;
            grade.PayAccount = amount;
            grade.PayCount = count;
            return grade;
        }

        /// <summary>
        /// 会员管理's list of every member (any shop, grade and group), by mobile.
        /// </summary>
        private static IList<Sys_MemberInfo> Members()
        {
            return ObjectGetter.GetService<ISMSMemberManageService>().GetMemberInfoList(-1, (int)IsBlacklist.not, 0, new DateTime(), "", "", "", 1).OrderBy(m => m.Mobile).ToList();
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
        private static int AddShop(int sysId = 1)
        {
            Sys_shop shop = new Sys_shop();
            shop.Sysid = sysId;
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
    /// An order tool's database where the member update reads it (the Taobao tool's ORDERPRINT/DB/nsdata.sdf, unless named, in the folder
    /// beside the one that the order modules were loaded from), with the order columns that the update reads, as the order download stores
    /// them; removed afterwards.
    /// </summary>
    internal sealed class OrderDb : IDisposable
    {
        private readonly string _file;
        private readonly Session _db;

        public OrderDb(string tool = "ORDERPRINT", string dbFile = "nsdata.sdf")
        {
            _file = Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(typeof(Jalrero.OrderCommon.Common.SessionHelper).Assembly.Location)), tool, "DB", dbFile);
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

        public string DbFile
        {
            get { return _file; }
        }

        public void Dispose()
        {
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            Directory.Delete(Path.GetDirectoryName(_file), true);
        }
    }
}
