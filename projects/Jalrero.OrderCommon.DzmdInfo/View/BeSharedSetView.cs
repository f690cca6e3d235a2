/*
 * Lets the user choose, for each waybill source in the source list (ids 26, 1 and 50), whether to
 * use waybill numbers shared by others. The user verifies an account, picks one shared shipping
 * entry, and the choice is saved to user config. IntialView fills the source list and loads the
 * saved on/off flag and account name; changing the source reloads both and clears the verified
 * list. Verifying through Presenter.Check and GetResponse.GetShare binds entries valued
 * "logisticsId_shareId" to cmbAddress and caches each entry's remaining count. The detail buttons
 * and btnAdd split that value back apart, and btnAdd writes the config and closes the form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.DzmdInfo.Common.Enum;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity.Enum;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using LogisticsCompanyGetter = Jalrero.OrderCommon.DzmdInfo.Common.Enum.LogisticsCompanyGetter;
using PddLogisticsCompanyGetter = Jalrero.OrderCommon.DzmdInfo.Common.Enum.PddLogisticsCompanyGetter;

namespace Jalrero.OrderCommon.DzmdInfo.View
{
    public partial class BeSharedSetView : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Remaining count per share entry Id, filled by btnCheckss_Click and read when an address
        /// is selected. A repeat verification overwrites an entry and nothing is ever removed, so
        /// counts from other sources stay in the dictionary.
        /// </summary>
        private Dictionary<int, int> _dicSurplusCount = new Dictionary<int, int>();

        /// <summary>
        /// Used only by btnCheckss_Click to verify the account, so it must be assigned before that
        /// button is clicked.
        /// </summary>
        public IWayBillCodeSharePresenter Presenter
        { get; set; }

        /// <summary>
        /// Leaves the source list empty; IntialView must be called afterwards, since every handler
        /// reads cmbSourceFrom.SelectedValue.
        /// </summary>
        public BeSharedSetView()
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;

        }

        /// <summary>
        /// 初始化页面
        /// </summary>
        public void IntialView()
        {
            // Index 0 is the first Bean from GetSourceFrom, so the form always opens on source 26.
            var iList = GetSourceFrom();
            cmbSourceFrom.DataSource = iList;
            cmbSourceFrom.DisplayMember = "Name";
            cmbSourceFrom.ValueMember = "Value";
            cmbSourceFrom.SelectedIndex = 0;
            var sourceFromId = DataConvert.ToInt(cmbSourceFrom.SelectedValue.ToString());
            // The on/off flag for every source lives in section "Share" under
            // "<id>_ShareOpenValue" and defaults to "false". btnAdd writes bool.ToString(), which
            // gives "True" or "False", hence the lowercase comparison.
            string isShareOpen = ToolServer.ConfigData.GetUserConfig("AppConfig", "Share", sourceFromId.ToString() + "_ShareOpenValue", "false");
            if (isShareOpen.ToLower() == "true")
            {
                rdbOpen.Checked = true;
                rdbStop.Checked = false;
                SetEnable(true);
            }
            else
            {
                rdbStop.Checked = true;
                rdbOpen.Checked = false;
                SetEnable(false);
            }

            //甩手账号
            var ssuserName = string.Empty;
            // The account name is kept in a different section per source (1 → CNShare, 26 → Share,
            // 50 → DYShare), the same sections btnAdd_Click writes to. Any other id leaves the box
            // empty.
            if (sourceFromId == 1)
            {
                ssuserName = ToolServer.ConfigData.GetUserConfig("AppConfig", "CNShare", "ShareRenrafenUserName", ""); 
            }
            else if (sourceFromId == 26)
            {
                ssuserName = ToolServer.ConfigData.GetUserConfig("AppConfig", "Share", "ShareRenrafenUserName", ""); 
            }
            else if (sourceFromId == 50)
            {
                ssuserName = ToolServer.ConfigData.GetUserConfig("AppConfig", "DYShare", "ShareRenrafenUserName", ""); 
            }
            txtssUserName.Text = ssuserName;

        }


        /// <summary>
        /// 获取来源
        /// </summary>
        /// <returns></returns>
        public IList<Bean> GetSourceFrom()
        {
            // Each Value is the source id as a string. Handlers convert it with DataConvert.ToInt
            // or compare it with "1", "26" or "50", so these strings must match those checks.
            List<Bean> blist = new List<Bean>();
            //拼多多电子面单
            Bean bean1 = new Bean();
            bean1.Name = "拼多多电子面单";
            bean1.Value = "26";
            blist.Add(bean1);
            //菜鸟电子面单
            Bean bean2 = new Bean();
            bean2.Name = "菜鸟电子面单";
            bean2.Value = "1";
            blist.Add(bean2);
            //抖音电子面单
            Bean bean3 = new Bean();
            bean3.Name = "抖音电子面单";
            bean3.Value = "50";
            blist.Add(bean3);
            return blist;
        }

        /// <summary>
        /// 单号来源变化事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbSourceFrom_SelectedIndexChanged(object sender, EventArgs e)
        {
            //显示当前面单来源设置
            var sourceFromId = DataConvert.ToInt(cmbSourceFrom.SelectedValue.ToString());
            string isShareOpen = ToolServer.ConfigData.GetUserConfig("AppConfig", "Share", sourceFromId.ToString() + "_ShareOpenValue", "false");
            //甩手账号
            var ssuserName = string.Empty;
            if (sourceFromId == 1)
            {
                ssuserName = ToolServer.ConfigData.GetUserConfig("AppConfig", "CNShare", "ShareRenrafenUserName", "");
            }
            else if (sourceFromId == 26)
            {
                ssuserName = ToolServer.ConfigData.GetUserConfig("AppConfig", "Share", "ShareRenrafenUserName", "");
            }
            else if (sourceFromId == 50)
            {
                ssuserName = ToolServer.ConfigData.GetUserConfig("AppConfig", "DYShare", "ShareRenrafenUserName", "");
            }
            txtssUserName.Text = ssuserName;

            // Switching source reloads the name and the on/off state and clears the address list
            // and remaining count, so the new source must be verified again.
            cmbAddress.DataSource = null;
            lblsurplusCount.Text = string.Empty;
            if (isShareOpen.ToLower() == "true")
            {
                rdbOpen.Checked = true;
                rdbStop.Checked = false;
                SetEnable(true);
            }
            else
            {
                rdbStop.Checked = true;
                rdbOpen.Checked = false;
                SetEnable(false);
            }
        }


        /// <summary>
        /// 发货地址变化事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbAddress_SelectedIndexChanged(object sender, EventArgs e)
        {
            int shareId = 0;
            // Null when the list was cleared by a source change or by a search that found nothing.
            if (cmbAddress.SelectedValue == null)
            {
                return;
            }
            // The value has the form "logisticsId_shareId"; for example, "3_105" gives share Id
            // 105. A value without an underscore leaves the label as it was.
            string[] arr = cmbAddress.SelectedValue.ToString().Split('_');
            if (arr.Length >= 2)
            {
                shareId = DataConvert.ToInt(arr[1]);
                // A negative count is shown as 0, so -2 displays "0". The Id is looked up in
                // _dicSurplusCount, which btnCheckss_Click fills before binding the list.
                if (DataConvert.ToInt(_dicSurplusCount[shareId].ToString()) < 0)
                {
                    lblsurplusCount.Text = "0";
                }
                else
                {
                    lblsurplusCount.Text = _dicSurplusCount[shareId].ToString();
                }
            }

        }

        /// <summary>
        /// Bound to Click, not CheckedChanged, so setting Checked in code does not reach these
        /// handlers. That is why IntialView and the source change call SetEnable themselves.
        /// </summary>
        private void rdbOpen_Click(object sender, EventArgs e)
        {
            SetEnable(true);
        }

        private void rdbStop_Click(object sender, EventArgs e)
        {
            SetEnable(false);
        }

        /// <summary>
        /// Switches the account fields, address list, verify button and detail buttons together.
        /// The source list and btnAdd stay usable, so the off state can still be saved.
        /// </summary>
        public void SetEnable(bool enable)
        {
            txtssUserName.Enabled = enable;
            txtssUserPass.Enabled = enable;
            cmbAddress.Enabled = enable;
            btnCheckss.Enabled = enable;
            lblsurplusCount.Visible = enable;
            btnSearchPrintDetail.Enabled = enable;
            btnSearchRecoverDetail.Enabled = enable;
        }

        private void btnCheckss_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(cmbSourceFrom.SelectedValue.ToString()))
            {
                XtraMessageBox.Show("请先选择电子面单来源！");
                return;
            }
            if (string.IsNullOrEmpty(txtssUserName.Text.Trim()))
            {
                XtraMessageBox.Show("请先填写甩手账号！");
                return;
            }
            if (string.IsNullOrEmpty(txtssUserPass.Text.Trim()))
            {
                XtraMessageBox.Show("请先填写甩手密码！");
                return;
            }
            // Both fields are trimmed before the check. The password is used only here;
            // btnAdd_Click does not write it to config.
            bool blCheck = this.Presenter.Check(txtssUserName.Text.Trim(), txtssUserPass.Text.Trim());
            if (!blCheck)
            {
                // On failure the list is disabled and the count hidden, but previously bound
                // entries remain in cmbAddress.
                cmbAddress.Enabled = false;
                lblsurplusCount.Visible = false;
                XtraMessageBox.Show("甩手账号或密码错误，请重新输入验证！");
            }
            else
            {
                cmbAddress.Enabled = true;
                lblsurplusCount.Visible = true;
                //下面是获取网单分享配置信息接口
                var datalist = GetResponse.GetShare(txtssUserName.Text.Trim(),DataConvert.ToInt(cmbSourceFrom.SelectedValue.ToString()));

                //获取物流公司
                IList<Bean> shareList = new List<Bean>();
                if (datalist != null && datalist.Count > 0)
                {
                    foreach (var entity in datalist)
                    {
                        int kuaidiCode = 0;
                        string kuaidiName = string.Empty;
                        // Kdcode is translated by the getter for the selected source into a
                        // logistics id and name. For any other source they stay 0 and empty.
                        if (cmbSourceFrom.SelectedValue.ToString() == "1")
                        {
                            kuaidiCode = LogisticsCompanyGetter.GetLogisticsCompanyId(entity.Kdcode);
                            kuaidiName = LogisticsCompanyGetter.GetLogisticsCompanyName(entity.Kdcode);
                        }
                        else if (cmbSourceFrom.SelectedValue.ToString() == "26")
                        {
                            kuaidiCode = PddLogisticsCompanyGetter.GetLogisticsCompanyId(entity.Kdcode);
                            kuaidiName = PddLogisticsCompanyGetter.GetLogisticsCompanyName(entity.Kdcode);
                        }
                        else if (cmbSourceFrom.SelectedValue.ToString() == "50")
                        {
                            kuaidiCode = MELLEDORLogisticsCompanyGetter.GetLogisticsCompanyId(entity.Kdcode);
                            kuaidiName = MELLEDORLogisticsCompanyGetter.GetLogisticsCompanyName(entity.Kdcode);
                        }

                        //显示名称
                        string displayName = kuaidiName + "-"+entity.Province + entity.City + entity.District + entity.Detailaddress;

                        // The name reads "<company>-<province><city><district><detail address>".
                        // The value joins logistics id and share Id, for example "3_105", which
                        // the other handlers split on '_'.
                        Bean bean = new Bean();
                        bean.Name = displayName;
                        //value为物流公司Id和 分享单的Id的组合
                        bean.Value = kuaidiCode.ToString() + "_" + entity.Id.ToString();//分享单的ID
                        shareList.Add(bean);

                        // A repeated Id overwrites its count instead of making Add throw.
                        if (_dicSurplusCount.ContainsKey(entity.Id))
                        {
                            _dicSurplusCount[entity.Id] = DataConvert.ToInt(entity.Surplusquantity);
                        }
                        else
                        {
                            _dicSurplusCount.Add(entity.Id, DataConvert.ToInt(entity.Surplusquantity));
                        }

                    }
                    // Counts are cached before binding, so the selection event raised by binding
                    // can find each Id. The label for the first entry is also set directly below.
                    cmbAddress.DataSource = shareList;
                    cmbAddress.DisplayMember = "Name";
                    cmbAddress.ValueMember = "Value";
                    cmbAddress.SelectedIndex = 0;
                    if (DataConvert.ToInt(_dicSurplusCount[datalist[0].Id].ToString()) < 0)
                    {
                        lblsurplusCount.Text = "0";
                    }
                    else
                    {
                        lblsurplusCount.Text = _dicSurplusCount[datalist[0].Id].ToString();
                    }
                }
                else
                {
                    // Nothing is found here, so any earlier address list and count are cleared.
                    cmbAddress.DataSource = null;
                    lblsurplusCount.Text = string.Empty;
                    XtraMessageBox.Show("该甩手账号未查到有他人分享单号的记录，请找相关人员确认！");
                }
                

            }
            
        }

        private void btnSearchPrintDetail_Click(object sender, EventArgs e)
        {
            // Stays 0 when the value has no underscore, in which case the detail view opens with
            // Id 0.
            int shareId = 0;

            if (cmbAddress.SelectedValue == null)
            {
                XtraMessageBox.Show("请先选择发货地址！");
                return;
            }

            string[] arr = cmbAddress.SelectedValue.ToString().Split('_');
            if (arr != null && arr.Length >= 2)
            {
                shareId = DataConvert.ToInt(arr[1]);
            }
            // Shown modally, so this form waits until the detail view is closed.
            SharePrintDetailView printDetailView = new SharePrintDetailView();
            printDetailView.InitialData(shareId);
            printDetailView.ShowDialog();
        }

        private void btnSearchRecoverDetail_Click(object sender, EventArgs e)
        {
            int shareId = 0;
            if (cmbAddress.SelectedValue == null)
            {
                XtraMessageBox.Show("请先选择发货地址！");
                return;
            }

            string[] arr = cmbAddress.SelectedValue.ToString().Split('_');
            if (arr != null && arr.Length >= 2)
            {
                shareId = DataConvert.ToInt(arr[1]);
            }
            // Same flow as the print details, but opens the recovery details for the selected
            // entry.
            RecoverDetailView recoverDetailView = new RecoverDetailView();
            recoverDetailView.InitialData(shareId);
            recoverDetailView.ShowDialog();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Only rdbOpen decides this. When it is unchecked, no share Id or account name is
            // saved, and only the flag is written, as "False".
            bool isshare = false;
            int kuaidiCode = 0;
            int shareId = 0;
            if (rdbOpen.Checked)
            {
                isshare = true;
            }
            var sourceFromId = DataConvert.ToInt(cmbSourceFrom.SelectedValue.ToString());

            if (isshare)
            {
                if (cmbAddress.SelectedValue == null)
                {
                    XtraMessageBox.Show("请先选择发货地址！");
                    return;
                }
                // For example, "3_105" stores "105" under key "3ShareIdValue" in the source's
                // section. A value without '_' stores "0" under "0ShareIdValue".
                string[] arr = cmbAddress.SelectedValue.ToString().Split('_');
                if (arr != null && arr.Length >= 2)
                {
                    kuaidiCode = DataConvert.ToInt(arr[0]);
                    shareId = DataConvert.ToInt(arr[1]);
                }

                // These are the sections IntialView reads, so the saved name reappears the next
                // time the form opens on that source.
                if (sourceFromId == 1)
                {
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "CNShare", kuaidiCode.ToString() + "ShareIdValue", shareId.ToString());
                    //根据面单来源存取甩手账号,方便管理
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "CNShare", "ShareRenrafenUserName", txtssUserName.Text.Trim());
                }
                else if (sourceFromId == 26)
                {
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "Share", kuaidiCode.ToString() + "ShareIdValue", shareId.ToString());
                    //根据面单来源存取甩手账号,方便管理
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "Share", "ShareRenrafenUserName", txtssUserName.Text.Trim());
                }
                else if (sourceFromId == 50)
                {
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "DYShare", kuaidiCode.ToString() + "ShareIdValue", shareId.ToString());
                    //根据面单来源存取甩手账号,方便管理
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "DYShare", "ShareRenrafenUserName", txtssUserName.Text.Trim());
                }
            }

            //保存是否要使用他人分享单号
            ToolServer.ConfigData.SetUserConfig("AppConfig", "Share", sourceFromId.ToString() + "_ShareOpenValue", isshare.ToString()); 
            // Closes only after the flag has been written; nothing is returned to the caller.
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without writing any config, so the saved flag, share Id and account name stay
            // as they were.
            this.Close();
        }


    }
}
