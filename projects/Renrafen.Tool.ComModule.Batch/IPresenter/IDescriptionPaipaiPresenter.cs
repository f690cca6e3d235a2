/*
 * Collects every view callback for a description batch edit, grouped by mode: AddHeadFood,
 * CutHeadFood, FindReplace and NewDescription each have their own preview, save and reset calls.
 * For each mode, preview and save take the same parameter types, so the view can feed both from
 * one set of inputs. Only the FindReplace reset also receives the list.
 */
namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    using System.Collections.Generic;
    using Renrafen.Tool.ComModule.Batch.ViewEntity;
    using Renrafen.ToolBox.Common;

    public interface IDescriptionPaipaiPresenter : IBatchItemPresenter, ICommonPresenterBase, IPresenterBase
    {
        void OnBtnCancelClick();

        void OnBtnCloseClickForPreviewView();

        void OnBtnEditFootClick(string footText);

        void OnBtnEditHeadClick(string headText);

        /// <summary>
        /// Takes a key along with the text, while OnBtnEditHeadClick and OnBtnEditFootClick pass
        /// only text. OnBtnCancelClickForEditForAddView is the matching call with no arguments.
        /// </summary>
        void OnBtnOKClickForEditForAddView(string key, string text);

        void OnBtnPreviewClickForAddHeadFood(IList<DescriptionViewEntity> list, string headText, string footText);

        /// <summary>
        /// The four ignore flags, rbValue and the final string match the CutHeadFood save call,
        /// where that string is named text instead of fragment.
        /// </summary>
        void OnBtnPreviewClickForCutHeadFood(IList<DescriptionViewEntity> list, bool ignoreCase, bool ignoreBSD, bool ignoreBlank, bool ignoreBreakLine, string rbValue, string fragment);

        /// <summary>
        /// Has the same parameter list as the FindReplace save call and OnBtnShowMatchResultClick,
        /// so all three can be driven by the same view inputs.
        /// </summary>
        void OnBtnPreviewClickForFindReplace(IList<DescriptionViewEntity> list, bool ignoreCase, bool ignoreBSD, bool ignoreBlank, bool ignoreBreakLine, string fragment, string replace);

        void OnBtnPreviewClickForNewDescription(IList<DescriptionViewEntity> list, string newDescription);

        void OnBtnResetClickForAddHeadFood();

        void OnBtnResetClickForCutHeadFood();

        void OnBtnResetClickForFindReplace(IList<DescriptionViewEntity> list);

        void OnBtnResetClickForNewDescription();

        void OnBtnSaveClickForAddHeadFood(IList<DescriptionViewEntity> list, string headText, string footText);

        void OnBtnSaveClickForCutHeadFood(IList<DescriptionViewEntity> list, bool ignoreCase, bool ignoreBSD, bool ignoreBlank, bool ignoreBreakLine, string rbValue, string text);

        void OnBtnSaveClickForFindReplace(IList<DescriptionViewEntity> list, bool ignoreCase, bool ignoreBSD, bool ignoreBlank, bool ignoreBreakLine, string fragment, string replace);

        void OnBtnSaveClickForNewDescription(IList<DescriptionViewEntity> list, string newDescription);

        void OnBtnShowMatchResultClick(IList<DescriptionViewEntity> list, bool ignoreCase, bool ignoreBSD, bool ignoreBlank, bool ignoreBreakLine, string fragment, string replace);

        void OnBtnCancelClickForEditForAddView();

        void OnItemSelectedChanged(DescriptionViewEntity selectedViewEntity);

        void OnRadioButtonChecked(string rbValue);
    }
}
