using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using jalrero.CreateVideo.Common;
using jalrero.CreateVideo.IPresenter;
using jalrero.CreateVideo.IService;
using jalrero.CreateVideo.IView;

namespace jalrero.CreateVideo.IPresenter
{
    /// <summary>
    /// StartWirelessDescPresenter的接口（由其实现类和调用处写出）
    /// </summary>
    public interface IStartWirelessDescPresenter
    {
        void Start();
    }
}
