using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Autofac.Builder;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IPresenter;
using jalrero.OrderPrint.IService;
using jalrero.OrderPrint.Presenter;
using Renrafen.ToolBox.Common;
using Xunit;

namespace jalrero.OrderPrint.Tests
{
    /// <summary>
    /// The tool's dialogs whose presenters and services run without the order list, through the presenters the
    /// tool's registers give (ObjectGetter).
    /// </summary>
    public class DialogTests
    {
        /// <summary>
        /// 列表字段显示设置: a grid's shown columns come back in the saved order, the others are offered as hidden;
        /// the first read adds the built-in columns once (销售属性 also onto the 待发货 grid, shown from the next read).
        /// </summary>
        [Fact]
        public void ColumnSettingsAreSavedAndReadBack()
        {
            using (OrderSite site = new OrderSite())
            {
                // A grid of its own in place of the first rows the tool's script gives.
                site.Db.ExecuteNonQuery("delete from bill_grid; delete from bill_column; delete from bill_gridColumn");
                site.Db.ExecuteNonQuery("insert into bill_grid(gridname,gridcode,modifytime) values('待发货订单列表','DFH',getdate())");
                foreach (string[] c in new[] { new[] { "订单编号", "ordercode" }, new[] { "买家昵称", "buyernick" }, new[] { "收货人", "receivername" } })
                {
                    site.Db.ExecuteNonQuery("insert into bill_column(columnname,columncode,modifytime,width) values('" + c[0] + "','" + c[1] + "',getdate(),80)");
                }
                site.Db.ExecuteNonQuery("insert into bill_gridColumn(gridname,gridcode,columnname,columncode,sortindex,modifytime) values('待发货订单列表','DFH','订单编号','ordercode',0,getdate())");
                site.Db.ExecuteNonQuery("insert into bill_gridColumn(gridname,gridcode,columnname,columncode,sortindex,modifytime) values('待发货订单列表','DFH','买家昵称','buyernick',1,getdate())");
                IColumnShowsSetPresenter presenter = ObjectGetter.GetPresenter<IColumnShowsSetPresenter>();

                IList<Bill_gridColumn> shown;
                IList<Bill_column> hidden = presenter.GetColumns("DFH", out shown);
                Assert.Equal(new[] { "ordercode", "buyernick" }, shown.Select(c => c.Columncode).ToArray());
                Assert.Contains(hidden, c => c.Columncode == "receivername");
                Assert.Equal(new[] { "ordercode", "buyernick", "productSellPropertys" }, site.Db.GetEntityListByWhere<Bill_gridColumn>("gridcode='DFH'").Select(c => c.Columncode).ToArray());
                Assert.Contains(hidden, c => c.Columncode == "shortTitle");
                Assert.DoesNotContain(hidden, c => c.Columncode == "ordercode");

                Bill_gridColumn receiver = new Bill_gridColumn { Gridname = "待发货订单列表", Gridcode = "DFH", Columnname = "收货人", Columncode = "receivername", Sortindex = 0, Modifytime = DateTime.Now };
                Bill_gridColumn code = shown[0].Clone();
                code.Sortindex = 1;
                presenter.InsertOrUpdateOrDelete(new List<Bill_gridColumn> { receiver, code }, "DFH");

                hidden = presenter.GetColumns("DFH", out shown);
                Assert.Equal(new[] { "receivername", "ordercode" }, shown.Select(c => c.Columncode).ToArray());
                Assert.Contains(hidden, c => c.Columncode == "buyernick");
                Assert.Contains(hidden, c => c.Columncode == "productSellPropertys");
                Assert.Equal(1, site.Db.GetEntityListByWhere<Bill_column>("columncode='productSellPropertys'").Count);
                Assert.DoesNotContain(hidden, c => c.Columncode == "receivername");
            }
        }

