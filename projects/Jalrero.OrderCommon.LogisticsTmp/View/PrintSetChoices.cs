// PrintSetChoices: the small windows that the order tools' written 打印设置 dialogs open, as part 228's PrintSetView opens its
// SelectShipTemplateView, SelectShipPtinterView and PrinterToShipTemplateView (no part holds them): the templates the template lists show,
// the printers of several-printer printing and the template each of them prints; what is chosen is saved through the tool's presenter.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity;

namespace Jalrero.OrderCommon.LogisticsTmp.View
{
    public static class PrintSetChoices
    {
        /// <summary>
        /// 选择快递单模板：勾选的模板显示在模板列表中（存到模板上）；返回勾选的模板，取消时为 null
        /// </summary>
        public static List<Sys_shipTemplate> ChooseShipTemplates(IWin32Window owner, IList<Sys_shipTemplate> templates, Action<IList<Sys_shipTemplate>> save)
        {
            List<Sys_shipTemplate> shown = Choose(owner, "选择显示的快递模板", templates, "ShipTemplateName", t => t.Show);
            if (shown != null)
            {
                foreach (Sys_shipTemplate template in templates)
                {
                    template.Show = shown.Contains(template);
                }
                save(templates);
            }
            return shown;
        }

        /// <summary>
        /// 选择多台打印快递单的打印机：返回以分号分隔的打印机，取消或没有打印机时为 null
        /// </summary>
        public static string ChoosePrinters(IWin32Window owner, IList<string> printers, string current)
        {
            if (printers == null || printers.Count == 0)
            {
                XtraMessageBox.Show("您的当前电脑尚未安装打印机，请先安装", "操作提示");
                return null;
            }
            List<string> chosen = Choose(owner, "选择打印机", printers, null, p => current.Split(';').Contains(p));
            return chosen == null ? null : string.Join(";", chosen.ToArray());
        }

        /// <summary>
        /// 分配打印机：每台打印机（以分号分隔）固定打印的快递单模板，确定后保存；返回新的对应，取消时为 null
        /// </summary>
        public static IList<Bill_printerToTemplate> ChoosePrinterTemplates(IWin32Window owner, string printers, Func<IList<Sys_shipTemplate>> getTemplates,
            IList<Bill_printerToTemplate> current, Action<IList<Bill_printerToTemplate>> save)
        {
            if (printers.Length == 0)
            {
                XtraMessageBox.Show("请先选择多台打印快递单的打印机", "操作提示");
                return null;
            }
            IList<Sys_shipTemplate> templates = getTemplates();
            if (templates == null || templates.Count == 0)
            {
                XtraMessageBox.Show("您尚未创建快递单模板，请先创建", "操作提示");
                return null;
            }
            using (XtraForm form = ChoiceForm("打印机与快递单模板"))
            {
                Dictionary<string, ComboBox> rows = new Dictionary<string, ComboBox>();
                Dictionary<string, Bill_printerToTemplate> kept = new Dictionary<string, Bill_printerToTemplate>();
                foreach (string printer in printers.Split(';'))
                {
                    int top = 12 + 30 * rows.Count;
                    ComboBox cmbTemplate = new ComboBox { Location = new Point(170, top), Width = 180, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "ShipTemplateName", BindingContext = new BindingContext() };
                    cmbTemplate.DataSource = new List<Sys_shipTemplate>(templates);
                    Bill_printerToTemplate chosen = (current ?? new List<Bill_printerToTemplate>()).LastOrDefault(c => c.Printers == printer);
                    cmbTemplate.SelectedItem = chosen == null ? null : templates.FirstOrDefault(t => t.Id == chosen.Logisticstmpid);
                    kept[printer] = chosen;
                    form.Controls.Add(new Label { Text = printer, Location = new Point(12, top + 3), Size = new Size(150, 20) });
                    form.Controls.Add(cmbTemplate);
                    rows[printer] = cmbTemplate;
                }
                form.ClientSize = new Size(370, 12 + 30 * rows.Count + 45);
                if (form.ShowDialog(owner) != DialogResult.OK)
                {
                    return null;
                }
                List<Bill_printerToTemplate> choices = new List<Bill_printerToTemplate>();
                foreach (KeyValuePair<string, ComboBox> row in rows)
                {
                    Sys_shipTemplate template = row.Value.SelectedItem as Sys_shipTemplate;
                    if (template != null)
                    {
                        // a printer given a template before keeps its row (saved over it, not added again)
                        choices.Add(new Bill_printerToTemplate { Id = kept[row.Key] == null ? 0 : kept[row.Key].Id, Printers = row.Key, Logisticstmpid = template.Id, Logisticstmpname = template.ShipTemplateName });
                    }
                }
                save(choices);
                return choices;
            }
        }

        /// <summary>
        /// 打印机与模板的对应，如 "打印机1-->模板1;打印机2-->模板2"
        /// </summary>
        public static string MatchText(IEnumerable<Bill_printerToTemplate> printerToTmps)
        {
            return string.Join(";", (printerToTmps ?? new List<Bill_printerToTemplate>()).Select(p => p.Printers + "-->" + p.Logisticstmpname).ToArray());
        }

        /// <summary>
        /// 保存前的检查：多台打印机时要选了打印机，固定模板时要分配了模板；返回提示，通过时为 null
        /// </summary>
        public static string CheckPrinters(bool multiPrinter, bool fixTemplate, string printers, string match)
        {
            if (multiPrinter && printers.Length == 0)
            {
                return "选择多台快递单打印机时，请选择相应的打印机";
            }
            return multiPrinter && fixTemplate && match.Length == 0 ? "选择多台打印机对应的快递单模板" : null;
        }

        /// <summary>
        /// 勾选的小窗口：确定返回勾选的项，取消返回 null
        /// </summary>
        private static List<T> Choose<T>(IWin32Window owner, string title, IEnumerable<T> items, string displayMember, Func<T, bool> isChecked)
        {
            using (XtraForm form = ChoiceForm(title))
            {
                CheckedListBox list = new CheckedListBox { Location = new Point(12, 12), Size = new Size(296, 270), CheckOnClick = true, DisplayMember = displayMember };
                foreach (T item in items)
                {
                    list.Items.Add(item, isChecked(item));
                }
                form.Controls.Add(list);
                form.ClientSize = new Size(320, 327);
                return form.ShowDialog(owner) == DialogResult.OK ? list.CheckedItems.Cast<T>().ToList() : null;
            }
        }

        /// <summary>
        /// 只有确定按钮（在窗口下边）的小窗口
        /// </summary>
        private static XtraForm ChoiceForm(string title)
        {
            XtraForm form = new XtraForm { Text = title, StartPosition = FormStartPosition.CenterParent, FormBorderStyle = FormBorderStyle.FixedDialog, MaximizeBox = false, MinimizeBox = false };
            SimpleButton btnOk = new SimpleButton { Text = "确定", Size = new Size(80, 25), DialogResult = DialogResult.OK };
            form.Controls.Add(btnOk);
            form.Layout += delegate { btnOk.Location = new Point((form.ClientSize.Width - btnOk.Width) / 2, form.ClientSize.Height - 35); };
            return form;
        }
    }
}
