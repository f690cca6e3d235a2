using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Renrafen.Tests
{
    /// <summary>
    /// The user of an order tool's seller-note dialog (批量修改 → 卖家备注, a BatchEditSellerNoteView shown by its presenter's Start):
    /// once it shows, types the note, ticks the flag's radio button (where the dialog has one) and presses 确定; if closing asks the stop question (重要提示), notes
    /// it, answers it and closes the dialog, so that the test goes on.
    /// </summary>
    public static class SellerNoteDialogUser
    {
        public static DialogResult Run(Func<DialogResult> start, string note, string flagButton, out bool asked)
        {
            bool stopAsked = false;
            Timer user = new Timer { Interval = 100 };
            user.Tick += delegate
            {
                Form view = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "BatchEditSellerNoteView");
                Form question = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "重要提示");
                if (question != null)
                {
                    stopAsked = true;
                    question.Close();
                    view.GetType().GetField("Flag").SetValue(view, false);
                    view.Close();
                }
                else if (view != null && ((Control)Field(view, "txtRemark")).Text != note)
                {
                    ((Control)Field(view, "txtRemark")).Text = note;
                    if (flagButton != null)
                    {
                        ((RadioButton)Field(view, flagButton)).Checked = true;
                    }
                    view.GetType().GetMethod("btnOk_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { null, EventArgs.Empty });
                }
            };
            user.Start();
            try
            {
                return start();
            }
            finally
            {
                user.Stop();
                asked = stopAsked;
            }
        }

        private static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }
    }
}
