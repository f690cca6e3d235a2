using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System;
using jalrero.CreateVideo.DbEntity;
using jalrero.CreateVideo.IPresenter;
using jalrero.CreateVideo.IService;
using jalrero.CreateVideo.IView;

namespace jalrero.CreateVideo.IPresenter
{
    /// <summary>
    /// ExprotProgressPresenter的接口（由其实现类和调用处写出）
    /// </summary>
    public interface IExprotProgressPresenter
    {
        void Start();
        void StartExprotDetails(object obj);
        void ExprotVideo(object videoListitem);
    }
}
