/*
 * Plain property bags with no logic, used to pass data between services, presenters and views. One
 * describes a single item moving from a before sort to an after sort, with candidate sorts and
 * display text; the other holds two numbered sort selections alongside a DataTable of system
 * sorts.
 */
using System.Collections.Generic;
using System.Data;

namespace Renrafen.Tool.ComModule.TransSort.ViewEntity
{
    public class AssignSortItemViewEntity
    {
        public int ItemId { get; set; }

        public string ItemName { get; set; }

        public string BeforeSortName { get; set; }

        public string AfterSortName { get; set; }

        public IList<CommonUtil.Bean> OptionalSorts { get; set; }

        public string OperateName { get; set; }

        public string Delete { get; set; }

        public string SourceItemShowUrl { get; set; }
    }


    public class SetSortViewEntity
    {
        public int SortId1 { get; set; }

        public string SysName1 { get; set; }

        public string SortPath1 { get; set; }  

        public string SortName1 { get; set; }

        public string SysName2 { get; set; }

        public string SortPath2 { get; set; }

        public DataTable DtSysSort { get; set; }

        public int SortId2 { get; set; }
    }
}
