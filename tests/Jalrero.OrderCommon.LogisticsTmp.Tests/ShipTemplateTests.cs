using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using Jalrero.OrderCommon.LogisticsTmp.IService;
using Jalrero.OrderCommon.LogisticsTmp.Presenter;
using Jalrero.OrderCommon.LogisticsTmp.Service;
using Jalrero.OrderCommon.LogisticsTmp.View;
using Renrafen.ToolBox.Common;
using Xunit;

namespace Jalrero.OrderCommon.LogisticsTmp.Tests
{
    [Collection("order-common db")]
    public class ShipTemplateTests : ModuleSite
    {
        private static IShipTemplateService Service
        {
            get { return ObjectGetter.GetService<IShipTemplateService>(); }
        }

        private static string[] Names(IEnumerable<ShipTemplateEntity> list)
        {
            return list.Select(e => e.ShipTemplate.ShipTemplateName).OrderBy(n => n).ToArray();
        }

        private static Sys_shipTemplateLable Lable(ShipTemplateEntity entity, string name)
        {
            return entity.listTemplayeLabel.Single(l => l.Name == name);
        }

        [Fact]
        public void TheModulesRegistersGiveItsServicesAndPresenters()
        {
            Assert.IsType<ShipTemplateService>(ObjectGetter.GetService<IShipTemplateService>());
            Assert.IsType<DzmdSetPrintContentService>(ObjectGetter.GetService<IDzmdSetPrintContentService>());
            Assert.IsType<PrintSetPresenter>(ObjectGetter.GetPresenter<IPrintSetPresenter>());
            Assert.IsType<DzmdSetPrintContentPresenter>(ObjectGetter.GetPresenter<IDzmdSetPrintContentPresenter>());
        }

        [Fact]
        public void SavedTemplateIsListedWithItsPrintFieldsAndPositions()
        {
            ShipTemplateEntity entity = new ShipTemplateEntity();
            entity.ShipTemplate = new Sys_shipTemplate { ShipTemplateName = "韵达快递", Shipcompanyid = 12, Shipcompanyname = "韵达快递", Width = 2300, Height = 1270, Show = true };
            entity.listTemplayeLabel = new List<Sys_shipTemplateLable>
            {
                new Sys_shipTemplateLable { Name = "收货人名称", Location = "1100,250", Labelsize = "300,60", Fontname = "宋体", Fontheight = 12, Fontbold = true, Show = true },
                new Sys_shipTemplateLable { Name = "订单编号", Location = "150,600", Labelsize = "600,60", Show = false }
            };

            int id = int.Parse(Service.SaveShipTemplateAndLables(entity));

            Assert.Equal(new[] { "圆通速递", "韵达快递", "顺丰速运" }, Names(Service.GetUsesShipTemplate(null)));
            ShipTemplateEntity saved = Service.GetUsesShipTemplate(true).Single(e => e.ShipTemplate.Id == id);
            Assert.Equal(12, saved.ShipTemplate.Shipcompanyid);
            Assert.Equal(2, saved.listTemplayeLabel.Count);
            Sys_shipTemplateLable receiver = Lable(saved, "收货人名称");
            Assert.Equal("1100,250", receiver.Location);
            Assert.Equal("300,60", receiver.Labelsize);
            Assert.True(receiver.Fontbold);
            Assert.Equal(12, receiver.Fontheight);
            Assert.False(Lable(saved, "订单编号").Show);

            // Saved again, the template keeps its id and its print items are replaced, not added to.
            Lable(saved, "收货人名称").Location = "1200,300";
            Assert.Equal(id.ToString(), Service.SaveShipTemplateAndLables(saved));
            ShipTemplateEntity again = Service.GetShipTemplateEntity("韵达快递");
            Assert.Equal(2, again.listTemplayeLabel.Count);
            Assert.Equal("1200,300", Lable(again, "收货人名称").Location);
        }

        [Fact]
        public void SavingABaseTemplateCopiesItWhichReplacesTheBaseUntilDeletedAndRestoresFromIt()
        {
            ShipTemplateEntity yto = Service.GetUsesShipTemplate(null).Single(e => e.ShipTemplate.ShipTemplateName == "圆通速递");
            Assert.True(yto.ShipTemplate.Isbase);
            Lable(yto, "收货人名称").Location = "1500,500";

            int copyId = int.Parse(Service.SaveShipTemplateAndLables(yto));

            Assert.NotEqual(2, copyId);
            IList<ShipTemplateEntity> listed = Service.GetUsesShipTemplate(null);
            ShipTemplateEntity copy = listed.Single(e => e.ShipTemplate.ShipTemplateName == "圆通速递");
            Assert.Equal(copyId, copy.ShipTemplate.Id);
            Assert.False(copy.ShipTemplate.Isbase);
            Assert.Equal(2, copy.ShipTemplate.Prototypeid);
            Assert.Equal("1500,500", Lable(copy, "收货人名称").Location);
            // The base template keeps its own print items.
            Assert.Equal("1100,250", Lable(Service.CreateShipTemplateEntity(Service.GetShipTemplateById(2)), "收货人名称").Location);

            ShipTemplateEntity restored = Service.GetReducationData(copyId, 2);
            Assert.Equal(copyId, restored.ShipTemplate.Id);
            Assert.False(restored.ShipTemplate.Isbase);
            Assert.All(restored.listTemplayeLabel, l => Assert.Equal(copyId, l.Sys_shiptemplate_id));
            Service.SaveShipTemplateAndLables(restored);
            Assert.Equal("1100,250", Lable(Service.GetShipTemplateEntity("圆通速递"), "收货人名称").Location);
            Assert.Equal(2, Service.GetUsesShipTemplate(null).Count);

            Service.DeleteShipTemplateById(copyId);

            Assert.Null(Service.GetShipTemplateById(copyId));
            Assert.Equal(2, Service.GetUsesShipTemplate(null).Single(e => e.ShipTemplate.ShipTemplateName == "圆通速递").ShipTemplate.Id);
        }

