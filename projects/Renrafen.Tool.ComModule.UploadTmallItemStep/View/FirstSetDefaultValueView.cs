// Renrafen.Tool.ComModule.UploadTmallItemStep.View.FirstSetDefaultValueView: the Tmall wizard's default-values page, which no part holds; written after the Taobao steps' view of the same name (UploadItemStep), for the Tmall presenter (whose Check takes no platform).
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.UploadItemStep.Common;
using Renrafen.Tool.ComModule.UploadTmallItemStep.IPrensenter;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.UploadTmallItemStep.View
{
    /// <summary>
    /// 设置商品默认值
    /// </summary>
    public class FirstSetDefaultValueView : XtraUserControl, IViewStop
    {
        private Sp_task _spTask = null;
        private DataTable _provinceDt = null;
        private readonly RadioButton rbShipFee = new RadioButton { Text = "运费：平邮/快递/EMS", Checked = true, AutoSize = true };
        private readonly RadioButton rbShipTpl = new RadioButton { Text = "运费模板", AutoSize = true };
        private readonly TextBox txtShipslow = new TextBox { Width = 60, Text = "10" };
        private readonly TextBox txtShipfast = new TextBox { Width = 60, Text = "10" };
        private readonly TextBox txtShipems = new TextBox { Width = 60, Text = "20" };
        private readonly ComboBox cbShipTpl = new ComboBox { Width = 200, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly CheckBox chkShopSort = new CheckBox { Text = "店铺分类", AutoSize = true };
        private readonly ComboBox cbShopSort = new ComboBox { Width = 200, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox cbProvince = new ComboBox { Width = 120 };
        private readonly ComboBox cbCity = new ComboBox { Width = 120 };
        private readonly Button btnNextStep = new Button { Text = "下一步", Width = 90 };
        private readonly Button btnBeforeStep = new Button { Text = "返回首页", Width = 90 };
        private readonly Label lblTask = new Label { AutoSize = true };
        private readonly Panel plRefItemList = new Panel { Dock = DockStyle.Fill };
        private readonly Panel plRepeatedCheck = new Panel { Dock = DockStyle.Bottom, Height = 60 };

        public FirstSetDefaultValueView()
        {
            FlowLayoutPanel top = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 130, FlowDirection = FlowDirection.LeftToRight, WrapContents = true };
            top.Controls.AddRange(new Control[] { lblTask, new Label { Width = 2000, Height = 1 },
                rbShipFee, txtShipslow, txtShipfast, txtShipems, rbShipTpl, cbShipTpl, new Label { Width = 2000, Height = 1 },
                chkShopSort, cbShopSort, new Label { Text = "所在地", AutoSize = true }, cbProvince, cbCity, new Label { Width = 2000, Height = 1 },
                btnBeforeStep, btnNextStep });
            Controls.Add(plRefItemList);
            Controls.Add(plRepeatedCheck);
            Controls.Add(top);
            Dock = DockStyle.Fill;
            cbProvince.SelectedIndexChanged += cbProvince_SelectedIndexChanged;
            btnNextStep.Click += btnNextStep_Click;
            btnBeforeStep.Click += btnBeforeStep_Click;
        }

        public IFirstSetDefaultValuePrensenter FirstSetDefaultValuePrensenter { get; set; }

        /// <summary>
        /// 京东任务：只显示任务
        /// </summary>
        public void InitialView(Sp_task spTask)
        {
            InitialView(spTask, null, null);
        }

        /// <summary>
        /// 淘宝任务：任务与网店的默认值
        /// </summary>
        public void InitialView(Sp_task spTask, Sp_defaultValue defaultValue)
        {
            InitialView(spTask, null, defaultValue);
        }

        /// <summary>
        /// 其他平台：任务、省份表与网店的默认值
        /// </summary>
        public void InitialView(Sp_task spTask, DataTable provinceDt, Sp_defaultValue defaultValue)
        {
            _spTask = spTask;
            _provinceDt = provinceDt;
            lblTask.Text = "网店：" + spTask.Shopaccount + "    设置商品默认值后点击“下一步”";
            cbShipTpl.DataSource = new List<Sys_shopShip>(FirstSetDefaultValuePrensenter.OnGetShipTpl(spTask.Shopid) ?? new List<Sys_shopShip>());
            cbShipTpl.DisplayMember = "Name";
            cbShipTpl.ValueMember = "Id";
            cbShopSort.DataSource = FirstSetDefaultValuePrensenter.GetShopSorts(spTask.Shopid);
            cbShopSort.DisplayMember = "sortname";
            cbShopSort.ValueMember = "id";
            cbProvince.Items.Clear();
            if (provinceDt != null)
            {
                foreach (DataRow row in provinceDt.Rows)
                {
                    cbProvince.Items.Add(DataConvert.ToString(row["address"]));
                }
            }
            if (defaultValue != null)
            {
                rbShipTpl.Checked = defaultValue.Shipway == "3";
                rbShipFee.Checked = !rbShipTpl.Checked;
                txtShipslow.Text = DataConvert.ToString(defaultValue.Shipslow);
                txtShipfast.Text = DataConvert.ToString(defaultValue.Shipfast);
                txtShipems.Text = DataConvert.ToString(defaultValue.Shipems);
                if (defaultValue.Shiptplid > 0)
                {
                    cbShipTpl.SelectedValue = defaultValue.Shiptplid;
                }
                chkShopSort.Checked = defaultValue.Shopsorttype == (int)ShopSortType.CustomizeSort;
                if (chkShopSort.Checked)
                {
                    cbShopSort.SelectedValue = defaultValue.Shopsortid;
                }
                cbProvince.Text = defaultValue.Province;
                cbCity.Text = defaultValue.City;
            }
            ToolViewBaseDisplay();
        }

        private void ToolViewBaseDisplay()
        {
            Renrafen.ToolBox.Tool.ToolViewBase toolView = ToolInfo.GetToolView(FirstSetDefaultValuePrensenter.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }

        /// <summary>
        /// 显示任务的商品列表
        /// </summary>
        public void LoadRefItemListView(UserControl refItemListView)
        {
            plRefItemList.Controls.Clear();
            refItemListView.Dock = DockStyle.Fill;
            plRefItemList.Controls.Add(refItemListView);
        }

        /// <summary>
        /// 显示重复检测的进度
        /// </summary>
        public void LoadRepeatedCheckView(UserControl repeatedCheckView)
        {
            plRepeatedCheck.Controls.Clear();
            repeatedCheckView.Dock = DockStyle.Fill;
            plRepeatedCheck.Controls.Add(repeatedCheckView);
        }

        private void cbProvince_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_provinceDt == null || cbProvince.SelectedIndex < 0)
            {
                return;
            }
            cbCity.Items.Clear();
            DataTable cityDt = FirstSetDefaultValuePrensenter.GetCityDt(DataConvert.ToString(_provinceDt.Rows[cbProvince.SelectedIndex]["addrcode"]), _spTask.Sysid);
            foreach (DataRow row in cityDt.Rows)
            {
                cbCity.Items.Add(DataConvert.ToString(row["address"]));
            }
        }

        private void btnNextStep_Click(object sender, EventArgs e)
        {
            if (_spTask == null)
            {
                return;
            }
            Sp_defaultValue defaultValue = new Sp_defaultValue();
            defaultValue.Shopid = _spTask.Shopid;
            defaultValue.Shipway = rbShipTpl.Checked ? "3" : "1";
            defaultValue.Shipslow = DataConvert.ToDecimal(txtShipslow.Text.Trim());
            defaultValue.Shipfast = DataConvert.ToDecimal(txtShipfast.Text.Trim());
            defaultValue.Shipems = DataConvert.ToDecimal(txtShipems.Text.Trim());
            defaultValue.Shiptplid = DataConvert.ToInt(cbShipTpl.SelectedValue);
            defaultValue.Shopsorttype = chkShopSort.Checked ? (int)ShopSortType.CustomizeSort : 0;
            defaultValue.Shopsortid = chkShopSort.Checked ? (cbShopSort.SelectedValue == null ? -1 : DataConvert.ToInt(cbShopSort.SelectedValue)) : 0;
            defaultValue.Province = cbProvince.Text.Trim();
            defaultValue.City = cbCity.Text.Trim();
            string message = FirstSetDefaultValuePrensenter.Check(defaultValue);
            if (string.IsNullOrEmpty(message))
            {
                message = FirstSetDefaultValuePrensenter.SaveSpDefaultValue(defaultValue);
            }
            if (!string.IsNullOrEmpty(message))
            {
                XtraMessageBox.Show(message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            FirstSetDefaultValuePrensenter.InsertDefValueToSpItem();
            btnNextStep.Enabled = false;
            FirstSetDefaultValuePrensenter.OnNext(_spTask);
        }

        private void btnBeforeStep_Click(object sender, EventArgs e)
        {
            if (XtraMessageBox.Show("回到首页时，当前进度会自动保存，下次可继续操作。\n您确定要返回首页吗？", "提示",
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                FirstSetDefaultValuePrensenter.GoHomePage();
            }
        }

        #region IViewStop 成员

        public void Stop()
        {
        }

        #endregion
    }
}
