namespace Renrafen.Tool.ComModule.UploadItemStep.Common
{
    /// <summary>
    /// Wizard progress stored on a task. The values are saved, so existing numbers must not change.
    /// </summary>
    public enum  UploadStateEnum
    {
        None = 0,
        SetDefaultValue=1,
        已上传 = SetDefaultValue, // the default-value step is done (OnNext): the task resumes at the repeat check
        ItemRepeatedCheck=2,
        ItemRepeatedCheckedResult=3,
        ItemDetailCheck=4,
        ItemDetailCheckedResult=5,
        PicMoveCheck=6,
        PicMoveCheckResutl=7,
        ItemSetPicAndPrice=8,
        /// <summary>
        /// Values 9 to 11 are the possible outcomes of the upload step.
        /// </summary>
        PartItemUploadWaited=9,
        PartItemUploadFail=10,
        AllItemUploadSuc=11,
    }
}
