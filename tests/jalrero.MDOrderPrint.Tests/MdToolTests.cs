using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using jalrero.MDOrderPrint.Common;
using jalrero.MDOrderPrint.DbEntity;
using jalrero.MDOrderPrint.DbEntity.ViewEntity;
using jalrero.MDOrderPrint.IPresenter;
using jalrero.MDOrderPrint.IService;
using jalrero.MDOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tests;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace jalrero.MDOrderPrint.Tests
{
    /// <summary>
    /// The tool as the shell opens it (the type deriving directly from ToolViewBase, initialised and opened: its database DB/nsdata.sdf beside
    /// it, which the order modules shipped with it open too) and the jobs of its list through its ToolPresenter, for a Mengdian shop of the shell
    /// whose orders M8001 and M8002 are downloaded, against the marketplace stand-in; prints go through the grproLib stand-in to Print/.
    /// </summary>
    public sealed class MdToolTests : IDisposable
    {
        private readonly MarketSite _market = new MarketSite();
        private readonly ToolViewBase _toolView;
        private readonly IToolPresenter _presenter;
        private readonly Session _db;
        private readonly int _shopId;

        public MdToolTests()
        {
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            if (File.Exists(Path.Combine(AppConfig.CurrentDomainDirectory, "DB", "nsdata.sdf")))
            {
                File.Delete(Path.Combine(AppConfig.CurrentDomainDirectory, "DB", "nsdata.sdf"));
            }
            ShellDatabase.Renew();
            ObjectGetter.Container = Renrafen.ToolBox.Program.BuildContainer();
            Renrafen.ToolBox.Presenter.ProgramPresenter.SetupDatabase();
            Renrafen.ToolBox.Presenter.ProgramPresenter.InitialToolServer();
            // the tool's registers and those of the e-waybill module its folder holds, as the shell's loading joins them
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(CommonData).Assembly).Build(ObjectGetter.Container);
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(Jalrero.OrderCommon.DzmdInfo.IService.ICaiNiaoPrintSetService).Assembly).Build(ObjectGetter.Container);
            Sys_shop shop = new Sys_shop { Sysid = 32, Name = "萌店一号", Authcode = RijndaelCrypt.EncryptTo("M-SESSION-1"), R2_expires_in = DateTime.Now.AddDays(7), OrderDeadLine = DateTime.Now.AddDays(30) };
            Session shellDb = new Session();
            shellDb.Insert(shop);
            _shopId = shellDb.GetFristEntityByWhere<Sys_shop>("name={0}", "萌店一号").Id;
            _market.Put("mengdian", "shops", "[{\"session\":\"M-SESSION-1\",\"seller_id\":\"S1\",\"name\":\"萌店一号\"}]");
            _market.Put("mengdian", "orders", "[" + MdJobTests.Order("S1", "M8001", "1", 30, "旺铺", "0") + "," + MdJobTests.Order("S1", "M8002", "1", 20, "旺铺", "0") + "]");

            Type start = typeof(CommonData).Assembly.GetTypes().First(t => t.BaseType == typeof(ToolViewBase));
            _toolView = (ToolViewBase)Activator.CreateInstance(start);
            _toolView.Code = "MDORDER";
            _toolView.Caption = "萌店订单";
            IList<ToolBaseDataTypeEnum> baseData;
            _toolView.InitialTool(out baseData);
            _toolView.OpenTool();
            _presenter = ((ToolView)_toolView).ToolPresenter;
            _db = new Session(DbTypeEnum.Sqlite, CommonData.ConnString);
            Assert.True(_presenter.DownLoadOfOrderDetail(new OrderConditionEntity { ShopId = _shopId, IsSearchByCode = true, OrderCodes = "M8001;M8002", IsCoverProperty = true }).IsOk);
        }

        private IList<int> Ids(params string[] codes)
        {
            return _presenter.GetOrderList(_shopId).Where(o => codes.Contains(o.Ordercode)).Select(o => o.Id).ToList();
        }

        private static string[] PrintedFiles(Action print)
        {
            string dir = Path.Combine(AppConfig.CurrentDomainDirectory, "Print");
            Directory.CreateDirectory(dir);
            string[] before = Directory.GetFiles(dir);
            print();
            return Directory.GetFiles(dir).Except(before).OrderBy(f => f).Select(File.ReadAllText).ToArray();
        }

        [Fact]
        public void TheToolOpensOnItsOrderList_InTheDatabaseTheOrderModulesRead()
        {
            Assert.IsType<OrderListView>(_toolView.GetCurrentDisplayView());
            Assert.Equal(Path.Combine(Path.GetDirectoryName(typeof(CommonData).Assembly.Location), "DB", "nsdata.sdf"), new System.Data.SQLite.SQLiteConnectionStringBuilder(CommonData.ConnString).DataSource);
            Assert.Contains(_presenter.GetShop(), shop => shop.Value == _shopId.ToString());
            Assert.Equal(new[] { "M8002", "M8001" }, _presenter.GetOrderList(_shopId).Select(o => o.Ordercode).ToArray());
            // the express templates come from the order modules' dao, in the same file
            Assert.Contains(_presenter.GetShipTemplates(), t => t.ShipTemplateName == "顺丰速运");
        }

        [Fact]
        public void Export_WritesTheChosenFieldsOfEachGoodsLine()
        {
            IExportOrderService export = ObjectGetter.GetService<IExportOrderService>();
            IList<Bill_exportField> fields = export.GetAllExportField();
            export.SaveExportField(fields.Where(f => f.Fieldname == "买家昵称").ToList(), fields.Where(f => f.Fieldname != "买家昵称").ToList());

            System.Data.DataTable table = _presenter.GetExportOrderTable(Ids("M8001", "M8002"));

            Assert.DoesNotContain("买家昵称", table.Columns.Cast<System.Data.DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(new[] { "M8001", "M8002" }, table.Rows.Cast<System.Data.DataRow>().Select(r => Convert.ToString(r["订单编号"])).OrderBy(c => c).ToArray());
            Assert.Equal("保温杯", Convert.ToString(table.Rows[0]["商品名称"]));
        }

        [Fact]
        public void BillOfLoading_PrintsTheGoodsOfTheChosenOrders_InTheCopiesOfThePrintSettings()
        {
            Jalrero.OrderCommon.DeliveryTmp.DbEntity.InvoiceBillPrintSettingEntity setting = _presenter.ReadPrintSetting();
            setting.printCopies = "2";
            _presenter.SavePrintSetting(setting);

            string text = PrintedFiles(() => _presenter.PrintGoods(Ids("M8001"), "打印机1", false)).Single();

            Assert.Contains("Printer: 打印机1", text);
            Assert.Contains("itemName = 保温杯", text);
            Assert.Contains("itemSkuCode = BWB-1", text);
            Assert.Contains("Record 2", text);
            Assert.DoesNotContain("Record 3", text);
        }

        [Fact]
        public void ExpressSlips_PrintEachOrderWithTheDefaultSender_AndMarkThemPrinted()
        {
            _db.Insert(new Bill_deliveryAddress { Contact = "张发货", Province = "浙江省", City = "杭州市", District = "余杭区", Streetaddress = "仓前街道1号", Mobile = "13900000000", Isdefault = true });
            Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate template = _presenter.GetShipTemplates().First(t => t.ShipTemplateName == "顺丰速运");

            string text = PrintedFiles(() => Assert.Equal(string.Empty, _presenter.PrintLogistics(Ids("M8001", "M8002"), template, "打印机1", false, false))).Single();

            Assert.Contains("Paper: 256  230x127", text);
            Assert.Contains("receiverName = 张三", text);
            Assert.Contains("Record 2", text);
            Assert.Contains("senderAddress = 浙江省杭州市余杭区 仓前街道1号", text);
            Assert.All(_presenter.GetOrderList(_shopId), o => Assert.Equal(1, o.Islogisticsprinted));
        }

        [Fact]
        public void PluralExpressSlips_PrintThePrintersOrders()
        {
            Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate template = _presenter.GetShipTemplates().First(t => t.ShipTemplateName == "圆通速递");

            string text = PrintedFiles(() => _presenter.PrintLogistics(Ids("M8002"), template, "打印机2", false, true)).Single();

            Assert.Contains("Printer: 打印机2", text);
            Assert.Contains("receiverMobile = 13800000000", text);
            Assert.DoesNotContain("Record 2", text);
            Assert.Equal("圆通速递", _db.GetFristEntityByWhere<Bill_order>("ordercode={0}", "M8002").Logisticsprinttmpname);
        }

        public void Dispose()
        {
            _market.Dispose();
        }
    }
}
