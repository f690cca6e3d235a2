using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using jalrero.DDOrderPrint.Common;
using jalrero.DDOrderPrint.DbEntity;
using jalrero.DDOrderPrint.IPresenter;
using jalrero.DDOrderPrint.View;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.ToolBox.Common;
using Xunit;

namespace jalrero.DDOrderPrint.Tests
{
    /// <summary>
    /// The template box (ShipTmpAndLogisticNoView) of the express-slip dialog that the list's 打印快递单 opens, as a user meets it: its
    /// 快递单模板管理, 设置商品信息 and 切换网点, the printer's own template and the template's offsets.
    /// </summary>
    public sealed partial class DdJobTests
    {
        private static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Opens the tool's list on its waiting orders (as the shell opens the tool), chooses them all and clicks 打印快递单, handing every
        /// modal window to user on each tick until it answers true (after a minute every window is closed); the list is closed after.
        /// </summary>
        private void PrintLogisticsFromTheList(Func<Form, bool> user)
        {
            _db.Insert(new Bill_deliveryAddress { Contact = "李发货", Mobile = "13900000000", Province = "上海", Isdefault = true, Modifytime = DateTime.Now });
            Form shell = new Form();
            Timer timer = new Timer { Interval = 100 };
            DateTime deadline = DateTime.Now.AddSeconds(60);
            try
            {
                shell.Controls.Add(CommonData.ToolView);
                shell.Show();
                ObjectGetter.GetPresenter<IToolPresenter>().OnOpenTool();
                Application.DoEvents();
                OrderListView list = (OrderListView)CommonData.ToolView.GetCurrentDisplayView();
                DataGridView rows = (DataGridView)Field(list, "dgvOrderList");
                Assert.NotEqual(0, rows.Rows.Count);
                rows.SelectAll();
                timer.Tick += delegate
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        if (DateTime.Now > deadline)
                        {
                            form.Close();
                        }
                        else if (timer.Enabled && user(form))
                        {
                            timer.Stop();
                        }
                    }
                };
                timer.Start();
                typeof(OrderListView).GetMethod("tsdPrintLogistics_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { null, EventArgs.Empty });
            }
            finally
            {
                timer.Stop();
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    form.Close();
                }
                shell.Close();
            }
        }

        /// <summary>
        /// 快递单模板管理 opens the template manager on the box's template, and a template made there is in the box after; 设置商品信息 opens
        /// the goods content of the chosen e-waybill template; 切换网点 (an e-waybill template's only) opens its branch addresses.
        /// </summary>
        [Fact]
        public void TheExpressSlipDialogsTemplateBox_OpensTheTemplateManager_TheGoodsContent_AndTheBranchAddresses()
        {
            DownloadAll();
            IShipTmpAndLogisticNoPresenter templates = ObjectGetter.GetPresenter<IShipTmpAndLogisticNoPresenter>();
            Sys_shipTemplate plain = templates.GetAllShipTemplate(true).First(t => !t.IsDzmd && !templates.IsDzmd(t.ShipTemplateName));
            _db.Insert(new Sys_shipTemplate { ShipTemplateName = "自建-电子面单-韵达快递", Shipcompanyid = 12, Shipcompanyname = "韵达快递", IsDzmd = true, Show = true, Modifytime = DateTime.Now });
            Sys_shipTemplate ewaybill = templates.GetAllShipTemplate(true).Single(t => t.ShipTemplateName == "自建-电子面单-韵达快递");
            ObjectGetter.GetService<IService.IPrintSetService>().SavePrintSet(new Bill_printSet { Logisticsprinters = Printer, Defaultlogisticsid = plain.Id, Modifytime = DateTime.Now });
            // the layout the manager loads (Tool/ORDERCOMMON/Report/<template>.grf), with the band its labels lie on
            System.IO.File.WriteAllText(System.IO.Path.Combine(Renrafen.CommonUtil.AppConfig.CurrentDomainDirectory, "Tool", "ORDERCOMMON", "Report", plain.ShipTemplateName + ".grf"),
                "<Report><DetailGrid><Field Name=\"receiverName\" DBFieldName=\"receiverName\"/><Group><Header Height=\"127\"><FieldBox Name=\"收货人名称\" DataField=\"receiverName\" Left=\"110\" Top=\"25\" Width=\"60\" Height=\"6\"/></Header></Group></DetailGrid></Report>");
            string managedName = null, contentOf = null, addressWindow = null;
            bool addressesForPlain = true;
            List<string> listedAfter = null, others = new List<string>();
            int step = 0;

            PrintLogisticsFromTheList(form =>
            {
                LogisticsSinglePrintView dialog = form as LogisticsSinglePrintView;
                if (form is Jalrero.OrderCommon.LogisticsTmp.View.ShipTemplateManageView)
                {
                    managedName = (string)Field(form, "shipTemplateName");
                    _db.Insert(new Sys_shipTemplate { ShipTemplateName = "自建快递单", Shipcompanyid = plain.Shipcompanyid, Shipcompanyname = plain.Shipcompanyname, Show = true, Modifytime = DateTime.Now });
                    form.Close();
                }
                else if (form is Jalrero.OrderCommon.LogisticsTmp.View.DzmdSetPrintContentView)
                {
                    Sys_shipTemplate shown = ((ShipTemplateEntity)Field(form, "_entity")).ShipTemplate;
                    contentOf = shown.ShipTemplateName + (shown.IsDzmd ? " 电子面单" : "");
                    form.Close();
                }
                else if (form is Jalrero.OrderCommon.DzmdInfo.View.SendGoodsAddressView)
                {
                    addressWindow = form.Text;
                    form.Close();
                }
                else if (dialog == null)
                {
                    others.Add(form.GetType().Name + ": " + string.Join(" ", form.Controls.Cast<Control>().Select(c => c.Text)));
                    form.Close();
                }
                else if (Application.OpenForms.Cast<Form>().Count(f => f.Modal) == 1)
                {
                    // one button a tick, clicked from the message loop (not within the tick), after the window the last one opened is closed
                    ShipTmpAndLogisticNoView box = dialog.ShipTmpAndLogisticNoView;
                    string[] buttons = { "btnSetShipTemplate", "btnSetContent", "btnSendGoodsAddressManage" };
                    if (step == 1)
                    {
                        listedAfter = ((IEnumerable<Sys_shipTemplate>)((ComboBox)Field(box, "cmbShipTemplate")).DataSource).Select(t => t.ShipTemplateName).ToList();
                        addressesForPlain = ((Button)Field(box, "btnSendGoodsAddressManage")).Enabled;
                        ((ComboBox)Field(box, "cmbShipTemplate")).SelectedValue = ewaybill.Id;
                    }
                    if (step == buttons.Length)
                    {
                        dialog.Close();
                        return true;
                    }
                    Button button = (Button)Field(box, buttons[step++]);
                    dialog.BeginInvoke((Action)button.PerformClick);
                }
                return false;
            });

            Assert.Empty(others);
            Assert.Equal(plain.ShipTemplateName, managedName);
            Assert.Contains("自建快递单", listedAfter);
            Assert.False(addressesForPlain);
            Assert.Equal(ewaybill.ShipTemplateName + " 电子面单", contentOf);
            Assert.Equal("切换网点", addressWindow);
        }

        /// <summary>
        /// Choosing a printer chooses the template the print settings gave it; the offsets typed (右 3, 上 2 mm) are kept with that template
        /// as 打印 prints, and the slips are printed with them (a tenth of a millimetre: 0.3, -0.2).
        /// </summary>
        [Fact]
        public void ThePrintersTemplateIsChosen_AndTheTypedOffsetsAreKeptWithIt_AsTheSlipsPrint()
        {
            DownloadAll();
            IShipTmpAndLogisticNoPresenter templates = ObjectGetter.GetPresenter<IShipTmpAndLogisticNoPresenter>();
            IList<Sys_shipTemplate> plain = templates.GetAllShipTemplate(true).Where(t => !t.IsDzmd && !templates.IsDzmd(t.ShipTemplateName)).ToList();
            Sys_shipTemplate first = plain.First(), printers = plain.Last();
            ObjectGetter.GetService<IService.IPrintSetService>().SavePrintSet(new Bill_printSet { Logisticsprinters = Printer, Defaultlogisticsid = first.Id, Modifytime = DateTime.Now });
            _db.Insert(new Bill_printerToTemplate { Printers = "快递打印机", Logisticstmpid = printers.Id, Logisticstmpname = printers.ShipTemplateName, Modifytime = DateTime.Now });
            WriteTemplate(printers.ShipTemplateName, "receiverName", "logisticsNo");
            string chosen = null;
            List<string> others = new List<string>();
            string[] printed = PrintedFiles(() => PrintLogisticsFromTheList(form =>
            {
                LogisticsSinglePrintView dialog = form as LogisticsSinglePrintView;
                if (dialog == null)
                {
                    others.Add(string.Join(" ", form.Controls.Cast<Control>().Select(c => c.Text)));
                    form.Close();
                    return false;
                }
                if (chosen != null)
                {
                    return false;
                }
                ComboBox printer = (ComboBox)Field(dialog.ShipTmpAndLogisticNoView, "cmbPrinter");
                printer.Items.Add("快递打印机");
                printer.SelectedItem = "快递打印机";
                chosen = ((ComboBox)Field(dialog.ShipTmpAndLogisticNoView, "cmbShipTemplate")).Text;
                ((TextBox)Field(dialog.ShipTmpAndLogisticNoView, "txtLogisticNo")).Text = "YT0001";
                ((CheckBox)Field(dialog.ShipTmpAndLogisticNoView, "chkAuto")).Checked = true;
                ((ComboBox)Field(dialog.ShipTmpAndLogisticNoView, "cmbLRLocation")).SelectedItem = "右偏移";
                ((TextBox)Field(dialog.ShipTmpAndLogisticNoView, "txtLR")).Text = "3";
                ((ComboBox)Field(dialog.ShipTmpAndLogisticNoView, "cmbTBLocation")).SelectedItem = "上偏移";
                ((TextBox)Field(dialog.ShipTmpAndLogisticNoView, "txtTB")).Text = "2";
                AllButtons(dialog).First(b => b.Text == "打印").PerformClick();
                return !dialog.Visible;
            }));

            Assert.Empty(others);
            Assert.Equal(printers.ShipTemplateName, chosen);
            Sys_shipTemplate kept = templates.GetShipTemplateById(printers.Id);
            Assert.Equal(3, kept.LeftOffSet);
            Assert.Equal(-2, kept.TopOffSet);
            Assert.Contains("offset 0.3,-0.2", printed.Single());
            Assert.Equal(0, templates.GetShipTemplateById(first.Id).LeftOffSet);
        }

        private static IEnumerable<Button> AllButtons(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                if (child is Button)
                {
                    yield return (Button)child;
                }
                foreach (Button button in AllButtons(child))
                {
                    yield return button;
                }
            }
        }
    }
}
