/*
 * Shows a paged, filterable grid of members and passes every data access and dialog to the
 * injected Presenter. The Init methods fill the filter combos and only then attach their change
 * handlers, so setting a default does not start a query. A filter change, the search button or a
 * finished bulk action calls SearchMemberInfoList, which counts the matches, works out the page
 * total and binds page 1. The previous, next and jump buttons then call
 * SearchMemberInfoListByPageNum, which loads one page without counting again. Bulk actions read
 * member ids from the selected grid rows and filter them on the blacklist cell text written by
 * BindView.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.OrderCRM.Common;
using DevExpress.XtraEditors;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;

namespace jalrero.OrderCRM.View
{
    public partial class SMSMemberManageView : UserControl
    {
        /// <summary>
        /// 当前页码
        /// </summary>
        private int _pageNum;

        /// <summary>
        /// 总记录数
        /// </summary>
        private int _totalCount;

        /// <summary>
        /// 总页码
        /// </summary>
        private int _totalPageNum;


        /// <summary>
        /// Must be assigned before any search, bind or menu action, because those paths call it
        /// without a null check.
        /// </summary>
        public ISMSMemberManagePresenter Presenter { get; set; }
        /// <summary>
        /// Caches shop names by shop id for GetmemberType, including the fallback text for ids the
        /// lookup cannot find. Entries are only ever added, so each id is looked up once for the
        /// life of the view.
        /// </summary>
        Dictionary<int, string> _dicShop = new Dictionary<int, string>();
        /// <summary>
        /// Used only on this side, for the page count and the status label. It is not passed to the
        /// presenter, which receives just the page number.
        /// </summary>
        private int _pageSize = 500;
        public SMSMemberManageView()
        {
            InitializeComponent();
            this.dgvMemberInfo.AddCheckBoxColumn();
            this.dgvMemberInfo.CheckBoxColumnVisible = true;
        }
        #region init data
        /// <summary>
        /// 初始化等级combox
        /// </summary>
        public void InitcmbMemberGrade(IList<Bean> gradeList)
        {
            if (gradeList != null)
            {
                // Binding an empty list first makes the combo rebind even when it is given the
                // same list instance as before.
                this.cmbMemberGrade.DataSource = new List<Bean>();
                this.cmbMemberGrade.DataSource = gradeList;
                this.cmbMemberGrade.DisplayMember = "Name";
                this.cmbMemberGrade.ValueMember = "Value";
                //设置默认选定的
                this.cmbMemberGrade.SelectedValue = "0";
                // Subscribed after the default value is set, so filling the combo does not run a
                // search. Each call adds the handler again.
                this.cmbMemberGrade.SelectedIndexChanged += cmbMemberGrade_SelectedIndexChanged;
            }
        }

        /// <summary>
        /// 初始化是否黑名单combox
        /// </summary>
        public void Initcmbisblacklist(IList<Bean> blacklist)
        {
            if (blacklist != null)
            {
                this.cmbisblacklist.DataSource = new List<Bean>();
                this.cmbisblacklist.DataSource = blacklist;
                this.cmbisblacklist.DisplayMember = "Name";
                this.cmbisblacklist.ValueMember = "Value";
                //设置默认选定的
                this.cmbisblacklist.SelectedValue = "1";
                this.cmbisblacklist.SelectedIndexChanged += cmbisblacklist_SelectedIndexChanged;
            }
        }

        /// <summary>
        /// 初始化来源combox
        /// </summary>
        public void InitcmbShop(IList<BeanWithImg> shopidList)
        {
            if (shopidList != null)
            {
                this.cmbShop.DataSource = new List<BeanWithImg>();
                this.cmbShop.DataSource = shopidList;
                this.cmbShop.DisplayMember = "Name";
                this.cmbShop.ValueMember = "Value";
                //设置默认选定的
                this.cmbShop.SelectedValue = "-1";
                // The shop combo's change handler is also routed straight into
                // SearchMemberInfoList.
                this.cmbShop.SelectedIndexChanged += cmbtype_SelectedIndexChanged;
            }
        }

        /// <summary>
        /// 初始化分组名称combox
        /// </summary>
        public void InitcmbGroupName(IList<Bean> groupList)
        {
            if (groupList != null)
            {
                this.cmbgroupname.DataSource = new List<Bean>();
                this.cmbgroupname.DataSource = groupList;
                this.cmbgroupname.DisplayMember = "Name";
                this.cmbgroupname.ValueMember = "Value";
                //设置默认选定的
                this.cmbgroupname.SelectedValue = "0";
                this.cmbgroupname.SelectedIndexChanged += cmbgroupname_SelectedIndexChanged;
            }
        }

        /// <summary>
        /// 初始化发送状态combox
        /// </summary>
        public void InitcmbSendState(IList<Bean> beanList)
        {
            if (beanList != null)
            {
                this.cmbSendState.DataSource = new List<Bean>();
                this.cmbSendState.DataSource = beanList;
                this.cmbSendState.DisplayMember = "Name";
                this.cmbSendState.ValueMember = "Value";
                //设置默认选定的
                this.cmbSendState.SelectedValue = "1";
                // SearchMemberInfoList refuses to run while txtDay is empty, and the designer
                // gives it no text. This call, with a non-null list, is therefore what makes a
                // search possible. The default "1" gives a cutoff one day before now.
                txtDay.Text = "1";
                this.cmbSendState.SelectedIndexChanged += cmbSendState_SelectedIndexChanged;
            }
            // The day box and its suffix label stay hidden until the send-state handler selects
            // the value "9".
            txtDay.Visible = false;
            label8.Visible = false;
        }
        #endregion

        #region 界面数据绑定
        /// <summary>
        /// 界面数据绑定
        /// </summary>
        /// <param name="memberInfoList"></param>
        public void BindView(IList<Sys_MemberInfo> memberInfoList)
        {
            //清空之前行
            this.dgvMemberInfo.Rows.Clear();
            // The grid is cleared above, so a null or empty list leaves it empty, and the grade
            // list is not fetched in that case.
            if (memberInfoList != null && memberInfoList.Count > 0)
            {
                //取会员等级级别
                IList<Sys_MemberGrade> memberGradeList = this.Presenter.GetMemberGrade();
                foreach (var item in memberInfoList)
                {
                    int rowIndex = this.dgvMemberInfo.Rows.Add();
                    DataGridViewRow row = this.dgvMemberInfo.Rows[rowIndex];
                    // Bulk actions read this hidden memberId cell back through DataConvert.ToInt,
                    // so it must hold the member's id.
                    row.Cells["memberId"].Value = item.MemberId;
                    row.Cells["shopname"].Value = GetmemberType(item.ShopId);
                    row.Cells["memberNick"].Value = item.MemberNick;
                    row.Cells["memberName"].Value = item.MemberName;
                    row.Cells["mobile"].Value = item.Mobile;
                    row.Cells["PayCount"].Value = item.PayCount;
                    row.Cells["PayAccount"].Value = item.PayAccount;
                    row.Cells["memberGrade"].Value = GetmemberGrade(item.MemberGrades, memberGradeList);
                    // A default DateTime prints with year 0001, so such values are shown as a
                    // blank cell rather than as a date.
                    if (DataConvert.ToString(item.RecentlyTime).Contains("0001"))
                    {
                        row.Cells["recenltyTradeTime"].Value = "";
                    }
                    else
                    {
                        row.Cells["recenltyTradeTime"].Value = item.RecentlyTime;
                    }
                    row.Cells["group"].Value = item.GroupName;

                    // The text written here is what GetMemberIdList and GetGroupMemberIdList
                    // compare against "黑名单" to decide whether a row is blacklisted.
                    row.Cells["isBlacklist"].Value = GetmemberBlacklist(item.IsBlacklist);
                }
                dgvMemberInfo.SortRowHeaderIndex();
            }
        }
        #endregion

        #region 事件
        private void cmbMemberGrade_SelectedIndexChanged(object sender, EventArgs e)
        {
            SearchMemberInfoList();
        }
        private void cmbisblacklist_SelectedIndexChanged(object sender, EventArgs e)
        {
            SearchMemberInfoList();
        }
        private void cmbtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            SearchMemberInfoList();
        }
        private void cmbgroupname_SelectedIndexChanged(object sender, EventArgs e)
        {
            SearchMemberInfoList();
        }
        /// <summary>
        /// Copies the selected value into txtDay, which SearchMemberInfoList reads as a day count.
        /// For example, value "3" gives a cutoff three days before now.
        /// </summary>
        private void cmbSendState_SelectedIndexChanged(object sender, EventArgs e)
        {
            txtDay.Visible = false;
            label8.Visible = false;
            string txt = DataConvert.ToString(this.cmbSendState.SelectedValue);
            txtDay.Text = txt;

            // Value "8" keeps txtDay at 8, and SearchMemberInfoList treats that as no cutoff by
            // passing a default DateTime.
            if (txt == "8")
            {
                txtDay.Text="8";
            }
            //当发送状态选择为指定天数，可编辑天数
            if (txt == "9") //指定天数
            {
                // Starts the editable count at 0, which the search turns into a cutoff of now.
                txtDay.Text = "0";
                txtDay.Visible = true;
                label8.Visible = true;
            }
            // Runs after txtDay is updated, so the query uses the new day count.
            SearchMemberInfoList();
        }

        /// <summary>
        /// 从数据库更新会员信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUpdateMember_Click(object sender, EventArgs e)
        {
            //更新会员list
            this.Presenter.OnUpdateMember();
        }

        /// <summary>
        /// 启动会员等级设置界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripGradeSet_Click(object sender, EventArgs e)
        {
            this.Presenter.OnStartGradeSet();
        }

        /// <summary>
        /// 启动会员分组设置界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripGroupSet_Click(object sender, EventArgs e)
        {
            this.Presenter.OnStartGroup();
        }

        /// <summary>
        /// 导入会员数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnmemberexport_Click(object sender, EventArgs e)
        {
            this.Presenter.OnStartImportMember();
        }

        /// <summary>
        /// 查询会员数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            SearchMemberInfoList();
        }
        #endregion

        #region other
        /// <summary>
        /// Returns the cached name when one exists. Otherwise it looks the shop up, caches the
        /// result and returns it, using "导入" when the lookup returns null.
        /// </summary>
        private string GetmemberType(int shopid)
        {
            if (!_dicShop.ContainsKey(shopid))
            {
                Sys_shop shop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(shopid);
                if (shop != null)
                {
                    _dicShop.Add(shopid, shop.Name);
                    return shop.Name;
                }
                else
                {
                    _dicShop.Add(shopid, "导入");
                    return "导入";
                }
            }
            return _dicShop[shopid];

        }
        /// <summary>
        /// Turns the numeric blacklist flag into display text: 0 gives "黑名单", 1 gives "否" and any
        /// other value gives an empty string. The row filters later rely on exactly the "黑名单" text.
        /// </summary>
        private string GetmemberBlacklist(int black)
        {
            switch (black)
            {
                case 0:
                    return "黑名单";
                case 1:
                    return "否";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Returns the name of the first grade whose GradeCode equals gradecode. It falls back to
        /// "店铺客户" when there is no match or the list is null or empty.
        /// </summary>
        private string GetmemberGrade(int gradecode, IList<Sys_MemberGrade> memberGradeList)
        {
            string gradeName = "店铺客户";
            if (memberGradeList != null && memberGradeList.Count > 0)
            {
                foreach (var item in memberGradeList)
                {
                    if (gradecode == item.GradeCode)
                    {
                        gradeName = item.GradeName;
                        break;
                    }
                }
            }
            return gradeName;
        }

        /// <summary>
        /// Turns a zero mark into "未发送"; every other value gives "已发送".
        /// </summary>
        private string GetMarkSendState(int mark)
        {
            if (mark == 0)
            {
                return "未发送";
            }
            return "已发送";
        }


        /// <summary>
        /// Starts a fresh query from the current filter values, recounts the matches, resets to
        /// page 1 and binds it.
        /// </summary>
        public void SearchMemberInfoList()
        {
            int membergrade = DataConvert.ToInt(this.cmbMemberGrade.SelectedValue);
            int isblacklist = DataConvert.ToInt(this.cmbisblacklist.SelectedValue);
            int shopid = DataConvert.ToInt(this.cmbShop.SelectedValue);
            // This check comes before any presenter call, so an empty day box stops the whole
            // search with only a message.
            if (string.IsNullOrEmpty(this.txtDay.Text))
            {
                XtraMessageBox.Show("已发短信过滤时间不能为空");
                return;
            }
            int day = DataConvert.ToInt(this.txtDay.Text.Trim());
            // The default DateTime stays in place when the day count is 8, so the presenter
            // receives DateTime.MinValue in that case.
            DateTime recentlyTime = new DateTime();
            if (day != 8)
            {
                // For example, a day count of 3 gives a cutoff of the current time minus three
                // days, and 0 gives the current time.
                recentlyTime = DateTime.Now.AddDays(-day);
            }

            string membername = this.txtmemberName.Text.Trim();
            string mobile = this.txtmembermobile.Text.Trim();
            // The group filter sends the combo's display text, not its selected value.
            string groupname = this.cmbgroupname.Text.Trim();
            _totalCount = Presenter.GetMemberInfoListCount(shopid, isblacklist, membergrade, recentlyTime, membername, mobile, groupname);

            // Rounds up. For example, 1201 records at 500 per page gives 2 with a remainder of
            // 201, so there are 3 pages.
            _totalPageNum = _totalCount / _pageSize;
            if (_totalCount % _pageSize > 0)
            {
                _totalPageNum++;
            }
            if (_totalPageNum > 0)
            {
                _pageNum = 1;
                // With more than one page, paging is enabled but Previous is turned off, because
                // the view starts on page 1. With one page, all paging controls are disabled.
                if (_totalPageNum > 1)
                {
                    SetEnable(true);
                    btnPre.Enabled = false;
                }
                else
                {
                    SetEnable(false);
                }
                IList<Sys_MemberInfo> memberInfoList = Presenter.GetMemberInfoList(shopid, isblacklist, membergrade, recentlyTime, membername, mobile, groupname, _pageNum);
                BindView(memberInfoList);
                lblTotalPage.Text = "共" + _totalPageNum + "页,当前第" + _pageNum + "页,每页显示" + _pageSize + "条,总共" + _totalCount + "条";
            }
            else
            {
                // No matches clears the grid and disables paging without calling
                // GetMemberInfoList. The label text is left as it was.
                dgvMemberInfo.Rows.Clear();
                SetEnable(false);
            }
        }
        /// <summary>
        /// 根据地xx页显示数据
        /// </summary>
        /// <param name="pageNum"></param>
        private void SearchMemberInfoListByPageNum(int pageNum)
        {
            // Reads the filter controls anew but does not recompute _totalCount or _totalPageNum.
            // The callers set the button states and the label.
            int membergrade = DataConvert.ToInt(this.cmbMemberGrade.SelectedValue);
            int isblacklist = DataConvert.ToInt(this.cmbisblacklist.SelectedValue);
            int shopid = DataConvert.ToInt(this.cmbShop.SelectedValue);
            if (string.IsNullOrEmpty(this.txtDay.Text))
            {
                XtraMessageBox.Show("已发短信过滤时间不能为空");
                return;
            }
            int day = DataConvert.ToInt(this.txtDay.Text.Trim());
            DateTime recentlyTime = new DateTime();
            if (day != 8)
            {
                recentlyTime = DateTime.Now.AddDays(-day);
            }
            string membername = this.txtmemberName.Text.Trim();
            string mobile = this.txtmembermobile.Text.Trim();
            string groupname = this.cmbgroupname.Text.Trim();
            //查询获得会员信息list
            IList<Sys_MemberInfo> memberInfoList = Presenter.GetMemberInfoList(shopid, isblacklist, membergrade, recentlyTime, membername, mobile, groupname, pageNum);
            //绑定界面数据
            this.BindView(memberInfoList);
        }
        #endregion

        private void dgvMemberInfo_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
        }

        public void ShowMessage(string message)
        {
            // Shows an information box with an OK button and the caption "提示".
            DevExpress.XtraEditors.XtraMessageBox.Show(message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void 批量设置黑名单ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            SetMemberBlack();
        }
        /// <summary>
        /// Works on the selected rows that are not yet blacklisted. It reloads from page 1 only
        /// after the presenter call, so the new state shows in the grid.
        /// </summary>
        private void SetMemberBlack()
        {
            IList<int> memberidlist = GetMemberIdList(true);
            if (memberidlist == null || memberidlist.Count < 1)
            {
                return;
            }
            // The second argument is true here when adding members and false in SetMemberBackBlack
            // when restoring them.
            this.Presenter.UpdateMemberBlcklist(memberidlist, true);
            XtraMessageBox.Show("添加到黑名单成功!");
            SearchMemberInfoList();
        }

        private void 恢复ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            SetMemberBackBlack();
        }
        /// <summary>
        /// The mirror of SetMemberBlack: it sends only the selected rows that are currently
        /// blacklisted, with the flag set to false.
        /// </summary>
        private void SetMemberBackBlack()
        {
            IList<int> memberidlist = GetMemberIdList(false);
            if (memberidlist == null || memberidlist.Count < 1)
            {
                return;
            }
            this.Presenter.UpdateMemberBlcklist(memberidlist, false);
            XtraMessageBox.Show("从黑名单恢复成功!");
            SearchMemberInfoList();
        }

        private void 发送短信ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SendMessage();
        }

        /// <summary>
        /// Stops before any presenter call if a blacklisted row is selected or no row is selected.
        /// The ids are then turned back into full member records, which the SMS send view receives.
        /// </summary>
        private void SendMessage()
        {
            IList<int> memberidlist = GetGroupMemberIdList();
            if (memberidlist != null && memberidlist.Count > 0)
            {
                IList<Sys_MemberInfo> memberList = GetMemberInfoList(memberidlist);
                // This covers the case where the ids came from the grid but the presenter returned
                // no members for them.
                if (memberList == null || memberList.Count < 1)
                {
                    XtraMessageBox.Show("请先选择操作的会员!", "操作提示", MessageBoxButtons.OK);
                    return;
                }
                this.Presenter.OnStartMessageSendView(memberList);
            }
        }

        private void 批量分组ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetMemberIngroup();
        }
        /// <summary>
        /// Asks the presenter for a group name first. A null or empty name ends the action with no
        /// changes and no refresh.
        /// </summary>
        private void SetMemberIngroup()
        {
            IList<int> memberidlist = GetGroupMemberIdList();
            if (memberidlist != null && memberidlist.Count > 0)
            {
                //选择分组
                string groupname = this.Presenter.Start();
                if (!string.IsNullOrEmpty(groupname))
                {
                    if (memberidlist != null && memberidlist.Count > 0)
                    {
                        foreach (int memberid in memberidlist)
                        {
                            // Runs one presenter call per member; the true flag adds the member to
                            // the named group.
                            this.Presenter.UpdateOrDeleteMemberGroupById(memberid, groupname, true);
                        }
                    }
                    XtraMessageBox.Show("添加分组成功!");
                    // The refresh resets the view to page 1, because it goes through the full
                    // search.
                    this.SearchMemberInfoList();
                }
            }
        }
        private void 批量删除分组会员ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetMemberOutgroup();
        }

        /// <summary>
        /// Uses the same selection and group prompt as SetMemberIngroup, but passes false so each
        /// member leaves the chosen group.
        /// </summary>
        private void SetMemberOutgroup()
        {
            IList<int> memberidlist = GetGroupMemberIdList();
            if (memberidlist != null && memberidlist.Count > 0)
            {
                //选择分组
                string groupname = this.Presenter.Start();
                if (!string.IsNullOrEmpty(groupname))
                {
                    if (memberidlist != null && memberidlist.Count > 0)
                    {
                        foreach (int memberid in memberidlist)
                        {
                            this.Presenter.UpdateOrDeleteMemberGroupById(memberid, groupname, false);
                        }
                    }
                    XtraMessageBox.Show("退出分组成功!");
                    this.SearchMemberInfoList();
                }
            }
        }

        /// <summary>
        /// 获得会员idlist
        /// </summary>
        /// <returns></returns>
        private IList<int> GetMemberIdList(bool isblack)
        {
            IList<int> memberidlist = new List<int>();
            if (dgvMemberInfo.SelectedRows.Count <= 0)
            {
                XtraMessageBox.Show("请先选择操作的会员!", "操作提示", MessageBoxButtons.OK);
                return null;
            }
            foreach (DataGridViewRow row in dgvMemberInfo.SelectedRows)
            {
                if (isblack)
                {
                    if (DataConvert.ToString(row.Cells["isBlacklist"].Value) == "黑名单")
                    {
                        continue;
                    }
                }
                else
                {
                    if (DataConvert.ToString(row.Cells["isBlacklist"].Value) != "黑名单")
                    {
                        continue;
                    }
                }
                memberidlist.Add(DataConvert.ToInt(row.Cells["memberId"].Value));
            }
            if (memberidlist.Count < 1)
            {
                if (isblack)
                {
                    XtraMessageBox.Show("所选择的会员全部为黑名单会员,请重新选择操作的会员!", "操作提示", MessageBoxButtons.OK);
                }
                else
                {
                    XtraMessageBox.Show("所选择的会员全部为非黑名单会员,请重新选择操作的会员!", "操作提示", MessageBoxButtons.OK);
                }
                return null;
            }
            return memberidlist;
        }
        /// <summary>
        /// 获得发送短信的会员idlist
        /// </summary>
        /// <returns></returns>
        private IList<int> GetGroupMemberIdList()
        {
            IList<int> memberidlist = new List<int>();
            bool hasblack = false;
            foreach (DataGridViewRow row in this.dgvMemberInfo.Rows)
            {
                if (row.Selected)
                {
                    if (DataConvert.ToString(row.Cells["isBlacklist"].Value) == "黑名单")
                    {
                        hasblack = true;
                        break;
                    }
                    memberidlist.Add(DataConvert.ToInt(row.Cells["memberId"].Value));
                }
            }
            if (hasblack)
            {
                XtraMessageBox.Show("当前选择操作的会员中有黑名单会员!", "操作提示", MessageBoxButtons.OK);
                return null;
            }
            if (memberidlist.Count < 1)
            {
                XtraMessageBox.Show("请先选择操作的会员!", "操作提示", MessageBoxButtons.OK);
                return null;
            }
            return memberidlist;
        }

        /// <summary>
        /// Loads full member records for the given ids through the presenter instead of reading
        /// them from the grid cells.
        /// </summary>
        private IList<Sys_MemberInfo> GetMemberInfoList(IList<int> memberIdList)
        {
            return Presenter.GetMemberInfoListById(memberIdList);
        }

        private void btSend_Click(object sender, EventArgs e)
        {
            SendMessage();
        }

        private void btSetblack_Click(object sender, EventArgs e)
        {
            SetMemberBlack();
        }

        private void btOutblack_Click(object sender, EventArgs e)
        {
            SetMemberBackBlack();
        }

        private void btIngroup_Click(object sender, EventArgs e)
        {
            SetMemberIngroup();
        }

        private void btOutgroup_Click(object sender, EventArgs e)
        {
            SetMemberOutgroup();
        }

        /// <summary>
        /// 上一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPre_Click(object sender, EventArgs e)
        {
            // Going back from page 2 lands on page 1, which turns off Previous. Next is turned on
            // again in either case.
            _pageNum--;
            if (_pageNum <= 1)
            {
                btnPre.Enabled = false;
                btnNext.Enabled = true;
            }
            else
            {
                btnPre.Enabled = true;
                btnNext.Enabled = true;
            }
            SearchMemberInfoListByPageNum(_pageNum);
            lblTotalPage.Text = "共" + _totalPageNum + "页,当前第" + _pageNum + "页,每页显示" + _pageSize + "条,总共" + _totalCount + "条";
        }

        /// <summary>
        /// 下一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNext_Click(object sender, EventArgs e)
        {
            // For example, moving from page 2 of 3 to page 3 turns off Next and keeps Previous on.
            _pageNum++;
            if (_pageNum >= _totalPageNum)
            {
                btnPre.Enabled = true;
                btnNext.Enabled = false;
            }
            else
            {
                btnPre.Enabled = true;
                btnNext.Enabled = true;
            }
            SearchMemberInfoListByPageNum(_pageNum);
            lblTotalPage.Text = "共" + _totalPageNum + "页,当前第" + _pageNum + "页,每页显示" + _pageSize + "条,总共" + _totalCount + "条";

        }

        /// <summary>
        /// 跳转
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTurn_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.txtpage.Text.Trim()))
            {
                return;
            }
            // The key filter lets only digits into txtpage, so the value here is a non-negative
            // number. It is then clamped: 0 or 1 goes to page 1, and on a 3-page result 7 goes to
            // page 3.
            int pageNum = DataConvert.ToInt(this.txtpage.Text.Trim());
            if (pageNum <= 1)
            {
                _pageNum = 1;
                this.btnNext.Enabled = true;
                this.btnPre.Enabled = false;
            }
            else if (pageNum >= _totalPageNum)
            {
                _pageNum = _totalPageNum;
                this.btnNext.Enabled = false;
                this.btnPre.Enabled = true;
            }
            else
            {
                _pageNum = pageNum;
                this.btnNext.Enabled = true;
                this.btnPre.Enabled = true;
            }
            SearchMemberInfoListByPageNum(_pageNum);
            lblTotalPage.Text = "共" + _totalPageNum + "页,当前第" + _pageNum + "页,每页显示" + _pageSize + "条,总共" + _totalCount + "条";
        }

        /// <summary>
        /// 翻页设置翻页按钮可用状态
        /// </summary>
        /// <param name="enable"></param>
        private void SetEnable(bool enable)
        {
            // Switches all four paging controls together. Callers that enable them then turn off
            // whichever direction the current page does not allow.
            btnPre.Enabled = enable;
            btnNext.Enabled = enable;
            btnTurn.Enabled = enable;
            txtpage.Enabled = enable;
        }

        private void txtpage_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 8 is backspace, so deleting still works while every other non-digit key is
            // dropped by marking it handled.
            if (!char.IsNumber(e.KeyChar) && e.KeyChar != (char)8)
            {
                e.Handled = true;
            }
        }

        private void 删除会员ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Unlike the bool overload, this collects every selected row, including blacklisted
            // ones. It returns null only when nothing is selected.
            IList<int> memberidlist = GetMemberIdList();
            if (memberidlist == null)
            {
                return;
            }
            this.Presenter.DeleteMember(memberidlist);
            XtraMessageBox.Show("会员批量删除成功");
            this.SearchMemberInfoList();
        }

        /// <summary>
        /// Walks all rows and keeps the ids of the selected ones. The empty-selection message here
        /// names deletion as the action.
        /// </summary>
        private IList<int> GetMemberIdList()
        {
            IList<int> memberidlist = new List<int>();
            foreach (DataGridViewRow row in this.dgvMemberInfo.Rows)
            {
                if (row.Selected)
                {
                    memberidlist.Add(DataConvert.ToInt(row.Cells["memberId"].Value));
                }
            }
            if (memberidlist.Count < 1)
            {
                XtraMessageBox.Show("请先选择要删除的会员!", "操作提示", MessageBoxButtons.OK);
                return null;
            }
            return memberidlist;
        }

        private void txtDay_KeyPress(object sender, KeyPressEventArgs e)
        {
            //验证只能输入数字
            if (!char.IsNumber(e.KeyChar) && e.KeyChar != (char)8)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Does the same as the context menu's grade item.
        /// </summary>
        private void btnGradeSet_Click(object sender, EventArgs e)
        {
            this.Presenter.OnStartGradeSet();
        }

        /// <summary>
        /// Does the same as the context menu's group item.
        /// </summary>
        private void btGroupSet_Click(object sender, EventArgs e)
        {
            this.Presenter.OnStartGroup();
        }
    }
}
