// IBatchDeleteOrderDao: the interface of BatchDeleteOrderDao, which no part of this tool holds; its members are those BatchDeleteOrderDao implements and its callers use.
using Renrafen.CommonUtil;
using System.Collections.Generic;
using System.IO;
using System;
using jalrero.WeldeNo.DbEntity;
using jalrero.WeldeNo.IDao;

namespace jalrero.WeldeNo.IDao
{
    public interface IBatchDeleteOrderDao
    {
        void Delete(System.Collections.Generic.IList<int> orderCodeId);
    }
}
