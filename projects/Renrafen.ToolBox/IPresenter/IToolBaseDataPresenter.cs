/*
 * Declares a presenter that is started with a list of base-data types and gets back a success flag
 * and error text through OnFinish.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
namespace Renrafen.ToolBox.IPresenter
{
    internal interface IToolBaseDataPresenter : IPresenterBase
    {
        void Start(IList<ToolBaseDataTypeEnum> listBaseDataType);

        void OnFinish(bool suc, string errMsg);
    }
}
