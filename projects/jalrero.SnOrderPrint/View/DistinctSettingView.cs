// DistinctSettingView: the 设置所在地 dialog of the order list (province, city, district of the sender, read through OrderListPresenter);
// no part of this tool holds it, written plain after the KS order tool's copy (part 127).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.SnOrderPrint.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.SnOrderPrint.View
{
    public class DistinctSettingView : XtraForm
    {
        private readonly ComboBox cmbProvince = NewCombo(15);
        private readonly ComboBox cmbCity = NewCombo(45);
        private readonly ComboBox cmbDistinct = NewCombo(75);

        public int _distinctId { get; private set; }

        public string _locationCity { get; private set; }

        public IOrderListPresenter OrderListPresenter { get; set; }

        public DistinctSettingView()
        {
            Text = "设置所在地";
            ClientSize = new Size(300, 150);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(new Label { Text = "省份", Location = new Point(20, 18), AutoSize = true });
            Controls.Add(new Label { Text = "城市", Location = new Point(20, 48), AutoSize = true });
            Controls.Add(new Label { Text = "区县", Location = new Point(20, 78), AutoSize = true });
            Controls.AddRange(new Control[] { cmbProvince, cmbCity, cmbDistinct });
            SimpleButton btnOk = new SimpleButton { Text = "确定", Location = new Point(70, 112), Size = new Size(75, 25) };
            btnOk.Click += btnOk_Click;
            Controls.Add(btnOk);
            Controls.Add(new SimpleButton { Text = "取消", Location = new Point(160, 112), Size = new Size(75, 25), DialogResult = DialogResult.Cancel });
            cmbProvince.SelectedIndexChanged += delegate { cmbCity.DataSource = OrderListPresenter.GetAllCityByProvinceId(DataConvert.ToInt(cmbProvince.SelectedValue)); };
            cmbCity.SelectedIndexChanged += delegate { cmbDistinct.DataSource = OrderListPresenter.GetAllDistrictByCityId(DataConvert.ToInt(cmbCity.SelectedValue)); };
            Icon = ToolServer.ToolBoxIcon;
        }

        private static ComboBox NewCombo(int top)
        {
            return new ComboBox { Location = new Point(80, top), Width = 190, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name", ValueMember = "Value" };
        }

        public void LoadProvince(IList<Bean> provinceList)
        {
            if (provinceList != null && provinceList.Count > 0)
            {
                cmbProvince.DataSource = provinceList;
                cmbProvince.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// 所在地：选到区县取区县，否则取城市
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            Bean district = cmbDistinct.SelectedItem as Bean;
            Bean city = cmbCity.SelectedItem as Bean;
            Bean province = cmbProvince.SelectedItem as Bean;
            _distinctId = DataConvert.ToInt(district != null ? district.Value : city != null ? city.Value : null);
            _locationCity = (province != null ? province.Name : "") + " " + (city != null ? city.Name : "") + " " + (district != null ? district.Name : "");
            DialogResult = DialogResult.OK;
        }
    }
}
