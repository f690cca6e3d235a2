using System;
using System.Collections.Generic;
using Renrafen.ToolBox.ExceptionHandler;
using Renrafen.ToolBox.ContentCheck.Model;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.ItemCheck.Common
{
    /// <summary>
    /// 枚举值和名值字典对应类
    /// </summary>
    public class SysEnumNameAndValue
    {
        //get sys enum names and values
        public Dictionary<string, string> GetDicValueAndNameOfSysEnum(int sysId, string code)
        {
            //according to sysId and code to get a list about sys_enumItem for get allowable values of vType
            IList<Sys_sysEnumItem> allowVTypeList = ToolBox.Tool.ToolServer.BaseData.GetEnumItemByCode(sysId, code);
            // Keys are trimmed enum values; a duplicate trimmed value makes Add throw
            // ArgumentException.
            Dictionary<string, string> dicVTypeDetail = new Dictionary<string, string>();//allowVtype contain pairs of value value name
            string vTypeValue = string.Empty;
            string vTypeName = string.Empty;
            foreach (Sys_sysEnumItem sysEnumItem in allowVTypeList)
            {
                vTypeValue = sysEnumItem.Value.Trim();
                // A null Value or Enumitemname throws on Trim.
                vTypeName = sysEnumItem.Enumitemname.Trim();
                dicVTypeDetail.Add(vTypeValue, vTypeName);//put all values to pending it alldowValueList
            }


            return dicVTypeDetail;
        }
    }
}
