using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using jalrero.MTOrderPrint.Common;
using jalrero.MTOrderPrint.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Xunit;

namespace jalrero.MTOrderPrint.Tests
{
    public sealed partial class MtJobTests
    {
        /// <summary>
        /// The detail pane's 保存 on the list as the tool opens it: the order is saved, with the receiver's district found among the
        /// Pinduoduo (platform 26) districts of the receiver's city in the shell's base data as the sign-in stand-in ships it
        /// (signin-basedata/Sys_sysDistrict.txt, a row an id as the shell's base-data update stores it).
        /// </summary>
        [Fact]
        public void DetailSave_KeepsTheReceiversPinduoduoDistrictFromTheBaseData()
        {
            View.OrderListView list = OpenListWithOrders();
            DataGridViewRow row = Grid(list).Rows.Cast<DataGridViewRow>().Single(r => ((Bill_order)r.Tag).Ordercode == "MT1001");

            string answer = SaveDetail(list, row);

            Assert.Contains("保存成功", answer);
            // the list's order (which the print jobs take) keeps it
            Sys_sysDistrict district = new Session().GetEntityByKey<Sys_sysDistrict>(((Bill_order)row.Tag).PddReceiverdistrictid);
            Assert.Equal(new object[] { 26, "西湖区", "杭州市" }, new object[] { district.Sysid, district.District, district.Parent });
        }

        /// <summary>
        /// The detail pane's 保存 of a receiver in a county (县) of a city keeps the county as the receiver's Pinduoduo district.
        /// </summary>
        [Fact]
        public void DetailSave_OfAReceiverInACounty_KeepsTheCounty()
        {
            View.OrderListView list = OpenListWithOrders();
            DataGridViewRow row = Grid(list).Rows.Cast<DataGridViewRow>().Single(r => ((Bill_order)r.Tag).Ordercode == "MT1001");

            Assert.Contains("保存成功", SaveDetail(list, row, () => list.Controls.Find("txtCity", true)[0].Text = "浙江省杭州市桐庐县"));
            Sys_sysDistrict district = new Session().GetEntityByKey<Sys_sysDistrict>(((Bill_order)row.Tag).PddReceiverdistrictid);
            Assert.Equal("桐庐县", district == null ? null : district.District);
        }

        /// <summary>
        /// The detail pane's 保存 of a receiver in a city that the base data does not hold still saves the order.
        /// </summary>
        [Fact]
        public void DetailSave_OfAReceiverInACityTheBaseDataLacks_SavesTheOrder()
        {
            View.OrderListView list = OpenListWithOrders();
            DataGridViewRow row = Grid(list).Rows.Cast<DataGridViewRow>().Single(r => ((Bill_order)r.Tag).Ordercode == "MT1001");

            Assert.Contains("保存成功", SaveDetail(list, row, () => list.Controls.Find("txtCity", true)[0].Text = "浙江省湖州市吴兴区"));
            Assert.Equal("浙江省湖州市吴兴区", Saved("MT1001").Receiverdistrict);
        }

        /// <summary>
        /// The detail pane's 保存 with a changed 卖家备注 keeps the note on the order.
        /// </summary>
        [Fact]
        public void DetailSave_KeepsTheChangedSellerNote()
        {
            View.OrderListView list = OpenListWithOrders();
            DataGridViewRow row = Grid(list).Rows.Cast<DataGridViewRow>().Single(r => ((Bill_order)r.Tag).Ordercode == "MT1001");

            Assert.Contains("保存成功", SaveDetail(list, row, () => list.Controls.Find("txtSellerRemark", true)[0].Text = "送小礼品"));
            Assert.Equal("送小礼品", Saved("MT1001").Orderremark);
        }

        /// <summary>
        /// The list as the tool opens it (the shell's districts as the sign-in stand-in ships them; the order modules' database first: the tool
        /// folder's, where the tool's own start has made the template modules' tables), with the shop's orders downloaded into it, as the user
        /// does once the tool is open.
        /// </summary>
        private View.OrderListView OpenListWithOrders()
        {
            Session shellDb = new Session();
            foreach (string[] line in File.ReadAllLines(Path.Combine(AppConfig.CurrentDomainDirectory, "signin-basedata", "Sys_sysDistrict.txt")).Skip(1).Select(l => l.Split('|')))
            {
                shellDb.Insert(new Sys_sysDistrict { Sysid = int.Parse(line[0]), District = line[1], Districtcode = line[2], Parent = line[3], Parentid = int.Parse(line[4]), Levels = int.Parse(line[5]), Del = 0, Ver = 1 });
            }
            Session common = new Session(DbTypeEnum.SqLite, "Data Source=" + Path.Combine(AppConfig.CurrentDomainDirectory, "DB", "nsdata.sdf"));
            Jalrero.OrderCommon.Common.ModuleTables.Apply(common, typeof(Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao).Assembly, "logisticstmp.sql");
            Jalrero.OrderCommon.Common.ModuleTables.Apply(common, typeof(Jalrero.OrderCommon.DeliveryTmp.Dao.InvoiceTmpDao).Assembly, "deliverytmp.sql");
            Jalrero.OrderCommon.Common.CommonData.Initial("ORDERCOMMON");
            ObjectGetter.GetPresenter<IPresenter.IOrderListPresenter>().Start();
            Control list = CommonData.ToolView.GetCurrentDisplayView().Controls.Find("dgvOrderList", true)[0];
            while (!(list is View.OrderListView)) list = list.Parent;
            Assert.True(DownloadUnshipped().IsOk);
            ((View.OrderListView)list).SearchData();
            return (View.OrderListView)list;
        }

        private static DataGridView Grid(View.OrderListView list)
        {
            return (DataGridView)list.Controls.Find("dgvOrderList", true)[0];
        }

        /// <summary>
        /// Selects the row alone, makes the edit in its detail, clicks the detail pane's 保存 and hands back the message it answers; the list's timers and reminder scan
        /// are stopped after, as its close does.
        /// </summary>
        private static string SaveDetail(View.OrderListView list, DataGridViewRow row, Action edit = null)
        {
            Grid(list).ClearSelection();
            row.Selected = true;
            edit?.Invoke();
            string answer = null;
            Timer user = new Timer { Interval = 100 };
            user.Tick += delegate
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                if (box == null) return;
                user.Stop();
                answer = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                box.Close();
            };
            user.Start();
            try
            {
                ((Button)list.Controls.Find("btnSave", true)[0]).PerformClick();
            }
            finally
            {
                user.Stop();
                list.DisposeTimer();
            }
            return answer;
        }
    }
}
