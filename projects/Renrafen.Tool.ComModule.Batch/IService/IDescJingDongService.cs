/*
 * Service contract for batch description edits. Every transform takes a list of rows and returns a
 * list, so one result can feed the next transform or Save.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.IService
{
    public interface IDescJingDongService:ICommonServiceBase 
    {
        /// <summary>
        /// Loads the description rows for the given item ids.
        /// </summary>
        IList<DescriptionViewEntity> GetViewEntityList(IList<int> itemIds);
        /// <summary>
        /// Replaces the fragment text with the replace text. The four ignore flags relax how the
        /// fragment is matched.
        /// </summary>
        IList<DescriptionViewEntity> ExeFindReplace(IList<DescriptionViewEntity> list, bool ignoreCase, bool ignoreBSD, bool ignoreBlank, bool ignoreBreakLine, string fragment, string replace);
        /// <summary>
        /// Takes the same four ignore flags as the find-replace call, plus the fragment and the
        /// cutHead switch.
        /// </summary>
        IList<DescriptionViewEntity> ExeCutHeadFood(IList<DescriptionViewEntity> list, bool ignoreCase, bool ignoreBSD, bool ignoreBlank, bool ignoreBreakLine, string fragment, bool cutHead);
        /// <summary>
        /// Adds head and foot text to each row.
        /// </summary>
        IList<DescriptionViewEntity> ExeAddHeadFood(IList<DescriptionViewEntity> list, string head, string foot);
        /// <summary>
        /// Replaces each description with the given text.
        /// </summary>
        IList<DescriptionViewEntity> ExeNewDescription(IList<DescriptionViewEntity> list, string description);
        /// <summary>
        /// Takes exactly the arguments of ExeFindReplace, so the match preview and the actual
        /// replace can share the same inputs.
        /// </summary>
        IList<DescriptionViewEntity> GetMatchResultForFindReplace(IList<DescriptionViewEntity> list, bool ignoreCase, bool ignoreBSD, bool ignoreBlank, bool ignoreBreakLine, string fragment, string replace);
        /// <summary>
        /// Checks a single content string and returns a message string.
        /// </summary>
        string CheckSpContent(string spContent);
        /// <summary>
        /// Persists the rows and returns nothing, so no failures come back to the caller.
        /// </summary>
        void Save(IList<DescriptionViewEntity> list);
    }
}