        /// <summary>
        /// 修改卖家备注: the note and flag typed in the dialog go on every chosen order handed to the service's
        /// update; its end closes the dialog with OK.
        /// </summary>
        [Fact]
        public void SellerNoteDialogHandsTheNoteAndFlagToItsService()
        {
            using (OrderSite site = new OrderSite())
            {
                Shell.Start(new Renrafen.ToolBox.DbEntity.Sys_shop { Id = 1, Name = "小店", Sysid = 1 });
                int first = site.AddOrder("1001", "张三", 50m, "T恤", 20m, 2);
                int second = site.AddOrder("1002", "李四", 30m, "帽子", 30m, 1);
                ContainerBuilder builder = new ContainerBuilder();
                builder.Register<NoteService>().As<IBatchEditSellerNoteService>().SingletonScoped();
                builder.Build(ObjectGetter.Container);
                NoteService service = (NoteService)ObjectGetter.GetService<IBatchEditSellerNoteService>();
                BatchEditSellerNotePresenter presenter = (BatchEditSellerNotePresenter)ObjectGetter.GetPresenter<IBatchEditSellerNotePresenter>();
                IList<Bill_order> orders = ObjectGetter.GetDao<jalrero.OrderPrint.IDao.IBatchEditSellerNoteDao>().GetBillOrders(new List<int> { first, second });

                presenter.View.BindView(orders, new Dictionary<int, string> { { first, "T恤" }, { second, "帽子" } });
                Field<Control>(presenter.View, "txtRemark").Text = "周五前发顺丰";
                Field<RadioButton>(presenter.View, "RB_3").Checked = true;
                // 确定 (the dialog is not shown, so its handler is run as the button runs it).
                presenter.View.GetType().GetMethod("btnOk_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(presenter.View, new object[] { null, EventArgs.Empty });

                Assert.Equal(new[] { "1001", "1002" }, service.Updated.Select(o => o.Ordercode).ToArray());
                Assert.All(service.Updated, o => Assert.Equal("周五前发顺丰", o.Orderremark));
                Assert.All(service.Updated, o => Assert.Equal(3, o.Orderremarkflag));
                Assert.True(presenter.View.Flag);
                service.Finish();
                Assert.False(presenter.View.Flag);
                Assert.Equal(DialogResult.OK, presenter.View.DialogResult);
            }
        }

        /// <summary>
        /// 批量修改 → 打印信息: with a printer, the 顺丰速运 template and a start number, 确定 puts the courier, the template and a
        /// waybill counted on from the start number on every chosen order, in the database and in what goes back to the list.
        /// </summary>
        [Fact]
        public void PrintInfoEditPutsTheCourierAndWaybillOnTheOrders()
        {
            using (OrderSite site = new OrderSite())
            {
                Shell.Start(new Renrafen.ToolBox.DbEntity.Sys_shop { Id = 1, Name = "小店", Sysid = 1 });
                // The order-common database with the base templates, as the tool's start opens it (see PrintTests).
                string common = "Data source=" + System.IO.Path.Combine(System.IO.Path.GetTempPath(), "ordercommon-" + Guid.NewGuid().ToString("N") + ".sdf");
                Renrafen.DataUtil.Session.CreateDbIfNotExists(Renrafen.CommonUtil.DbTypeEnum.Sqlite, common, System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DB", "logisticstmp.sql"));
                typeof(Jalrero.OrderCommon.Common.CommonData).GetField("_commonToolCode", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, "ORDERCOMMON");
                Renrafen.ToolBox.Tool.ToolServer.SetDdConnString("ORDERCOMMON", common);
                int first = site.AddOrder("1001", "张三", 50m, "T恤", 20m, 2);
                int second = site.AddOrder("1002", "李四", 30m, "帽子", 30m, 1);
                IBatchEditPrintInfoPresenter presenter = ObjectGetter.GetPresenter<IBatchEditPrintInfoPresenter>();
                // What the user does in the dialog once it shows: printer, template, start number, 拆分打印, 确定.
                System.Windows.Forms.Timer user = new System.Windows.Forms.Timer { Interval = 100 };
                user.Tick += delegate
                {
                    jalrero.OrderPrint.View.BatchEditPrintInfoView view = Application.OpenForms.OfType<jalrero.OrderPrint.View.BatchEditPrintInfoView>().FirstOrDefault();
                    if (view == null) return;
                    user.Stop();
                    ComboBox printer = Field<ComboBox>(view.ViewShip, "cmbPrinter");
                    printer.SelectedIndex = printer.Items.Add("打印机1");
                    Field<ComboBox>(view.ViewShip, "cmbShipTemplate").Text = "顺丰速运";
                    Field<TextBox>(view.ViewShip, "txtLogisticNo").Text = "100000000001";
                    Field<CheckBox>(view, "chkMergePrint").Checked = false;
                    view.GetType().GetMethod("btnOK_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { null, EventArgs.Empty });
                };
                user.Start();
                IList<Bill_order> handedBack;

                Assert.Equal(DialogResult.OK, presenter.Start(new List<int> { first, second }, out handedBack));

                Assert.Equal(new[] { first, second }, handedBack.Select(o => o.Id).OrderBy(i => i).ToArray());
                Assert.All(new[] { site.Order(first), site.Order(second) }, o =>
                {
                    Assert.Equal("顺丰速运", o.Logisticscompany);
                    Assert.Equal("顺丰速运", o.Logisticsprinttmpname);
                    Assert.Equal("打印机1", o.Logisticsprinter);
                });
                Assert.Equal("100000000001", site.Order(first).Logisticsno);
                Assert.NotEqual("", site.Order(second).Logisticsno);
                Assert.NotEqual(site.Order(first).Logisticsno, site.Order(second).Logisticsno);
            }
        }

        /// <summary>
        /// 删除历史订单: every order of the shop traded before the deadline goes, the later ones and the other
        /// shop's stay.
        /// </summary>
        [Fact]
        public void OrderHistoryIsDeletedBeforeTheDeadlineOnly()
        {
            using (OrderSite site = new OrderSite())
            {
                int old = site.AddOrder("1001", "张三", 50m, "T恤", 20m, 2);
                int recent = site.AddOrder("1002", "李四", 30m, "帽子", 30m, 1);
                int otherShop = site.AddOrder("1003", "王五", 30m, "袜子", 5m, 6);
                site.Db.ExecuteNonQuery("update bill_order set tradetime='2020-01-01 10:00:00'");
                site.Db.ExecuteNonQuery("update bill_order set tradetime='2024-05-01 10:00:00' where id=" + recent);
                site.Db.ExecuteNonQuery("update bill_order set shopid=2 where id=" + otherShop);
                BatchDeleteOrderListPresenter presenter = (BatchDeleteOrderListPresenter)ObjectGetter.GetPresenter<IBatchDeleteOrderListPresenter>();
                // The service reports through the shell's ToolServer.InvokeLabel (made by ToolServer.Initial in the program).
                typeof(Renrafen.ToolBox.Tool.ToolServer).GetField("_invokeLabel", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new Label());

                presenter.View.InitialView();
                typeof(BatchDeleteOrderListPresenter).GetField("_shopid", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(presenter, 1);
                presenter.OnDeleteOrderList("2023-01-01 00:00:00");
                for (int i = 0; i < 100 && presenter.View.Flag; i++)
                {
                    Thread.Sleep(100);
                }

                Assert.False(presenter.View.Flag);
                Assert.Null(site.Order(old));
                Assert.NotNull(site.Order(recent));
                Assert.NotNull(site.Order(otherShop));
            }
        }

        /// <summary>
        /// 删除历史订单 of more orders than one 5000-row page: every order before the deadline goes, those of the later pages too.
        /// </summary>
        [Fact]
        public void OrderHistoryOfMoreThanOnePageIsDeletedWhole()
        {
            using (OrderSite site = new OrderSite())
            {
                site.Db.ExecuteNonQuery("with recursive n(i) as (select 1 union all select i+1 from n where i<5001) " +
                    "insert into bill_order(shopid,ordercode,tradecode,receivername,state,payment,postfee,isdelete,tradetime) " +
                    "select 1,'H'||i,'TH'||i,'张三',0,10,0,0,'2020-01-01 10:00:00' from n");
                BatchDeleteOrderListPresenter presenter = (BatchDeleteOrderListPresenter)ObjectGetter.GetPresenter<IBatchDeleteOrderListPresenter>();
                typeof(Renrafen.ToolBox.Tool.ToolServer).GetField("_invokeLabel", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new Label());

                presenter.View.InitialView();
                typeof(BatchDeleteOrderListPresenter).GetField("_shopid", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(presenter, 1);
                presenter.OnDeleteOrderList("2023-01-01 00:00:00");
                for (int i = 0; i < 3000 && presenter.View.Flag; i++)
                {
                    Thread.Sleep(100);
                }

                Assert.False(presenter.View.Flag);
                Assert.Equal(0, site.Db.ExecuteScalarToInt("select count(id) from bill_order"));
            }
        }

        /// <summary>
        /// 偏远地区设置: areas are saved and read back, the same area twice is refused, the special address is kept
        /// apart from the areas.
        /// </summary>
        [Fact]
        public void RemoteAreasAreSavedARepeatIsFoundAndTheSpecialAddressKeptApart()
        {
            using (OrderSite site = new OrderSite())
            {
                // The tool's start makes the table, then reads the schema again (AddOrUpdateTableStructure).
                ObjectGetter.GetService<IToolService>().CreateRemoteArea();
                site.Db.ReloadDbSchema();
                IRemoteAreaSetPresenter presenter = ObjectGetter.GetPresenter<IRemoteAreaSetPresenter>();
                Func<string, string, Bill_remoteArea> area = (province, city) => new Bill_remoteArea
                {
                    ProvinceId = province, ProvinceName = "省" + province, CityId = city, CityName = "市" + city, DistrictId = "0", DistrictName = "全部",
                    CreateTime = DateTime.Now, ModifyTime = DateTime.Now
                };

                // The same area twice, or a city of a province already taken whole, is a repeat; two cities of a province are not.
                Assert.True(presenter.CheckRepeat(new List<Bill_remoteArea> { area("65", "0"), area("54", "0"), area("65", "0") }));
                Assert.True(presenter.CheckRepeat(new List<Bill_remoteArea> { area("65", "0"), area("65", "6501") }));
                Assert.False(presenter.CheckRepeat(new List<Bill_remoteArea> { area("65", "6501"), area("65", "6502") }));
                presenter.InsertOrUpdateByKey(new List<Bill_remoteArea> { area("65", "0"), area("54", "5401") });
                presenter.UpdateSpecialAddress("兵团,农场");

                IList<Bill_remoteArea> areas = presenter.GetRemoteAreaList();
                Assert.Equal(new[] { "65,0", "54,5401" }, areas.Select(a => a.ProvinceId + "," + a.CityId).ToArray());
                Assert.Equal("兵团,农场", presenter.GetSpecialAddress().SpecialAddress);

                presenter.Delete(areas[0].Id);
                Assert.Equal(new[] { "54" }, presenter.GetRemoteAreaList().Select(a => a.ProvinceId).ToArray());
            }
        }

        /// <summary>
        /// 物流映射 查询: the grid shows the mappings whose code holds the text typed; a code that matches none shows no rows.
        /// </summary>
        [Fact]
        public void DeliveryMappingSearchShowsOnlyTheMatchingMappings()
        {
            using (OrderSite site = new OrderSite())
            {
                ObjectGetter.GetService<IToolService>().CreateDeliveryMapping();
                site.Db.ReloadDbSchema();
                DeliveryMappingPresenter presenter = (DeliveryMappingPresenter)ObjectGetter.GetPresenter<IDeliveryMappingPresenter>();
                presenter.UpdateOrInsertDeliveryMapping(new User_deliveryMapping { DeliveryCps = "SF01", ShipCompanyId = 1, ShipCompanyName = "顺丰速运", ChildType = "快递" });
                presenter.UpdateOrInsertDeliveryMapping(new User_deliveryMapping { DeliveryCps = "YT02", ShipCompanyId = 2, ShipCompanyName = "圆通速递", ChildType = "快递" });
                presenter.Refresh();
                DataGridView grid = (DataGridView)typeof(jalrero.OrderPrint.View.DeliveryMappingView).GetField("dgvShowInfo", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(presenter.View);
                TextBox text = (TextBox)typeof(jalrero.OrderPrint.View.DeliveryMappingView).GetField("txtCps", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(presenter.View);
                MethodInfo search = typeof(jalrero.OrderPrint.View.DeliveryMappingView).GetMethod("btnSearch_Click", BindingFlags.NonPublic | BindingFlags.Instance);
                Assert.Equal(2, grid.Rows.Count);

                text.Text = " sf ";
                search.Invoke(presenter.View, new object[] { null, EventArgs.Empty });
                Assert.Equal(new[] { "SF01" }, grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["deliveryCps"].Value).ToArray());

                text.Text = "ZT";
                search.Invoke(presenter.View, new object[] { null, EventArgs.Empty });
                Assert.Empty(grid.Rows);
                presenter.View.Dispose();
            }
        }

        /// <summary>
        /// 导出订单: the dialog writes the presenter's export table of the chosen orders to an Excel file, the field
        /// names in the first row and a row per product after it.
        /// </summary>
        [Fact]
        public void ExportWritesTheChosenOrdersToAnExcelFile()
        {
            using (OrderSite site = new OrderSite())
            {
                int id = site.AddOrder("1001", "张三", 50m, "T恤", 20m, 2, "袜子", 5m, 2);
                site.AddOrder("1002", "李四", 30m, "帽子", 30m, 1);
                IExportOrderPresenter presenter = ObjectGetter.GetPresenter<IExportOrderPresenter>();
                presenter.ExportOrderIdList = new List<int> { id };
                string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xls");

                jalrero.OrderPrint.View.ExportOrderView.WriteExcel(presenter.GetExportOrderTable(), file);

                using (System.IO.FileStream stream = System.IO.File.OpenRead(file))
                {
                    NPOI.SS.UserModel.ISheet sheet = new NPOI.HSSF.UserModel.HSSFWorkbook(stream).GetSheetAt(0);
                    Assert.Equal("订单编号", sheet.GetRow(0).GetCell(0).StringCellValue);
                    Assert.Equal(2, sheet.LastRowNum);
                    Assert.Equal("1001", sheet.GetRow(2).GetCell(0).StringCellValue);
                }
                System.IO.File.Delete(file);
            }
        }

        private static T Field<T>(object owner, string name) where T : class
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// The marketplace side of the seller note (its real service sends the note to the marketplace): keeps what it
        /// is handed.
        /// </summary>
        public class NoteService : IBatchEditSellerNoteService
        {
            public IList<Bill_order> Updated = new List<Bill_order>();
            public event CheckProgressChanged CheckProgressChanged;
            public event UpdateFinished UpdateFinished;

            public IList<Bill_order> GetBillOrders(IList<int> orderCode, out Dictionary<int, string> dicInfo)
            {
                throw new NotSupportedException();
            }

            public IList<Bill_order> GetBillOrders(IList<int> orderCode)
            {
                throw new NotSupportedException();
            }

            public void Update(IList<Bill_order> billOrdersList)
            {
                Updated = billOrdersList;
                CheckProgressChanged(billOrdersList.Count, "");
            }

            public void Finish()
            {
                UpdateFinished();
            }

            public void Stop()
            {
            }

            public bool UploadRemark(Bill_order billOrder)
            {
                return true;
            }
        }
    }
}
