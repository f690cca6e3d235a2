/*
 * Shows a modal progress dialog while a list of item ids is checked on background threads.
 * CheckItems splits the ids across up to three worker threads, each of which calls the presenter's
 * OnCheckOneItem once per id. The workers report progress through static fields that a 300 ms UI
 * timer reads to update the progress bar. When the workers finish or the user cancels, the dialog
 * closes with OK or Cancel.
 */
namespace Renrafen.Tool.ComModule.ShowItemList.View
{
    public class CheckItemView : DevExpress.XtraEditors.XtraForm
    {
        private Renrafen.ToolBox.Controls.RenrafenProgressBar renrafenProgressBar;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private System.Windows.Forms.Timer timer1;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer container, which also owns timer1.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            renrafenProgressBar = new ToolBox.Controls.RenrafenProgressBar();
            btnCancel = new DevExpress.XtraEditors.SimpleButton();
            timer1 = new System.Windows.Forms.Timer(components);
            SuspendLayout();
            //
            // renrafenProgressBar
            //
            renrafenProgressBar.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            renrafenProgressBar.Location = new System.Drawing.Point(1, 45);
            renrafenProgressBar.Name = "renrafenProgressBar";
            renrafenProgressBar.Size = new System.Drawing.Size(383, 74);
            renrafenProgressBar.TabIndex = 1;
            //
            // btnCancel
            //
            btnCancel.Location = new System.Drawing.Point(142, 141);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(88, 34);
            btnCancel.TabIndex = 31;
            btnCancel.Text = "停止检测";
            btnCancel.Click += new System.EventHandler(btnCancel_Click);
            //
            // timer1
            //
            timer1.Tick += new System.EventHandler(timer1_Tick);
            //
            // CheckItemView
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(387, 197);
            ControlBox = false;
            Controls.Add(btnCancel);
            Controls.Add(renrafenProgressBar);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            Name = "CheckItemView";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "检测商品完整性";
            ResumeLayout(false);
        }

        #endregion

        Renrafen.Tool.ComModule.ShowItemList.IPresenter.IShowItemListPresenter _presenter = null;
        System.Collections.Generic.IList<System.Int32> _itemList = null;
        public CheckItemView()
        {
            InitializeComponent();
            this.Icon = ToolBox.Tool.ToolServer.ToolBoxIcon;
        }

        private ViewEntity.SysEnum _sysEnum;
        /// <summary>
        /// Invalid input (null presenter, or a null or empty list) closes the form with Cancel
        /// before it is ever shown. The caller should read DialogResult after this call, since
        /// ShowDialog blocks until the timer or the cancel button closes the form.
        /// </summary>
        public void CheckItems(IPresenter.IShowItemListPresenter presenter, System.Collections.Generic.IList<System.Int32> itemidList, Renrafen.Tool.ComModule.ShowItemList.ViewEntity.SysEnum sysEnum)
        {
            if (presenter == null || itemidList == null || itemidList.Count <= 0)
            {
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                this.Close(); return;
            }
            this._presenter = presenter;
            this._itemList = itemidList;
            _maxCount = this._itemList.Count;
            this._sysEnum = sysEnum;
            _curIndex = 0;
            _err = null;
            _inCheck = true;
            timer1.Interval = 300;
            timer1.Enabled = true;
            renrafenProgressBar.Initial("检测商品的完整性", itemidList.Count, 0);

            // Ids are dealt round-robin by index modulo 3. For example, seven ids put indices 0, 3
            // and 6 in list1, 1 and 4 in list2, and 2 and 5 in list3.
            System.Collections.Generic.IList<System.Int32> list1 = new System.Collections.Generic.List<int>();
            System.Collections.Generic.IList<System.Int32> list2 = new System.Collections.Generic.List<int>();
            System.Collections.Generic.IList<System.Int32> list3 = new System.Collections.Generic.List<int>();
            for (int i = 0; i < itemidList.Count; i++)
            {
                if (i % 3 == 0)
                {
                    list1.Add(itemidList[i]);
                }
                else if (i % 3 == 1)
                {
                    list2.Add(itemidList[i]);
                }
                else
                {
                    list3.Add(itemidList[i]);
                }
            }
            _inCheck = true;
            _curIndex = 0;
            _maxCount = itemidList.Count;
            System.Threading.Thread thread;
            // One background thread is started per non-empty list, so fewer than three ids start
            // fewer threads.
            if (list1.Count > 0)
            {
                thread = new System.Threading.Thread(CheckItemList);
                thread.IsBackground = true;
                thread.Start(list1);
            }
            if (list2.Count > 0)
            {
                thread = new System.Threading.Thread(CheckItemList);
                thread.IsBackground = true;
                thread.Start(list2);
            }
            if (list3.Count > 0)
            {
                thread = new System.Threading.Thread(CheckItemList);
                thread.IsBackground = true;
                thread.Start(list3);
            }
            this.ShowDialog();
        }

