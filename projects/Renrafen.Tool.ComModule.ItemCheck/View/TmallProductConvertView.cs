/*
 * Shows a progress bar and a stop button for a conversion task driven by an injected
 * ITmallProductConvertPresenter. The presenter calls InitialView to set up the bar and SetProgress
 * to advance it. The button asks for confirmation before telling the presenter to stop, while
 * IViewStop.Stop stops it without asking.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.ItemCheck.IPresenter;

namespace Renrafen.Tool.ComModule.ItemCheck.View
{
    /// <summary>
    /// 转换进度视图
    /// </summary>
    internal partial class TmallProductConvertView : XtraUserControl,IViewStop
    {

        public TmallProductConvertView()
        {
            InitializeComponent();
        }

        #region 变量

        /// <summary>
        /// Set through TmallProductConvertPresenter; the click handler uses it without a null
        /// check, so it must be assigned before the button is used.
        /// </summary>
        private ITmallProductConvertPresenter _tmallProductConvertPresenter = null;
        #endregion

        #region  属性
        public ITmallProductConvertPresenter TmallProductConvertPresenter
        {
            get { return _tmallProductConvertPresenter; }
            set { _tmallProductConvertPresenter = value; }
        }
        #endregion


        /// <summary>
        /// 初始化显示进度
        /// </summary>
        /// <param name="taskInfo">任务信息</param>
        /// <param name="maxValue">进度最大值</param>
        /// <param name="minValue">进度最小值</param>
        public void InitialView(string taskInfo, int maxValue, int minValue)
        {
            this.renrafenProgressBar.Initial(taskInfo,maxValue ,minValue);                        
        }


        /// <summary>
        /// 设置进度信息
        /// </summary>
        /// <param name="curValue">当前进度</param>
        /// <param name="progressInfo">进度信息</param>
        public void SetProgress(int curValue, string progressInfo)
        {
             this.renrafenProgressBar.SetCurrentProgress(curValue,progressInfo);
        }

        private void btnCancle_Click(object sender, EventArgs e)
        {
            // Button2 (Cancel) is the default, so pressing Enter leaves the conversion running.
            DialogResult result = XtraMessageBox.Show("您确定要停止转换吗？", "停止转换提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);
            if (result == DialogResult.OK)
            {
                this.TmallProductConvertPresenter.Stop();                
            }
        }

        #region IViewStop 成员
       
        public void Stop()
        {
            // Skipped when no presenter has been assigned.
            if (this.TmallProductConvertPresenter != null)
            {
                this.TmallProductConvertPresenter.Stop();
            }

        }
        #endregion
    }
}
