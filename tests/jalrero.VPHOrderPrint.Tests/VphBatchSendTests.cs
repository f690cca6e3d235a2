using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using jalrero.VPHOrderPrint.Common;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace jalrero.VPHOrderPrint.Tests
{
    public sealed partial class VphJobTests
    {
        /// <summary>
        /// 批量发货 of the started list with one of two waiting orders chosen: 添加 by the other order's stored waybill number puts that
        /// order on the ship dialog's list.
        /// </summary>
        [Fact]
        public void ShipDialog_AddByAStoredWaybillNumber_ListsThatOrder()
        {
            _market.Put("vip", "orders", "[" + Order("V1001", 10, 60) + "," + Order("V1005", 10, 30) + "]");
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            File.Delete(Path.Combine(Path.GetDirectoryName(typeof(CommonData).Assembly.Location), "DB", "nsdata.sdf"));
            View.ToolView toolView = new View.ToolView { Code = "VIPORDER", Caption = "唯品会订单" };
            IList<ToolBaseDataTypeEnum> baseData;
            toolView.InitialTool(out baseData);
            toolView.OpenTool();
            View.OrderListView list = (View.OrderListView)toolView.GetCurrentDisplayView();
            Assert.True(Download("10;").IsOk);
            new Renrafen.DataUtil.Session(Renrafen.CommonUtil.DbTypeEnum.Sqlite, CommonData.ConnString).ExecuteNonQuery("update bill_order set logisticsno='YT'||ordercode");
            // the SMS module the ship presenter takes, registered as the shell registers the tool folder's modules
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(Jalrero.OrderCommon.SmsTmp.IService.ISmsSendMessageService).Assembly).Build(ObjectGetter.Container);
            string[] listed = null;
            Form dialog = null;
            using (Form host = new Form())
            using (Timer user = new Timer { Interval = 100 })
            {
                host.Controls.Add(list);
                host.Show();
                list.SearchData();
                foreach (DataGridViewRow row in ((DataGridView)typeof(View.OrderListView).GetField("dgvOrderList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(list)).Rows)
                {
                    row.Selected = ((DbEntity.Bill_order)row.Tag).Ordercode == "V1001";
                }
                user.Tick += delegate
                {
                    dialog = Application.OpenForms.OfType<View.BatchSendItemView>().FirstOrDefault(f => f.Visible);
                    if (dialog != null && listed == null)
                    {
                        // the waybill number typed into the dialog's box, then 添加
                        TextBox number = All(dialog).OfType<TextBox>().FirstOrDefault();
                        Button add = All(dialog).OfType<Button>().FirstOrDefault(b => b.Text == "添加");
                        if (number != null && add != null)
                        {
                            number.Text = "YTV1005";
                            add.PerformClick();
                        }
                        listed = All(dialog).OfType<DataGridView>().Single().Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["orderCode"].Value).ToArray();
                        dialog.Close();
                    }
                };
                user.Start();
                try
                {
                    typeof(View.OrderListView).GetMethod("tsbBatchSendGoods_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { null, EventArgs.Empty });
                }
                finally
                {
                    user.Stop();
                    if (dialog != null)
                    {
                        dialog.Close();
                    }
                }
            }

            Assert.Equal(new[] { "V1001", "V1005" }, listed);
        }
    }
}
