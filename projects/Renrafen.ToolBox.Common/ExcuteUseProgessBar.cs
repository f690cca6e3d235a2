using System;
using System.Drawing;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

namespace Renrafen.ToolBox.Common
{
    /// <summary>
    /// 在进度条下执行的方法
    /// </summary>
    /// <param name="parms">参数</param>
    public delegate object ExcuteDelegate(params object[] parms);

    /// <summary>
    /// 使用进度条执行：方法在后台线程运行，期间显示等待窗体
    /// Runs a method on a worker thread while a modal wait window with the caption and a moving
    /// progress bar is shown; returns the method's result once it is done.
    /// </summary>
    public static class ExcuteUseProgessBar
    {
        /// <summary>
        /// 执行方法并返回其结果；方法抛出的异常在调用线程上重新抛出
        /// </summary>
        /// <param name="caption">等待窗体上显示的说明</param>
        /// <param name="excuteMethod">要执行的方法</param>
        /// <param name="parms">传给方法的参数</param>
        public static object Excute(string caption, ExcuteDelegate excuteMethod, params object[] parms)
        {
            object result = null;
            System.Exception error = null;
            bool done = false;
            using (ProgressForm form = new ProgressForm(caption))
            {
                Thread worker = new Thread(() =>
                {
                    try
                    {
                        result = excuteMethod(parms);
                    }
                    catch (System.Exception ex)
                    {
                        error = ex;
                    }
                    finally
                    {
                        done = true;
                    }
                });
                worker.IsBackground = true;
                // The window closes on a timer's tick once the method is done: a wait shown while the main window is still being laid out
                // (a statistics view resized at start) gets no Shown and no further message under Mono, so a posted close is never read.
                using (System.Windows.Forms.Timer poll = new System.Windows.Forms.Timer())
                {
                    poll.Interval = 50;
                    poll.Tick += (sender, e) => { if (done) form.Close(); };
                    form.Load += (sender, e) => { worker.Start(); poll.Start(); };
                    form.ShowDialog();
                }
            }
            if (error != null)
            {
                ExceptionDispatchInfo.Capture(error).Throw();
            }
            return result;
        }

        /// <summary>
        /// 等待窗体
        /// </summary>
        private class ProgressForm : Form
        {
            public ProgressForm(string caption)
            {
                this.FormBorderStyle = FormBorderStyle.FixedDialog;
                this.ControlBox = false;
                this.ShowInTaskbar = false;
                this.StartPosition = FormStartPosition.CenterScreen;
                this.ClientSize = new Size(320, 70);
                this.Text = caption;
                Label label = new Label();
                label.Text = caption + "，请稍候...";
                label.SetBounds(12, 10, 296, 20);
                ProgressBar bar = new ProgressBar();
                bar.Style = ProgressBarStyle.Marquee;
                bar.SetBounds(12, 36, 296, 20);
                this.Controls.Add(label);
                this.Controls.Add(bar);
            }
        }
    }
}
