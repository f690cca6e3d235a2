/*
 * Lets the user pick an SMS template from a grid filtered by category, and manage templates in
 * place. The caller sets Presenter, then calls InitView with a template type, which fills the
 * category combo box. The grid fills through GetTemplateList or GetTemplateListAndBindView, and
 * again on each later category change. Link cells in each non-system row submit a template for
 * review, make it the default, or delete it; each action goes through Presenter and then patches
 * the grid rows directly. The use button loads the chosen template into SmsTemplate, makes it the
 * default for the stored type, and closes with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.Tool.Exception;
using jalrero.OrderCRM.IPresenter;
using Renrafen.CommonUtil;
using System.Collections;
using jalrero.DbEntity;
using jalrero.OrderCRM.DbEntity;

namespace jalrero.OrderCRM.View
{
    /// <summary>
    /// 选择模板窗体
    /// </summary>
    public partial class SMSTemplateSelectedView : XtraForm
    {
        /// <summary>
        /// 当前模板类型
        /// </summary>
        private int _templatetype;

        /// <summary>
        /// 模板对象
        /// </summary>
        public Sys_SmsTemplate SmsTemplate { get; set; }

        /// <summary>
        /// 存放窗体的Presenter对象
        /// </summary>
        public ISMSTemplateSelectedPresenter Presenter { get; set; }

        /// <summary>
        /// 窗体构造函数
        /// </summary>
        public SMSTemplateSelectedView()
        {
            InitializeComponent();
            this.Icon = Renrafen.ToolBox.Tool.ToolServer.ToolBoxIcon;
            
        }
        
        /// <summary>
        /// 窗体初始化
        /// </summary>
        public void InitView(int templatetype)
        {
            // _templatetype is kept because every later query, default update and selection uses
            // it; Presenter must be set before this call, since GetskuIdList calls it at once.
            this._templatetype = templatetype;
            InitcmbSkuId(GetskuIdList(templatetype));
        }

        /// <summary>
        /// 功能：在下拉框中绑定skuid
        /// </summary>
        /// <param name="beanList"></param>
        private void InitcmbSkuId(IList<Renrafen.CommonUtil.Bean> beanList)
        {
            // From InitView the list always holds at least the '全部' entry, so this branch runs; a
            // null or empty list would leave the combo box unbound with no change handler
            // attached.
            if (beanList != null && beanList.Count > 0)
            {
                cmbskutype.DataSource = new List<Renrafen.CommonUtil.Bean>();
                cmbskutype.DataSource = beanList;
                cmbskutype.DisplayMember = "Name";
                cmbskutype.ValueMember = "Value";
                // "0" matches the '全部' entry that GetskuIdList always puts first.
                cmbskutype.SelectedValue = "0";  //默认显示全部
                // The handler is attached only after DataSource and SelectedValue are set, so
                // binding and the default selection do not start a query; the grid fills only on a
                // later change or an explicit GetTemplateList call.
                cmbskutype.SelectedIndexChanged += new EventHandler(cmbskutype_SelectedIndexChanged);
            }
        }

        /// <summary>
        /// 类型值在改变的时候重新查询模板
        /// </summary>
        public void cmbskutype_SelectedIndexChanged(object sender, EventArgs e)
        {
            GetTemplateList();
        }

        /// <summary>
        /// 获取并绑定模板列表数据
        /// </summary>
        public void GetTemplateListAndBindView(int templatetype, int templateskuid)
        {
            IList<Sys_SmsTemplate> smsTemplate = Presenter.GetTemplateList(templatetype, templateskuid);
            InitBindView(smsTemplate);
        }
        /// <summary>
        ///获取模板列表
        /// </summary>
        public void GetTemplateList()
        {
            // The '全部' entry yields 0; any other entry yields the category id that GetskuIdList
            // stored as text in Bean.Value.
            int templateskuid = DataConvert.ToInt(cmbskutype.SelectedValue);
            GetTemplateListAndBindView(this._templatetype, templateskuid);
        }
        

        /// <summary>
        /// 将模板列表绑定到表格
        /// </summary>
        /// <param name="templateList">模板列表</param>
        private void InitBindView
            (IList<Sys_SmsTemplate> templateList)
        {
            // Rows are cleared first so each reload replaces rather than appends; a null or empty
            // list leaves the grid empty.
            dgvTemplateInfo.Rows.Clear();
            if (templateList != null)
            {
                if (templateList.Count > 0)
                {
                    foreach (Sys_SmsTemplate templatetype in templateList)
                    {
                        // Rows.Add() returns the new row's index, and cells are then filled by
                        // column name; the hidden templateId column carries the id that the click
                        // handlers and GetSelectedTemplate read back.
                        int rowIndex = dgvTemplateInfo.Rows.Add();
                        DataGridViewRow row = dgvTemplateInfo.Rows[rowIndex];
                        row.Cells["templateId"].Value = templatetype.Id;
                        row.Cells["templateskuid"].Value = templatetype.TemplateSkuId;
                        row.Cells["templateskuName"].Value = templatetype.TemplateSkuName;
                        row.Cells["templateMessage"].Value = templatetype.TemplateMessage;
                        row.Cells["signature"].Value = templatetype.TemplateSignature;
                        row.Cells["State"].Value = templatetype.State;
                        // System templates (IsSys 1) get only data cells: their status text,
                        // reason and all three link cells stay empty, so the click handler ignores
                        // them.
                        if (templatetype.IsSys != 1)
                        {
                            row.Cells["StateText"].Value = GetTemplateState(templatetype.State);
                            //审核通过及审核中的模板不显示原因
                            if (templatetype.State == 2)
                            {
                                // Only rejected templates (state 2) show the reason.
                                row.Cells["Remark"].Value = templatetype.Remark;
                            }
                            //待审核的模板会提示提交进行审核
                            if (templatetype.State == -1)
                            {
                                // Only never-submitted templates (state -1) get the submit link;
                                // the click handler matches this exact text.
                                row.Cells["modify"].Value = "提交审核";
                            }
                            if (templatetype.IsDefault == 1)
                            {
                                row.Cells["setDefault"].Value = "默认模板";
                            }
                            else
                            {
                                row.Cells["setDefault"].Value = "设置为默认模板";
                            }
                            row.Cells["del"].Value = "删除";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 根据模板的分类查询skuid和名称
        /// </summary>
        /// <param name="tempplatetype"></param>
        private IList<Renrafen.CommonUtil.Bean> GetskuIdList(int tempplatetype)
        {
            IList<Renrafen.CommonUtil.Bean> result = new List<Renrafen.CommonUtil.Bean>();
            IList<Sys_SmsTemplateSkuType> templateskuTypeList = Presenter.GetTemplateskuTypeList(tempplatetype);
            // '全部' with value "0" is always added first, even when the presenter returns null or
            // an empty list.
            result.Add(new Renrafen.CommonUtil.Bean() { Name = "全部", Value = "0" });
            if (templateskuTypeList != null && templateskuTypeList.Count > 0)
            {
                foreach (Sys_SmsTemplateSkuType item in templateskuTypeList)
                {
                    Renrafen.CommonUtil.Bean beans = new Renrafen.CommonUtil.Bean();
                    beans.Name = item.TemplateSkuName;
                    beans.Value = item.TemplateSkuId.ToString();
                    // Whether a repeated category is dropped depends on how Bean defines equality.
                    if (!result.Contains(beans))
                    {
                        result.Add(beans);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 使用按钮事件实现
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            GetSelectedTemplate();
        }

        /// <summary>
        /// 获取当前选中的模板
        /// </summary>
        private void GetSelectedTemplate()
        {
            // With MultiSelect off and full-row selection, at most one row can be selected.
            if (dgvTemplateInfo.SelectedRows.Count > 0)
            {
                DataGridViewRow dgvr = dgvTemplateInfo.SelectedRows[0];
                int templateid = DataConvert.ToInt(dgvr.Cells["templateId"].Value);
                // The template is fetched again by id rather than built from the cells, and it
                // also becomes the default for this template type before the dialog closes.
                SmsTemplate = Presenter.GetTemplateById(templateid);
                //将选中的模板设置为默认模板
                Presenter.UpdateDefault(SmsTemplate.Id, this._templatetype);
            }
            else
            {
                XtraMessageBox.Show("请先选择模板!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Returning here leaves DialogResult unset, so the form stays open.
                return;
            }
            // Setting DialogResult to OK closes a modally shown form and tells the caller to read
            // SmsTemplate.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 退出窗体
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            // No DialogResult is set here; a modal caller therefore sees Cancel, and SmsTemplate
            // is left untouched by this form.
            this.Close();
        }

        /// <summary>
        /// 添加新模板
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddTemplate_Click(object sender, EventArgs e)
        {
            //弹出模板创建窗体
            Presenter.OnStartTemplateCreateView(false, 0);
        }

        /// <summary>
        /// 审核或删除模板
        /// </summary>
        private void dgvTemplateInfo_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Right clicks and header cells (index -1) are ignored, so every branch below works on
            // a real data cell.
            if (e.Button == MouseButtons.Right || e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }
            //提交审核
            if (dgvTemplateInfo.Columns[e.ColumnIndex].Name == "modify" && DataConvert.ToString(dgvTemplateInfo.Rows[e.RowIndex].Cells["modify"].Value) == "提交审核")
            {
                int templateid = DataConvert.ToInt(dgvTemplateInfo.Rows[e.RowIndex].Cells["templateId"].Value);
                string message = string.Empty;
                Sys_SmsTemplate template = Presenter.GetTemplateById(templateid);
                Presenter.AuditingTempalte(template, out message, false);
                // An empty message after the presenter call counts as success.
                if (string.IsNullOrEmpty(message))
                {
                    XtraMessageBox.Show("提交审核成功，将会在一个工作日内进行审核（如有急需，请联系客服），审核通过后，即可使用该模板进行发送短信！\r\n \r\n如未通过审核，请注意查看审核未通过的原因，及时修改模板内容！");
                    // On success the row shows the state 0 text '待审核' and loses its link, so a
                    // second click on the same cell no longer matches.
                    dgvTemplateInfo.Rows[e.RowIndex].Cells["StateText"].Value = GetTemplateState(0);
                    dgvTemplateInfo.Rows[e.RowIndex].Cells["modify"].Value = "";
                }
                else
                {
                    XtraMessageBox.Show("提交审核失败，请稍后再提交审核！原因："+message);
                }
            }
            //设置为默认
            if (dgvTemplateInfo.Columns[e.ColumnIndex].Name == "setDefault" && !string.IsNullOrEmpty(DataConvert.ToString(dgvTemplateInfo.Rows[e.RowIndex].Cells["setDefault"].Value)))
            {
                int templateid = DataConvert.ToInt(dgvTemplateInfo.Rows[e.RowIndex].Cells["templateId"].Value);
                Presenter.UpdateDefault(templateid, this._templatetype);
                XtraMessageBox.Show("设置默认模板成功!");
                // The clicked row is marked as default, and every other row that has a default
                // link goes back to '设置为默认模板'; system rows keep their empty cell.
                dgvTemplateInfo.Rows[e.RowIndex].Cells["setDefault"].Value = "默认模板";
                foreach (DataGridViewRow row in dgvTemplateInfo.Rows)
                {
                    if (DataConvert.ToInt(row.Cells["templateId"].Value) != templateid && !string.IsNullOrEmpty(DataConvert.ToString(row.Cells["setDefault"].Value)))
                    {
                        row.Cells["setDefault"].Value = "设置为默认模板";
                    }
                }
            }
            //删除模板
            if (dgvTemplateInfo.Columns[e.ColumnIndex].Name == "del" && DataConvert.ToString(dgvTemplateInfo.Rows[e.RowIndex].Cells["del"].Value) == "删除")
            {
                int templateid = DataConvert.ToInt(dgvTemplateInfo.Rows[e.RowIndex].Cells["templateId"].Value);
                Presenter.DeleteTemplateById(templateid);
                XtraMessageBox.Show("删除模板成功!");
                // The row is removed in place after deletion, with no reload of the list.
                dgvTemplateInfo.Rows.RemoveAt(e.RowIndex);
            }
        }

        /// <summary>
        /// 获取模板的状态
        /// </summary>
        private string GetTemplateState(int state)
        {
            // Maps a state code to status text, e.g. 1 gives '是' and 2 gives '否'.
            switch (state)
            {
                case -1:
                    return "待提交审核";
                case 0:
                    return "待审核";
                case 1:
                    return "是";
                case 2:
                    return "否";
            }
            // Any code outside -1 to 2 falls back to the same text as -1.
            return "待提交审核";
        }
    }
}
