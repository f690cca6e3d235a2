// ShipSortingView: the window of ShipSortingPresenter (快递分拣策略; no part holds it): the platform's strategies, one row a courier
// (its level and areas), with 设置 (the district editor for the courier chosen), 删除 (the chosen row's rules) and 导入 (Excel).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Renrafen.CommonUtil;

namespace Jalrero.OrderCommon.DzmdInfo.View
{
    public class ShipSortingView : XtraForm
    {
        private readonly DataGridView dgvSorting = new DataGridView { Name = "dgvSorting", Location = new Point(12, 44), Size = new Size(660, 340), ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        private readonly ComboBox cmbShipCompany = new ComboBox { Name = "cmbShipCompany", Location = new Point(12, 12), Width = 200, DropDownStyle = ComboBoxStyle.DropDownList };
        private int _sysId;

        public IShipSortingPresenter Presenter;

        public ShipSortingView()
        {
            this.Text = "快递分拣策略";
            this.ClientSize = new Size(684, 396);
            this.StartPosition = FormStartPosition.CenterScreen;
            Button btnSet = new Button { Name = "btnSet", Text = "设置", Location = new Point(222, 11), Width = 80 };
            Button btnDelete = new Button { Name = "btnDelete", Text = "删除", Location = new Point(312, 11), Width = 80 };
            Button btnImport = new Button { Name = "btnImport", Text = "导入", Location = new Point(402, 11), Width = 80 };
            btnSet.Click += btnSet_Click;
            btnDelete.Click += btnDelete_Click;
            btnImport.Click += btnImport_Click;
            dgvSorting.Columns.Add("colCompany", "快递公司");
            dgvSorting.Columns.Add("colLevel", "优先级");
            dgvSorting.Columns.Add("colAreas", "地区");
            dgvSorting.Columns[0].FillWeight = 20;
            dgvSorting.Columns[1].FillWeight = 10;
            dgvSorting.Columns[2].FillWeight = 70;
            this.Controls.AddRange(new Control[] { cmbShipCompany, btnSet, btnDelete, btnImport, dgvSorting });
        }

        public void InitialView(int sysId)
        {
            _sysId = sysId;
            cmbShipCompany.DisplayMember = "Name";
            cmbShipCompany.ValueMember = "Value";
            cmbShipCompany.DataSource = Presenter.GetCompanyIds();
            BindData();
        }

        /// <summary>
        /// One row a courier with rules: its level and its provinces, cities and areas.
        /// </summary>
        public void BindData()
        {
            dgvSorting.Rows.Clear();
            foreach (IGrouping<int, Bill_shipSorting> rules in Presenter.GetAllShipSortings(_sysId).Where(s => s.ShipCompanyId > 0).GroupBy(s => s.ShipCompanyId).OrderBy(g => g.First().Level))
            {
                string areas = string.Join("、", rules.Select(s => (s.Province + s.City + s.Area).Trim()).Where(s => s.Length > 0).ToArray());
                int row = dgvSorting.Rows.Add(rules.First().ShipCompany, rules.First().Level, areas);
                dgvSorting.Rows[row].Tag = rules.Key;
            }
        }

        private void btnSet_Click(object sender, EventArgs e)
        {
            if (cmbShipCompany.SelectedValue == null)
            {
                return;
            }
            int companyId = DataConvert.ToInt(cmbShipCompany.SelectedValue);
            string methodName = dgvSorting.Rows.Cast<DataGridViewRow>().Any(r => (int)r.Tag == companyId) ? "编辑" : "新增";
            Presenter.ShowSortingSetView(methodName, companyId, cmbShipCompany.Text, _sysId);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (dgvSorting.CurrentRow == null)
            {
                return;
            }
            if (XtraMessageBox.Show("确定删除" + dgvSorting.CurrentRow.Cells[0].Value + "的分拣策略？", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                Presenter.DeleteSort((int)dgvSorting.CurrentRow.Tag, _sysId);
            }
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            Presenter.ShowShipSorintImportView();
        }
    }
}
