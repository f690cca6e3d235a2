using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using jalrero.DOUYINOrderPrint.DbEntity.ViewEntity;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.IPresenter;
using jalrero.DOUYINOrderPrint.IService;
using Renrafen.Tests;
using Renrafen.ToolBox.Common;
using Xunit;

namespace jalrero.DOUYINOrderPrint.Tests
{
    /// <summary>
    /// Right-click 批量评价 (OrderListPresenter.OnBatchTradeRateItem → the registered IBatchTradeRatePresenter) on a 交易成功 order downloaded
    /// from the stand-in: the dialog lists it, 评价 with a typed content marks it seller-rated in the tool and keeps the content as a template.
    /// </summary>
    public class DouyinTradeRateTests
    {
        [Fact]
        public void TradeRate_OfACompletedOrder_MarksItSellerRated_AndKeepsTheContent()
        {
            using (ToolSite site = new ToolSite())
            using (MarketSite market = new MarketSite())
            {
                // a completed order (Douyin order_status 5: the tool's 交易成功)
                market.Put("douyin", "shops", "[{\"shop_id\":\"9001\",\"shop_name\":\"抖店一号\",\"access_token\":\"AT-9001\",\"refresh_token\":\"RT-9001\"}]");
                market.Put("douyin", "orders", "[{\"shop_id\":\"9001\",\"order_id\":\"4101\",\"order_status\":5,\"create_time\":1765000000,\"update_time\":1765000100,\"pay_time\":1765000050,"
                    + "\"pay_amount\":2990,\"post_amount\":0,\"order_amount\":2990,\"buyer_words\":\"\",\"seller_words\":\"\",\"post_receiver\":\"张三\",\"post_tel\":\"13800000000\","
                    + "\"post_addr\":{\"province\":{\"name\":\"浙江省\",\"id\":\"33\"},\"city\":{\"name\":\"杭州市\",\"id\":\"3301\"},\"town\":{\"name\":\"西湖区\",\"id\":\"330106\"},\"street\":{\"name\":\"文三路\",\"id\":\"1\"},\"detail\":\"100号\"},"
                    + "\"sku_order_list\":[{\"order_id\":\"4101001\",\"parent_order_id\":\"4101\",\"product_id\":\"77\",\"product_name\":\"保温杯\",\"sku_id\":\"7701\",\"item_num\":1,\"origin_amount\":2990,"
                    + "\"pay_amount\":2990,\"order_status\":5,\"code\":\"BWB-1\",\"after_sale_info\":{\"after_sale_status\":0},\"spec\":[{\"name\":\"颜色\",\"value\":\"白\"}]}]}]");
                ObjectGetter.GetService<IDownloadBaseService>().Download(new OrderConditionEntity { ShopId = site.ShopId, IsSearchByCode = true, OrderCodes = "4101", CreateOrUpdate = "Create" });
                Bill_order order = site.Db.GetEntityListByWhere<Bill_order>("1=1").Single();
                Assert.Equal((int)OrderStateEnum.交易成功, order.State);
                string listed = null;
                string rated = null;
                Timer timer = new Timer { Interval = 100 };
                timer.Tick += delegate
                {
                    View.BatchTradeRateView view = Application.OpenForms.OfType<View.BatchTradeRateView>().FirstOrDefault();
                    if (view == null)
                    {
                        return;
                    }
                    DataGridView rows = (DataGridView)typeof(View.BatchTradeRateView).GetField("dgvOrders", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
                    if (listed == null)
                    {
                        // the content typed, 评价
                        listed = Convert.ToString(rows.Rows[0].Cells["orderCode"].Value) + " " + rows.Rows[0].Cells["appraiseState"].Value;
                        ((RichTextBox)typeof(View.BatchTradeRateView).GetField("rtbContent", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view)).Text = "宝贝很好，欢迎再来";
                        typeof(View.BatchTradeRateView).GetMethod("btnTrade_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { null, EventArgs.Empty });
                        return;
                    }
                    if (view.IsTradeRate)
                    {
                        return;
                    }
                    rated = Convert.ToString(rows.Rows[0].Cells["appraiseState"].Value);
                    timer.Stop();
                    view.Close();
                };
                timer.Start();
                try
                {
                    ObjectGetter.GetPresenter<IBatchTradeRatePresenter>().Start(0, new List<int> { order.Id });
                }
                finally
                {
                    timer.Stop();
                }
                Assert.Equal("4101 待评价", listed);
                Assert.Equal("评价成功", rated);
                Assert.Equal((int)AppraiseStateEnum.RATE_SELLER, site.Db.GetEntityByKey<Bill_order>(order.Id).Appraisestate);
                Bill_appraiseTemplate template = site.Db.GetEntityListByWhere<Bill_appraiseTemplate>("1=1").Single();
                Assert.Equal("宝贝很好，欢迎再来", template.Appraisecontent);
                Assert.Equal(5, template.Appraiselevel);
            }
        }
    }
}
