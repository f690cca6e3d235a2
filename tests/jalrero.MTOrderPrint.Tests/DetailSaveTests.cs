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
            Session shellDb = new Session();
            foreach (string[] line in File.ReadAllLines(Path.Combine(AppConfig.CurrentDomainDirectory, "signin-basedata", "Sys_sysDistrict.txt")).Skip(1).Select(l => l.Split('|')))
            {
                shellDb.Insert(new Sys_sysDistrict { Sysid = int.Parse(line[0]), District = line[1], Districtcode = line[2], Parent = line[3], Parentid = int.Parse(line[4]), Levels = int.Parse(line[5]), Del = 0, Ver = 1 });
            }
            // the order modules' database, which the tool's start opens before the list (the tool folder's, where the tool's own start
            // has made the template modules' tables)
            Session common = new Session(DbTypeEnum.SqLite, "Data Source=" + Path.Combine(AppConfig.CurrentDomainDirectory, "DB", "nsdata.sdf"));
            Jalrero.OrderCommon.Common.ModuleTables.Apply(common, typeof(Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao).Assembly, "logisticstmp.sql");
            Jalrero.OrderCommon.Common.ModuleTables.Apply(common, typeof(Jalrero.OrderCommon.DeliveryTmp.Dao.InvoiceTmpDao).Assembly, "deliverytmp.sql");
            Jalrero.OrderCommon.Common.CommonData.Initial("ORDERCOMMON");
            ObjectGetter.GetPresenter<IPresenter.IOrderListPresenter>().Start();
            DataGridView grid = (DataGridView)CommonData.ToolView.GetCurrentDisplayView().Controls.Find("dgvOrderList", true)[0];
            Control list = grid;
            while (!(list is View.OrderListView)) list = list.Parent;
            // the shop's orders downloaded into the open list, as the user does once the tool is open
            Assert.True(DownloadUnshipped().IsOk);
            ((View.OrderListView)list).SearchData();
            grid.ClearSelection();
            DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => ((Bill_order)r.Tag).Ordercode == "MT1001");
            row.Selected = true;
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

            ((Button)list.Controls.Find("btnSave", true)[0]).PerformClick();
            // the list's timers and reminder scan stopped, as its close does
            ((View.OrderListView)list).DisposeTimer();

            Assert.Contains("保存成功", answer);
            // the list's order (which the print jobs take) keeps it
            Sys_sysDistrict district = shellDb.GetEntityByKey<Sys_sysDistrict>(((Bill_order)row.Tag).PddReceiverdistrictid);
            Assert.Equal(new object[] { 26, "西湖区", "杭州市" }, new object[] { district.Sysid, district.District, district.Parent });
        }
    }
}
