/*
 * Lets the user pick provinces grouped under region check boxes. InitalView first runs LoadData,
 * which restores earlier picks from _dicArea and _provinceList, then wires the click handlers. A
 * region click sets every province box in its panel, and a province click recomputes its region
 * box. Panels and region boxes find each other through their Tag, which holds the other control's
 * Name. GetProvince reads the checked boxes back out as ids and names.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.CommonUtil;

namespace Jalrero.OrderCommon.SubPlatformModule.View.CustomizeControl
{
    public partial class AreaSettingControl : UserControl
    {
        #region 属性
        /// <summary>
        /// Outer key of _dicArea whose provinces stay editable and checked. Provinces under any
        /// other key are disabled.
        /// </summary>
        public String _reconciliationId = string.Empty;
        /// <summary>
        /// Province lookup matched by Value (id) and Name. It is cast to List&lt;Bean&gt; for Find,
        /// so it must hold a List&lt;Bean&gt;.
        /// </summary>
        public IList<Bean> _provinceList = new List<Bean>();
        /// <summary>
        /// Maps an outer key to a dictionary keyed by province id. Only the inner keys are read.
        /// </summary>
        public Dictionary<string, Dictionary<string, string>> _dicArea = new Dictionary<string, Dictionary<string, string>>();
        #endregion


        public AreaSettingControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The fields must be set before this call, because LoadData reads them immediately.
        /// </summary>
        public void InitalView()
        {
            LoadData();

            // Setting Checked from code does not raise Click. Because of that, the state LoadData
            // sets up does not trigger these handlers.
            foreach (Control item in plRegional.Controls)
            {
                if (item.GetType() == typeof(CheckBox))
                {
                    item.Click += new EventHandler(chkRegion_Click);
                }
            }
            #region 加载Click事件
            foreach (Control item in plProvince.Controls)
            {
                if (item.GetType() == typeof(Panel))
                {
                    foreach (CheckBox chk in item.Controls)
                    {
                        chk.Click += new EventHandler(chkProvince_Click);
                    }
                }
            }
            #endregion
        }

        public void LoadData()
        {
            if (_dicArea != null && _dicArea.Count > 0)
            {
                foreach (string key in _dicArea.Keys)
                {
                    foreach (string areaId in _dicArea[key].Keys)
                    {
                        // A province is matched by id. The check box is then matched by whether
                        // the Bean's Name contains the box Text.
                        Bean province = ((List<Bean>)_provinceList).Find(p => p.Value == areaId);
                        if (province != null)
                        {
                            bool isFind = false;
                            foreach (Control item in plProvince.Controls)
                            {
                                if (item.GetType() == typeof(Panel))
                                {
                                    foreach (CheckBox chk in item.Controls)
                                    {
                                        if (province.Name.Contains(chk.Text))
                                        {
                                            // For example, with _reconciliationId "R1" and
                                            // _dicArea {"R1":{"a":..}, "R2":{"b":..}}, province a
                                            // is checked and province b is disabled.
                                            if (key == _reconciliationId)
                                            {
                                                chk.Checked = true;
                                            }
                                            else
                                            {
                                                chk.Enabled = false;
                                            }
                                            isFind = true;
                                            // Only the first matching box is changed. The outer
                                            // loop stops as soon as isFind is set.
                                            break;
                                        }
                                    }
                                }
                                if (isFind)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
                #region  Region Click
                // Region boxes are synced only when _dicArea has entries. A region box is checked
                // only if all boxes in its panel are checked. It is enabled only if none of them
                // is disabled.
                foreach (CheckBox chk in plRegional.Controls)
                {
                    if (chk.GetType() == typeof(CheckBox))
                    {
                        // The region's Tag names its panel. Find is non-recursive, and [0] throws
                        // if no control has that name.
                        Control panel = plProvince.Controls.Find(DataConvert.ToString(chk.Tag), false)[0];
                        if (panel != null && panel.GetType() == typeof(Panel))
                        {
                            bool isFind = true;
                            bool isEnabled = true;
                            foreach (CheckBox pchk in panel.Controls)
                            {
                                if (!pchk.Checked)
                                {
                                    isFind = false;
                                }
                                if (!pchk.Enabled)
                                {
                                    isEnabled = false;
                                }
                            }
                            if (isFind)
                            {
                                chk.Checked = true;
                            }
                            else
                            {
                                chk.Checked = false;
                            }
                            if (isEnabled)
                            {
                                chk.Enabled = true;
                            }
                            else
                            {
                                chk.Enabled = false;
                            }
                        }
                    }
                }
                #endregion
            }
        }

        #region 大区选中
        /// <summary>
        /// CheckBox toggles Checked before raising Click, so sd.Checked is already the new state
        /// here.
        /// </summary>
        void chkRegion_Click(object sender, EventArgs e)
        {
            CheckBox sd = (CheckBox)sender;

            Control panel = plProvince.Controls.Find(DataConvert.ToString(sd.Tag), false)[0];
            if (panel != null && panel.GetType() == typeof(Panel))
            {
                if (sd.Checked)
                {
                    // Every box in the panel is set, and disabled ones are not skipped.
                    foreach (CheckBox dd in panel.Controls)
                    {
                        dd.Checked = true;
                    }
                }
                else
                {
                    foreach (CheckBox dd in panel.Controls)
                    {
                        dd.Checked = false;
                    }
                }
            }
        }
        #endregion

        #region 省份选中
        /// <summary>
        /// Only the panel that is the clicked box's Parent is examined.
        /// </summary>
        void chkProvince_Click(object sender, EventArgs e)
        {
            CheckBox sd = (CheckBox)sender;

            foreach (Control item in plProvince.Controls)
            {
                if (item.GetType() == typeof(Panel) && sd.Parent == item)
                {
                    bool ar = true;
                    foreach (CheckBox chkp in item.Controls)
                    {
                        if (!chkp.Checked)
                        {
                            ar = false;
                        }
                    }
                    // The panel's Tag names its region box. Setting Checked here raises no Click,
                    // so chkRegion_Click does not run again.
                    CheckBox chkRegion = (CheckBox)plRegional.Controls.Find(DataConvert.ToString(item.Tag), false)[0];
                    if (chkRegion != null)
                    {
                        if (ar)
                        {
                            chkRegion.Checked = true;
                        }
                        else
                        {
                            chkRegion.Checked = false;
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// The results are appended to the values the caller passes in. Panels are walked in
        /// plProvince.Controls order.
        /// </summary>
        public void GetProvince(ref string provinceName, ref string provinceId, ref Dictionary<string, string> areaInfo)
        {
            foreach (Control item in plProvince.Controls)
            {
                if (item.GetType() == typeof(Panel))
                {
                    foreach (CheckBox chkProvince in item.Controls)
                    {
                        if (chkProvince.Checked)
                        {
                            // Each box's Text is matched against a Bean Name with Contains. Boxes
                            // that have no matching Bean are skipped.
                            Bean sd = ((List<Bean>)_provinceList).Find(p => p.Name.Contains(chkProvince.Text.Trim()));
                            if (sd != null)
                            {
                                provinceId = provinceId + sd.Value + ",";
                                provinceName = provinceName + chkProvince.Text.Trim() + ",";
                                // Add throws ArgumentException if the id is already in areaInfo.
                                // This happens when it came from the caller or two boxes resolve
                                // to the same Bean.
                                areaInfo.Add(sd.Value, chkProvince.Text.Trim());
                            }
                        }
                    }
                }
            }
            // For example, with ids "a" then "b", provinceId becomes "a,b," and then "a,b". With
            // nothing checked, the inputs come back with only their leading and trailing commas
            // removed.
            provinceId = provinceId.Trim(',');
            provinceName = provinceName.Trim(',');
        }
    }
}
