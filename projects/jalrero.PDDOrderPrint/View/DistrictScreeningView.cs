/*
 * Lets the user pick provinces grouped by region, either to save them as an include or exclude
 * filter or to hand them straight back to the caller. Each region check box's Tag holds the name
 * of its province list, and each list's Tag holds the name of its check box, so the two sides find
 * each other with Controls.Find and stay in step. Saved filters appear in the custom combo box
 * with a value such as "true;12": the contain flag and the record id, separated by a semicolon.
 * Loading, deleting and editing all parse that value. Present must be assigned and InitalView
 * called before use, and a caller reads _dicProvinceId after DialogResult.OK.
 */
using jalrero.OrderCommon.Common;
using jalrero.PDDOrderPrint.Common;
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.IPresenter;
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace jalrero.PDDOrderPrint.View
{
    /// <summary>
    /// 设置地区筛选条件界面
    /// </summary>
    public partial class DistrictScreeningView : DevExpress.XtraEditors.XtraForm
    {

        #region 变量定义

        /// <summary>
        /// 公共列表数据
        /// </summary>
        public IList<Renrafen.CommonUtil.Bean> _provinceList = new List<Renrafen.CommonUtil.Bean>();
        /// <summary>
        /// 设置的省份
        /// </summary>
        public Dictionary<bool, string> _dicProvinceId = new Dictionary<bool, string>();

        #endregion

        #region PopertyInfo

        /// <summary>
        /// Supplies province data and stores, reads, checks and deletes saved filters; every view
        /// method that talks to it needs it set first.
        /// </summary>
        public IDistrictScreeningPresenter Present { get; set; }

        #endregion

        #region Init

        /// <summary>
        /// 地区筛选
        /// </summary>
        public DistrictScreeningView()
        {
            InitializeComponent();
            this.Icon = Renrafen.ToolBox.Tool.ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// 初始化界面
        /// </summary>
        public void InitalView()
        {
            // The province list maps the ids stored in a filter to names, so it must be loaded
            // before ClearView or any lookup against it.
            _provinceList = Present.GetProvince();
            ClearView();
            //加载事件
            foreach (CheckBox chkRegion in plRegional.Controls)
            {
                // Each control is cast in the foreach header, so the panel is expected to hold
                // only check boxes; the type test attaches the handler to plain CheckBox instances
                // only.
                if (chkRegion.GetType() == typeof(CheckBox))
                {
                    chkRegion.Click += chkRegion_Click;//选择所有
                }
            }
            foreach (CheckedListBox chkListProvince in plProvince.Controls)
            {
                if (chkListProvince.GetType() == typeof(CheckedListBox))
                {
                    // These handlers only mirror the region box. Programmatic SetItemChecked calls
                    // raise ItemCheck, not SelectedIndexChanged, so loading or clearing does not
                    // pass through here.
                    chkListProvince.SelectedIndexChanged += chkListProvince_SelectedIndexChanged;//改变选择状态
                }
            }

        }

        /// <summary>
        /// 初始化地区筛选信息
        /// </summary>
        public void InitalCmbDistrictScreening()
        {
            // ClearView, delete and update call this again, so the combo is redrawn from storage
            // each time and another SelectedIndexChanged handler is attached on every call.
            IList<Renrafen.CommonUtil.Bean> districtlist = Present.GetAllDistrictScreening();
            if (districtlist != null)
            {
                Bean bean = new Bean();
                // The placeholder entry with value "-1" sits at index 0;
                // LoadingDistrictScreeningData, delete and save treat that value as nothing
                // selected.
                bean.Value = "-1";
                bean.Name = "地区筛选查询";
                districtlist.Insert(0, bean);
                this.ucDistrictScreening.DrawPanel(districtlist);
                // Choosing an entry first clears all boxes, so the loaded filter replaces the
                // previous selection rather than adding to it.
                this.ucDistrictScreening.SelectedIndexChanged += (object sender, EventArgs e) =>
                              {
                                  Bean value = this.ucDistrictScreening.SelectedItem as Bean;
                                  if (value != null)
                                  {
                                      ClearCheckedBox();
                                      LoadingDistrictScreeningData(value.Value);
                                  }
                              };
            }
        }

        /// <summary>
        /// 加载地区筛选事件
        /// </summary>
        /// <param name="value"></param>
        public void LoadingDistrictScreeningData(string value)
        {
            // Any real entry enables delete and save; the placeholder disables both so an edit
            // cannot start without a target.
            if (value != "-1")
            {
                this.btnDel.Enabled = true;
                this.btnSave.Enabled = true;
                // For "false;7" this gives ["false","7"]: the first part selects exclude and the
                // second is the record id. A value without a semicolon returns here with the boxes
                // left unchecked.
                string[] valueList = value.Split(';');
                if (valueList.Length < 2)
                {
                    return;
                }
                if (valueList[0] == "true")
                {
                    this.rbtContain.Checked = true;
                }
                else
                {
                    this.rbtExclude.Checked = true;
                }
                // FilterValue holds province ids separated by commas, the same form GetProvince
                // builds; empty pieces are skipped below.
                Bill_districtScreening querybean = Present.GetDistrictScreening(DataConvert.ToInt(valueList[1]));
                if (querybean != null)
                {
                    string[] provinceIds = querybean.FilterValue.Split(',');
                    //根据省份编号找查找省份名称，再做设置事件
                    for (int i = 0; i < provinceIds.Length; i++)
                    {
                        if (!string.IsNullOrEmpty(DataConvert.ToString(provinceIds[i])))
                        {
                            // The id is matched exactly on Value, but the name is then matched
                            // loosely: an item is checked when the stored province name contains
                            // the item's text, so a longer stored name still finds the short
                            // label.
                            Renrafen.CommonUtil.Bean bean = _provinceList.ToList().Find(p => p.Value == DataConvert.ToString(provinceIds[i]));
                            if (bean != null)
                            {
                                bool isFind = false;
                                foreach (CheckedListBox chkList in plProvince.Controls)
                                {
                                    if (chkList.GetType() == typeof(CheckedListBox))
                                    {
                                        for (int j = 0; j < chkList.Items.Count; j++)
                                        {
                                            // Only the first matching item in the first matching
                                            // list is checked, and both loops then stop for this
                                            // id.
                                            if (bean.Name.Contains(chkList.Items[j].ToString()))
                                            {
                                                chkList.SetItemChecked(j, true);
                                                isFind = true;
                                                break;
                                            }
                                        }
                                    }
                                    if (isFind)
                                        break;
                                }
                            }
                        }
                    }
                    //地区勾选
                    foreach (CheckBox box in plRegional.Controls)
                    {
                        if (box.GetType() == typeof(CheckBox))
                        {
                            // A region box is ticked only when every province in its list came
                            // back checked, the same rule used when the user clicks a list.
                            CheckedListBox chkList = (CheckedListBox)plProvince.Controls.Find(DataConvert.ToString(box.Tag), false)[0];
                            if (chkList != null && chkList.CheckedItems.Count == chkList.Items.Count)
                            {
                                box.Checked = true;
                            }
                        }
                    }
                }
            }
            else
            {
                this.btnDel.Enabled = false;
                this.btnSave.Enabled = false;
            }
        }

        #endregion

        #region Event

        /// <summary>
        /// 全选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkRegion_Click(object sender, EventArgs e)
        {
            // Ticking a region checks every province in the list named by its Tag, and unticking
            // clears them all.
            CheckBox chkSelect = (CheckBox)sender;
            //查找对应的provinclist
            CheckedListBox checkedListBox = (CheckedListBox)plProvince.Controls.Find(DataConvert.ToString(chkSelect.Tag), false)[0];
            if (checkedListBox != null)
            {
                if (chkSelect.Checked == true)
                {
                    for (int i = 0; i < checkedListBox.Items.Count; i++)
                    {
                        checkedListBox.SetItemChecked(i, true);
                    }
                }
                else
                {
                    for (int i = 0; i < checkedListBox.Items.Count; i++)
                    {
                        checkedListBox.SetItemChecked(i, false);
                    }
                }
            }
        }

        /// <summary>
        /// 观察地区省份状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkListProvince_SelectedIndexChanged(object sender, EventArgs e)
        {
            CheckedListBox chkListProvince = (CheckedListBox)sender;
            // Reverse lookup: the list's Tag names its region box.
            CheckBox chk = (CheckBox)plRegional.Controls.Find(DataConvert.ToString(chkListProvince.Tag), false)[0];
            if (chk != null)
            {
                // The region box is ticked only when the list is fully checked, and any unchecked
                // province clears it. Setting Checked does not raise Click, so this does not loop
                // back into chkRegion_Click.
                if (chkListProvince.CheckedItems.Count == chkListProvince.Items.Count)
                {
                    chk.Checked = true;
                }
                else
                {
                    chk.Checked = false;
                }
            }
        }

        /// <summary>
        /// 新增地区筛选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbtInsert_Click(object sender, EventArgs e)
        {

            // New mode hides the combo and delete button through ClearView and leaves save enabled
            // for a fresh filter.
            ClearView();
            this.btnDel.Enabled = true;
            this.btnSave.Enabled = true;
        }
        /// <summary>
        /// 编辑地区筛选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbtUpdate_Click(object sender, EventArgs e)
        {
            // Edit mode shows the combo but disables delete and save until a saved filter is
            // picked; LoadingDistrictScreeningData then re-enables them.
            ClearView();
            this.btnDel.Enabled = false;
            this.btnSave.Enabled = false;
        }
        /// <summary>
        /// 删除地区筛选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDel_Click(object sender, EventArgs e)
        {
            // The id comes from the second part of the selected combo value, and after deleting,
            // the combo is rebuilt so the removed entry disappears.
            Bean bean = this.ucDistrictScreening.SelectedItem as Renrafen.CommonUtil.Bean;
            if (bean.Value == "-1")
            {
                MessageBox.Show("请先选择地区筛选条件", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            string[] valueList = bean.Value.Split(';');
            if (valueList.Length < 2)
            {
                return;
            }
            Present.DeleteDistrictScreening(DataConvert.ToInt(valueList[1]));
            InitalCmbDistrictScreening();
            ClearView();
            this.btnSave.Enabled = false;
            MessageBox.Show("删除成功", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// 保存地区筛选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            //获取勾选的省份
            string provinceName = string.Empty, provinceId = string.Empty;
            // provinceId ends up as comma-separated ids and provinceName as at most five names. An
            // empty id string means no checked label matched a known province.
            GetProvince(ref provinceName, ref provinceId);
            if (string.IsNullOrEmpty(provinceId.Trim(',')))
            {
                MessageBox.Show("请至少勾选一个省份", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // The stored name carries a contain or exclude label before the province names, so
            // both kinds of filter read differently in the combo.
            if (rbtContain.Checked)
            {
                provinceName = "包含:" + provinceName;
            }
            else
            {
                provinceName = "排除:" + provinceName;
            }
            //当为是编辑地址条件时
            Bill_districtScreening entity = new Bill_districtScreening();
            // In edit mode the entity takes the id of the selected saved filter; in new mode Id is
            // left unset here.
            if (rbtUpdate.Checked)
            {
                Bean bean = this.ucDistrictScreening.SelectedItem as Renrafen.CommonUtil.Bean;
                if (bean.Value == "-1")
                {
                    MessageBox.Show("请先选择地区筛选条件", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                string[] valueList = bean.Value.Split(';');
                if (valueList.Length < 2)
                {
                    return;
                }
                entity.Id = DataConvert.ToInt(valueList[1]);
            }
            entity.IsContain = this.rbtContain.Checked;
            entity.FilterName = provinceName;
            entity.FilterValue = provinceId;
            // The duplicate check runs before either insert or update, on the filled entity, which
            // includes its id in edit mode.
            if (Present.CheckIsRepeat(entity))
            {
                MessageBox.Show("已设置过相同的地区筛选条件，请重新修改", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // After an insert only the boxes are cleared and new mode stays on. After an update
            // the combo is rebuilt and reselected by recomposing its value, for example "true;12",
            // so the edited filter stays shown.
            if (rbtInsert.Checked == true)
            {
                Present.InsertDistrictScreening(entity);
                ClearCheckedBox();
            }
            else
            {
                Present.UpdateDistrictScreening(entity);
                InitalCmbDistrictScreening();
                this.ucDistrictScreening.SelectedValue = (this.rbtContain.Checked ? "true" : "false") + ";" + entity.Id.ToString();
            }
            MessageBox.Show("保存成功", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

        }

        /// <summary>
        /// 直接搜索
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            // Only a selection with at least one known province closes the form with OK; otherwise
            // GetProvinceId shows its message and the form stays open.
            if (GetProvinceId())
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        #endregion

        #region PublicMethod

        /// <summary>
        /// 获取省份信息
        /// </summary>
        public bool GetProvinceId()
        {
            bool containProvince = false;
            string provinceName = string.Empty, provinceId = string.Empty;
            // A fresh dictionary on each call means it holds a single entry afterwards. The key is
            // true for include and false for exclude, and the value is the comma-separated
            // province ids, such as true mapped to "3,5".
            _dicProvinceId = new Dictionary<bool, string>();
            if (this.rbtContain.Checked)
            {
                containProvince = true;
            }
            GetProvince(ref provinceName, ref provinceId);
            if (string.IsNullOrEmpty(provinceId.Trim(',')))
            {
                MessageBox.Show("请至少勾选一个省份", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            _dicProvinceId.Add(containProvince, provinceId);
            return true;
        }

        /// <summary>
        /// 获取用用户控选择的数据
        /// </summary>
        public void GetProvince(ref string provinceName, ref string provinceId)
        {
            // Scans every list and maps each checked label to the first province whose name
            // contains it; labels with no match are dropped from both outputs.
            int total = 0;
            foreach (CheckedListBox chkList in plProvince.Controls)
            {
                if (chkList.GetType() == typeof(CheckedListBox))
                {
                    for (int j = 0; j < chkList.CheckedItems.Count; j++)
                    {
                        //添加查找确认,判断添加的省份信息是否是全国的省份
                        Renrafen.CommonUtil.Bean bean = _provinceList.ToList().Find(p => p.Name.Contains(DataConvert.ToString(chkList.CheckedItems[j])));
                        if (bean != null)
                        {
                            total++;
                            provinceId = provinceId + bean.Value + ",";
                            // All ids are kept, but only the first five names; with seven
                            // provinces checked, the name becomes five names followed by "...".
                            if (total <= 5)
                            {
                                provinceName = provinceName + DataConvert.ToString(chkList.CheckedItems[j]) + ",";
                            }
                        }
                    }
                }
            }
            // Removes the trailing comma left by the appends, so "3,5," becomes "3,5".
            provinceId = provinceId.Trim(',');
            provinceName = provinceName.Trim(',');
            if (total > 5)
            {
                provinceName = provinceName + "...";
            }
        }

        /// <summary>
        /// 页面恢复默认设置
        /// </summary>
        public void ClearView()
        {
            // Reloads the saved filters, then shows the combo and delete button only in edit mode
            // before clearing every box.
            InitalCmbDistrictScreening();
            if (this.rbtInsert.Checked)
            {
                this.btnDel.Visible = false;
                this.ucDistrictScreening.Visible = false;
            }
            else
            {
                this.btnDel.Visible = true;
                this.ucDistrictScreening.Visible = true;
            }
            ClearCheckedBox();
        }

        /// <summary>
        /// 控件恢复默认选择
        /// </summary>
        public void ClearCheckedBox()
        {
            // Unchecks every province and every region box without running the click handlers,
            // since SetItemChecked and Checked raise neither Click nor SelectedIndexChanged.
            foreach (CheckedListBox chkList in plProvince.Controls)
            {
                if (chkList.GetType() == typeof(CheckedListBox))
                {
                    for (int i = 0; i < chkList.Items.Count; i++)
                    {
                        chkList.SetItemChecked(i, false);
                    }
                }
            }
            foreach (CheckBox box in plRegional.Controls)
            {
                if (box.GetType() == typeof(CheckBox))
                {
                    box.Checked = false;
                }
            }
        }
        #endregion
    }
}
