using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using jalrero.VPHOrderPrint.Common;
using jalrero.VPHOrderPrint.DbEntity;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace jalrero.VPHOrderPrint.Tests
{
    public sealed partial class VphJobTests
    {
        /// <summary>
        /// The list's right-click menu (the tool opened as the shell opens it, an order with no e-waybill selected): 回收运单号, 回收网点运单号 and
        /// 获取新的运单号（换货单） refuse the order, as the other order tools' lists do; 作废订单 asks first, and answered 取消 leaves the order.
        /// </summary>
        [Fact]
        public void WaybillItemsRefuseAnOrderWithNoWaybill_AndAbandonAsksFirst()
        {
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            File.Delete(Path.Combine(Path.GetDirectoryName(typeof(CommonData).Assembly.Location), "DB", "nsdata.sdf"));
            View.ToolView toolView = new View.ToolView { Code = "VIPORDER", Caption = "唯品会订单" };
            IList<ToolBaseDataTypeEnum> baseData;
            toolView.InitialTool(out baseData);
            toolView.OpenTool();
            View.OrderListView list = (View.OrderListView)toolView.GetCurrentDisplayView();
            Assert.True(Download("10;").IsOk);
            List<string> said = new List<string>();
            using (Form host = new Form())
            using (Timer user = new Timer { Interval = 100 })
            {
                host.Controls.Add(list);
                host.Show();
                list.SearchData();
                ((DataGridView)list.GetType().GetField("dgvOrderList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(list)).SelectAll();
                user.Tick += delegate
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                    if (box != null)
                    {
                        said.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                        box.DialogResult = DialogResult.Cancel;
                    }
                };
                user.Start();
                foreach (string item in new[] { "tsCancelWaybillCode_Click", "tsCancelMailNo_Click", "tsGetNewWaybillCode_Click", "tsAbandonOrder_Click" })
                {
                    list.GetType().GetMethod(item, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { null, EventArgs.Empty });
                }
            }

            Assert.Equal(4, said.Count);
            Assert.All(said.Take(3), s => Assert.StartsWith("已选中订单中有未打印电子面单的", s));
            Assert.Contains("确定要作废已选中的订单？", said[3]);
            Assert.Equal(0, new Renrafen.DataUtil.Session(Renrafen.CommonUtil.DbTypeEnum.Sqlite, CommonData.ConnString).GetEntityListByWhere<Bill_order>("1=1").Single().Isdelete);
        }
    }
}
