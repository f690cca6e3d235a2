/*
 * Hosts five SMS template tabs and fills each with a child control obtained from the presenter.
 * Presenter must be assigned before InitView or any tab switch, since every path calls it.
 * InitView starts on the order tab, user switches go through tabSMS_Selecting, and
 * DisplayViewByTemplateType picks a tab from a template type code. _currTabpage records the page
 * treated as current, so that leaving the shipping or review tab with unsaved changes can be
 * confirmed or cancelled.
 */
using System.Windows.Forms;
using jalrero.OrderCRM.IPresenter;

namespace jalrero.OrderCRM.View
{
    public partial class SMSTemplateManageView : UserControl
    {
        public ISMSTemplateManagePresenter Presenter { get; set; }
        /// <summary>
        /// Null until InitView or a tab switch sets it.
        /// </summary>
        private TabPage _currTabpage=null;
        public SMSTemplateManageView()
        {
            InitializeComponent();
        }

        public void InitView()
        {
            // The presenter is started on the order tab before that tab is recorded as current.
            Presenter.OnStartView(tabXdpage);
            _currTabpage = tabXdpage;
        }


        /// <summary>
        /// Payment reminder uses OnStartBillSend(0), delay reminder OnStartBillSend(1), and
        /// shipping, review and order use onStartChildTemplateManage with 2, 3 and 7. Each page's
        /// controls are cleared before the new child is docked in, so a call replaces the content
        /// instead of stacking it. Any other page is left unchanged.
        /// </summary>
        public void InitDisplayView(TabPage tabPage)
        {
            if (tabPage == tabCFpage)
            {
                UserControl childCF = Presenter.OnStartBillSend(0);
                childCF.Dock=DockStyle.Fill;
                tabCFpage.Controls.Clear();
                tabCFpage.Controls.Add(childCF);
            }
            if (tabPage == tabYCpage)
            {
                UserControl childYC = Presenter.OnStartBillSend(1);
                childYC.Dock = DockStyle.Fill;
                tabYCpage.Controls.Clear();
                tabYCpage.Controls.Add(childYC);
            }
            if (tabPage == tabFHpage)
            {
                UserControl childFH = Presenter.onStartChildTemplateManage(2);
                childFH.Dock = DockStyle.Fill;
                tabFHpage.Controls.Clear();
                tabFHpage.Controls.Add(childFH);
            }
            if (tabPage == tabHPpage)
            {
                UserControl childHP = Presenter.onStartChildTemplateManage(3);
                childHP.Dock = DockStyle.Fill;
                tabHPpage.Controls.Clear();
                tabHPpage.Controls.Add(childHP);
            }
            if (tabPage == tabXdpage)
            {
                UserControl childHP = Presenter.onStartChildTemplateManage(7);
                childHP.Dock = DockStyle.Fill;
                tabXdpage.Controls.Clear();
                tabXdpage.Controls.Add(childHP);
            }
        }

        /// <summary>
        /// A Yes/No prompt appears only when the recorded page is shipping or review and
        /// Presenter.IsChange is true; No cancels the selection and keeps the recorded page. Every
        /// other path starts the presenter on tabSMS.SelectedTab and records that page.
        /// </summary>
        private void tabSMS_Selecting(object sender, TabControlCancelEventArgs e)
        {
            /*发货短信|好评短信为按钮控件操作，无法选择页签，只能是切换模板的时候。需要进行切换的检查
             点击其他可选择页签的时候，就不需要判断。因为是按钮控件，所以需要将模板状态设置为默认值*/

            e.Cancel = false;

            if (_currTabpage == tabFHpage || _currTabpage == tabHPpage)
            {
                if (Presenter.IsChange)
                {
                    if (DevExpress.XtraEditors.XtraMessageBox.Show(
                      "当前页面的数据已修改,离开将会丢弃当前的数据，是否确定离开？", "提示"
                      , MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk)
                        == DialogResult.Yes)
                    {
                        var currTabpage = tabSMS.SelectedTab;
                        Presenter.OnStartView(currTabpage);
                        // Cleared after confirming so the discarded edits do not prompt again on
                        // the next switch.
                        Presenter.IsChange = false;
                        _currTabpage = currTabpage;
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
                else
                {
                    var currTabpage = tabSMS.SelectedTab;
                    Presenter.OnStartView(currTabpage);
                    _currTabpage = currTabpage;
                }
            }
            else
                {
                    var currTabpage = tabSMS.SelectedTab;
                    Presenter.OnStartView(currTabpage);
                    _currTabpage = currTabpage;
                }
        }

        /// <summary>
        /// Types 2, 3, 5, 1 and 7 open the shipping, review, delay, payment and order tabs; type 5
        /// uses OnStartBillSend(1) and type 1 uses OnStartBillSend(0). Any other type does nothing.
        /// </summary>
        public void DisplayViewByTemplateType(int templateType)
        {
            UserControl child = null;
            switch (templateType)
            {
                case 2:
                    child = Presenter.onStartChildTemplateManage(2);
                    child.Dock = DockStyle.Fill;
                    tabFHpage.Controls.Clear();
                    tabFHpage.Controls.Add(child);
                    tabSMS.SelectedTab = tabFHpage;
                    _currTabpage = tabFHpage;
                     break;
                case 3:
                    child = Presenter.onStartChildTemplateManage(3);
                    child.Dock = DockStyle.Fill;
                    tabHPpage.Controls.Clear();
                    tabHPpage.Controls.Add(child);
                    tabSMS.SelectedTab = tabHPpage;
                    _currTabpage = tabHPpage;
                    break;
                case 5:
                    child = Presenter.OnStartBillSend(1);
                    child.Dock = DockStyle.Fill;
                    tabYCpage.Controls.Clear();
                    tabYCpage.Controls.Add(child);
                    tabSMS.SelectedTab = tabYCpage;
                    // The recorded page changes only if tabSMS reports this page as selected after
                    // the assignment.
                    if (tabSMS.SelectedTab == tabYCpage)
                        _currTabpage = tabYCpage;
                    break;
                case 1:
                    child = Presenter.OnStartBillSend(0);
                    child.Dock = DockStyle.Fill;
                    tabCFpage.Controls.Clear();
                    tabCFpage.Controls.Add(child);
                    tabSMS.SelectedTab = tabCFpage;
                    if (tabSMS.SelectedTab == tabCFpage)
                        _currTabpage = tabCFpage;
                    break;
                case 7:
                    child = Presenter.onStartChildTemplateManage(7);
                    child.Dock = DockStyle.Fill;
                    tabXdpage.Controls.Clear();
                    tabXdpage.Controls.Add(child);
                    tabSMS.SelectedTab = tabXdpage;
                    if (tabSMS.SelectedTab == tabXdpage)
                        _currTabpage = tabXdpage;
                    break;
            }
        }
    }
}
