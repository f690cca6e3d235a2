// IFieldUpOnDao: the interface of FieldUpOnDao, which no part of this tool holds; its members are those FieldUpOnDao implements and its callers use.
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using System.Collections.Generic;
using System;
using jalrero.WeldeNo.DbEntity;
using jalrero.WeldeNo.IDao;

namespace jalrero.WeldeNo.IDao
{
    public interface IFieldUpOnDao
    {
        IList<Bill_fieldUpOn> GetList();
        void Save(Bill_fieldUpOn field);
    }
}
