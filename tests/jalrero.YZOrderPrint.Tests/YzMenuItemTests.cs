using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using jalrero.YZOrderPrint.DbEntity;
using jalrero.YZOrderPrint.IPresenter;
using jalrero.YZOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace jalrero.YZOrderPrint.Tests
{
    /// <summary>
    /// The order list's 批量修改, 打印提货单, 删除历史订单 and 系统设置 items through the presenters that OrderListPresenter resolves for them
    /// (ObjectGetter.GetPresenter, as the list's handlers reach them), over the downloaded orders of YzJobTests' shop.
    /// </summary>
    public sealed partial class YzJobTests
    {
        /// <summary>
        /// Runs a job that shows a dialog of type T, handing the shown dialog to the given user once.
        /// </summary>
        private static R WithDialog<T, R>(Func<R> job, Action<T> use) where T : Form
        {
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                T view = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (view == null) return;
                timer.Stop();
                use(view);
            };
            timer.Start();
            try
            {
                return job();
            }
            finally
            {
                timer.Stop();
            }
        }

        private static void Click(Control form, string text)
        {
            Control button = AllControls(form).First(c => c is IButtonControl && c.Text == text);
            ((IButtonControl)button).PerformClick();
        }

        private static IEnumerable<Control> AllControls(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandChild in AllControls(child)) yield return grandChild;
            }
        }

        private Bill_order Saved(string code)
        {
            return _db.GetFristEntityByWhere<Bill_order>("orderCode={0}", code);
        }

        /// <summary>
        /// 批量修改 → 打印信息 gives the chosen order the sender, the express template's courier and the typed start number without marking it
        /// printed; 批量修改 → 发货人信息 gives another order the chosen (default) sender.
        /// </summary>
        [Fact]
        public void BatchEdit_PrintInfoSavesSenderCourierAndWaybill_SenderInfoSavesTheSender()
        {
            Assert.True(DownloadByCreateTime("WAIT_SELLER_SEND_GOODS").IsOk);
            Bill_deliveryAddress sender = _db.Insert(new Bill_deliveryAddress { Contact = "发货人乙", Province = "江苏省", City = "南京市", Isdefault = true });
            var templates = ObjectGetter.GetService<Jalrero.OrderCommon.LogisticsTmp.IService.IShipTemplateService>();
            templates.SynchSysShipTemplate(new Dictionary<Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate, IList<Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplateLable>>
            {
                { new Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate { ShipTemplateName = "有赞测试快递单", Shipcompanyid = 3, Shipcompanyname = "圆通速递", Show = true }, new List<Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplateLable>() }
            });
            _db.Insert(new Bill_printSet { Defaultlogisticsid = templates.GetTemplateByName("有赞测试快递单").Id, Logisticsprinters = "", Modifytime = DateTime.Now });
            int first = Saved("E1001").Id, second = Saved("E1004").Id;
            IList<Bill_order> handedBack = null;

            DialogResult printInfo = WithDialog<View.BatchEditPrintInfoView, DialogResult>(
                () => ObjectGetter.GetPresenter<IBatchEditPrintInfoPresenter>().Start(new List<int> { first }, out handedBack),
                view =>
                {
                    ComboBox printers = view.ShipTmpAndLogisticNoView.Controls.OfType<ComboBox>().First();
                    printers.Items.Add("PrintToFile");
                    printers.SelectedItem = "PrintToFile";
                    view.ShipTmpAndLogisticNoView.Controls.OfType<CheckBox>().First(c => c.Text.StartsWith("自动生成")).Checked = true;
                    view.ShipTmpAndLogisticNoView.Controls.OfType<TextBox>().Single().Text = "YT200";
                    Click(view, "确定");
                });
            DialogResult senderInfo = WithDialog<View.BatchEditSalerInfoView, DialogResult>(
                () => ObjectGetter.GetPresenter<IBatchEditSalerInfoPresenter>().Start(new List<int> { second }, out handedBack), view => Click(view, "确定"));

            Assert.Equal(DialogResult.OK, printInfo);
            Bill_order edited = Saved("E1001");
            Assert.Equal("YT200", edited.Logisticsno);
            Assert.Equal("圆通速递", edited.Logisticscompany);
            Assert.Equal(sender.Id, edited.Deliveryaddressid);
            Assert.Equal(0, edited.Islogisticsprinted);
            Assert.Equal(DialogResult.OK, senderInfo);
            Assert.Equal(sender.Id, Saved("E1004").Deliveryaddressid);
            Assert.Equal(second, handedBack.Single().Id);
        }

        /// <summary>
        /// 打印提货单: the chosen orders' goods summed per item are printed on 提货单.grf to Print/, and the orders are marked.
        /// </summary>
        [Fact]
        public void BillOfLoading_PrintsTheChosenOrdersGoodsSummed_AndMarksThem()
        {
            Assert.True(DownloadByCreateTime("WAIT_SELLER_SEND_GOODS").IsOk);
            string reportDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Tool", "ORDERCOMMON", "Report");
            Directory.CreateDirectory(reportDir);
            File.WriteAllText(Path.Combine(reportDir, "提货单.grf"), "<Report><DetailGrid><Field Name=\"itemName\" DBFieldName=\"itemName\"/><Field Name=\"nums\" DBFieldName=\"nums\"/></DetailGrid></Report>");
            IList<Bill_order> orders = new List<Bill_order> { Saved("E1001"), Saved("E1004") };
            DateTime before = DateTime.Now.AddSeconds(-1);

            WithDialog<View.BillOfLoadingView, bool>(() => { ObjectGetter.GetPresenter<IBillOfLoadingPresenter>().Start(orders); return true; }, view =>
            {
                ComboBox printers = AllControls(view).OfType<ComboBox>().Single();
                printers.Items.Add("PrintToFile");
                printers.SelectedItem = "PrintToFile";
                Click(view, "打印");
            });

            string printDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Print");
            string text = File.ReadAllText(Directory.GetFiles(printDir).Where(f => File.GetLastWriteTime(f) >= before).OrderBy(File.GetLastWriteTime).Last());
            Assert.Contains("itemName = 帆布包(米色)", text);
            Assert.Contains("nums = 4", text);
            Assert.Equal(1, Saved("E1001").IsBillOfLoadingPrinted);
            Assert.Equal(1, Saved("E1004").IsBillOfLoadingPrinted);
        }

        /// <summary>
        /// 删除历史订单: the shop's orders placed before the chosen time go with their goods; later ones stay.
        /// </summary>
        [Fact]
        public void DeleteHistoryOrders_RemovesTheShopsOrdersPlacedBeforeTheTime()
        {
            Assert.True(DownloadByCreateTime("WAIT_SELLER_SEND_GOODS").IsOk);
            Bill_order old = Saved("E1004");
            old.Tradetime = DateTime.Now.AddDays(-100);
            _db.UpdateByKey(old);
            System.Threading.ManualResetEvent finished = new System.Threading.ManualResetEvent(false);
            ObjectGetter.GetService<IBatchDeleteOrderListService>().UpdateFinished += (count, info) => finished.Set();

            ObjectGetter.GetPresenter<IBatchDeleteOrderListPresenter>().OnDeleteOrderList(DateTime.Now.AddDays(-90).ToString("yyyy-MM-dd HH:mm:ss"));

            Pump(finished);
            Assert.Null(Saved("E1004"));
            Assert.Empty(_db.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", old.Id));
            Assert.NotNull(Saved("E1001"));
        }

        /// <summary>
        /// 商品简称库 lists the tool's Youzan shops and the goods of their orders; a short title typed in goes to every line of that item and
        /// into the short-name library.
        /// </summary>
        [Fact]
        public void ShortTitles_ListTheShopsGoods_AndATitleGoesToEveryLineAndTheLibrary()
        {
            Assert.True(DownloadByCreateTime("WAIT_SELLER_SEND_GOODS").IsOk);
            IManageShortTitlePresenter titles = ObjectGetter.GetPresenter<IManageShortTitlePresenter>();
            string[] shops = null;
            WithDialog<View.ManageShortTitleView, bool>(() => { titles.Start(); return true; }, view =>
            {
                shops = AllControls(view).OfType<ComboBox>().Single().Items.Cast<BeanWithImg>().Select(b => b.Name).ToArray();
                view.Close();
            });
            Dictionary<string, string> dicShop;
            Bill_orderProduct product = titles.GetBillOrderProducts(_shopId, "帆布", out dicShop).Single();
            product.Shorttitle = "帆布";

            titles.Update(product);

            Assert.Equal(new[] { "全部", "有赞一号" }, shops);
            Assert.Equal("有赞一号", dicShop[product.Productonlinekey]);
            Assert.All(_db.GetEntityListByWhere<Bill_orderProduct>("1=1"), p => Assert.Equal("帆布", p.Shorttitle));
            Assert.Equal("帆布", _db.GetEntityListByWhere<Bill_itemShortName>("1=1").Single().Itemshortname);
        }

        /// <summary>
        /// 发货人管理 adds a sender, makes it the default (the former default is no longer one) and deletes one.
        /// </summary>
        [Fact]
        public void Senders_AreAdded_MadeDefault_AndDeleted()
        {
            Bill_deliveryAddress former = _db.Insert(new Bill_deliveryAddress { Contact = "发货人甲", Isdefault = true });
            IManageDeleveryPresenter senders = ObjectGetter.GetPresenter<IManageDeleveryPresenter>();
            Bill_deliveryAddress added = new Bill_deliveryAddress { Contact = "发货人乙", Province = "江苏省", Isdefault = true };

            senders.OnUpdateOrInsertDeliveryAddresses(added);
            senders.SetDefult(added.Id);

            Assert.Equal("发货人乙", senders.GetBillDeliveryAddress(added.Id).Contact);
            Assert.True(senders.GetBillDeliveryAddress(added.Id).Isdefault);
            Assert.False(senders.GetBillDeliveryAddress(former.Id).Isdefault);
            senders.Delete(former.Id);
            Assert.Equal(new[] { added.Id }, _db.GetEntityListByWhere<Bill_deliveryAddress>("1=1").Select(a => a.Id).ToArray());
        }

        /// <summary>
        /// 列表显示设置 keeps the columns left shown in their order; 排序 keeps the chosen sort columns, which leave the offered ones.
        /// </summary>
        [Fact]
        public void ListSettings_ColumnsShownAndSortColumns_AreKept()
        {
            IColumnShowsSetPresenter columns = ObjectGetter.GetPresenter<IColumnShowsSetPresenter>();
            IList<Bill_gridColumn> shown;
            columns.GetColumns("DFH", out shown);
            List<Bill_gridColumn> kept = shown.Skip(1).Reverse().ToList();
            for (int i = 0; i < kept.Count; i++) kept[i].Sortindex = i;
            columns.InsertOrUpdateOrDelete(kept, "DFH");
            IBillOrderSortSettingPresenter sort = ObjectGetter.GetPresenter<IBillOrderSortSettingPresenter>();
            IList<Bill_column> offered;
            string sortType;
            sort.GetColumns(out offered, out sortType);
            string[] codes = offered.Take(2).Select(c => c.Columncode).ToArray();

            sort.SaveColumns(string.Join(",", codes) + ",", "DESC");

            columns.GetColumns("DFH", out shown);
            Assert.Equal(kept.Select(c => c.Columncode).ToArray(), shown.Select(c => c.Columncode).ToArray());
            Assert.Equal(codes, sort.GetColumns(out offered, out sortType).Keys.ToArray());
            Assert.Equal("DESC", sortType);
            Assert.DoesNotContain(offered, c => codes.Contains(c.Columncode));
        }

        /// <summary>
        /// 排序's kept columns and direction order the list (付款时间, newest first).
        /// </summary>
        [Fact]
        public void Sort_TheKeptColumnsAndDirection_OrderTheList()
        {
            Assert.True(DownloadByCreateTime("").IsOk);

            ObjectGetter.GetPresenter<IBillOrderSortSettingPresenter>().SaveColumns("payTime,", "DESC");

            jalrero.YZOrderPrint.DbEntity.ViewEntity.OrderListSearchConditionEntity search = new jalrero.YZOrderPrint.DbEntity.ViewEntity.OrderListSearchConditionEntity
            {
                shopId = 0, orderState = -1, printState = -1, keyWord = "", orderTimeValue = -1, unite = -1, combinationSort = "0", shipCompanyId = -1
            };
            Assert.Equal(new[] { "E1002", "E1001", "E1004" }, ObjectGetter.GetService<IOrderListService>().GetOrderListColumnAndData(search).billOrderList.Select(o => o.Ordercode).ToArray());
        }

        /// <summary>
        /// 顺丰月结账号设置 opens the SF account window, whose 保存 keeps the monthly account; 发/提货单模板管理 opens the DeliveryTmp module's
        /// template manager (the list presenter's InvoiceTemplateManagePresenter), listing the module's templates.
        /// </summary>
        [Fact]
        public void SfAccountAndInvoiceTemplates_OpenTheirWindows()
        {
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(Jalrero.OrderCommon.DeliveryTmp.IPresenter.IInvoiceTemplateManagePresenter).Assembly).Build(ObjectGetter.Container);
            try
            {
                WithDialog<Jalrero.OrderCommon.LogisticsTmp.View.AddDzmdInfoView, bool>(() => { ObjectGetter.GetPresenter<IAddDzmdInfoPresenter>().Start(); return true; }, view =>
                {
                    view.Controls.Find("txtMonthAccount", true).Single().Text = "7551234567";
                    Click(view, "保存");
                });
                Assert.Equal("7551234567", ToolServer.ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "MonthAccount", ""));

                Form shown = null;
                WithDialog<Jalrero.OrderCommon.DeliveryTmp.View.InvoiceTemplateManageView, bool>(() => { ObjectGetter.GetPresenter<IOrderListPresenter>().InvoiceTemplateManagePresenter.Start(); return true; }, view =>
                {
                    shown = view;
                    view.Close();
                });
                Assert.NotNull(shown);
            }
            finally
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "ShipTemplate", "MonthAccount", "");
            }
        }
    }
}
