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
        /// </summary>
        [Fact]
        public void NumsCountTip_SingleItemOrdersOnly_AnswersNo_AndNoMoreTipIsTheListsSetting()
        {
            using (new ToolSite())
            using (Timer user = new Timer { Interval = 100 })
            {
                user.Tick += delegate
                {
                    Form tip = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is View.ShowNumsCountTip);
                    if (tip != null)
                    {
                        tip.Controls.OfType<CheckBox>().Single().Checked = true;
                        tip.Controls.OfType<Button>().Last().PerformClick();
                    }
                };
                user.Start();

                Assert.Equal(DialogResult.No, ObjectGetter.GetPresenter<IPresenter.IOrderListPresenter>().ShowNumsCountTips());
                Assert.Equal("false", ToolServer.ConfigData.GetUserConfig("AppConfig", "DYShowNumsCountTip", "DYShowNumsCountTipValue", "true"));
            }
        }
    }
}