        /// <summary>
        /// These static fields are shared by every instance and by all worker threads. Only
        /// _curIndex is updated atomically.
        /// </summary>
        static System.Int32 _dot = 0;
        static System.Int32 _curIndex = 0;
        static System.Boolean _inCheck = false;
        static System.Exception _err = null;
        static System.Int32 _maxCount = 0;

        /// <summary>
        /// Worker body for one slice of ids. It stops early once _inCheck is cleared, either by
        /// cancel or by another worker finishing.
        /// </summary>
        void CheckItemList(System.Object obj)
        {
            try
            {
                System.Collections.Generic.IList<System.Int32> itemList = obj as System.Collections.Generic.IList<System.Int32>;
                if (itemList == null || itemList.Count <= 0) return;
                foreach (System.Int32 item in itemList)
                {
                    if (!_inCheck) break;
                    // Ids of zero or less are skipped, but they still advance _curIndex so the
                    // total can reach _maxCount.
                    if (item > 0)
                    {
                        try
                        {
                            _presenter.OnCheckOneItem(item, _sysEnum);
                        }
                        catch(System.Exception e)
                        {
                            // A failure on one item is logged and the loop continues. Only an
                            // exception outside this block lands in _err.
                            CommonUtil.Log.WriteLog("检测商品" + item + "出现异常",e);
                        }

                    }
                    System.Threading.Interlocked.Increment(ref _curIndex);
                }
            }
            catch (System.Exception ex)
            {
                _err = ex;
            }
            finally
            {
                // Whichever worker brings the count up to _maxCount clears _inCheck. That is the
                // signal the timer waits for to close the dialog.
                if (_curIndex >= _maxCount)
                {
                    _inCheck = false;
                }
                System.Threading.Thread.CurrentThread.Abort();
            }
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Clearing _inCheck stops each worker before its next id. An item already being
            // checked runs to completion.
            _inCheck = false;
            timer1.Enabled = false;
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Runs on the UI thread. Besides refreshing the progress display, it is the only place
        /// that closes the form after a normal finish or a worker error.
        /// </summary>
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            renrafenProgressBar.SetCurrentProgress(_curIndex, "共有" + _maxCount + "条商品需要检测，当前正在检测第" + _curIndex + "条商品，请稍候" + GetDotStr());
            if (!_inCheck)
            {
                timer1.Enabled = false;
                // A stored worker error turns the result into Cancel and is cleared, so the next
                // run starts without it.
                if (_err != null)
                {
                    CommonUtil.Log.WriteLog("检测商品时出现错误", _err);
                    System.Windows.Forms.MessageBox.Show("检测商品时出现错误," + _err.Message);
                    _err = null;
                    this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                }
                else
                {
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                }
                this.Close();
            }
        }

        /// <summary>
        /// Returns _dot '&gt;' characters, then advances _dot and wraps it at 10. Successive ticks
        /// therefore show 0 through 9 arrows and then start again from none.
        /// </summary>
        private System.String GetDotStr()
        {
            System.String s = System.String.Empty;
            for (int i = 0; i < _dot; i++)
            {
                s += ">";
            }
            _dot++;
            if (_dot >= 10)
            {
                _dot = 0;
            }
            return s;
        }
    }
}
