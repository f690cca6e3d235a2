// The e-waybill sharing chooser that WayBillCodeSharePresenter.Show opens (no part holds it): share my accounts (State 0, the share list opens next)
// or use the accounts shared with me (State 1, the be-shared view opens next).
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;

namespace Jalrero.OrderCommon.DzmdInfo.View
{
    public class WayBillCodeShareView : XtraForm
    {
        public IWayBillCodeSharePresenter Presenter;

        public WayBillCodeShareView()
        {
            this.Text = "电子面单共享";
            this.ClientSize = new Size(300, 110);
            this.StartPosition = FormStartPosition.CenterParent;
            AddChoice("btnShare", "共享我的面单", 20, 0);
            AddChoice("btnBeShared", "使用他人共享的面单", 160, 1);
        }

        private void AddChoice(string name, string text, int left, int state)
        {
            Button button = new Button { Name = name, Text = text, Location = new Point(left, 40), Size = new Size(120, 30) };
            button.Click += (s, e) =>
            {
                Presenter.State = state;
                this.DialogResult = DialogResult.OK;
                this.Close();
            };
            this.Controls.Add(button);
        }
    }
}
