// DistinctSettingView (this tool's copy after the order query tool's): copied from projects/jalrero.AmazonOrderPrint/View/DistinctSettingView.cs (the same view of another order tool; no part of this tool holds it) and fitted to this tool.
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using DevExpress.XtraEditors;
using jalrero.WeldeNo.IPresenter;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace jalrero.WeldeNo.View
{
    public partial class DistinctSettingView : XtraForm
    {
        public DistinctSettingView()
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// District id picked by the user, or the city id when the chosen city has no districts.
        /// Callers read it after the dialog returns OK.
        /// </summary>
        public int _distinctId { get; private set; }
        /// <summary>
        /// Names are joined with no separator. For example, province "P", city "C" and district "D"
        /// give "PCD".
        /// </summary>
        public string _locationCity { get; private set; }
        public IOrderListPresenter OrderListPresenter { get; set; }

        /// <summary>
        /// Selecting the first province runs the city handler and then the district handler, so
        /// OrderListPresenter must be set before this is called. A null list leaves the combo
        /// unchanged.
        /// </summary>
        public void LoadProvince(IList<Bean> provinceList)
        {
            if (provinceList != null)
            {
                // Clearing first forces a rebind even when the same list instance is passed again. Each box gets its member names
                // before its list: under Mono it binds and picks its first item (asking for the next box's list) as the list is set.
                cmbProvince.DataSource = null;
                cmbProvince.DisplayMember = "Name";
                cmbProvince.ValueMember = "Value";
                cmbProvince.DataSource = provinceList;
                if (provinceList!=null &&  provinceList.Count > 0)
                {
                    cmbProvince.SelectedIndex = 0;
                }
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // When the form is shown with ShowDialog, setting DialogResult closes it, so no Close
            // call is needed.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        private void cmbProvince_SelectedIndexChanged(object sender, EventArgs e)
        {
            int myProvinceId = DataConvert.ToInt(cmbProvince.SelectedValue);
            IList<Bean> cityList = OrderListPresenter.GetAllCityByProvinceId(myProvinceId);
            if (cityList != null)
            {
                cmbCity.DataSource = null;
                cmbCity.DisplayMember = "Name";
                cmbCity.ValueMember = "Value";
                cmbCity.DataSource = cityList;
                if (cityList.Count > 0)
                {
                    cmbCity.SelectedIndex = 0;
                }
            }
        }

        private void cmbCity_SelectedIndexChanged(object sender, EventArgs e)
        {
            int myCityId = DataConvert.ToInt(cmbCity.SelectedValue);
            IList<Bean> distinceList = OrderListPresenter.GetAllDistrictByCityId(myCityId);
            if (distinceList != null)
            {
                // A city with no districts is treated as the last level. The district box is
                // disabled and the city id and name stand in for the district.
                if (distinceList.Count < 1)
                {
                    cmbDistinct.DataSource = null;
                    cmbDistinct.Enabled = false;
                    _distinctId = DataConvert.ToInt(cmbCity.SelectedValue);
                    Bean beanProvince = cmbProvince.SelectedItem as Bean;
                    Bean beanCity = cmbCity.SelectedItem as Bean;
                    if (beanProvince != null && beanCity != null)
                    {
                        _locationCity = beanProvince.Name + beanCity.Name;
                    }
                }
                else
                {
                    cmbDistinct.Enabled = true;
                    cmbDistinct.DataSource = null;
                    cmbDistinct.DisplayMember = "Name";
                    cmbDistinct.ValueMember = "Value";
                    cmbDistinct.DataSource = distinceList;
                    cmbDistinct.SelectedIndex = 0;
                }
            }
        }

        private void cmbDistinct_SelectedIndexChanged(object sender, EventArgs e)
        {
            _distinctId = DataConvert.ToInt(cmbDistinct.SelectedValue);
            Bean beanProvince = cmbProvince.SelectedItem as Bean;
            Bean beanCity = cmbCity.SelectedItem as Bean;
            Bean beanDistinct = cmbDistinct.SelectedItem as Bean;
            if (beanProvince != null && beanCity != null && beanDistinct != null)
            {
                _locationCity = beanProvince.Name + beanCity.Name + beanDistinct.Name;
            }
        }
    }
}
