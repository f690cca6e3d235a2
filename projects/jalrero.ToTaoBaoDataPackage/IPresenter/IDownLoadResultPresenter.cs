using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.ShowItemList.IPresenter;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System;
using jalrero.ToTaoBaoDataPackage.Common;
using jalrero.ToTaoBaoDataPackage.DbEntity;
using jalrero.ToTaoBaoDataPackage.IPresenter;
using jalrero.ToTaoBaoDataPackage.IService;
using jalrero.ToTaoBaoDataPackage.View;

namespace jalrero.ToTaoBaoDataPackage.IPresenter
{
    /// <summary>What the tool's DownLoadResultPresenter offers its callers (written from the class in the part folder).</summary>
    public interface IDownLoadResultPresenter
    {
        void Start();
        void GoHomePage();
        IList<Sp_item> GetItemCheck();
        IPicMoveCheckPrensenter PicMoveCheckPrensenter { get; }
        void StartCheck();
    }
}
