// IBatchDeleteOrderPresenter: the interface of the order query tool's BatchDeleteOrderPresenter (no part holds it), written from its implementer's public members.
using Renrafen.CommonUtil;
using System.Collections.Generic;
using System.IO;
using System;
using jalrero.OrderSaleQuery.DbEntity.ViewEntity;
using jalrero.OrderSaleQuery.DbEntity;
using jalrero.OrderSaleQuery.IPresenter;
using jalrero.OrderSaleQuery.IService;
using jalrero.OrderSaleQuery.View;

namespace jalrero.OrderSaleQuery.IPresenter
{
    public interface IBatchDeleteOrderPresenter
    {
        void Start(IList<int> orderCode);
        void OnDelete();
        void Dispose();
    }
}
