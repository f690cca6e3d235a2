using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System;
using jalrero.CreateVideo.Common;
using jalrero.CreateVideo.IPresenter;
using jalrero.CreateVideo.IService;
using jalrero.CreateVideo.IView;

namespace jalrero.CreateVideo.IPresenter
{
    /// <summary>
    /// ExportMobileDescPrensenter的接口（由其实现类和调用处写出）
    /// </summary>
    public interface IExportMobileDescPrensenter
    {
        void Start(List<int> itemIdList, int sysId, string outputFilePath);
        void ExportPackageFinished(IList<int> listItemId);
        void GoHomePage();
    }
}
