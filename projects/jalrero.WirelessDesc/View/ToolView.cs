/*
 * Forwards the tool host's lifecycle calls to a presenter, which is fetched from ObjectGetter on
 * first use unless one was assigned through ToolPresenter.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.WirelessDesc.DbEntity;
using jalrero.WirelessDesc.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.WirelessDesc.View
{
    public class ToolView : ToolViewBase
    {
        private IToolPresenter _toolPresenter;
        public ToolView()
        {
        }

        public IToolPresenter ToolPresenter
        {
            get
            {
                // Lazy lookup: a non-null presenter set earlier is used, so a test can inject one.
                if (_toolPresenter == null)
                {
                    _toolPresenter = ObjectGetter.GetPresenter<IToolPresenter>();
                }

                return _toolPresenter;
            }

            set
            {
                this._toolPresenter = value;
            }
        }
        public override void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList)
        {
            // The presenter fills the out list of base data types and receives this view.
            ToolPresenter.OnInitialTool(out needUpdateBaseDataTypeList, this);
        }

        public override void OpenTool()
        {
            ToolPresenter.OnOpenTool();
        }

        public override void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms)
        {
            // The presenter sets cancelClose; parms is not passed on.
            ToolPresenter.OnCloseTool(beforeAppExit, out cancelClose, this);
        }
    }
}
