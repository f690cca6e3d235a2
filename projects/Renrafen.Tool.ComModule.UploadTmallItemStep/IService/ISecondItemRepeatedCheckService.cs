/*
 * Declares two callback shapes for a repeat check: progress as a number with text, and completion
 * with the repeated items found.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.UploadTmallItemStep.IService
{
    public delegate void CheckProgressChanged(int curValue, string progressInfo);
    public delegate void CheckFinished(IList<Renrafen.Tool.ComModule.UploadTmallItemStep.ViewEntity.CheckRepeatSpitemViewEntity> ReturnRepeatSpitemList);
      
}