        [Fact]
        public void PrintFieldsUntickedInThePrintContentViewStayHiddenOnTheTemplate()
        {
            ShipTemplateEntity sf = Service.GetShipTemplateEntity("顺丰速运");
            using (SetPrintContentView view = new SetPrintContentView(sf))
            {
                ((CheckBox)typeof(SetPrintContentView).GetField("chkOrderCode", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view)).Checked = false;
                typeof(SetPrintContentView).GetMethod("btnConfirm_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { null, EventArgs.Empty });
            }

            // The base template was saved as its copy, which is the one found by the name now.
            ShipTemplateEntity saved = Service.GetShipTemplateEntity("顺丰速运");
            Assert.Equal(sf.ShipTemplate.Id, saved.ShipTemplate.Id);
            Assert.Equal(1, saved.ShipTemplate.Prototypeid);
            Assert.False(Lable(saved, "订单编号").Show);
            Assert.True(Lable(saved, "收货人名称").Show);
            Assert.True(Lable(Service.CreateShipTemplateEntity(Service.GetShipTemplateById(1)), "订单编号").Show);
        }

        [Fact]
        public void RestoringFromATemplateThatIsGoneGivesNothing()
        {
            Assert.Null(Service.GetReducationData(5, 99));
        }

        [Fact]
        public void HiddenTemplatesAreListedOnlyWithoutTheShowFilterAndTheShownCompaniesCountEachCarrierOnce()
        {
            Sys_shipTemplate sf = Service.GetShipTemplateById(1);
            sf.Show = false;
            ObjectGetter.GetPresenter<IPrintSetPresenter>().SaveShipTemplate(new List<Sys_shipTemplate> { sf });

            Assert.Equal(new[] { "圆通速递" }, Names(Service.GetUsesShipTemplate(true)));
            Assert.Equal(new[] { "顺丰速运" }, Names(Service.GetUsesShipTemplate(false)));
            Assert.Equal(2, Service.GetUsesShipTemplate(null).Count);

            // A copy of 圆通 is shown too: the carrier is still listed once, from the copy.
            ShipTemplateEntity yto = Service.GetShipTemplateEntity("圆通速递");
            Service.SaveShipTemplateAndLables(yto);
            DataTable companies = Service.GetShowShipCompnay();
            Assert.Equal(1, companies.Rows.Count);
            Assert.Equal(3, System.Convert.ToInt32(companies.Rows[0]["shipcompanyid"]));
        }

        [Fact]
        public void TheSlipNumberIsKeptPerTemplateAndPrinterAndAnESlipTemplateIsToldByItsName()
        {
            Service.SaveShipTmpLogisticNo(new Bill_logisticsNo { Logisticstmpid = 1, Logisticstmpname = "顺丰速运", Printers = "P1", Curlogisticsno = "100001", Autoadd = 1 });
            Service.SaveShipTmpLogisticNo(new Bill_logisticsNo { Logisticstmpid = 1, Logisticstmpname = "顺丰速运", Printers = "P2", Curlogisticsno = "200001", Autoadd = 2 });

            Bill_logisticsNo onP1 = Service.GetLogisticsNoByTemplateId(1, "P1");
            Assert.Equal("100001", onP1.Curlogisticsno);
            Assert.Equal("200001", Service.GetLogisticsNoByTemplateId(1, "P2").Curlogisticsno);
            Assert.Null(Service.GetLogisticsNoByTemplateId(2, "P1"));
            onP1.Curlogisticsno = "100002";
            Service.SaveShipTmpLogisticNo(onP1);
            Assert.Equal("100002", Service.GetLogisticsNoByTemplateId(1, "P1").Curlogisticsno);

            ShipTemplateEntity dzmd = new ShipTemplateEntity();
            dzmd.ShipTemplate = new Sys_shipTemplate { ShipTemplateName = "圆通-电子面单", Shipcompanyid = 3, Shipcompanyname = "圆通速递", Show = true };
            dzmd.listTemplayeLabel = new List<Sys_shipTemplateLable>();
            Service.AddDzmd(dzmd);
            Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao dao = new Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao();
            Assert.True(dao.IsDzmd("圆通-电子面单"));
            Assert.False(dao.IsDzmd("圆通速递"));
            Assert.False(dao.IsDzmd("没有这个模板"));
        }

        [Fact]
        public void PrintContentOfATemplateIsSavedAndReadBack()
        {
            IDzmdSetPrintContentPresenter presenter = ObjectGetter.GetPresenter<IDzmdSetPrintContentPresenter>();

            presenter.SaveDzmdPrdInfo(1, "Payment,Mark,Nums");
            presenter.SaveCNPrintPrdInfo(2, "[商品名称][数量]", "[商品名称]");

            Assert.Equal("Payment,Mark,Nums", presenter.SelectDzmdPrdInfo("1"));
            Assert.Equal("Payment,Mark,Nums", presenter.GetShipTemplateById(1).PrdInfo);
            Assert.Equal("[商品名称][数量]", presenter.SelectCNPrintPrdInfo("2"));
            Assert.Equal("[商品名称]", Service.GetShipTemplateById(2).OldCNPrintPrdInfo);
            Assert.Equal("", presenter.SelectCNPrintPrdInfo("1"));
        }
    }
}
