namespace jalrero.PELBETECOrderPrint.View
{
    public class ToolView : Renrafen.ToolBox.Tool.ToolViewBase
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

		private jalrero.PELBETECOrderPrint.IPresenter.IToolPresenter _toolPresenter = null;
		public jalrero.PELBETECOrderPrint.IPresenter.IToolPresenter ToolPresenter
		{
			get
			{
				if (this._toolPresenter == null)
				{
					this._toolPresenter = Renrafen.ToolBox.Common.ObjectGetter.GetPresenter<jalrero.PELBETECOrderPrint.IPresenter.IToolPresenter>();
				}
				return this._toolPresenter;
			}
			set { this._toolPresenter = value; }
		}

        public ToolView()
        {
            InitializeComponent();
        }
		public override void InitialTool(out System.Collections.Generic.IList<Renrafen.ToolBox.Tool.ToolBaseDataTypeEnum> needUpdateBaseDataTypeList)
		{
			ToolPresenter.OnInitialTool(out needUpdateBaseDataTypeList, this);
		}

        public override void OpenTool()
        {
            ToolPresenter.OnOpenTool();
        }

		public override void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms)
		{
			ToolPresenter.OnCloseTool(beforeAppExit, out cancelClose, this);
		}

        /// <summary> 
        /// 清除所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }
}
