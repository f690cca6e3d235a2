using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using jalrero.DYDDOrderPrint.DbEntity;
using jalrero.DYDDOrderPrint.DbEntity.ViewEntity;
using Renrafen.Tests;
using Renrafen.ToolBox.Common;
using Xunit;

namespace jalrero.DYDDOrderPrint.Tests
{
    public partial class DyddJobTests
    {
        /// <summary>
        /// 批量发货 stopped after its first order (the second one has no state): the shipping reminder (the shop's type-2 template, switched on)
        /// goes through the SMS gateway stand-in to the shipped order's receiver only.
        /// </summary>
        [Fact]
        public void ShipReminder_AfterABatchStoppedEarly_TextsOnlyTheShippedOrdersReceiver()
        {
            using (ToolSite site = new ToolSite())
            using (MarketSite market = new MarketSite())
            {
                ContainerBuilderFactory.GetContainerBuilderFromAssebly(ToolSite.BoundModule("Jalrero.OrderCommon.SmsTmp")).Build(ObjectGetter.Container);
                market.Put("sms", "users", "[{\"account\":\"sms-9001\",\"leftCount\":50}]");
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("APPConfig", "SMSC", "SMSCUSER", "sms-9001");
                Jalrero.OrderCommon.SmsTmp.IDao.ISMSTemplateManageDao templates = ObjectGetter.GetDao<Jalrero.OrderCommon.SmsTmp.IDao.ISMSTemplateManageDao>();
                templates.InsertOrUpdateSmsTemplate(new Jalrero.OrderCommon.SmsTmp.DbEntity.Sys_SmsDefualtTemplate
                {
                    TemplateType = 2, ShopId = site.ShopId.ToString(), IsWork = "True", TemplateSkuName = "发货提醒", ModifyTime = DateTime.Now,
                    TemplateMessage = "订单[订单编号]已发出"
                });
                List<Bill_order> orders = new List<Bill_order>
                {
                    new Bill_order { Id = 1, Shopid = site.ShopId, Ordercode = "5001", Receivermobile = "13800000001", Receivername = "甲", Logisticscompany = "圆通速递", Logisticsno = "YT1" },
                    new Bill_order { Id = 2, Shopid = site.ShopId, Ordercode = "5002", Receivermobile = "13800000002", Receivername = "乙", Logisticscompany = "圆通速递", Logisticsno = "YT2" }
                };
                try
                {
                    ObjectGetter.GetPresenter<IPresenter.IBatchSendItemPresenter>().SendSmsMessage(new List<SendItemStateEntity> { new SendItemStateEntity { orderId = 1, Success = true } }, orders, 2);
                }
                finally
                {
                    // (the module's database outlives the test)
                    templates.InsertOrUpdateSmsTemplate(new Jalrero.OrderCommon.SmsTmp.DbEntity.Sys_SmsDefualtTemplate { TemplateType = 2, IsWork = "False" });
                }

                JObject sent = (JObject)Assert.Single(JArray.Parse(market.Read("sms", "messages")));
                Assert.Equal("13800000001", (string)sent["mobile"]);
            }
        }
    }
}
