/*
 * Declares the upload service contract: callers pass a list of Cp_item records to
 * UploadTmallProduct, may cancel with StopUpload, and follow progress through events that carry a
 * current value and a text message.
 */
using System.Collections.Generic;

using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.ItemCheck.IPresenter;

namespace Renrafen.Tool.ComModule.ItemCheck.IService
{
    public delegate void TmallProductConvertProgressChanged(int curValue, string progressInfo);
    public delegate void UploadTmallProductProgressChanged(int curValue, string progressInfo);

    public interface IUploadTmallProductBarService : ICommonServiceBase
    {
        void UploadTmallProduct(IList<Cp_item> cpItemList);
        void StopUpload();
        event UploadTmallProductProgressChanged UploadTmallProductProgressChanged;
        event UploadTmallProductFinished UploadTmallProductFinished;
    }
}
