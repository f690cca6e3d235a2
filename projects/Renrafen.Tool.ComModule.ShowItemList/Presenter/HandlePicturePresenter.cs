/*
 * Links a picture-handling user control to an IDescPictureHandlePresenter obtained from
 * ObjectGetter. The view is created lazily and given a back-reference to this presenter. Start,
 * Stop and StartNew forward to the inner presenter, and Start also passes the view along. The
 * inner presenter is created lazily too, and it receives the current ToolCode only at creation, so
 * ToolCode must be set before its first access. DisposeHandlePictureView disposes the inner
 * presenter's view controls before the view itself; the next access then builds a fresh view.
 */
using Renrafen.Tool.ComModule.ShowItemList.IPresenter;
using Renrafen.Tool.ComModule.ShowItemList.IView;
using Renrafen.Tool.ComModule.ShowItemList.View;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.ShowItemList.ViewEntity;
using Renrafen.ToolBox.Common;
using System.Windows.Forms;

namespace Renrafen.Tool.ComModule.ShowItemList.Presenter
{
    /// <summary>
    /// 描述图片处理Presenter,内部调用IDescPictureHandlePresenter
    /// </summary>
    class HandlePicturePresenter : CommonBasePresenter, IHandlePicturePresenter
    {
        /// <summary>
        /// 处理图片（UserControl）视图
        /// </summary>
        private HandlePictureView _handlePictureView = null;
        /// <summary>
        /// IDesc图片处理接口
        /// </summary>
        private IDescPictureHandlePresenter _descPictureHandlePresenter=null;


        public UserControl HandlePictureView
        {
            get
            {
                // Start uses the same field and the same lazy creation, so whichever runs first
                // creates the view and both then share that instance.
                if (_handlePictureView == null)
                {
                    _handlePictureView = new HandlePictureView();
                    _handlePictureView.HandlePicturePresenter = this;
                }
                return _handlePictureView;
            }
        }

        public IDescPictureHandlePresenter DescPictureHandlePresenter
        {
            get
            {
                if (_descPictureHandlePresenter == null)
                {
                    _descPictureHandlePresenter = ObjectGetter.GetPresenter<IDescPictureHandlePresenter>();
                    _descPictureHandlePresenter.ToolCode = this.ToolCode;
                }
                return _descPictureHandlePresenter;
            }
            set
            {
                // A presenter assigned here is stored as is and does not receive this presenter's
                // ToolCode.
                _descPictureHandlePresenter = value;
            }
        }

        public void Start(List<int> itemIdList, List<int> rowIndexList, IList<int> batchEditTypeList, OpreationEnum opreationEnum)
        {
            if (_handlePictureView == null)
            {
                _handlePictureView = new HandlePictureView();
                _handlePictureView.HandlePicturePresenter = this;
            }

            DescPictureHandlePresenter.Start(itemIdList, rowIndexList, batchEditTypeList,_handlePictureView, opreationEnum);            
        }

        public void DisposeHandlePictureView()
        {
            //Dispose掉已有View控件
            DescPictureHandlePresenter.DisposeAllViewControl();

            if(_handlePictureView!=null)
            {
                _handlePictureView.Dispose();
                // Clearing the field lets the getter or Start build a new view, and lets repeated
                // calls skip the Dispose.
                _handlePictureView = null;
            }            
        }

        public void Stop(bool shouldCloseForm)
        {
            DescPictureHandlePresenter.Stop(shouldCloseForm);
        }

        public void StartNew()
        {
            DescPictureHandlePresenter.StartNew();
        }
    }
}
