/*
 * Dialog for creating or editing a delivery-note template record. The constructor takes the
 * record, and InitalView fills the name box and a base-template list supplied by the presenter.
 * Confirm checks the input, copies it back onto the same record, passes it to Presenter.Save and
 * closes with DialogResult.OK. Presenter must be assigned before InitalView or Confirm runs,
 * because both call it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.OrderSaleCount.IPresenter;
using Jalrero.OrderCommon.DeliveryTmp.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using DevExpress.XtraEditors;

namespace jalrero.OrderSaleCount.View
{
    public partial class AddInvoiceTmpView : XtraForm
    {
        #region 私有变量

        /// <summary>
        /// 控制器
        /// </summary>
        public IInvoiceTemplateManagePresenter Presenter;

        /// <summary>
        /// 发货模板类
        /// </summary>
        private Sys_invoiceTmp invoiceTmp;

        #endregion

        #region 构造函数
        /// <summary>
        /// Confirm edits this record in place and hands it to Presenter.Save. InitalView reads it
        /// without a null check, so it must be non-null there; Confirm creates a new record if it
        /// is null.
        /// </summary>
        public AddInvoiceTmpView(Sys_invoiceTmp invoiceTmp)
        {
            InitializeComponent();
            this.invoiceTmp = invoiceTmp;
            Icon = ToolServer.ToolBoxIcon;
           
        } 
        #endregion


        #region 加载数据

        public void InitalView()
        {

            //初始化基础模板数据
           cmbBase.Enabled = true;
           if (invoiceTmp.Id > 0)
           {
               Text = "增加发货单模板";
           }

           // A system template keeps its name because the name box becomes read-only. Its base
           // template can still be changed.
           if (invoiceTmp.Issystemtmp == true)
           {
               txtTemplate.ReadOnly = true;
           }

            IList<Sys_invoiceTmp > listBaseTmp = Presenter.GetBaseTemplate();

            if (listBaseTmp != null)
            {
                // The items show Tmpname and use Id as their value, so SelectedValue and Basetmpid
                // are both template Ids.
                cmbBase.DisplayMember = "Tmpname";
                cmbBase.ValueMember = "Id";
                cmbBase.DataSource = listBaseTmp;
                // A Basetmpid of 0 means no base has been chosen yet, so the first entry is
                // preselected. Otherwise the stored Id is selected.
                if (invoiceTmp.Basetmpid != 0)
                {
                    cmbBase.SelectedValue = invoiceTmp.Basetmpid;
                }
                else
                {
                    cmbBase.SelectedIndex = 0;
                }
            }

            txtTemplate.Text = invoiceTmp.Tmpname;

        } 
        #endregion


        #region 事件区

        /// <summary>
        /// 确定事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            //判断模板名称是否为空
            if (txtTemplate.Text.Trim()=="")
            {
                // The check trims first, so a name of only spaces counts as empty.
                XtraMessageBox.Show("请填写模板名称");
                return;
            }

            //判断是否选择基础模板
            if (cmbBase.SelectedIndex<0)
            {
                XtraMessageBox.Show("请选择基础模板");
                return;
            }

            

            //保存数据
            if (invoiceTmp==null)
            {
                invoiceTmp = new Sys_invoiceTmp();
            }

            invoiceTmp.Tmpname = txtTemplate.Text.Trim();
            invoiceTmp.Basetmpid = DataConvert.ToInt(cmbBase.SelectedValue);
            invoiceTmp.Basetmpname = cmbBase.Text;
            // The defaults are set only for records without a positive Id. Editing an existing
            // template keeps its system, show and delete flags.
            if (invoiceTmp.Id<=0)
            {
                invoiceTmp.Issystemtmp = false;
                invoiceTmp.Show = true;
                invoiceTmp.Del = 0;
            }
            invoiceTmp.Modifytime=DateTime.Now;
            Presenter.Save(invoiceTmp);
            // DialogResult OK lets the caller tell a save from Cancel, which closes without
            // setting it.
            this.DialogResult = DialogResult.OK;

            this.Close();


        }

        /// <summary>
        /// 取消事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        } 

        #endregion

        
    }
}
