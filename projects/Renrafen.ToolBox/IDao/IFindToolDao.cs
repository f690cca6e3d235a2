namespace Renrafen.ToolBox.IDao
{
    using Renrafen.ToolBox.Common;
    using System.Collections.Generic;
    using Renrafen.ToolBox.DbEntity;

    /// <summary>
    /// 用途：IFindToolDao
    /// </summary>
    internal interface IFindToolDao : IDaoBase
    {
        /// <summary>
        /// 获取所有的工具排序
        /// </summary>
        IList<Tool_sort> GetToolSortList();

        /// <summary>
        /// Writes the given tool record back to the store.
        /// </summary>
        void UpdateTool(Tool_productsInfo tool);
        /// <summary>
        /// Returns the total count and passes the number of pages out through totalPage.
        /// FindToolCount follows the same pattern for filtered searches.
        /// </summary>
        int FindAllToolCount(out int totalPage);
        /// <summary>
        ///  查询分页所有数据
        /// </summary>
        /// <param name="sortType">排序类型：
        /// 0:按创建时间正序
        /// 1:按创建时间倒序
        /// 2：按使用次数排序
        /// 3：按最近使用排序</param>
        IList<Tool_productsInfo> FindAllTool(int pageIndex, int sortType);

        /// <summary>
        ///  查询所有数据
        /// </summary>
        /// <param name="sortType">排序类型：
        /// 0:按创建时间正序
        /// 1:按创建时间倒序
        /// 2：按使用次数排序
        /// 3：按最近使用排序</param>
        IList<Tool_productsInfo> FindAllToolNoPage(int sortType);


        /// <summary>
        /// 查询数据总量
        /// </summary>
        int FindToolCount(string keys, int sysId,string sortCode, out int totalPage);

        /// <summary>
        ///  查询分页数据
        /// </summary>
        /// <param name="sortType">排序类型：
        /// 0:按创建时间正序
        /// 1:按创建时间倒序
        /// 2：按使用次数排序
        /// 3：按最近使用排序</param>
        IList<Tool_productsInfo> FindTool(string keys, int sysId,string sortCode, int pageIndex, int sortType);

        /// <summary>
        /// 查询所有数据
        /// </summary>
        /// <param name="sortType">排序类型：
        /// 0:按创建时间正序
        /// 1:按创建时间倒序
        /// 2：按使用次数排序
        /// 3：按最近使用排序</param>
        IList<Tool_productsInfo> FindToolNoPage(string keys, int sysId,string sortCode, int sortType);

        /// <summary>
        /// Returns the marketplace system list.
        /// </summary>
        IList<Sys_sysInfo> GetSysList();

        /// <summary>
        /// 获取该工具对应的关联电商平台及其排序
        /// </summary>
        IList<Tool_SysInfo> GetToolSysInfo(string toolCode);

        /// <summary>
        /// 获取工具版本信息
        /// </summary>
        Tool_version GetToolVer(string toolCode);
    }
}
