using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using jalrero.CreateVideo.DbEntity;
using jalrero.CreateVideo.IPresenter;
using jalrero.CreateVideo.IService;
using jalrero.CreateVideo.IView;
using jalrero.CreateVideo.View;

namespace jalrero.CreateVideo.IPresenter
{
    /// <summary>
    /// CreateVideoDetailsPresenter的接口（由其实现类和调用处写出）
    /// </summary>
    public interface ICreateVideoDetailsPresenter
    {
        void Start(IList<Sp_item> sp_itemList);
        void ShowVideoDetails();
        void CreateMainIamgeVideo(Sp_item spitem);
    }
}
