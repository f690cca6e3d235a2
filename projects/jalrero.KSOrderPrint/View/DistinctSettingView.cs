/*
 * Lets the user pick a province, city and district in three chained drop-downs and exposes the
 * chosen id and a location string to the caller. The caller must set OrderListPresenter and then
 * call LoadProvince. Selecting a province loads its cities from the presenter, and selecting a
 * city loads its districts. Selecting a district sets _distinctId and _locationCity. When the
 * presenter returns no districts for a city, the city's children are looked up by name in the
 * ToolServer base data instead. If that also finds nothing, the city itself becomes the selection.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using jalrero.KSOrderPrint.IPresenter;

namespace jalrero.KSOrderPrint.View
{
    public partial class DistinctSettingView : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Set true when the district list came from GetPddDistrictByCity and false when it came
        /// from the presenter; it is only written within this class.
        /// </summary>
        private bool _isPDDDistrict = false;

        /// <summary>
        /// Id of the chosen district, or the city's id when no district list could be found; the
        /// caller reads it after the dialog returns.
        /// </summary>
        public int _distinctId { get; private set; }

        /// <summary>
        /// Built as "province city district" with spaces when a district is selected; in the
        /// no-district case it is the province and city names joined without a space, unless the
        /// base-data walk below replaces it.
        /// </summary>
        public string _locationCity { get; private set; }

        /// <summary>
        /// Must be assigned before LoadProvince, because selecting a province calls straight into
        /// the presenter.
        /// </summary>
        public IOrderListPresenter OrderListPresenter { get; set; }

        public DistinctSettingView()
        {
            InitializeComponent();
            //设置窗体图标
            this.Icon = Renrafen.ToolBox.Tool.ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// A null list leaves the combo untouched. Clearing DataSource first lets the member names
        /// be set before rebinding, and selecting index 0 starts the cascade through city and
        /// district.
        /// </summary>
        public void LoadProvince(IList<Bean> provinceList)
        {
            if (provinceList != null)
            {
                this.cmbProvince.DataSource = null;
                this.cmbProvince.DisplayMember = "Name";
                this.cmbProvince.ValueMember = "Value";
                this.cmbProvince.DataSource = provinceList;
                if (provinceList != null && provinceList.Count > 0)
                {
                    this.cmbProvince.SelectedIndex = 0;
                }
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // On a form shown with ShowDialog, setting DialogResult closes it; the selection
            // handlers have already stored the id and location.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Close also ends the form when it was shown without ShowDialog, where setting
            // DialogResult alone does not close it.
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// 省索引改变事件
        /// </summary>
        private void cmbProvince_SelectedIndexChanged(object sender, EventArgs e)
        {
            int provinceId = DataConvert.ToInt(cmbProvince.SelectedValue);
            // A null city list leaves the city combo and everything below it unchanged.
            IList<Bean> cityList = OrderListPresenter.GetAllCityByProvinceId(provinceId);
            if (cityList != null)
            {
                this.cmbCity.DataSource = null;
                this.cmbCity.DisplayMember = "Name";
                this.cmbCity.ValueMember = "Value";
                this.cmbCity.DataSource = cityList;
                if (cityList.Count > 0)
                {
                    this.cmbCity.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// 市索引改变事件
        /// </summary>
        private void cmbCity_SelectedIndexChanged(object sender, EventArgs e)
        {
            int cityId = DataConvert.ToInt(cmbCity.SelectedValue);
            IList<Bean> districtList = OrderListPresenter.GetAllDistrictByCityId(cityId);
            if (districtList != null)
            {
                // An empty presenter list switches to the base-data lookup by city name.
                if (districtList.Count < 1)
                {
                    var provinceBean = cmbProvince.SelectedItem as Bean;
                    var cityBean = cmbCity.SelectedItem as Bean;
                    // With no selected city there is nothing to look up, so the district combo is
                    // cleared and _distinctId and _locationCity keep their previous values.
                    if (cityBean == null)
                    {
                        this.cmbDistinct.DataSource = null;
                        return;
                    }
                    districtList = GetPddDistrictByCity(cityBean.Name);
                    // Presets the id to the city's id; a district selected below overwrites it
                    // through cmbDistinct_SelectedIndexChanged.
                    this._distinctId = DataConvert.ToInt(cmbCity.SelectedValue);
                    if (districtList.Count < 1)
                    {
                        this.cmbDistinct.DataSource = null;
                        this.cmbDistinct.Enabled = false;
                        this._distinctId = DataConvert.ToInt(cmbCity.SelectedValue);
                        if (provinceBean != null && cityBean != null)
                        {
                            this._locationCity = provinceBean.Name + cityBean.Name;
                        }

                        // The exact name is tried first and then retried with "市" removed, so a
                        // city named "X市" is retried as "X".
                        var districtEntitys = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetDistrictListByName(26, cityBean.Name);
                        Sys_sysDistrict district = null;
                        if (districtEntitys == null || districtEntitys.Count == 0)
                        {
                            districtEntitys = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetDistrictListByName(26, cityBean.Name.Replace("市",""));
                        }
                        if (districtEntitys != null && districtEntitys.Count > 0)
                        {
                            district = districtEntitys[0];
                        }
                        // For a match at level 3, following Parentid twice gives its parent and
                        // grandparent, which yields a space-separated three-part location.
                        if (district != null && district.Levels == 3)
                        {
                            Sys_sysDistrict cityEntity = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetDistrictByCode(26, DataConvert.ToString(district.Parentid));
                            if (cityEntity != null)
                            {
                                Sys_sysDistrict provinceEntity = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetDistrictByCode(26, DataConvert.ToString(cityEntity.Parentid));
                                if (provinceEntity != null)
                                {
                                    this._locationCity = provinceEntity.District + " " + cityEntity.District + " " + district.District;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Selecting index 0 after binding fires cmbDistinct_SelectedIndexChanged,
                        // which sets the id and location from the first district.
                        this._isPDDDistrict = true;
                        this.cmbDistinct.Enabled = true;
                        this.cmbDistinct.DataSource = null;
                        this.cmbDistinct.DisplayMember = "Name";
                        this.cmbDistinct.ValueMember = "Value";
                        this.cmbDistinct.DataSource = districtList;
                        this.cmbDistinct.SelectedIndex = 0;
                    }
                }
                else
                {
                    this._isPDDDistrict = false;
                    this.cmbDistinct.Enabled = true;
                    this.cmbDistinct.DataSource = null;
                    this.cmbDistinct.DisplayMember = "Name";
                    this.cmbDistinct.ValueMember = "Value";
                    this.cmbDistinct.DataSource = districtList;
                    this.cmbDistinct.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Resolves the city name to the Districtcode of the first match, retrying without "市", and
        /// lists that code's children, with Name taken from District and Value from Id. It returns
        /// an empty list, never null, when the name or the children are not found, so the caller
        /// can test Count directly.
        /// </summary>
        private IList<Bean> GetPddDistrictByCity(string cityName)
        {
            var cityCode = "";
            var districtEntitys = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetDistrictListByName(26, cityName);
            if (districtEntitys == null || districtEntitys.Count == 0)
            {
                districtEntitys = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetDistrictListByName(26, cityName.Replace("市", ""));
            }
            if (districtEntitys != null && districtEntitys.Count > 0)
            {
                cityCode = districtEntitys[0].Districtcode;
            }
            var districtList = new List<Bean>();
            if (!string.IsNullOrEmpty(cityCode))
            {
                var districts = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetDistrictByParentId(26, DataConvert.ToInt(cityCode));
                if (districts != null)
                {
                    foreach (var district in districts)
                    {
                        var districtBean = new Bean();
                        districtBean.Name = district.District;
                        districtBean.Value = district.Id.ToString();
                        districtList.Add(districtBean);
                    }
                }
            }
            return districtList;
        }

        private void cmbDistinct_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs on rebinding as well as on user choice. The location is updated only when all
            // three combos have a selected Bean.
            this._distinctId = DataConvert.ToInt(cmbDistinct.SelectedValue);
            var provinceBean = cmbProvince.SelectedItem as Bean;
            var cityBean = cmbCity.SelectedItem as Bean;
            var districtBean = cmbDistinct.SelectedItem as Bean;
            if (provinceBean != null && cityBean != null && districtBean != null)
            {
                this._locationCity = provinceBean.Name + " " + cityBean.Name + " " + districtBean.Name;
            }
        }
    }
}
