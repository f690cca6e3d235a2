// RemoteAreaSetView: the JD tool's copy of the Taobao order tool's (projects/jalrero.OrderPrint/View/RemoteAreaSetView.cs, as the Pinduoduo tool's), which no part of this tool holds.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.JdOrderPrint.DbEntity;
using jalrero.JdOrderPrint.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.JdOrderPrint.View
{
    public class RemoteAreaSetView : XtraForm
    {
        private readonly FlowLayoutPanel plAreas = new FlowLayoutPanel { Location = new Point(10, 10), Size = new Size(520, 300), AutoScroll = true, FlowDirection = FlowDirection.TopDown, WrapContents = false, BorderStyle = BorderStyle.FixedSingle };
        private readonly TextBox txtSpecialAddress = new TextBox { Location = new Point(10, 340), Size = new Size(520, 50), Multiline = true };

        public IRemoteAreaSetPresenter Present { get; set; }

        public RemoteAreaSetView()
        {
            Text = "偏远地区设置";
            ClientSize = new Size(540, 440);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Controls.Add(plAreas);
            Controls.Add(new Label { Text = "特殊地址（地址中含有这些文字的订单也算偏远地区，多个用逗号分隔）：", Location = new Point(10, 320), AutoSize = true });
            Controls.Add(txtSpecialAddress);
            AddButton("添加地区", 10, delegate { AddRow(null); });
            AddButton("保存", 370, btnSave_Click);
            AddButton("取消", 455, delegate { DialogResult = DialogResult.Cancel; });
            Icon = ToolServer.ToolBoxIcon;
        }

        private void AddButton(string text, int x, EventHandler click)
        {
            SimpleButton button = new SimpleButton { Text = text, Location = new Point(x, 405), Size = new Size(75, 25) };
            button.Click += click;
            Controls.Add(button);
        }

        /// <summary>
        /// 读取已设置的偏远地区和特殊地址
        /// </summary>
        public void InitalView()
        {
            Present.InitalDistrictDic();
            plAreas.Controls.Clear();
            IList<Bill_remoteArea> areas = Present.GetRemoteAreaList();
            if (areas != null)
            {
                foreach (Bill_remoteArea area in areas)
                {
                    AddRow(area);
                }
            }
            Bill_remoteArea special = Present.GetSpecialAddress();
            txtSpecialAddress.Text = special == null ? string.Empty : special.SpecialAddress;
        }

        private void AddRow(Bill_remoteArea area)
        {
            plAreas.Controls.Add(new RemoteAreaItem(Present, area));
        }

        /// <summary>
        /// 移除一行
        /// </summary>
        public void Remove(UserControl area)
        {
            plAreas.Controls.Remove(area);
            area.Dispose();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            IList<Bill_remoteArea> areas = new List<Bill_remoteArea>();
            foreach (RemoteAreaItem item in plAreas.Controls)
            {
                Bill_remoteArea area = item.GetArea();
                if (area == null)
                {
                    XtraMessageBox.Show("请选择省份！", "提示信息");
                    return;
                }
                areas.Add(area);
            }
            if (Present.CheckRepeat(areas))
            {
                XtraMessageBox.Show("存在重复的地区，请检查！", "提示信息");
                return;
            }
            Present.InsertOrUpdateByKey(areas);
            Present.UpdateSpecialAddress(txtSpecialAddress.Text.Trim());
            DialogResult = DialogResult.OK;
        }
    }

    /// <summary>
    /// 一个偏远地区：省、市、区（市、区可选“全部”）
    /// </summary>
    public class RemoteAreaItem : UserControl
    {
        private readonly IRemoteAreaSetPresenter _present;
        private readonly Bill_remoteArea _area;
        private readonly ComboBox cmbProvince = new ComboBox { Location = new Point(0, 3), Size = new Size(140, 21), DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name", ValueMember = "Value" };
        private readonly ComboBox cmbCity = new ComboBox { Location = new Point(145, 3), Size = new Size(140, 21), DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name", ValueMember = "Value" };
        private readonly ComboBox cmbDistrict = new ComboBox { Location = new Point(290, 3), Size = new Size(140, 21), DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name", ValueMember = "Value" };

        public RemoteAreaItem(IRemoteAreaSetPresenter present, Bill_remoteArea area)
        {
            _present = present;
            _area = area;
            Size = new Size(495, 28);
            SimpleButton btnDelete = new SimpleButton { Text = "删除", Location = new Point(440, 2), Size = new Size(50, 23) };
            btnDelete.Click += btnDelete_Click;
            Controls.Add(cmbProvince);
            Controls.Add(cmbCity);
            Controls.Add(cmbDistrict);
            Controls.Add(btnDelete);
            cmbProvince.DataSource = new List<Bean>(present.GetProvince());
            cmbProvince.SelectedIndexChanged += delegate { BindCities(); };
            cmbCity.SelectedIndexChanged += delegate { BindDistricts(); };
            if (area != null)
            {
                cmbProvince.SelectedValue = area.ProvinceId;
                BindCities();
                cmbCity.SelectedValue = area.CityId;
                BindDistricts();
                cmbDistrict.SelectedValue = area.DistrictId;
            }
            else
            {
                BindCities();
            }
        }

        private void BindCities()
        {
            string provinceId = DataConvert.ToString(cmbProvince.SelectedValue);
            cmbCity.DataSource = string.IsNullOrEmpty(provinceId) ? new List<Bean>() : new List<Bean>(_present.GetCityByProvinceId(provinceId));
            BindDistricts();
        }

        private void BindDistricts()
        {
            string cityId = DataConvert.ToString(cmbCity.SelectedValue);
            cmbDistrict.DataSource = string.IsNullOrEmpty(cityId) ? new List<Bean>() : new List<Bean>(_present.GetDistrictByCityId(cityId));
        }

        /// <summary>
        /// 该行的地区（没选省份时为null）
        /// </summary>
        public Bill_remoteArea GetArea()
        {
            Bean province = cmbProvince.SelectedItem as Bean;
            if (province == null)
            {
                return null;
            }
            Bean city = cmbCity.SelectedItem as Bean ?? new Bean("全部", "0");
            Bean district = cmbDistrict.SelectedItem as Bean ?? new Bean("全部", "0");
            Bill_remoteArea area = _area ?? new Bill_remoteArea { CreateTime = DateTime.Now };
            area.ProvinceId = province.Value;
            area.ProvinceName = province.Name;
            area.CityId = city.Value;
            area.CityName = city.Name;
            area.DistrictId = district.Value;
            area.DistrictName = district.Name;
            area.ModifyTime = DateTime.Now;
            return area;
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (_area != null && _area.Id > 0)
            {
                _present.Delete(_area.Id);
            }
            _present.Remove(this);
        }
    }
}
