using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;

namespace Jalrero.OrderCommon.LogisticsTmp.View
{
    /// <summary>
    /// 电子面单打印内容设置：编辑电子面单模板打印的商品信息（菜鸟打印时为菜鸟打印商品信息，未设过时从模板的商品信息开始）
    /// </summary>
    public class DzmdSetPrintContentView : XtraForm
    {
        private readonly TextBox _txtPrdInfo = new TextBox();
        private readonly SimpleButton _btnConfirm = new SimpleButton();
        private readonly SimpleButton _btnCancel = new SimpleButton();
        private readonly ShipTemplateEntity _entity;
        private readonly bool _isCaiNiao;
        private string _oldPrdInfo;

        public IDzmdSetPrintContentPresenter Presenter { get; set; }

        public DzmdSetPrintContentView(ShipTemplateEntity entity, bool isCaiNiao)
        {
            _entity = entity;
            _isCaiNiao = isCaiNiao;
            this.Text = "打印内容设置";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ClientSize = new System.Drawing.Size(460, 250);
            _txtPrdInfo.Multiline = true;
            _txtPrdInfo.ScrollBars = ScrollBars.Vertical;
            _txtPrdInfo.SetBounds(10, 10, 440, 190);
            _btnConfirm.Text = "确定";
            _btnConfirm.SetBounds(280, 212, 80, 26);
            _btnConfirm.Click += new EventHandler(btnConfirm_Click);
            _btnCancel.Text = "取消";
            _btnCancel.SetBounds(370, 212, 80, 26);
            _btnCancel.Click += delegate { this.DialogResult = DialogResult.Cancel; };
            this.Controls.Add(_txtPrdInfo);
            this.Controls.Add(_btnConfirm);
            this.Controls.Add(_btnCancel);
        }

        /// <summary>
        /// 显示模板的商品信息
        /// </summary>
        public void InitalView(string prdInfo)
        {
            _oldPrdInfo = prdInfo;
            string text = prdInfo;
            if (_isCaiNiao)
            {
                string cnPrdInfo = Presenter.SelectCNPrintPrdInfo(_entity.ShipTemplate.Id.ToString());
                if (!string.IsNullOrEmpty(cnPrdInfo))
                {
                    text = cnPrdInfo;
                }
            }
            _txtPrdInfo.Text = text;
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            int id = _entity.ShipTemplate.Id;
            if (_isCaiNiao)
            {
                Presenter.SaveCNPrintPrdInfo(id, _txtPrdInfo.Text, _oldPrdInfo);
            }
            else
            {
                Presenter.SaveDzmdPrdInfo(id, _txtPrdInfo.Text);
                _entity.ShipTemplate.PrdInfo = _txtPrdInfo.Text;
            }
            this.DialogResult = DialogResult.OK;
        }
    }
}
