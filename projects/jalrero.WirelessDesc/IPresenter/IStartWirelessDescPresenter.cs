using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using jalrero.WirelessDesc.Common;
using jalrero.WirelessDesc.IPresenter;
using jalrero.WirelessDesc.IService;

namespace jalrero.WirelessDesc.IPresenter
{
    public interface IStartWirelessDescPresenter
    {
        void Start();
    }
}
