// The item search dialog of the choose-item step (no part holds it for this tool), written after jalrero.BatchEdit's, whose presenter takes the same search call.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using jalrero.CopyTool.IPresenter;

namespace jalrero.CopyTool.View
{
    /// <summary>
    /// 选择产品的高级搜索：按商品名称/编码和商品状态查询网店商品
    /// </summary>
    public class HighSearchView : XtraForm
    {
        private readonly LabelControl _lblName = new LabelControl();
        private readonly TextEdit _txtName = new TextEdit();
        private readonly LabelControl _lblState = new LabelControl();
        private readonly ComboBox _cmbState = new ComboBox();
        private readonly SimpleButton _btnSearch = new SimpleButton();
        private int _shopId;
        private bool _excludeHistoryData;

        /// <summary>
        /// 选择产品的Presenter
        /// </summary>
        public IChooseItemPresenter Presenter { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public HighSearchView()
        {
            this.Text = "高级搜索";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new System.Drawing.Size(340, 130);
            _lblName.Text = "名称/编码：";
            _lblName.Location = new System.Drawing.Point(15, 18);
            _txtName.Location = new System.Drawing.Point(95, 15);
            _txtName.Size = new System.Drawing.Size(225, 20);
            _lblState.Text = "商品状态：";
            _lblState.Location = new System.Drawing.Point(15, 53);
            _cmbState.DropDownStyle = ComboBoxStyle.DropDownList;
            _cmbState.Location = new System.Drawing.Point(95, 50);
            _cmbState.Size = new System.Drawing.Size(225, 20);
            _cmbState.DisplayMember = "Name";
            _cmbState.ValueMember = "Value";
            _cmbState.DataSource = new List<Bean>
            {
                new Bean("全部", "-2"), new Bean("出售中", "1"), new Bean("仓库中", "0"), new Bean("已售完", "9"), new Bean("违规", "-1")
            };
            _btnSearch.Text = "搜索";
            _btnSearch.Location = new System.Drawing.Point(245, 90);
            _btnSearch.Click += new EventHandler(btnSearch_Click);
            this.Controls.Add(_lblName);
            this.Controls.Add(_txtName);
            this.Controls.Add(_lblState);
            this.Controls.Add(_cmbState);
            this.Controls.Add(_btnSearch);
        }

        /// <summary>
        /// 初始化搜索条件
        /// </summary>
        public void Intial(int shopId, string nameOrCode, bool excludeHistoryData)
        {
            _shopId = shopId;
            _excludeHistoryData = excludeHistoryData;
            _txtName.Text = nameOrCode;
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            Bean state = _cmbState.SelectedItem as Bean;
            Presenter.OnHighSearch(_txtName.Text.Trim(), state == null ? -2 : DataConvert.ToInt(state.Value), null, 0, _excludeHistoryData);
            this.DialogResult = DialogResult.OK;
        }
    }
}
