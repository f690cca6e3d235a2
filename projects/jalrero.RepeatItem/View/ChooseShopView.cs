/*
 * Lets the user pick a shop and a duplicate-check rule, then hands the chosen shop id to the
 * presenter, which must be assigned before either button is clicked. BindShopList fills the
 * drop-down, ShowView restores the last rule from the static Checkedindex and shows the control
 * through the shared tool view, and the next-step click saves the rule back before passing the
 * shop on.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using jalrero.RepeatItem.Common;
using System.Windows.Forms;
using jalrero.RepeatItem.IPresenter;

namespace jalrero.RepeatItem.View
{
    public partial class ChooseShopView : UserControl
    {
        //选中的规则Index--主要解决当其他窗体Control的切换时，保持用户最后一次选择规则   在当前程序周期内生效  程序退出用户的选择将失效
        public static int  Checkedindex;
        public ChooseShopView ()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 登录视图--选店
        /// </summary>
        public IChooseShopPresenter ChooseShopPresenter
        {
            get;
            set;
        }

        /// <summary>
        /// 显示当前视图
        /// </summary>
        public void ShowView()
        {
            Renrafen.ToolBox.Tool.ToolViewBase toolView = CommonData.ToolView;
            // Checkedindex is 0 until the first next-step click, so both 0 and 1 select the name
            // rule; 2 selects the code rule, and 3 or any other value selects name-and-code.
            if (ChooseShopView.Checkedindex ==0 || ChooseShopView.Checkedindex==1)
            {
                //默认选中名称重复规则
                this.rdbCheckRulName.Checked = true;
            }
            else if (ChooseShopView.Checkedindex == 2)
            {
                this.rdbCheckRuleCode.Checked = true;
            }
            else
            {
                this.rdbCheckRuleNameAndCode.Checked = true;
            }
            // With no tool view the radio buttons are still set, but nothing is displayed.
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
  

        }

        /// <summary>
        /// 创建网店
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCreatShop_Click(object sender, EventArgs e)
        {
            ChooseShopPresenter.CreateShop();
        }

        /// <summary>
        /// 给下拉框赋值
        /// </summary>
        /// <param name="shopList"></param>
        public void BindShopList(IList<Renrafen.CommonUtil.BeanWithImg> shopList)
        {
            // A null list leaves the current items in the drop-down untouched.
            if (shopList != null)
            {
                //设置数据源
                cmbShop.DataSource = new List<Renrafen.CommonUtil.BeanWithImg>();
                // The binding is reset to an empty list first so that shopList is rebound even if
                // it is the same instance that is already bound.
                cmbShop.DataSource = shopList;

            }
        }

        /// <summary>
        /// 下一步
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNextStep_Click(object sender, EventArgs e)
        {
            Renrafen.CommonUtil.BeanWithImg bean = cmbShop.SelectedItem as Renrafen.CommonUtil.BeanWithImg;
            // The rule is saved before the shop check, so it is kept for the next ShowView even
            // when no shop is chosen; for example, a checked code rule stores 2.
            Checkedindex = this.rdbCheckRulName.Checked ? 1 : (this.rdbCheckRuleCode.Checked ? 2:3);
            // A null item, such as from an empty shop list, shows a prompt to create a shop
            // instead of moving on.
            if (null != bean)
            {
                int shopId = Renrafen.CommonUtil.DataConvert.ToInt(bean.Value);
                ChooseShopPresenter.OnNextStep(shopId);
            }
            else
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请先创建网店。","操作提示", MessageBoxButtons.OK);
            }
        }
    }
}
