// IBatchDeleteOrderPresenter: the interface of BatchDeleteOrderPresenter (no part holds it), written from its implementer's public members.
using Renrafen.CommonUtil;
using System.Collections.Generic;
using System.IO;
using System;
using jalrero.WeldeNo.DbEntity.ViewEntity;
using jalrero.WeldeNo.DbEntity;
using jalrero.WeldeNo.IPresenter;
using jalrero.WeldeNo.IService;
using jalrero.WeldeNo.View;

namespace jalrero.WeldeNo.IPresenter
{
    public interface IBatchDeleteOrderPresenter
    {
        System.Windows.Forms.DialogResult Start(IList<int> orderCode);
        void OnDelete();
        void Dispose();
    }
}
