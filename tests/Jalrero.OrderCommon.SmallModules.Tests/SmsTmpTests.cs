using System;
using System.Collections.Generic;
using System.IO;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.SmsTmp.DbEntity;
using Jalrero.OrderCommon.SmsTmp.IDao;
using Jalrero.OrderCommon.SmsTmp.IService;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Xunit;

namespace Jalrero.OrderCommon.SmallModules.Tests
{
    public class SmsTmpTests : IDisposable
    {
        private readonly OrderSite _site = new OrderSite();
        private readonly ISMSTemplateManageDao _dao = ObjectGetter.GetDao<ISMSTemplateManageDao>();
        private readonly ISmsSendMessageService _service = ObjectGetter.GetService<ISmsSendMessageService>();

        public SmsTmpTests()
        {
            _site.Config.SetUserConfig("APPConfig", "SMSC", "SMSCUSER", "seller01");
        }

        private void SaveTemplate(string isWork, string message)
        {
            _dao.InsertOrUpdateSmsTemplate(new Sys_SmsDefualtTemplate { TemplateType = 2, ShopId = "7,8", IsWork = isWork, TemplateMessage = message, TemplateSkuName = "发货提醒", ModifyTime = DateTime.Now });
        }

        private static Bill_orders Order(int shopId, string mobile, string code)
        {
            return new Bill_orders { Shopid = shopId, Receivermobile = mobile, Ordercode = code, Buyernick = "小王", Receivername = "王小明", Logisticscompany = "系统-圆通速递", Logisticsno = "YT100" + code };
        }

        [Fact]
        public void SavedTemplateIsListedAndEachReceiverOfTheTemplatesShopsGetsItFilledWithTheOrdersFields()
        {
            SaveTemplate("True", "[收货人姓名]您好，订单[订单编号]已由[快递公司]发出，单号[快递单号]。[买家旺旺][未知]");

            Sys_SmsDefualtTemplate listed = _dao.GetSmsTemplateByshopid(2);
            Assert.Equal("7,8", listed.ShopId);
            Assert.True(_service.SMSIsWork(2));

            string result = _service.SendSmsMessage(new List<Bill_orders> { Order(7, "13800000001", "A1"), Order(9, "13800000002", "B1"), Order(8, "13800000001", "A2") }, 2);

            Assert.Equal("", result);
            // one message for each mobile of the template's shops (shop 9 is not one of them)
            string[] sent = Assert.Single(_site.Sms.Sent);
            Assert.Equal(new[] { "seller01", "13800000001", "王小明您好，订单A1已由圆通速递发出，单号YT100A1。小王" }, sent);
        }

        [Fact]
        public void TemplateSwitchedOffKeepsItsTextAndSendsNothing()
        {
            SaveTemplate("True", "订单[订单编号]已发货");
            SaveTemplate("False", "另一段文字");

            Assert.Equal("订单[订单编号]已发货", _dao.GetSmsTemplateByshopid(2).TemplateMessage);
            Assert.False(_service.SMSIsWork(2));
            Assert.Equal("未开通发送发货提醒短信功能", _service.SendSmsMessage(new List<Bill_orders> { Order(7, "13800000001", "A1") }, 2));
            Assert.Empty(_site.Sms.Sent);
        }

        [Fact]
        public void NoMessageGoesOutWhenTheBalanceDoesNotCoverThemOrWithoutAnSmsAccount()
        {
            // 71 characters count as two messages
            SaveTemplate("True", new string('好', 63) + "[订单编号]");
            _site.Sms.Balance = 2;

            Assert.Equal("当前短信余额不足，剩余2,待发短信数2条，请及时充值后再发送信息!", _service.SendSmsMessage(new List<Bill_orders> { Order(7, "13800000001", "A1234567") }, 2));

            _site.Config.SetUserConfig("APPConfig", "SMSC", "SMSCUSER", "");
            Assert.Equal("未开通短信营销", _service.SendSmsMessage(new List<Bill_orders> { Order(7, "13800000001", "A1") }, 2));
            Assert.Empty(_site.Sms.Sent);
        }

        /// <summary>
        /// The refusal is logged, with the batch, in the database of the SMS tool (CUSTOMER) in the
        /// tool folder beside the module's.
        /// </summary>
        [Fact]
        public void AGatewayRefusalIsReportedWithTheGatewaysReasonAndLoggedInTheSmsToolsDatabase()
        {
            string toolDir = Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(typeof(ISMSTemplateManageDao).Assembly.Location)), "CUSTOMER");
            string crmDb = Path.Combine(Path.Combine(toolDir, "DB"), "nsdata.sdf");
            Directory.CreateDirectory(Path.GetDirectoryName(crmDb));
            try
            {
                new Session(DbTypeEnum.Sqlite, "Data source=" + crmDb).ExecuteNonQuery("vacuum");
                SaveTemplate("True", "订单[订单编号]已发货");
                _site.Sms.Refuse = "账号已停用";

                Assert.Equal("账号已停用", _service.SendSmsMessage(new List<Bill_orders> { Order(7, "13800000001", "A1"), Order(8, "13800000002", "A2") }, 2));

                Session crm = new Session(DbTypeEnum.Sqlite, "Data source=" + crmDb);
                SMSSendLog log = Assert.Single(crm.GetEntityListByWhere<SMSSendLog>());
                Assert.Equal(new[] { "13800000001", "账号已停用", "0", "seller01" }, new[] { log.SendMobile, log.errorMsg, log.SendState, log.UserName });
                Assert.Equal(log.BatchNo, Assert.Single(crm.GetEntityListByWhere<Sys_SmsSendBatch>()).SendBatchNo);
            }
            finally
            {
                System.Data.SQLite.SQLiteConnection.ClearAllPools();
                Directory.Delete(toolDir, true);
            }
        }

        [Fact]
        public void AGatewayThatCannotBeReachedIsReportedAndNotTakenForSuccess()
        {
            SaveTemplate("True", "订单[订单编号]已发货");
            _site.Sms.Fail = new System.Net.WebException("无法连接到远程服务器");

            Assert.Equal("无法连接到远程服务器", _service.SendSmsMessage(new List<Bill_orders> { Order(7, "13800000001", "A1") }, 2));
        }

        public void Dispose()
        {
            _site.Dispose();
        }
    }
}
