using System.Linq;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace jalrero.DOUYINOrderPrint.Tests
{
    public class DouyinTipTests
    {
        /// <summary>
        /// 打印快递单's notice on multi-item orders (OrderListPresenter.ShowNumsCountTips, shown): its right button, 只打印单件订单, answers No,
        /// on which the list prints only the single-item orders; 不再提示 ticked sets the setting the list reads (DYShowNumsCountTip).
        /// The merge question (ShowUniteMessage) answers No on 否, on which the print leaves the mergeable orders out, and its
        /// 不再提示 sets the setting the presenter reads before asking (DYQUniteShow).
        /// </summary>
        [Fact]
        public void PrintPrompts_NoAnswersNo_AndNoMoreTipIsTheSettingTheToolReads()
        {
            using (new ToolSite())
            using (Timer user = new Timer { Interval = 100 })
            {
                user.Tick += delegate
                {
                    Form tip = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is View.ShowNumsCountTip || f is View.SearchMessageShow);
                    if (tip != null)
                    {
                        tip.Controls.OfType<CheckBox>().Single().Checked = true;
                        tip.Controls.OfType<Button>().Last().PerformClick();
                    }
                };
                user.Start();

                Assert.Equal(DialogResult.No, ObjectGetter.GetPresenter<IPresenter.IOrderListPresenter>().ShowNumsCountTips());
                Assert.Equal("false", ToolServer.ConfigData.GetUserConfig("AppConfig", "DYShowNumsCountTip", "DYShowNumsCountTipValue", "true"));
                Assert.Equal(DialogResult.No, ObjectGetter.GetPresenter<IPresenter.IOrderListPresenter>().ShowUniteMessage("待发货订单中存在可合并订单，是否优先处理？", true));
                Assert.Equal("true", ToolServer.ConfigData.GetUserConfig("AppConfig", "DYQUniteShow", "DYQUniteShow", ""));
            }
        }
    }
}
