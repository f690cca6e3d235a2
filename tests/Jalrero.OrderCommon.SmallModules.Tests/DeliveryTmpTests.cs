using System;
using System.Collections.Generic;
using System.Linq;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DeliveryTmp.DbEntity;
using Jalrero.OrderCommon.DeliveryTmp.IPresenter;
using Jalrero.OrderCommon.DeliveryTmp.IService;
using Renrafen.ToolBox.Common;
using Xunit;

namespace Jalrero.OrderCommon.SmallModules.Tests
{
    public class DeliveryTmpTests : IDisposable
    {
        private readonly OrderSite _site = new OrderSite();
        private readonly IInvoiceTemplateManagePresenter _presenter = ObjectGetter.GetPresenter<IInvoiceTemplateManagePresenter>();

        private static string[] Names(IList<Sys_invoiceTmp> list)
        {
            return list.Select(p => p.Tmpname).ToArray();
        }

        [Fact]
        public void TemplateSavedOnASystemTemplateIsListedRenamedAndDeleted()
        {
            // a new database holds the system templates
            Sys_invoiceTmp baseTmp = _presenter.GetBaseTemplate().Single(p => p.Tmpname == "简洁发货单");

            Sys_invoiceTmp mine = new Sys_invoiceTmp { Tmpname = "我的发货单", Issystemtmp = false, Show = true, Basetmpid = baseTmp.Id, Basetmpname = baseTmp.Tmpname, Del = 0, Modifytime = DateTime.Now };
            _presenter.Save(mine);
            Assert.Equal(new[] { "发货单", "简洁发货单", "我的发货单" }, Names(_presenter.GetAllInvoiceTem()));
            Assert.Equal(new[] { "发货单", "简洁发货单" }, Names(_presenter.GetBaseTemplate()));

            mine.Tmpname = "门店发货单";
            _presenter.Save(mine);
            Sys_invoiceTmp listed = _presenter.GetAllInvoiceTem().Last();
            Assert.Equal(new object[] { "门店发货单", 9 }, new object[] { listed.Tmpname, listed.Basetmpid });

            _presenter.Delete(listed);
            Assert.Equal(new[] { "发货单", "简洁发货单" }, Names(_presenter.GetAllInvoiceTem()));
        }

        /// <summary>
        /// 发货单模板管理 shows its bar whole: the name, the base template, 新增 and 删除 in one row, each within reach of a click.
        /// </summary>
        [Fact]
        public void TemplateManagerShowsItsButtonsWhole()
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            string[] faults = null;
            timer.Tick += delegate
            {
                System.Windows.Forms.Form view = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().FirstOrDefault(f => f.Visible && f.Text == "发货单模板管理");
                if (view != null)
                {
                    timer.Stop();
                    System.Windows.Forms.Control bar = view.Controls.OfType<System.Windows.Forms.FlowLayoutPanel>().Single();
                    faults = bar.Controls.Cast<System.Windows.Forms.Control>().Select(Renrafen.Tests.ControlReach.Fault).Where(fault => fault != null).ToArray();
                    view.Close();
                }
            };
            timer.Start();
            _presenter.Start();
            timer.Stop();
            Assert.True(faults.Length == 0, string.Join("; ", faults));
        }

        [Fact]
        public void PrintSettingsComeBackAsSavedAndDefaultToAFullA4Note()
        {
            InvoiceBillPrintSettingEntity settings = _presenter.OnGetSettings();
            Assert.Equal(new object[] { true, "发货单", "A4", "1", "210" }, new object[] { settings.showTitle, settings.titlecCntent, settings.paperSize, settings.printCopies, settings.paperWidth });

            settings.showTitle = false;
            settings.titlecCntent = "出库单";
            settings.showMemo = false;
            settings.paperSize = "Custom";
            _presenter.SaveSettings(settings);

            InvoiceBillPrintSettingEntity read = _presenter.OnGetSettings();
            Assert.Equal(new object[] { false, "出库单", false, "Custom", true }, new object[] { read.showTitle, read.titlecCntent, read.showMemo, read.paperSize, read.showSellerShop });
        }

        [Fact]
        public void UserTemplatesOfAToolAreAddedOnceUnderTheToolsCode()
        {
            IInvoiceTemService service = ObjectGetter.GetService<IInvoiceTemService>();
            List<Sys_invoiceTmp> toolTemplates = new List<Sys_invoiceTmp>
            {
                new Sys_invoiceTmp { Id = 3, Tmpname = "发货单", Issystemtmp = true, Del = 0 },
                new Sys_invoiceTmp { Id = 12, Tmpname = "店铺发货单", Issystemtmp = false, Basetmpid = 4, Del = 0 },
                new Sys_invoiceTmp { Id = 13, Tmpname = "旧发货单", Issystemtmp = false, Del = 1 },
            };

            service.SynchSysInvoiceTmp(toolTemplates, "ORDERPRINT");
            service.SynchSysInvoiceTmp(toolTemplates, "ORDERPRINT");

            Sys_invoiceTmp added = service.GetAllInvoiceTem().Single(p => !p.Issystemtmp);
            Assert.Equal(new object[] { "店铺发货单", "ORDERPRINT", 4 }, new object[] { added.Tmpname, added.Tmpcode, added.Basetmpid });
            Assert.Equal(3, service.GetAllInvoiceTem().Count);
        }

        public void Dispose()
        {
            _site.Dispose();
        }
    }
}
