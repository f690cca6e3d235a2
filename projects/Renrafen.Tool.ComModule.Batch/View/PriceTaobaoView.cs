// Renrafen.Tool.ComModule.Batch.View.PriceTaobaoView: the batch price edit window of Taobao items (IPriceTaobaoView, which no part holds), in its plainest working form: a new price, or a formula on the current price with its rounding, and whether the sell properties' prices change too.
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.View
{
    /// <summary>
    /// 淘宝宝贝价格批量修改窗口
    /// </summary>
    public class PriceTaobaoView : BatchEditForm, IPriceTaobaoView
    {
        private readonly RadioButton rdoNewPrice, rdoFormula;
        private readonly TextBox txtNewPrice, txtOperationNum;
        private readonly ComboBox cboOperation = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox cboRound = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly CheckBox chkSellProperty = new CheckBox { Text = "同时修改颜色、尺寸的价格", Left = 120, Top = 350, Width = 300 };

        public IPriceTaobaoPresenter PriceTaobaoPresenter { get; set; }

        public PriceTaobaoView() : base("批量修改宝贝价格")
        {
            rdoNewPrice = AddRadio("新价格", 10, 290, delegate { PriceTaobaoPresenter.OnChangeEditType(PriceTaobaoViewEntity.ChangeTypeEnum.NewPrice); });
            txtNewPrice = AddBox("价格", 120, 290, 150);
            rdoFormula = AddRadio("按公式", 10, 320, delegate { PriceTaobaoPresenter.OnChangeEditType(PriceTaobaoViewEntity.ChangeTypeEnum.Formula); });
            cboOperation.Items.AddRange(new object[] { "+", "-", "×", "÷" });
            cboOperation.SelectedIndex = 0;
            cboOperation.SetBounds(120, 320, 50, 24);
            Controls.Add(cboOperation);
            txtOperationNum = AddBox("运算数", 180, 320, 100);
            cboRound.Items.AddRange(new object[] { "取整到元", "取整到角", "取整到分" });
            cboRound.SelectedIndex = 2;
            cboRound.SetBounds(350, 320, 100, 24);
            Controls.Add(cboRound);
            Controls.Add(chkSellProperty);
            AddButton("预览", delegate { PriceTaobaoPresenter.OnPreviewChange(GetViewEntity()); });
            AddButton("重置", delegate { PriceTaobaoPresenter.OnResetChange(); });
            AddButton("保存", delegate { PriceTaobaoPresenter.OnSaveChange(GetViewEntity()); });
            AddButton("关闭", delegate { PriceTaobaoPresenter.OnCloseView(); });
            ChangeControlsEnabled(PriceTaobaoViewEntity.ChangeTypeEnum.None);
        }

        private PriceTaobaoViewEntity GetViewEntity()
        {
            PriceTaobaoViewEntity viewEntity = new PriceTaobaoViewEntity();
            viewEntity.ChangeType = rdoNewPrice.Checked ? PriceTaobaoViewEntity.ChangeTypeEnum.NewPrice
                : rdoFormula.Checked ? PriceTaobaoViewEntity.ChangeTypeEnum.Formula
                : PriceTaobaoViewEntity.ChangeTypeEnum.None;
            viewEntity.NewPrice = txtNewPrice.Text;
            viewEntity.OperationType = (PriceTaobaoViewEntity.OperationTypeEnum)(cboOperation.SelectedIndex + 1);
            viewEntity.OperationNum = txtOperationNum.Text;
            viewEntity.RoundType = (PriceTaobaoViewEntity.RoundTypeEnum)cboRound.SelectedIndex;
            viewEntity.UpdateSellPropertyPrice = chkSellProperty.Checked;
            return viewEntity;
        }

        public void ChangeControlsEnabled(PriceTaobaoViewEntity.ChangeTypeEnum changeType)
        {
            txtNewPrice.Enabled = changeType == PriceTaobaoViewEntity.ChangeTypeEnum.NewPrice;
            cboOperation.Enabled = txtOperationNum.Enabled = cboRound.Enabled = changeType == PriceTaobaoViewEntity.ChangeTypeEnum.Formula;
        }
    }
}
