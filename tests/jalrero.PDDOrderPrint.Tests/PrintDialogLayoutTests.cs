using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.DbEntity.ViewEntity;
using jalrero.PDDOrderPrint.IPresenter;
using jalrero.PDDOrderPrint.IService;
using jalrero.PDDOrderPrint.View;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Xunit;

namespace jalrero.PDDOrderPrint.Tests
{
    public partial class ListJobTests
    {
        /// <summary>
        /// 打印快递单 (单台打印机), opened from the list at the dialog's own size: every button and box it shows lies whole inside the panels that
        /// hold it, so that 选择发货人 (the sender chooser's) and the template chooser's 设置商品信息 can be clicked.
        /// </summary>
        [Fact]
        public void TheSinglePrinterExpressDialogShowsItsButtonsWhole()
        {
            string dir = Path.Combine(Path.GetTempPath(), "pddorder-" + Guid.NewGuid().ToString("N"));
            try
            {
                Session db = OpenToolDb(dir);
                StartWithOrderModules(db);
                ObjectGetter.GetPresenter<IPrintSetPresenter>().SavePrintSet(new Bill_printSet { Usemultiprinter = false, Modifytime = DateTime.Now });
                Form shell;
                OrderListView list = ShowList(out shell);
                list.LoadOrderListGridColumns(ObjectGetter.GetService<IOrderListService>().GetOrderListColumnAndData(new OrderListSearchConditionEntity { shopId = -1, orderState = -1, printState = -1, orderTimeValue = -1, unite = -1, combinationSort = "-1", shipCompanyId = -1, infoName = "全部信息" }).billGridColumnList, null);
                list.LoadOrderListGridData(db.GetEntityListByWhere<Bill_order>("ordercode = 'A1'"));
                ((DataGridView)typeof(OrderListView).GetField("grdOrders", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(list)).SelectAll();
                List<string> cut = null;
                Timer user = new Timer { Interval = 100 };
                user.Tick += delegate
                {
                    LogisticsSinglePrintView dialog = Application.OpenForms.OfType<LogisticsSinglePrintView>().FirstOrDefault(f => f.Visible);
                    if (dialog == null) return;
                    user.Stop();
                    cut = Inside(dialog).Where(c => c.Visible && (c is ButtonBase || c is ComboBox || c is TextBoxBase) && Ancestors(c).Any(p => !new Rectangle(Point.Empty, p.ClientSize).Contains(p.RectangleToClient(c.RectangleToScreen(c.ClientRectangle)))))
                        .Select(c => c.Name + " " + c.Text).ToList();
                    dialog.Close();
                };
                user.Start();

                list.Controls.OfType<Control>().SelectMany(c => c.Controls.OfType<Button>()).Single(b => b.Text == "打印快递单").PerformClick();
                user.Stop();
                shell.Close();

                Assert.Equal(new string[0], cut);
            }
            finally
            {
                Close(dir);
            }
        }

        private static IEnumerable<Control> Inside(Control control)
        {
            return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Inside(c)));
        }

        private static IEnumerable<Control> Ancestors(Control control)
        {
            for (Control p = control.Parent; p != null; p = p.Parent) yield return p;
        }
    }
}
