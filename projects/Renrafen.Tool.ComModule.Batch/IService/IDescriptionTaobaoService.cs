/*
 * Service contract for batch-editing item descriptions. Rows are loaded by item id and changed by
 * one of four transforms: find-replace, head or foot cut, head and foot addition, or full rewrite.
 * Each transform takes a list and returns a list, so the result can be displayed, transformed
 * again or saved.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.IService
{
    /// <summary>
    /// GetMatchResultForFindReplace mirrors ExeFindReplace argument for argument, so matches can be
    /// previewed with the very inputs later used to replace. The four ignore flags are shared by
    /// find-replace and the cut operation. CheckSpContent checks one content string and returns a
    /// message string. Save returns nothing and gives no per-row failure list.
    /// </summary>
    public interface IDescriptionTaobaoService :ICommonServiceBase 
    {
        #region 方法

        /// <summary>
        /// 获取需要的数据集合
        /// </summary>
        IList<DescriptionViewEntity> GetViewEntityList(IList<int> itemIds);

        /// <summary>
        /// 执行查找替换
        /// </summary>
        IList<DescriptionViewEntity> ExeFindReplace(IList<DescriptionViewEntity> list, bool ignoreCase,
                                                    bool ignoreBSD, bool ignoreBlank, bool ignoreBreakLine,
                                                    string fragment, string replace);

        /// <summary>
        /// 执行头尾去食
        /// </summary>
        IList<DescriptionViewEntity> ExeCutHeadFood(IList<DescriptionViewEntity> list, bool ignoreCase,
                                                    bool ignoreBSD, bool ignoreBlank, bool ignoreBreakLine,
                                                    string fragment, bool cutHead);

        /// <summary>
        /// 执行添加首尾
        /// </summary>
        IList<DescriptionViewEntity> ExeAddHeadFood(IList<DescriptionViewEntity> list, string head, string foot);

        /// <summary>
        /// 执行全部重写
        /// </summary>
        IList<DescriptionViewEntity> ExeNewDescription(IList<DescriptionViewEntity> list, string description);

        /// <summary>
        /// 获取查找替换的匹配结果
        /// </summary>
        IList<DescriptionViewEntity> GetMatchResultForFindReplace(IList<DescriptionViewEntity> list, bool ignoreCase,
                                                                  bool ignoreBSD, bool ignoreBlank,
                                                                  bool ignoreBreakLine, string fragment, string replace);

        /// <summary>
        /// 检测宝贝供采关系的时候返回错误信息
        /// </summary>
        string CheckSpContent(string spContent);

        /// <summary>
        /// 保存
        /// </summary>
        void Save(IList<DescriptionViewEntity> list);

        #endregion 方法
    }
}
