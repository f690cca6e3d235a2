// DistrictScreeningView: the 地域筛选 dialog of the order list (name a filter, include or exclude the ticked provinces, save or delete it);
// no part of any order tool holds it, written from DistrictScreeningPresenter's calls in its plainest form.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.JdOrderPrint.DbEntity;
using jalrero.JdOrderPrint.Presenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.JdOrderPrint.View
{
    public class DistrictScreeningView : XtraForm
    {
        private readonly ListBox lstFilters = new ListBox { Location = new Point(10, 10), Size = new Size(180, 300), DisplayMember = "Name", ValueMember = "Value" };
        private readonly TextBox txtName = new TextBox { Location = new Point(260, 10), Width = 200 };
        private readonly CheckBox chkContain = new CheckBox { Text = "包含所选省份（不选为排除）", Location = new Point(200, 40), AutoSize = true, Checked = true };
        private readonly CheckedListBox lstProvince = new CheckedListBox { Location = new Point(200, 70), Size = new Size(260, 200), CheckOnClick = true, DisplayMember = "Name" };

        public DistrictScreeningPresenter Present { get; set; }

        /// <summary>
        /// 选定的筛选：是否包含 -> 省份id（逗号分隔）
        /// </summary>
        public Dictionary<bool, string> _dicProvinceId = new Dictionary<bool, string>();

        public DistrictScreeningView()
        {
            Text = "地域筛选";
            ClientSize = new Size(475, 360);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(new Label { Text = "名称", Location = new Point(200, 13), AutoSize = true });
            Controls.AddRange(new Control[] { lstFilters, txtName, chkContain, lstProvince });
            AddButton("保存", 200, OnSave);
            AddButton("删除", 290, OnDelete);
            AddButton("确定", 380, OnOk);
            Icon = ToolServer.ToolBoxIcon;
        }

        private void AddButton(string text, int left, EventHandler click)
        {
            SimpleButton button = new SimpleButton { Text = text, Location = new Point(left, 320), Size = new Size(80, 25) };
            button.Click += click;
            Controls.Add(button);
        }

        public void InitalView()
        {
            lstProvince.DataSource = Present.GetProvince();
            lstFilters.DataSource = Present.GetAllDistrictScreening();
        }

        private void OnSave(object sender, EventArgs e)
        {
            string provinceIds = string.Join(",", lstProvince.CheckedItems.Cast<Bean>().Select(b => b.Value));
            if (string.IsNullOrEmpty(txtName.Text.Trim()) || string.IsNullOrEmpty(provinceIds))
            {
                XtraMessageBox.Show("请输入名称并选择省份", "提示");
                return;
            }
            Bill_districtScreening screening = new Bill_districtScreening { FilterName = txtName.Text.Trim(), IsContain = chkContain.Checked, FilterValue = provinceIds };
            if (Present.CheckIsRepeat(screening))
            {
                XtraMessageBox.Show("已有相同的筛选条件", "提示");
                return;
            }
            Present.InsertDistrictScreening(screening);
            lstFilters.DataSource = Present.GetAllDistrictScreening();
        }

        private void OnDelete(object sender, EventArgs e)
        {
            Bean selected = lstFilters.SelectedItem as Bean;
            if (selected != null)
            {
                Present.DeleteDistrictScreening(DataConvert.ToInt(selected.Value.Split(';')[1]));
                lstFilters.DataSource = Present.GetAllDistrictScreening();
            }
        }

        /// <summary>
        /// 以选中的筛选条件（或未保存的勾选）为当前筛选
        /// </summary>
        private void OnOk(object sender, EventArgs e)
        {
            _dicProvinceId = new Dictionary<bool, string>();
            Bean selected = lstFilters.SelectedItem as Bean;
            if (selected != null)
            {
                Bill_districtScreening screening = Present.GetDistrictScreening(DataConvert.ToInt(selected.Value.Split(';')[1]));
                if (screening != null)
                {
                    _dicProvinceId[screening.IsContain] = screening.FilterValue;
                }
            }
            DialogResult = DialogResult.OK;
        }
    }
}
