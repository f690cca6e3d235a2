/*
 * Handles navigation from the export screen. Start shows the export view with a message and with
 * this presenter as the callback target. OnRestart returns to the home page through the item
 * selection presenter, and OnBeforeStep reopens video details without a result entity. All
 * collaborators arrive through the constructor.
 */
#region   使用命名空间

using jalrero.CreateVideo.IView;
using jalrero.CreateVideo.IService;
using jalrero.CreateVideo.IPresenter;
using Renrafen.ToolBox.Common;

#endregion

namespace jalrero.CreateVideo.Presenter
{
    public class ExprotVideoPresenter : IExprotVideoPresenter
    {
        #region   字段属性

        private IExprotVideoView _exprotVideoView;
        private IExprotVideoService _exprotVideoService;
        private IVideoDetailsPresenter _videoDetailsPresenter;

        #endregion

        #region   构造函数/属性

        /// <summary>
        /// 构造函数
        /// </summary>
        public ExprotVideoPresenter(IExprotVideoView exprotVideoView, IExprotVideoService exprotVideoService, IVideoDetailsPresenter videoDetailsPresenter)
        {
            _exprotVideoView = exprotVideoView;
            _exprotVideoService = exprotVideoService;
            _videoDetailsPresenter = videoDetailsPresenter;
        }

        #endregion

        #region   接口方法

        /// <summary>
        /// 开始
        /// </summary>
        public void Start(string message)
        {
            _exprotVideoView.ShowView(this, message);
        }

        /// <summary>
        /// 重新开始
        /// </summary>
        public void OnRestart()
        {
            // The presenter is resolved on every call rather than cached. Its GoHomePage leads
            // back to shop selection.
            var selectCreateDescItemPresenter = ObjectGetter.GetPresenter<ISelectCreateDescItemPresenter>();
            selectCreateDescItemPresenter.GoHomePage();
        }

        /// <summary>
        /// 返回
        /// </summary>
        public void OnBeforeStep()
        {
            // Null here means no new creation result, the same value the tips presenter passes
            // when it resumes at this step.
            _videoDetailsPresenter.Start(null);
        }

        #endregion
    }
}
