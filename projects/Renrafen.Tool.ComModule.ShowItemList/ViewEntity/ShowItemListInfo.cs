/*
 * Carries the data for one item-list view: a list of Sp_transferRecord rows, an int-to-int
 * dictionary and an int-to-string dictionary. All three are plain get/set properties with no
 * defaults, so each stays null until a caller assigns it.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.ShowItemList.ViewEntity
{
    public class ShowItemListInfo
    {
        private IList<Sp_transferRecord> _TransferRecordList;
        private Dictionary<int, int> _DicAutoMatchIds;
        private Dictionary<int, string> _DicTargetIdAndName;

        public IList<Sp_transferRecord> TransferRecordList
        {
            get { return _TransferRecordList; }
            set { _TransferRecordList = value; }
        }

        public Dictionary<int, int> DicAutoMatchIds
        {
            get { return _DicAutoMatchIds; }
            set { _DicAutoMatchIds = value; }
        }
        public Dictionary<int, string> DicTargetIdAndName
        {
            get { return _DicTargetIdAndName; }
            set { _DicTargetIdAndName = value; }
        }
    }
}
