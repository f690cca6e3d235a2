using Renrafen.ToolBox.Common;
using jalrero.CreateVideo.IPresenter;
using jalrero.CreateVideo.IService;
using jalrero.CreateVideo.IView;

namespace jalrero.CreateVideo.IPresenter
{
    /// <summary>
    /// ExprotVideoPresenter的接口（由其实现类和调用处写出）
    /// </summary>
    public interface IExprotVideoPresenter
    {
        void Start(string message);
        void OnRestart();
        void OnBeforeStep();
    }
}
