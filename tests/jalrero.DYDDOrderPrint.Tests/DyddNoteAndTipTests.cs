using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using jalrero.DYDDOrderPrint.DbEntity;
using Renrafen.Tests;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace jalrero.DYDDOrderPrint.Tests
{
    public partial class DyddJobTests
    {
        /// <summary>
        /// A factory order's note, by the detail pane's 保存 (OrderListPresenter.SaveOrderDetail, its list view opened as the presenter opens it) and
        /// by 批量修改 → 卖家备注 (the dialog shown): kept in the tool, the save succeeds and the dialog closes by itself (no factory call takes a
        /// note; the shop-order note call knows no factory order).
        /// </summary>
        [Fact]
        public void SellerNote_OfAFactoryOrder_ByTheDetailOrTheDialog_IsKeptInTheTool_AndSucceeds()
        {
            using (ToolSite site = new ToolSite())
            using (MarketSite market = new MarketSite())
            {
                market.Put("douyin", "shops", Shops);
                market.Put("douyin", "distr_orders", "[" + Order("5001", 1, 1765000000) + "]");
                Bill_order order = Download(site, "1", 1764999000, 1765001000);
                IPresenter.IOrderListPresenter presenter = ObjectGetter.GetPresenter<IPresenter.IOrderListPresenter>();
                presenter.GetType().GetProperty("View", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(presenter, null);
                order.Orderremark = "周五前发";

                Assert.True(presenter.SaveOrderDetail(order));
                Assert.Equal("周五前发", site.Db.GetEntityByKey<Bill_order>(order.Id).Orderremark);

                bool asked;
                IList<Bill_order> handedBack;
                DialogResult result = SellerNoteDialogUser.Run(
                    () => ObjectGetter.GetPresenter<IPresenter.IBatchEditSellerNotePresenter>().Start(new List<int> { order.Id }, out handedBack), "送小礼品", null, out asked);
                Assert.False(asked);
                Assert.Equal(DialogResult.OK, result);
                Assert.Equal("送小礼品", site.Db.GetEntityByKey<Bill_order>(order.Id).Orderremark);
            }
        }

        /// <summary>
        /// 打印快递单's notice on multi-item orders (OrderListPresenter.ShowNumsCountTips, shown): its right button, 只打印单件订单, answers No,
        /// on which the list prints only the single-item orders; 不再提示 ticked sets the setting the list reads (DYShowNumsCountTip).
        /// The merge question (ShowUniteMessage) answers No on 否, on which the print leaves the mergeable orders out, and its
        /// 不再提示 sets the setting the presenter reads before asking (DYDDUniteShow).
        /// </summary>
        [Fact]
        public void PrintPrompts_NoAnswersNo_AndNoMoreTipIsTheSettingTheToolReads()
        {
            using (new ToolSite())
            using (Timer user = new Timer { Interval = 100 })
            {
                user.Tick += delegate
                {
                    Form tip = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is View.ShowNumsCountTip || f is View.SearchMessageShow);
                    if (tip != null)
                    {
                        tip.Controls.OfType<CheckBox>().Single().Checked = true;
                        tip.Controls.OfType<Button>().Last().PerformClick();
                    }
                };
                user.Start();

                Assert.Equal(DialogResult.No, ObjectGetter.GetPresenter<IPresenter.IOrderListPresenter>().ShowNumsCountTips());
                Assert.Equal("false", ToolServer.ConfigData.GetUserConfig("AppConfig", "DYShowNumsCountTip", "DYShowNumsCountTipValue", "true"));
                Assert.Equal(DialogResult.No, ObjectGetter.GetPresenter<IPresenter.IOrderListPresenter>().ShowUniteMessage("待发货订单中存在可合并订单，是否优先处理？", true));
                Assert.Equal("true", ToolServer.ConfigData.GetUserConfig("AppConfig", "DYDDUniteShow", "DYDDUniteShow", ""));
            }
        }
    }
}
