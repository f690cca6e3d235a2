using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using jalrero.WeldeNo.Common;
using jalrero.WeldeNo.DbEntity;
using jalrero.WeldeNo.View;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace jalrero.WeldeNo.Tests
{
    /// <summary>
    /// The list's right-click 删除历史订单 and 订单数据迁移 as a user takes them in the started list: each clears old orders with their goods
    /// out of bill_order / bill_orderProduct through the dialog its presenter opens.
    /// </summary>
    public partial class OrderJobTests
    {
        /// <summary>
        /// 删除历史订单 → a time chosen → 删除 (confirmed) deletes the orders traded before that time with their goods and keeps the later
        /// ones; the list no longer shows the deleted order once the dialog closes.
        /// </summary>
        [Fact]
        public void TheDeleteHistoryItemDeletesTheOrdersTradedBeforeTheChosenTime()
        {
            StartShellWithTool();
            Session db = new Session(DbTypeEnum.Sqlite, CommonData.ConnString);
            Bill_order old = Traded(db, EnterOrder("历一", "旧杯", 1), 1, -20), recent = Traded(db, EnterOrder("历二", "新杯", 1), 1, -2);
            Form shell = null;
            try
            {
                OrderListView list = StartList(out shell);
                Assert.Contains(old.Ordercode, Rows(list));

                Use<BatchDeleteOrderListView>(dialog =>
                {
                    dialog.Controls.OfType<DateTimePicker>().Single().Value = DateTime.Now.AddDays(-10);
                    Answer(DialogResult.OK);
                    Click(dialog, "删除");
                    for (DateTime end = DateTime.Now.AddSeconds(30); dialog.Flag && DateTime.Now < end; ) Application.DoEvents();
                    dialog.Close();
                }, () => Item(list, "tsDeleteHistoryOrder").PerformClick());

                Assert.Empty(db.GetEntityListByWhere<Bill_order>("id = {0}", old.Id));
                Assert.Empty(db.GetEntityListByWhere<Bill_orderProduct>("bill_order_id = {0}", old.Id));
                Assert.Single(db.GetEntityListByWhere<Bill_orderProduct>("bill_order_id = {0}", recent.Id));
                Assert.DoesNotContain(old.Ordercode, Rows(list));
                Assert.Contains(recent.Ordercode, Rows(list));
            }
            finally
            {
                shell?.Close();
            }
        }

        /// <summary>
        /// 订单数据迁移 → 30 days and a folder → 开始迁移: the shipped order older than that goes to an Excel file of the tool's export columns
        /// in the folder and is removed with its goods; a newer shipped order and an old unshipped one stay; the chosen age is kept for the
        /// list's periodic migration.
        /// </summary>
        [Fact]
        public void TheDataMigrationItemMovesTheOldShippedOrdersToAFile()
        {
            StartShellWithTool();
            Session db = new Session(DbTypeEnum.Sqlite, CommonData.ConnString);
            Bill_order moved = Traded(db, EnterOrder("迁一", "旧盘", 1), (int)OrderStateEnum.WAIT_BUYER_CONFIRM_GOODS, -40);
            Bill_order newer = Traded(db, EnterOrder("迁二", "新盘", 1), (int)OrderStateEnum.WAIT_BUYER_CONFIRM_GOODS, -2);
            Bill_order unshipped = Traded(db, EnterOrder("迁三", "旧碟", 1), (int)OrderStateEnum.WAIT_SELLER_SEND_GOODS, -40);
            string dir = Path.Combine(Path.GetTempPath(), "zymove-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Form shell = null;
            try
            {
                OrderListView list = StartList(out shell);

                Use<BackUpOrderDataView>(dialog =>
                {
                    ((ComboBox)dialog.Controls.Find("cmbOutTime", true).Single()).SelectedValue = "30";
                    dialog.Controls.Find("txtPath", true).Single().Text = dir;
                    Answer(DialogResult.OK);
                    Click(dialog, "开始迁移");
                    dialog.Close();
                }, () => Item(list, "订单数据迁移ToolStripMenuItem").PerformClick());

                Assert.Empty(db.GetEntityListByWhere<Bill_order>("id = {0}", moved.Id));
                Assert.Empty(db.GetEntityListByWhere<Bill_orderProduct>("bill_order_id = {0}", moved.Id));
                Assert.Equal(2, db.GetEntityListByWhere<Bill_order>("id in ({0}, {1})", newer.Id, unshipped.Id).Count);
                string file = Directory.GetFiles(dir).Single();
                Assert.EndsWith("自由订单迁移表(数量1).xls", file);
                using (FileStream stream = File.OpenRead(file))
                {
                    NPOI.SS.UserModel.ISheet sheet = new NPOI.HSSF.UserModel.HSSFWorkbook(stream).GetSheetAt(0);
                    int column = sheet.GetRow(0).Cells.Single(c => c.StringCellValue == "订单编号").ColumnIndex;
                    Assert.Equal(moved.Ordercode, sheet.GetRow(1).GetCell(column).StringCellValue);
                }
                Directory.Delete(dir, true);
                Assert.Equal("30", ToolServer.ConfigData.GetUserConfig("AppConfig", "DataBackUpDate", "ZYDataBackUpOutTime", ""));
            }
            finally
            {
                shell?.Close();
            }
        }

        /// <summary>The entered order given the state and a trade time the given number of days ago.</summary>
        private static Bill_order Traded(Session db, string code, int state, int days)
        {
            Bill_order order = db.GetEntityListByWhere<Bill_order>("orderCode = {0}", code).Single();
            order.State = state;
            order.Tradetime = DateTime.Now.AddDays(days);
            db.UpdateByKey(order);
            return order;
        }

        /// <summary>The next message box (a question or the end message) is answered with the given button.</summary>
        private static void Answer(DialogResult answer)
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                if (box == null) return;
                timer.Stop();
                box.DialogResult = answer;
            };
            timer.Start();
        }
    }
}
