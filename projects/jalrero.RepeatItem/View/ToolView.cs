/*
 * A tool view that passes each lifecycle call from its base class to a presenter, which it fetches
 * on first use unless one was assigned.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using DevExpress.XtraEditors;
using jalrero.RepeatItem.IView;
using jalrero.RepeatItem.IPresenter;
using DevExpress.Utils;
using jalrero.Controls;
namespace jalrero.RepeatItem.View
{
    public class ToolView : ToolViewBase
    {
        IToolPresenter _toolPresenter;
        public ToolView()
        {
        }
        public IToolPresenter ToolPresenter
        {
            get
            {
                // The lookup runs only while the field is null, so setting null through the setter
                // makes the next read fetch a presenter again.
                if (_toolPresenter == null)
                {
                    _toolPresenter = ObjectGetter.GetPresenter<IToolPresenter>();
                }
                return _toolPresenter;
            }
            set { _toolPresenter = value; }
        }
        #region IView 成员

        public override void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList)
        {
            // The presenter fills the list of base data types to update and receives this view.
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
        #endregion
    }
}
