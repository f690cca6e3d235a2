/*
 * Shows the progress of an item deletion run in a modal form and passes the outcome to the upload
 * result presenter. The constructor subscribes to the delete service's progress, end and
 * initialisation events, and registers the service with the base presenter. Start stores the
 * result presenter and the ids, starts the service, and then shows the form modally. Service
 * events update the form, and the end event closes the form and tells the result presenter to drop
 * the deleted rows. Stop is passed on to the service.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Upload.IPresenter;
using Renrafen.Tool.ComModule.Upload.IService;
using Renrafen.Tool.ComModule.Upload.View;
using System.Windows.Forms;


namespace Renrafen.Tool.ComModule.Upload.Presenter
{
    class DeleteProgressBarPresent : CommonBasePresenter, IDeleteProgressBarPresent
    {
        private IDeleteItemService _deleteItemService = null;
        private DeleteProgressBarForm _deleteProgressBarForm = null;
        private IUploadResultPresenter _uploadResultPresenter = null;
        private IList<int> ids = new List<int>();
        public DeleteProgressBarPresent(IDeleteItemService deleteItemService)
        {
            _deleteItemService = deleteItemService;
            _deleteItemService.DeleteItemProgressChanged += new ProgressChangedEventHandler(ProgressChangedEvent);
            _deleteItemService.DeleteItemEnd += new DeleteItemEndEventHandler(DeleteItemEndEvent);
            _deleteItemService.InitalDeleteItemEventHanlder += new InitalDeleteItemEventHandler(InitalProgress);
            this.RegisterService(_deleteItemService);
        }

        /// <summary>
        /// The form is created on first use and linked back to this presenter, so Start and every
        /// event handler work on the same form instance.
        /// </summary>
        public Renrafen.Tool.ComModule.Upload.View.DeleteProgressBarForm DeleteProgressBarForm
        {
            get
            {
                if (_deleteProgressBarForm == null)
                {
                    _deleteProgressBarForm = new DeleteProgressBarForm();
                    _deleteProgressBarForm.Present = this;
                }
                return _deleteProgressBarForm;
            }
        }


        public void Start(IUploadResultPresenter uploadResultPresent, IList<int> itemIds)
        {
            _uploadResultPresenter = uploadResultPresent;
            ids = itemIds;
            // ShowDialog blocks this call until the form is closed, which DeleteItemEndEvent does,
            // so the service is started before the form is shown.
            _deleteItemService.Start(itemIds);
            this.DeleteProgressBarForm.ShowDialog();
        }

        public void ProgressChangedEvent(int currentValue, string currentProgressInfo)
        {
            this.DeleteProgressBarForm.SetProgress(currentValue, currentProgressInfo);
        }

        public void DeleteItemEndEvent()
        {
            // Clears the form's isBreak flag before closing the form, then removes the rows for
            // the ids that were given to Start.
            this.DeleteProgressBarForm.isBreak = false;
            this.DeleteProgressBarForm.Close();
            _uploadResultPresenter.DeleteRow(ids);
        }

        public void InitalProgress(string taskInfo, int maxValue, int curValue)
        {
            this.DeleteProgressBarForm.InitialView(taskInfo, maxValue, curValue);
        }

        public void Stop()
        {
            _deleteItemService.Stop();
        }
    }
}
