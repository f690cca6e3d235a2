/*
 * Presents a dialog for choosing provinces by region, grouped as region CheckBoxes in plRegional,
 * each paired through its Tag with a CheckedListBox in plProvince. The presenter in Present
 * supplies the province list and the saved filters, and the saved filters fill ucDistrictScreening
 * with item values of the form "true;id" or "false;id". Saving builds a Bill_districtScreening
 * whose FilterValue holds the comma-separated ids of the checked provinces, and then inserts or
 * updates it depending on the mode radio buttons. Searching stores the current selection in
 * _dicProvinceId and closes the form with DialogResult.OK. Present must be assigned before
 * InitalView, which loads provinces and wires the handlers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using jalrero.YZOrderPrint.DbEntity;
using jalrero.YZOrderPrint.IPresenter;
using jalrero.YZOrderPrint.Common;
using DevExpress.XtraEditors;
using jalrero.OrderCommon.Common.PublicControl;
using Jalrero.OrderCommon.Common.DbEntity.Enum;

namespace jalrero.YZOrderPrint.View
{
    public class DistrictScreeningView : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.RadioButton rbtContain;
        private System.Windows.Forms.RadioButton rbtExclude;
        private System.Windows.Forms.CheckedListBox chkNorthWestList;
        private System.Windows.Forms.CheckedListBox chkHkMacTaiList;
        private System.Windows.Forms.CheckedListBox chkNorthEastList;
        private System.Windows.Forms.CheckedListBox chkCentralChinaList;
        private System.Windows.Forms.CheckedListBox chkSouthChinaList;
        private System.Windows.Forms.CheckedListBox chkNorthChinaList;
        private System.Windows.Forms.CheckedListBox chkEastChinaList;
        private System.Windows.Forms.CheckedListBox chkSouthWestList;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.Panel plProvince;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.CheckBox chkHkMacTai;
        private System.Windows.Forms.CheckBox chkNorthEast;
        private System.Windows.Forms.CheckBox chkCentralChina;
        private System.Windows.Forms.CheckBox chkSouthChina;
        private System.Windows.Forms.CheckBox chkNorthChina;
        private System.Windows.Forms.CheckBox chkEastChina;
        private System.Windows.Forms.CheckBox chkSouthWest;
        private System.Windows.Forms.Panel plRegional;
        private System.Windows.Forms.CheckBox chkNorthWest;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.RadioButton rbtUpdate;
        private System.Windows.Forms.RadioButton rbtInsert;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Button btnDel;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label3;
        private UcCustomizeComboBox ucDistrictScreening;

        /// <summary>
        /// Presenter behind every data call; InitalView, InitalCmbDistrictScreening, the save and
        /// delete handlers all dereference it without a null check.
        /// </summary>
        public IDistrictScreeningPresenter Present { get; set; }
        //所有省份
        public IList<Bean> _provinceList = new List<Bean>();
        //地区筛选条件中要保存的信息
        //true=包含，false=不包含
        public Dictionary<bool, string> _dicProvinceId = new Dictionary<bool, string>();        
        public DistrictScreeningView()
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }

        #region 加载数据
        /// <summary>
        /// 初始化view
        /// </summary>
        public void InitalView()
        {
            // The province list is loaded before ClearView, because the combo and checkbox work
            // that follows, including LoadingDistrictScreeningData, looks ids and names up in
            // _provinceList.
            _provinceList = Present.GetProvince();
            ClearView();

            //设置地区筛选中地区全选
            foreach (Control control in plRegional.Controls)
            {
                // The exact type is compared, so only plain CheckBox controls are wired; each call
                // of InitalView adds another Click subscription to the same controls.
                if (control.GetType() == typeof(CheckBox))
                {
                    control.Click += new EventHandler(chkRegion_Click);
                }
            }

            //设置省份筛选中省份全选
            foreach (Control control in plProvince.Controls)
            {
                // Each province list reports its changes back so that its paired region CheckBox
                // can follow whether the whole list is checked.
                if (control.GetType() == typeof(CheckedListBox))
                {
                    (control as CheckedListBox).SelectedIndexChanged += new EventHandler(chkListProvince_SelectedIndexChanged);
                }                
            }
        }

        /// <summary>
        /// 初始化地区筛选中地区下拉列表
        /// </summary>
        public void InitalCmbDistrictScreening()
        {
            //加载地区筛选条件
            IList<Bean> list = Present.GetAllDistrictScreening();
            // When the presenter returns null, the combo is neither redrawn nor given a selection
            // handler.
            if (null != list)
            {
                // Placeholder entry with value "-1" at index 0; LoadingDistrictScreeningData,
                // btnDel_Click and btnSave_Click all treat "-1" as "no saved filter chosen".
                Bean b = new Bean();
                b.Value = "-1";
                b.Name = "地区筛选查询";
                list.Insert(0, b);
                ucDistrictScreening.DrawPanel(list);                

                // Another handler is subscribed on every call, and ClearView, btnDel_Click and
                // btnSave_Click all call this method.
                ucDistrictScreening.SelectedIndexChanged += (object sender, EventArgs e) =>
                {
                    Bean district = ucDistrictScreening.SelectedItem as Bean;
                    if (null != district)
                    {
                        // The checks are cleared first because LoadingDistrictScreeningData only
                        // ever sets items to checked and never unchecks them.
                        ClearCheckedBox();
                        LoadingDistrictScreeningData(district.Value);
                    }
                };
            }
        }

        /// <summary>
        /// 加载地区筛选条件
        /// </summary>
        /// <param name="value"></param>
        public void LoadingDistrictScreeningData(string value)
        {            
            // Any real saved filter enables delete and save; the placeholder disables both in the
            // else branch.
            if (value != "-1")
            {
                btnDel.Enabled = true;
                btnSave.Enabled = true;

                //地区筛选条件格式:true;3
                //true=包含或者排除,3=地区ID
                string[] strs = value.Split(new char[] { ';' });
                // A value with no ';', such as "3", returns here with both buttons already enabled
                // and nothing loaded.
                if (strs.Length < 2) { return; }

                //包含或者排除
                if (strs[0] == "true")
                {
                    rbtContain.Checked = true;
                }
                else
                {
                    rbtExclude.Checked = true;
                }

                // The record id comes from the second part of the combo value, while the include
                // flag was taken from the first part and not from the record.
                Bill_districtScreening bds = Present.GetDistrictScreening(DataConvert.ToInt(strs[1]));
                if (null != bds)
                {
                    //根据地区加载省份带中的省份
                    string[] ids = bds.FilterValue.Split(new char[] { ',' });
                    // FilterValue is split on commas, and empty pieces are skipped, so "1,,2"
                    // yields ids 1 and 2.
                    for (int i = 0; i < ids.Length; i++)
                    {
                        if (!string.IsNullOrEmpty(ids[i].ToString()))
                        {
                            // The id is matched exactly against Value; the list items are then
                            // matched by name, where the list text only has to be contained in the
                            // province Name.
                            Bean item = _provinceList.ToList().Find(p => p.Value == ids[i].ToString());

                            if (null != item)
                            {
                                foreach (Control control in plProvince.Controls)
                                {
                                    // isFind is reset for each panel control, and breaking out
                                    // once it is set checks at most one list item per province id.
                                    bool isFind = false;
                                    if (control.GetType() == typeof(CheckedListBox))
                                    {
                                        for (int j = 0; j < (control as CheckedListBox).Items.Count; j++)
                                        {
                                            // The first item whose text occurs inside the province
                                            // name wins, and the inner loop stops there.
                                            if (item.Name.Contains((control as CheckedListBox).Items[j].ToString()))
                                            {
                                                (control as CheckedListBox).SetItemChecked(j, true);
                                                isFind = true;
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

                    //判断是否当前地区里面的省份是否全选
                    foreach (Control control in plRegional.Controls)
                    {
                        // A region box is set only when every item in its list is checked; boxes
                        // are never unchecked here, so this relies on the earlier ClearCheckedBox.
                        if (control.GetType() == typeof(CheckBox))
                        {
                            // Each region CheckBox Tag must name a direct child of plProvince;
                            // Find returns an empty array otherwise, and indexing [0] throws.
                            CheckedListBox clb = plProvince.Controls.Find(DataConvert.ToString(control.Tag), false)[0] as CheckedListBox;
                            if (clb != null && clb.CheckedItems.Count == clb.Items.Count)
                            {
                                (control as CheckBox).Checked = true;
                            }
                        }
                    }

                }//end if(null !=bds)
            }
            else
            {
                btnDel.Enabled = false;
                btnSave.Enabled = false;
            }
        }
        #endregion

        #region 页面事件
        /// <summary>
        /// 区域全选，省份清空
        /// </summary>
        private void chkRegion_Click(object sender, EventArgs e)
        {
            // Click is raised after the box has toggled, so chk.Checked already holds the new
            // state that the paired list should copy.
            CheckBox chk = (CheckBox)sender;
            // The Tag gives the paired list's control name, for example "chkNorthWestList" for the
            // 西北 box.
            CheckedListBox clb = plProvince.Controls.Find(DataConvert.ToString(chk.Tag), false)[0] as CheckedListBox;

            if (clb != null)
            {
                if (chk.Checked)
                {
                    for (int i = 0; i < clb.Items.Count; i++)
                    {                        
                        clb.SetItemChecked(i, true);
                    }
                }
                else
                {
                    for (int i = 0; i < clb.Items.Count; i++)
                    {
                        clb.SetItemChecked(i, false);
                    }
                }
            }
        }
        
        /// <summary>
        /// 当省份列表改变的时候检查当前省份关联的地区，是否全选
        /// </summary>
        private void chkListProvince_SelectedIndexChanged(object sender, EventArgs e)
        {
            CheckedListBox clb = (CheckedListBox)sender;
            // The list's Tag holds the name of its region CheckBox, searched only among
            // plRegional's direct children.
            CheckBox chk = plRegional.Controls.Find(DataConvert.ToString(clb.Tag), false)[0] as CheckBox;

            if (chk != null)
            {
                // The region box mirrors "all checked": with 3 items it is checked at 3 of 3 and
                // unchecked at 2 of 3.
                if (clb.CheckedItems.Count == clb.Items.Count)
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
        /// 新增筛选条件
        /// </summary>       
        private void rbtInsert_Click(object sender, EventArgs e)
        {            
            // rbtInsert is already checked when ClearView runs, so the combo and the delete button
            // are hidden while save is enabled.
            ClearView();
            btnDel.Enabled = true;
            btnSave.Enabled = true;
        }

        /// <summary>
        /// 编辑筛选条件
        /// </summary>        
        private void rbtUpdate_Click(object sender, EventArgs e)
        {            
            // In edit mode both buttons stay disabled until a saved filter is picked, at which
            // point LoadingDistrictScreeningData enables them.
            ClearView();
            btnDel.Enabled = false;
            btnSave.Enabled = false;
        }

        /// <summary>
        /// 删除筛选条件
        /// </summary>        
        private void btnDel_Click(object sender, EventArgs e)
        {
            // Assumes the combo has a selected item; the placeholder is rejected just below.
            Bean bean = ucDistrictScreening.SelectedItem as Bean;
            string value = bean.Value;

            if (value == "-1")
            {
                MessageBox.Show("请先选择地区筛选条件", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            //地区筛选条件格式:true;3
            //true=包含或者排除,3=地区ID
            string[] strs = value.Split(new char[] { ';' });

            if (strs.Length < 2) { return; }
            // Deletion uses the id part of "flag;id", and the combo is then rebuilt so the removed
            // entry disappears.
            Present.DeleteDistrictScreening(DataConvert.ToInt(strs[1]));
            InitalCmbDistrictScreening();
            ClearView();            
            // ClearView has already run InitalCmbDistrictScreening again; save stays off until
            // another filter is selected.
            btnSave.Enabled = false;
            MessageBox.Show("删除成功", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// 保存筛选条件
        /// </summary>      
        private void btnSave_Click(object sender, EventArgs e)
        {
            string provinceName = String.Empty;
            string provinceId = String.Empty;
            // GetProvince appends to both ref strings, so they start empty here.
            GetProvince(ref provinceName, ref provinceId);

            // Empty when no item is checked or when none of the checked items matched a province
            // in _provinceList.
            if (string.IsNullOrEmpty(provinceId.Trim(new char[] { ',' })))
            {
                MessageBox.Show("请至少勾选一个省份", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return ;
            }

            //包含或者不包含
            if (rbtContain.Checked)
            {
                // The stored name carries the mode as a prefix, for example "包含:北京,天津".
                provinceName = "包含:" + provinceName;
            }
            else
            {
                provinceName = "排除:" + provinceName;
            }

            // Id is set only in edit mode; an insert leaves it at the entity's default.
            Bill_districtScreening bds = new Bill_districtScreening();

            if (rbtUpdate.Checked)
            {
                Bean bean = ucDistrictScreening.SelectedItem as Bean;
                string value = bean.Value;

                if (value == "-1")
                {
                    MessageBox.Show("请先选择地区筛选条件", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                //地区筛选条件格式:true;3
                //true=包含或者排除,3=地区ID
                string[] strs = bean.Value.Split(new char[] { ';' });

                if (strs.Length < 2) { return; }
                bds.Id = DataConvert.ToInt(strs[1]);
            }

            bds.IsContain = rbtContain.Checked ? true : false;
            bds.FilterName = provinceName;
            // FilterValue holds ids such as "1,2,3"; the duplicate check below runs before either
            // insert or update.
            bds.FilterValue = provinceId;

            //检查是否有重复的地区筛选条件
            if (Present.CheckIsRepeat(bds))
            {
                MessageBox.Show("已设置过相同的地区筛选条件，请重新修改", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // After an insert only the checks are cleared; the combo is hidden in this mode and is
            // not rebuilt.
            if (rbtInsert.Checked)
            {
                Present.InsertDistrictScreening(bds);

                //新增一条记录后清空修改勾选
                ClearCheckedBox();
            }
            else
            {
                // After an update the combo is rebuilt and reselected by composing the same
                // "flag;id" value, using the flag just saved.
                Present.UpdateDistrictScreening(bds);

                InitalCmbDistrictScreening();
                ucDistrictScreening.SelectedValue = (rbtContain.Checked ? "true" : "false") + ";" + bds.Id;
            }
            MessageBox.Show("保存成功", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// 直接搜索
        /// </summary>       
        private void btnSearch_Click(object sender, EventArgs e)
        {
            // The form closes only when at least one province resolved to an id; otherwise
            // GetProvinceId has already shown a message.
            if (GetProvinceId())
            {
                //保存查询条件并关闭窗口
                this.DialogResult = DialogResult.OK;
                // The caller reads the selection from _dicProvinceId after receiving
                // DialogResult.OK.
                this.Close();                
            }
        }
        #endregion

        #region 方法
        /// <summary>
        /// 获取已选择省份Id
        /// </summary>
        /// <returns></returns>
        public bool GetProvinceId()
        {
            bool isContain = false;
            string provinceName = String.Empty;
            string provinceId = String.Empty;
            // A fresh dictionary on each call holds exactly one entry, keyed by the include flag,
            // whose value is the comma-separated id string.
            _dicProvinceId = new Dictionary<bool, string>();

            if (rbtContain.Checked)
            {
                isContain = true;
            }

            GetProvince(ref provinceName, ref provinceId);

            if (string.IsNullOrEmpty(provinceId.Trim(new char[] { ',' })))
            {
                MessageBox.Show("请至少勾选一个省份", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            _dicProvinceId.Add(isContain, provinceId);
            return true;
        }

        /// <summary>
        /// 获取已选择的省份
        /// </summary>
        /// <param name="provinceName">要加载到界面上的所有选中的省份名称，如:北京,天津,浙江</param>
        /// <param name="provinceId">要保存到数据库中的所有选中的省份Id，如:1,2,3</param>
        public void GetProvince(ref string provinceName, ref string provinceId)
        {
            // Lists are walked in plProvince.Controls order (华中, 西北, 华南, 华北, 华东, 港澳台, 西南, 东北), so
            // the id and name order follows that order, not the screen order.
            int provinceSumCount = 0;
            foreach (Control control in plProvince.Controls)
            {
                if (control.GetType() == typeof(CheckedListBox))
                {
                    CheckedListBox box = (CheckedListBox)control;
                    for (int i = 0; i < box.CheckedItems.Count; i++)
                    {
                        // A checked item counts only if some province Name contains its text;
                        // items without a match add nothing to either string.
                        Bean item = _provinceList.ToList().Find(p => p.Name.Contains(box.CheckedItems[i].ToString()));

                        if (null != item)
                        {
                            provinceSumCount++;

                            provinceId = provinceId + item.Value + ",";

                            // Names are kept for the first 5 matches only: with 6 checked, for
                            // example 北京 through 山东, provinceId holds 6 ids and provinceName reads
                            // "北京,天津,河北,山西,内蒙古...".
                            if (provinceSumCount <= 5)
                            {
                                provinceName = provinceName + box.CheckedItems[i].ToString() + ",";
                            }
                        }
                    }
                }
            }

            // Strips the trailing comma left by the appends; an empty result means nothing
            // matched.
            provinceId = provinceId.Trim(new char[] { ',' });
            provinceName = provinceName.Trim(new char[] { ',' });

            if (provinceSumCount > 5)
            {
                provinceName = provinceName + "...";
            }
        }

        /// <summary>
        /// 清空控件状态
        /// </summary>
        public void ClearView()
        {
            // Rebuilds the combo, then shows or hides the combo and the delete button according to
            // the insert/edit mode.
            InitalCmbDistrictScreening();

            if (rbtInsert.Checked)
            {
                btnDel.Visible = false;
                ucDistrictScreening.Visible = false;
            }
            else
            {
                btnDel.Visible = true;
                ucDistrictScreening.Visible = true;                
            }

            ClearCheckedBox();
        }

        /// <summary>
        /// 取消勾选
        /// </summary>
        public void ClearCheckedBox()
        {
            // Unchecks every item in every province list.
            foreach (Control control in plProvince.Controls)
            {
                if (control.GetType() == typeof(CheckedListBox))
                {
                    for (int i = 0; i < (control as CheckedListBox).Items.Count; i++)
                    {
                        (control as CheckedListBox).SetItemChecked(i, false);
                    }
                }
            }

            // Setting Checked in code does not raise Click, so unchecking the region boxes does
            // not run chkRegion_Click.
            foreach (Control control in plRegional.Controls)
            {
                if (control.GetType() == typeof(CheckBox))
                {
                    (control as CheckBox).Checked = false;
                }
            }
        }
        #endregion

        #region 窗体设计
        /// <summary>
        /// Disposes the designer component container, which holds ucDistrictScreening, before the
        /// base form disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The pairing rule lives here: each list's Tag names its region
        /// CheckBox and each region CheckBox's Tag names its list. rbtInsert/rbtUpdate (panel2) and
        /// rbtContain/rbtExclude (panel4) form separate radio groups because they sit in different
        /// containers, and rbtInsert and rbtContain start checked.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.rbtContain = new System.Windows.Forms.RadioButton();
            this.rbtExclude = new System.Windows.Forms.RadioButton();
            this.chkHkMacTaiList = new System.Windows.Forms.CheckedListBox();
            this.chkNorthEastList = new System.Windows.Forms.CheckedListBox();
            this.chkCentralChinaList = new System.Windows.Forms.CheckedListBox();
            this.chkSouthChinaList = new System.Windows.Forms.CheckedListBox();
            this.chkNorthChinaList = new System.Windows.Forms.CheckedListBox();
            this.chkEastChinaList = new System.Windows.Forms.CheckedListBox();
            this.chkSouthWestList = new System.Windows.Forms.CheckedListBox();
            this.chkNorthWestList = new System.Windows.Forms.CheckedListBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnSearch = new System.Windows.Forms.Button();
            this.plProvince = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.plRegional = new System.Windows.Forms.Panel();
            this.chkNorthWest = new System.Windows.Forms.CheckBox();
            this.chkSouthWest = new System.Windows.Forms.CheckBox();
            this.chkEastChina = new System.Windows.Forms.CheckBox();
            this.chkNorthChina = new System.Windows.Forms.CheckBox();
            this.chkSouthChina = new System.Windows.Forms.CheckBox();
            this.chkCentralChina = new System.Windows.Forms.CheckBox();
            this.chkNorthEast = new System.Windows.Forms.CheckBox();
            this.chkHkMacTai = new System.Windows.Forms.CheckBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnDel = new System.Windows.Forms.Button();
            this.rbtUpdate = new System.Windows.Forms.RadioButton();
            this.rbtInsert = new System.Windows.Forms.RadioButton();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.ucDistrictScreening = new UcCustomizeComboBox(this.components);
            this.plProvince.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.plRegional.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbtContain
            // 
            this.rbtContain.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rbtContain.AutoSize = true;
            this.rbtContain.Checked = true;
            this.rbtContain.Location = new System.Drawing.Point(6, 5);
            this.rbtContain.Name = "rbtContain";
            this.rbtContain.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.rbtContain.Size = new System.Drawing.Size(76, 18);
            this.rbtContain.TabIndex = 0;
            this.rbtContain.TabStop = true;
            this.rbtContain.Text = "包含条件";
            this.rbtContain.UseVisualStyleBackColor = true;
            // 
            // rbtExclude
            // 
            this.rbtExclude.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rbtExclude.AutoSize = true;
            this.rbtExclude.Location = new System.Drawing.Point(93, 5);
            this.rbtExclude.Name = "rbtExclude";
            this.rbtExclude.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.rbtExclude.Size = new System.Drawing.Size(76, 18);
            this.rbtExclude.TabIndex = 1;
            this.rbtExclude.Text = "排除条件";
            this.rbtExclude.UseVisualStyleBackColor = true;
            // 
            // chkHkMacTaiList
            // 
            this.chkHkMacTaiList.BackColor = System.Drawing.SystemColors.Window;
            this.chkHkMacTaiList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.chkHkMacTaiList.CheckOnClick = true;
            this.chkHkMacTaiList.ColumnWidth = 81;
            this.chkHkMacTaiList.FormattingEnabled = true;
            this.chkHkMacTaiList.HorizontalExtent = 5;
            this.chkHkMacTaiList.Items.AddRange(new object[] { "台湾", "香港", "澳门" });
            this.chkHkMacTaiList.Location = new System.Drawing.Point(13, 277);
            this.chkHkMacTaiList.MultiColumn = true;
            this.chkHkMacTaiList.Name = "chkHkMacTaiList";
            this.chkHkMacTaiList.Size = new System.Drawing.Size(486, 17);
            this.chkHkMacTaiList.TabIndex = 22;
            this.chkHkMacTaiList.Tag = "chkHkMacTai";
            // 
            // chkNorthEastList
            // 
            this.chkNorthEastList.BackColor = System.Drawing.SystemColors.Window;
            this.chkNorthEastList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.chkNorthEastList.CheckOnClick = true;
            this.chkNorthEastList.ColumnWidth = 81;
            this.chkNorthEastList.FormattingEnabled = true;
            this.chkNorthEastList.HorizontalExtent = 5;
            this.chkNorthEastList.Items.AddRange(new object[] { "辽宁", "吉林", "黑龙江" });
            this.chkNorthEastList.Location = new System.Drawing.Point(13, 239);
            this.chkNorthEastList.MultiColumn = true;
            this.chkNorthEastList.Name = "chkNorthEastList";
            this.chkNorthEastList.Size = new System.Drawing.Size(486, 17);
            this.chkNorthEastList.TabIndex = 21;
            this.chkNorthEastList.Tag = "chkNorthEast";
            // 
            // chkCentralChinaList
            // 
            this.chkCentralChinaList.BackColor = System.Drawing.SystemColors.Window;
            this.chkCentralChinaList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.chkCentralChinaList.CheckOnClick = true;
            this.chkCentralChinaList.ColumnWidth = 81;
            this.chkCentralChinaList.FormattingEnabled = true;
            this.chkCentralChinaList.HorizontalExtent = 5;
            this.chkCentralChinaList.Items.AddRange(new object[] { "河南", "湖北", "湖南" });
            this.chkCentralChinaList.Location = new System.Drawing.Point(13, 201);
            this.chkCentralChinaList.MultiColumn = true;
            this.chkCentralChinaList.Name = "chkCentralChinaList";
            this.chkCentralChinaList.Size = new System.Drawing.Size(486, 17);
            this.chkCentralChinaList.TabIndex = 20;
            this.chkCentralChinaList.Tag = "chkCentralChina";
            // 
            // chkSouthChinaList
            // 
            this.chkSouthChinaList.BackColor = System.Drawing.SystemColors.Window;
            this.chkSouthChinaList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.chkSouthChinaList.CheckOnClick = true;
            this.chkSouthChinaList.ColumnWidth = 81;
            this.chkSouthChinaList.FormattingEnabled = true;
            this.chkSouthChinaList.HorizontalExtent = 5;
            this.chkSouthChinaList.Items.AddRange(new object[] { "福建", "广东", "广西", "海南" });
            this.chkSouthChinaList.Location = new System.Drawing.Point(13, 163);
            this.chkSouthChinaList.MultiColumn = true;
            this.chkSouthChinaList.Name = "chkSouthChinaList";
            this.chkSouthChinaList.Size = new System.Drawing.Size(486, 17);
            this.chkSouthChinaList.TabIndex = 19;
            this.chkSouthChinaList.Tag = "chkSouthChina";
            // 
            // chkNorthChinaList
            // 
            this.chkNorthChinaList.BackColor = System.Drawing.SystemColors.Window;
            this.chkNorthChinaList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.chkNorthChinaList.CheckOnClick = true;
            this.chkNorthChinaList.ColumnWidth = 81;
            this.chkNorthChinaList.FormattingEnabled = true;
            this.chkNorthChinaList.Items.AddRange(new object[] { "北京", "天津", "河北", "山西", "内蒙古", "山东" });
            this.chkNorthChinaList.Location = new System.Drawing.Point(13, 125);
            this.chkNorthChinaList.MultiColumn = true;
            this.chkNorthChinaList.Name = "chkNorthChinaList";
            this.chkNorthChinaList.Size = new System.Drawing.Size(486, 17);
            this.chkNorthChinaList.TabIndex = 18;
            this.chkNorthChinaList.Tag = "chkNorthChina";
            // 
            // chkEastChinaList
            // 
            this.chkEastChinaList.BackColor = System.Drawing.SystemColors.Window;
            this.chkEastChinaList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.chkEastChinaList.CheckOnClick = true;
            this.chkEastChinaList.ColumnWidth = 81;
            this.chkEastChinaList.FormattingEnabled = true;
            this.chkEastChinaList.HorizontalExtent = 5;
            this.chkEastChinaList.Items.AddRange(new object[] { "上海", "江苏", "浙江", "安徽", "江西" });
            this.chkEastChinaList.Location = new System.Drawing.Point(13, 87);
            this.chkEastChinaList.MultiColumn = true;
            this.chkEastChinaList.Name = "chkEastChinaList";
            this.chkEastChinaList.Size = new System.Drawing.Size(486, 17);
            this.chkEastChinaList.TabIndex = 17;
            this.chkEastChinaList.Tag = "chkEastChina";
            // 
            // chkSouthWestList
            // 
            this.chkSouthWestList.BackColor = System.Drawing.SystemColors.Window;
            this.chkSouthWestList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.chkSouthWestList.CheckOnClick = true;
            this.chkSouthWestList.ColumnWidth = 81;
            this.chkSouthWestList.FormattingEnabled = true;
            this.chkSouthWestList.HorizontalExtent = 5;
            this.chkSouthWestList.Items.AddRange(new object[] { "重庆", "四川", "贵州", "云南", "西藏" });
            this.chkSouthWestList.Location = new System.Drawing.Point(13, 49);
            this.chkSouthWestList.MultiColumn = true;
            this.chkSouthWestList.Name = "chkSouthWestList";
            this.chkSouthWestList.Size = new System.Drawing.Size(486, 17);
            this.chkSouthWestList.TabIndex = 16;
            this.chkSouthWestList.Tag = "chkSouthWest";
            // 
            // chkNorthWestList
            // 
            this.chkNorthWestList.BackColor = System.Drawing.SystemColors.Window;
            this.chkNorthWestList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.chkNorthWestList.CheckOnClick = true;
            this.chkNorthWestList.ColumnWidth = 81;
            this.chkNorthWestList.FormattingEnabled = true;
            this.chkNorthWestList.HorizontalExtent = 5;
            this.chkNorthWestList.Items.AddRange(new object[] { "陕西", "甘肃", "青海", "宁夏", "新疆" });
            this.chkNorthWestList.Location = new System.Drawing.Point(13, 11);
            this.chkNorthWestList.MultiColumn = true;
            this.chkNorthWestList.Name = "chkNorthWestList";
            this.chkNorthWestList.Size = new System.Drawing.Size(486, 17);
            this.chkNorthWestList.TabIndex = 15;
            this.chkNorthWestList.Tag = "chkNorthWest";
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(459, 394);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(100, 23);
            this.btnSave.TabIndex = 18;
            this.btnSave.Text = "保存筛选条件";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(579, 394);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.TabIndex = 19;
            this.btnSearch.Text = "直接搜索";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // plProvince
            // 
            this.plProvince.Controls.Add(this.chkCentralChinaList);
            this.plProvince.Controls.Add(this.chkNorthWestList);
            this.plProvince.Controls.Add(this.chkSouthChinaList);
            this.plProvince.Controls.Add(this.chkNorthChinaList);
            this.plProvince.Controls.Add(this.chkEastChinaList);
            this.plProvince.Controls.Add(this.chkHkMacTaiList);
            this.plProvince.Controls.Add(this.chkSouthWestList);
            this.plProvince.Controls.Add(this.chkNorthEastList);
            this.plProvince.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plProvince.Location = new System.Drawing.Point(83, 83);
            this.plProvince.Name = "plProvince";
            this.plProvince.Size = new System.Drawing.Size(575, 302);
            this.plProvince.TabIndex = 24;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.21477F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 87.78523F));
            this.tableLayoutPanel1.Controls.Add(this.plProvince, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.plRegional, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel4, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.panel3, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(661, 388);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // plRegional
            // 
            this.plRegional.Controls.Add(this.chkNorthWest);
            this.plRegional.Controls.Add(this.chkSouthWest);
            this.plRegional.Controls.Add(this.chkEastChina);
            this.plRegional.Controls.Add(this.chkNorthChina);
            this.plRegional.Controls.Add(this.chkSouthChina);
            this.plRegional.Controls.Add(this.chkCentralChina);
            this.plRegional.Controls.Add(this.chkNorthEast);
            this.plRegional.Controls.Add(this.chkHkMacTai);
            this.plRegional.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plRegional.Location = new System.Drawing.Point(3, 83);
            this.plRegional.Name = "plRegional";
            this.plRegional.Size = new System.Drawing.Size(74, 302);
            this.plRegional.TabIndex = 25;
            // 
            // chkNorthWest
            // 
            this.chkNorthWest.AutoSize = true;
            this.chkNorthWest.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.chkNorthWest.Location = new System.Drawing.Point(3, 10);
            this.chkNorthWest.Name = "chkNorthWest";
            this.chkNorthWest.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chkNorthWest.Size = new System.Drawing.Size(55, 18);
            this.chkNorthWest.TabIndex = 0;
            this.chkNorthWest.Tag = "chkNorthWestList";
            this.chkNorthWest.Text = "西北";
            this.chkNorthWest.UseVisualStyleBackColor = true;
            // 
            // chkSouthWest
            // 
            this.chkSouthWest.AutoSize = true;
            this.chkSouthWest.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.chkSouthWest.Location = new System.Drawing.Point(3, 48);
            this.chkSouthWest.Name = "chkSouthWest";
            this.chkSouthWest.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chkSouthWest.Size = new System.Drawing.Size(55, 18);
            this.chkSouthWest.TabIndex = 1;
            this.chkSouthWest.Tag = "chkSouthWestList";
            this.chkSouthWest.Text = "西南";
            this.chkSouthWest.UseVisualStyleBackColor = true;
            // 
            // chkEastChina
            // 
            this.chkEastChina.AutoSize = true;
            this.chkEastChina.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.chkEastChina.Location = new System.Drawing.Point(3, 86);
            this.chkEastChina.Name = "chkEastChina";
            this.chkEastChina.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chkEastChina.Size = new System.Drawing.Size(55, 18);
            this.chkEastChina.TabIndex = 2;
            this.chkEastChina.Tag = "chkEastChinaList";
            this.chkEastChina.Text = "华东";
            this.chkEastChina.UseVisualStyleBackColor = true;
            // 
            // chkNorthChina
            // 
            this.chkNorthChina.AutoSize = true;
            this.chkNorthChina.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.chkNorthChina.Location = new System.Drawing.Point(3, 124);
            this.chkNorthChina.Name = "chkNorthChina";
            this.chkNorthChina.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chkNorthChina.Size = new System.Drawing.Size(55, 18);
            this.chkNorthChina.TabIndex = 3;
            this.chkNorthChina.Tag = "chkNorthChinaList";
            this.chkNorthChina.Text = "华北";
            this.chkNorthChina.UseVisualStyleBackColor = true;
            // 
            // chkSouthChina
            // 
            this.chkSouthChina.AutoSize = true;
            this.chkSouthChina.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.chkSouthChina.Location = new System.Drawing.Point(3, 162);
            this.chkSouthChina.Name = "chkSouthChina";
            this.chkSouthChina.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chkSouthChina.Size = new System.Drawing.Size(55, 18);
            this.chkSouthChina.TabIndex = 4;
            this.chkSouthChina.Tag = "chkSouthChinaList";
            this.chkSouthChina.Text = "华南";
            this.chkSouthChina.UseVisualStyleBackColor = true;
            // 
            // chkCentralChina
            // 
            this.chkCentralChina.AutoSize = true;
            this.chkCentralChina.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.chkCentralChina.Location = new System.Drawing.Point(3, 200);
            this.chkCentralChina.Name = "chkCentralChina";
            this.chkCentralChina.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chkCentralChina.Size = new System.Drawing.Size(55, 18);
            this.chkCentralChina.TabIndex = 5;
            this.chkCentralChina.Tag = "chkCentralChinaList";
            this.chkCentralChina.Text = "华中";
            this.chkCentralChina.UseVisualStyleBackColor = true;
            // 
            // chkNorthEast
            // 
            this.chkNorthEast.AutoSize = true;
            this.chkNorthEast.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.chkNorthEast.Location = new System.Drawing.Point(2, 238);
            this.chkNorthEast.Name = "chkNorthEast";
            this.chkNorthEast.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chkNorthEast.Size = new System.Drawing.Size(55, 18);
            this.chkNorthEast.TabIndex = 6;
            this.chkNorthEast.Tag = "chkNorthEastList";
            this.chkNorthEast.Text = "东北";
            this.chkNorthEast.UseVisualStyleBackColor = true;
            // 
            // chkHkMacTai
            // 
            this.chkHkMacTai.AutoSize = true;
            this.chkHkMacTai.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.chkHkMacTai.Location = new System.Drawing.Point(3, 276);
            this.chkHkMacTai.Name = "chkHkMacTai";
            this.chkHkMacTai.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chkHkMacTai.Size = new System.Drawing.Size(68, 18);
            this.chkHkMacTai.TabIndex = 7;
            this.chkHkMacTai.Tag = "chkHkMacTaiList";
            this.chkHkMacTai.Text = "港澳台";
            this.chkHkMacTai.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.panel2, 2);
            this.panel2.Controls.Add(this.ucDistrictScreening);
            this.panel2.Controls.Add(this.btnDel);
            this.panel2.Controls.Add(this.rbtUpdate);
            this.panel2.Controls.Add(this.rbtInsert);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 10);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(661, 30);
            this.panel2.TabIndex = 27;
            // 
            // btnDel
            // 
            this.btnDel.Location = new System.Drawing.Point(376, 3);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(100, 23);
            this.btnDel.TabIndex = 55;
            this.btnDel.Text = "删除筛选条件";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // rbtUpdate
            // 
            this.rbtUpdate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rbtUpdate.AutoSize = true;
            this.rbtUpdate.Location = new System.Drawing.Point(93, 5);
            this.rbtUpdate.Name = "rbtUpdate";
            this.rbtUpdate.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.rbtUpdate.Size = new System.Drawing.Size(76, 18);
            this.rbtUpdate.TabIndex = 2;
            this.rbtUpdate.Text = "编辑筛选";
            this.rbtUpdate.UseVisualStyleBackColor = true;
            this.rbtUpdate.Click += new System.EventHandler(this.rbtUpdate_Click);
            // 
            // rbtInsert
            // 
            this.rbtInsert.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rbtInsert.AutoSize = true;
            this.rbtInsert.Checked = true;
            this.rbtInsert.Location = new System.Drawing.Point(6, 5);
            this.rbtInsert.Name = "rbtInsert";
            this.rbtInsert.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.rbtInsert.Size = new System.Drawing.Size(76, 18);
            this.rbtInsert.TabIndex = 1;
            this.rbtInsert.TabStop = true;
            this.rbtInsert.Text = "新增筛选";
            this.rbtInsert.UseVisualStyleBackColor = true;
            this.rbtInsert.Click += new System.EventHandler(this.rbtInsert_Click);
            // 
            // panel4
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.panel4, 2);
            this.panel4.Controls.Add(this.rbtExclude);
            this.panel4.Controls.Add(this.rbtContain);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(0, 50);
            this.panel4.Margin = new System.Windows.Forms.Padding(0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(661, 30);
            this.panel4.TabIndex = 28;
            // 
            // panel3
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.panel3, 2);
            this.panel3.Controls.Add(this.label3);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 40);
            this.panel3.Margin = new System.Windows.Forms.Padding(0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(661, 10);
            this.panel3.TabIndex = 29;
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label3.Location = new System.Drawing.Point(6, 4);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(646, 2);
            this.label3.TabIndex = 3;
            // 
            // ucDistrictScreening
            // 
            this.ucDistrictScreening.CType = RedrawStyleTypeEnum.Normal;
            this.ucDistrictScreening.DataSourceImg = null;
            this.ucDistrictScreening.FormattingEnabled = true;
            this.ucDistrictScreening.itemListHeight = 0;
            this.ucDistrictScreening.itemListWidth = 0;
            this.ucDistrictScreening.Location = new System.Drawing.Point(175, 4);
            this.ucDistrictScreening.Name = "ucDistrictScreening";
            this.ucDistrictScreening.Size = new System.Drawing.Size(168, 20);
            this.ucDistrictScreening.TabIndex = 56;
            // 
            // DistrictScreeningView
            // 
            this.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(661, 427);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DistrictScreeningView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "设置地区筛选条件";
            this.plProvince.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.plRegional.ResumeLayout(false);
            this.plRegional.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
