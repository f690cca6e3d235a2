using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.IPresenter;
using Renrafen.Tests;
using Renrafen.ToolBox.Common;
using Xunit;

namespace jalrero.DOUYINOrderPrint.Tests
{
    /// <summary>
    /// 打印设置 (the dialog that the list's 打印设置 opens through PrintSetPresenter.Start) with the controls of part 228's dialog, used as a user
    /// would over the print settings the print tests save.
    /// </summary>
    public class DouyinPrintSetTests
    {
        /// <summary>
        /// 选择快递单模板 leaves one of the two templates shown, which becomes the default of the templates offered; 分配可打印店铺 opens the
        /// e-waybill module's shops; 保存 keeps the shown templates and the default.
        /// </summary>
        [Fact]
        public void PrintSet_KeepsTheTemplatesChosenToShow_AndTheDefaultAmongThem()
        {
            using (ToolSite site = new ToolSite())
            using (MarketSite market = new MarketSite())
            {
                typeof(DouyinPrintJobTests).GetMethod("SavePrintSettings", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { site });
                site.Db.Insert(new Sys_shipTemplate { Shipcompanyid = 4, Shipcompanyname = "中通快递", ShipTemplateName = "抖音中通", Tmpname = "抖音中通", Show = true, Modifytime = DateTime.Now });
                // the e-waybill module's registers, which the shell runs with the tool's folder: the copy the presenter is bound to
                Assembly dzmdInfo = typeof(Presenter.PrintSetPresenter).GetProperty("SetShopPresenter").PropertyType.Assembly;
                ContainerBuilderFactory.GetContainerBuilderFromAssebly(dzmdInfo).Build(ObjectGetter.Container);
                List<string> opened = new List<string>();
                bool shown = false;
                Timer user = new Timer { Interval = 100 };
                user.Tick += delegate
                {
                    Form window = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal);
                    if (window is View.PrintSetView && !shown)
                    {
                        shown = true;
                        window.BeginInvoke((Action)(() => Click(window, "分配可打印店铺")));
                    }
                    else if (window is View.PrintSetView && opened.Count == 1)
                    {
                        window.BeginInvoke((Action)(() => Click(window, "选择快递单模板")));
                    }
                    else if (window is View.PrintSetView && opened.Count == 2)
                    {
                        ComboBox templates = (ComboBox)Field(window, "cmbShipTemplate");
                        opened.Add("默认模板: " + string.Join(",", templates.Items.Cast<Sys_shipTemplate>().Select(t => t.ShipTemplateName)) + " / " + templates.Text);
                        Click(window, "保存");
                    }
                    else if (window != null && !(window is View.PrintSetView))
                    {
                        opened.Add(window.Text);
                        CheckedListBox choices = window.Controls.OfType<CheckedListBox>().FirstOrDefault();
                        if (choices != null)
                        {
                            // only 抖音中通 is to be shown
                            for (int i = 0; i < choices.Items.Count; i++)
                            {
                                choices.SetItemChecked(i, choices.GetItemText(choices.Items[i]) == "抖音中通");
                            }
                            Click(window, "确定");
                        }
                        else
                        {
                            window.Close();
                        }
                    }
                };
                user.Start();
                try
                {
                    ObjectGetter.GetPresenter<IPrintSetPresenter>().Start();
                }
                finally
                {
                    user.Stop();
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        form.Close();
                    }
                }

                Assert.Equal(new[] { "为各平台店铺设置可获取电子面单的淘宝店铺", "选择显示的快递模板", "默认模板: 抖音中通 / 抖音中通" }, opened);
                IList<Sys_shipTemplate> templatesSaved = site.Db.GetEntityListByWhere<Sys_shipTemplate>("shipTemplateName like '抖音%' order by shipTemplateName");
                Assert.Equal(new[] { "抖音中通:True", "抖音圆通:False" }, templatesSaved.Select(t => t.ShipTemplateName + ":" + t.Show).ToArray());
                Assert.Equal(templatesSaved[0].Id, site.Db.GetEntityListByWhere<Bill_printSet>("1=1").Single().Defaultlogisticsid);
            }
        }

        /// <summary>
        /// 分配打印机 twice for the same printer of 多台打印机: the second choice is saved over the first, one row a printer.
        /// </summary>
        [Fact]
        public void PrinterTemplatesChosenAgainReplaceThePrintersRow()
        {
            using (ToolSite site = new ToolSite())
            using (MarketSite market = new MarketSite())
            {
                typeof(DouyinPrintJobTests).GetMethod("SavePrintSettings", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { site });
                int choices = 0;
                Timer user = new Timer { Interval = 100 };
                user.Tick += delegate
                {
                    Form window = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal);
                    if (window is View.PrintSetView && choices < 2)
                    {
                        ((TextBox)Field(window, "txtPrinters")).Text = "打印机1";
                        choices++;
                        window.BeginInvoke((Action)(() => Click(window, "分配打印机")));
                    }
                    else if (window is View.PrintSetView)
                    {
                        window.Close();
                    }
                    else if (window != null)
                    {
                        // the printer's template chosen in the 分配打印机 window
                        window.Controls.OfType<ComboBox>().Single().SelectedIndex = 0;
                        Click(window, "确定");
                    }
                };
                user.Start();
                try
                {
                    ObjectGetter.GetPresenter<IPrintSetPresenter>().Start();
                }
                finally
                {
                    user.Stop();
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        form.Close();
                    }
                }

                IList<Bill_printerToTemplate> rows = ObjectGetter.GetPresenter<IPrintSetPresenter>().GetAllPrinterToTmp();
                Assert.Equal(new[] { "打印机1" }, rows.Select(r => r.Printers).ToArray());
            }
        }

        private static void Click(Control window, string text)
        {
            Stack<Control> controls = new Stack<Control>(new[] { window });
            while (controls.Count > 0)
            {
                Control control = controls.Pop();
                if (control is Button && control.Text == text)
                {
                    ((Button)control).PerformClick();
                    return;
                }
                foreach (Control child in control.Controls)
                {
                    controls.Push(child);
                }
            }
            throw new InvalidOperationException(text + " is not in " + window.Text);
        }

        private static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }
    }
}
