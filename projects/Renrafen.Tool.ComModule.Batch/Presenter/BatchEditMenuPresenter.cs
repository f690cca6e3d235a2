// Renrafen.Tool.ComModule.Batch.Presenter.BatchEditMenuPresenter: IBatchEditPresenter, which no part implements and the upload result page asks for: a drop-down of the
// platform's batch edits (BatchEditTypeEnum members of the platform, registered by name as IBatchItemPresenter); a click opens that edit for the items the page has chosen.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Batch.DelegateResource;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.View;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.Presenter
{
    /// <summary>
    /// 批量编辑按钮Presenter
    /// </summary>
    public class BatchEditMenuPresenter : CommonBasePresenter, IBatchEditPresenter
    {
        private readonly BatchEditView _view = new BatchEditView();

        public event GetSelectedItemIdListEventHandle GetSelectedItemIdList;

        public event SaveEndEventHandle SaveEnd;

        public BatchEditMenuPresenter()
        {
            _view.BatchEditPresenter = this;
        }

        public ToolStripDropDownButton BatchEditView
        {
            get { return _view; }
        }

        public void InitializeView(Sys_shop shop, IList<int> batchEditTypeList)
        {
            InitializeView(shop.Sysid, batchEditTypeList);
        }

        /// <summary>
        /// 菜单为该平台的批量修改类型（batchEditTypeList 为空时全部）
        /// </summary>
        public void InitializeView(int sysId, IList<int> batchEditTypeList)
        {
            SysEnum sys = (SysEnum)sysId;
            ContextMenuStrip menu = new ContextMenuStrip();
            string suffix = "_" + sys.ToString().Replace("Batch_", "");
            foreach (BatchEditTypeEnum editType in Enum.GetValues(typeof(BatchEditTypeEnum)))
            {
                if (sys != SysEnum.None && editType.ToString().EndsWith(suffix)
                    && (batchEditTypeList == null || batchEditTypeList.Contains((int)editType))
                    && ObjectGetter.Container.IsRegistered(editType.ToString(), typeof(IBatchItemPresenter)))
                {
                    BatchEditTypeEnum type = editType;
                    menu.Items.Add(editType.ToString().Replace("BatchEdit_", "").Replace(suffix, ""), null, delegate { OnClickBatchEdit(type); });
                }
            }
            _view.LoadDropDown(menu);
            _view.ChangeViewEnabled(sys);
        }

        public void OnClick()
        {
            _view.ShowDropDown();
        }

        public bool GetVisible()
        {
            return _view.DropDownItems.Count > 0;
        }

        private void OnClickBatchEdit(BatchEditTypeEnum editType)
        {
            IBatchItemPresenter batchItemPresenter = ObjectGetter.GetPresenterByName<IBatchItemPresenter>(editType.ToString());
            batchItemPresenter.ToolCode = this.ToolCode;
            batchItemPresenter.SaveEnd += delegate(BatchEditTypeEnum type)
            {
                if (SaveEnd != null)
                {
                    SaveEnd(type);
                }
            };
            batchItemPresenter.BatchItem(GetSelectedItemIdList == null ? new List<int>() : GetSelectedItemIdList(), null);
        }
    }
}
