using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.View;
using Renrafen.ToolBox.Common;
using Xunit;

namespace Jalrero.OrderCommon.DzmdInfo.Tests
{
    public class ShipSortingTests
    {
        public ShipSortingTests()
        {
            DzmdSite.Start();
        }

        [Fact]
        public void AStrategySetForACourierIsListedByTheSortingListAndDeletedFromIt()
        {
            const int sysId = 57;
            IShipSortingPresenter presenter = ObjectGetter.GetPresenter<IShipSortingPresenter>();
            // what the district editor saves for a new strategy (SortingSetView.StartSave)
            var rules = new List<Bill_shipSorting>
            {
                new Bill_shipSorting { SysId = sysId, Level = 1, ShipCompanyId = 7, ShipCompany = "圆通速递", Province = "江苏省", City = "南京市", Area = "玄武区", Districtid = 903 },
                new Bill_shipSorting { SysId = sysId, Level = 1, ShipCompanyId = 7, ShipCompany = "圆通速递", Province = "江苏省", City = "苏州市", Area = "姑苏区", Districtid = 906 },
            };
            Assert.True(ObjectGetter.GetPresenter<ISortingSetPresenter>().SaveSort(rules, 7, "圆通速递", sysId));

            string[] listed = null;
            EventHandler read = null;
            read = (s, e) =>
            {
                ShipSortingView view = Application.OpenForms.OfType<ShipSortingView>().FirstOrDefault();
                if (view == null || !view.Visible || view.InvokeRequired) return;
                Application.Idle -= read;
                DataGridView grid = (DataGridView)view.Controls["dgvSorting"];
                listed = grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + "|" + r.Cells[1].Value + "|" + r.Cells[2].Value).ToArray();
                view.Close();
            };
            Application.Idle += read;
            presenter.Start(sysId);
            Assert.Equal(new[] { "圆通速递|1|江苏省南京市玄武区、江苏省苏州市姑苏区" }, listed);

            presenter.DeleteSort(7, sysId);
            Assert.Empty(presenter.GetAllShipSortings(sysId));
        }
    }
}
