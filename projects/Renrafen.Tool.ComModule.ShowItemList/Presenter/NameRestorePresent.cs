/*
 * Coordinates a name-restore run between an injected service and two lazily created views: a
 * progress view and a confirmation view. Start stores the item id list and asks the service to
 * begin. The service's progress events are forwarded to the progress view. Its finish event is
 * routed onto the UI thread through ToolServer.InvokeLabel, and the result is re-raised as
 * RestoreFinished. The stored id list is shared state, so RestoreStart relies on Start having set
 * it first.
 */
using System;
using System.Collections.Generic;
using ToolServer = Renrafen.ToolBox.Tool.ToolServer;
using Log = Renrafen.CommonUtil.Log;
using Renrafen.Tool.ComModule.ShowItemList.View;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.ShowItemList.IService;
using Renrafen.Tool.ComModule.ShowItemList.IPresenter;
using System.Windows.Forms;

namespace Renrafen.Tool.ComModule.ShowItemList.Presenter
{
   internal class NameRestorePresent:CommonBasePresenter,INameRestorePresent
    {
        private NameRestoreView _nameRestoreView = null;
        private ConfirmRestoreNameView _confirmView = null;
        private INameRestoreService _nameRestoreService = null;
        private IList<int> _itemIdList = null;
        /// <summary>
        /// The service's events are wired here, so callbacks can arrive as soon as the presenter
        /// exists.
        /// </summary>
        public NameRestorePresent(INameRestoreService nameRestoreService)
        {
            _nameRestoreService = nameRestoreService;
            _nameRestoreService.ProgressChanged += NameRestoreProgressChanged;
            _nameRestoreService.RestoreFinished += FireNameRestoreFinishedSafe;
            RegisterService(_nameRestoreService);
        }
        public System.Windows.Forms.UserControl DisplayView
        {
            get 
            {
                // Created on first access and reused until Dispose clears it.
                if( this._nameRestoreView == null )
                {
                    _nameRestoreView = new NameRestoreView();
                    _nameRestoreView.Presenter = this;
                }
                return _nameRestoreView;
            }
        }

        public System.Windows.Forms.UserControl ConfirmView 
        {
            get
            {
                if( this._confirmView == null )
                {
                    _confirmView = new ConfirmRestoreNameView();
                    _confirmView.NameRestorePresenter = this;
                }
                return _confirmView;
            }
        }

        /// <summary>
        /// The list is kept so that RestoreStart can run the restore again with the same ids.
        /// Calling RestoreStart before Start passes null to the service.
        /// </summary>
        public void Start( IList<int> itemIdList ) 
        {
            _itemIdList = itemIdList;
            RestoreStart();
        }

        public void RestoreStart() 
        {
            this._nameRestoreService.NameRestoreStar( this._itemIdList );
        }

        public void DisposeConfirmView() 
        {
            if( this._confirmView != null )
            {
                _confirmView.Dispose();
                this._confirmView.NameRestorePresenter = null;
                _confirmView = null;
            }
        }

        public void Stop()
        {
            _nameRestoreService.Stop();
            // Stop reports completion with a null id list, so RestoreFinished handlers must accept
            // null.
            FireNameRestoreFinishedSafe( null );
        }

        public void Cancle()
        {
            this.DisposeConfirmView();
            DescPictureHandleView.GetInstance().Close();
        }

        private void Dispose()
        {
            if( this._nameRestoreView != null )
            {
                _nameRestoreView.Dispose();
                this._nameRestoreView.Presenter = null;
                _nameRestoreView = null;
            }
        }
        public event RestoreFinished RestoreFinished;
        /// <summary>
        /// When InvokeRequired is true, the finish notification is marshalled through Invoke onto
        /// the label's thread. Any exception, from the marshalling or from a handler, is logged and
        /// swallowed here, so it never reaches the service or the Stop caller.
        /// </summary>
        private void FireNameRestoreFinishedSafe( IList<int> itemIdList )
        {
            try
            {
                if (ToolServer.InvokeLabel.InvokeRequired)
                {
                    ToolServer.InvokeLabel.Invoke(new NameRestoreFinishedDel(NameRestoreFinished), itemIdList);
                }
                else
                {
                    this.NameRestoreFinished(itemIdList);
                }
            }
            catch (System.Exception Exc)
            {
                Log.WriteLog(Exc);
            }
        }

        private void NameRestoreFinished( IList<int> idList )
        {
            if( this.RestoreFinished != null )
            {
                this.RestoreFinished( idList );
            }
        }
        private void NameRestoreProgressChanged( int curValue, string progressInfo ) 
        {
            // Progress that arrives before DisplayView has been read is dropped.
            if( this._nameRestoreView != null )
            {
                this._nameRestoreView.SetProgress( curValue, progressInfo );
            }
        }

        private delegate void NameRestoreFinishedDel( IList<int> idList );
    }
}
