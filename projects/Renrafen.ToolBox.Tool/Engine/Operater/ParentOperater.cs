/*
 * Runs a single browser-automation operation by dispatching on its type to click, gather, upload,
 * judge, navigate, page, fill condition or captcha handlers that act on the WB browser through
 * JOperate. Gathered text or image values are written into the step's TmpData entity under the
 * content code and into the operation's OpeResult. Judge, navigate and upload steps later read
 * them back from those places. Subclasses hook in through the virtual Vt* and *Custom methods,
 * which return false or throw by default, and through GetUploadValue, which supplies the values to
 * upload. When the step ends, SavaGatherData passes TmpData and the gathered key to the
 * DataOperate for saving.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text;

using Renrafen.ToolBox.Engine;

using csExWB;

using Renrafen.Common;
using Renrafen.CommonUtil;
using ToolServer;
using ToolServer.Utils;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.Tool.Engine.Operater
{
    /// <summary>
    /// 各类操作执行的父类
    /// </summary>
    public class ParentOperater : BaseOperater
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="sysId"></param>
        protected ParentOperater(int sysId) : base(sysId) { }

        /// <summary>
        /// Any exception thrown during dispatch is returned instead of propagated, and a null
        /// return means the operation succeeded or was skipped.
        /// </summary>
        protected sealed override Exception VtExcOperateFact()
        {
            try
            {
                var curOpe = this.CurOpe;
                var opContent = curOpe.OperateContent;

                //不进行相关的操作
                if (curOpe.TotalCount <= 0 || curOpe.OperateType == OperateTypeEnum.None
                    || curOpe.OperateType == OperateTypeEnum.Wait
                    || curOpe.OperateType == OperateTypeEnum.StepExcComplete
                    || (curOpe.OperateType == OperateTypeEnum.GatherGroup && this.IfExcuteGatherOpe == false))
                    return null;

                // The branches are checked in order, so an explicit operation type wins over the
                // content-based tests on IsPrdSort and the "sp_csfs" code further down.
                if (curOpe.OperateType == OperateTypeEnum.ClickElement)
                {
                    JOperate.ClickHtmlElement(this.WB, curOpe.FrameUrl, curOpe.CssSelection, curOpe.OpeIndex, curOpe.GetKeyInSelected()
                        , curOpe.NeedReplacePro, curOpe.ReplaceProName, curOpe.ReplaceProText, curOpe.NeedReplaceEvent
                        , curOpe.ReplaceEventName, curOpe.ReplaceEventMethod
                        , curOpe.CssOfOpeWhereInOneTr, curOpe.KeyOfOpeWhereInOneTr, curOpe.IndexOfOpeWhereInOneTr);
                }
                else if (curOpe.OperateType == OperateTypeEnum.GatherGroup)
                {
                    this.GatherData();
                }
                else if (curOpe.OperateType == OperateTypeEnum.UploadValue)
                {
                    this.UploadData(curOpe);
                }
                else if (curOpe.OperateType == OperateTypeEnum.ExcEnd)
                {
                    // ExcEnd saves the data gathered over the whole current step.
                    this.SavaGatherData(this.CurStep);
                }
                else if (curOpe.OperateType == OperateTypeEnum.Judge
                    || curOpe.OperateType == OperateTypeEnum.GatherValueIf || curOpe.OperateType == OperateTypeEnum.IfNeedUpload)
                {
                    this.GatherData();

                    // For a failed data operation there is no upload value, so the gathered value
                    // is compared with null. Otherwise it is compared with the value
                    // GetUploadValue supplies.
                    if (this.CurDataOpeType.OpeType == OpeTypeEnum.Fail)
                    {
                        this.ExcJudge(curOpe.OpeResult, null);
                    }
                    else
                    {
                        this.ExcJudge(curOpe.OpeResult, this.GetUploadValue(curOpe, curOpe.OperateContent));
                    }
                }
                else if (curOpe.OperateType == OperateTypeEnum.GatherSort || (opContent != null && opContent.IsPrdSort))
                {
                    this.VtSelectSort();
                }
                else if (curOpe.OperateType == OperateTypeEnum.SelectSellType || (opContent != null && opContent.Code.ToLower() == "sp_csfs"))
                {
                    VtSelectSellType(curOpe);
                }
                else if (curOpe.OperateType == OperateTypeEnum.TransferPage)
                {
                    this.TransferPage();
                }
                else if (curOpe.OperateType == OperateTypeEnum.Navigate)
                {
                    this.ExcNavigate();
                }
                else if (curOpe.OperateType == OperateTypeEnum.InputCondition)
                {
                    this.InputCondition(curOpe as GatherOperate);
                }
                else if (curOpe.OperateType == OperateTypeEnum.GatherVeryCode)
                {
                    GatherVeryCode(curOpe);
                }
                else if (curOpe.OperateType == OperateTypeEnum.InputVeryCode)
                {
                    InputVeryCode(curOpe);
                }
                else
                {
                    // Types not handled here go to the subclass, and whatever exception it returns
                    // is passed on unchanged.
                    return this.VtOperateFact(curOpe);
                }

                return null;
            }
            catch (Exception exc)
            {
                return exc;
            }
        }

        /// <summary>
        /// 具体执行对应的操作，在子类中实现
        /// </summary>
        protected virtual Exception VtOperateFact(BaseOperate ope)
        {
            // Throws by default, so a type that reaches this method without a subclass override
            // turns into a returned exception naming that type.
            throw new Exception("尚未实现操作类型" + ope.OperateType.ToString() + "的执行方法");
        }

        #region 采集验证码

        /// <summary>
        /// 采集验证码图片
        /// </summary>
        private void GatherVeryCode(BaseOperate ope)
        {
            // The image is gathered with the current operation's group index. A null path means no
            // image element matched the selector.
            var imgPath = JOperate.GatherImg(this.WB, ope.FrameUrl, ope.GatherWithRegular, ope.CssSelection,
                null, 0, false, 0, null, null, 0, false, null, null, null, this.CurOpe.GroupIndex, true);
            if (imgPath == null)
                throw new SysEngineException(OpeTypeEnum.Fail, "未采集到验证码图片，请确保验证码图片元素配置正确");

            InputVerifyForm frm = new InputVerifyForm(this.ShopId, imgPath);
            // Execution blocks on the modal form until the user enters the code shown in the
            // image.
            frm.ShowDialog();

            // The typed code is kept in OpeResult, where InputVeryCode finds it later.
            ope.OpeResult = frm.GetVerifyCode();
        }

        /// <summary>
        /// 输入验证码
        /// </summary>
        /// <param name="ope"></param>
        private void InputVeryCode(BaseOperate ope)
        {
            // The captcha gather operation is searched for among this operation's siblings first,
            // then across the whole step's operation list. The first match in either list is used.
            BaseOperate opeOfGuyan = null;

            IList<BaseOperate> opes = null;
            if (ope.ParentOpe != null)
            {
                opes = ope.ParentOpe.ChildOpeList;

                for (var i = 0; i < opes.Count; i++)
                {
                    if (opes[i].OperateType == OperateTypeEnum.GatherVeryCode)
                    {
                        opeOfGuyan = opes[i];
                        break;
                    }
                }
            }

            if (opeOfGuyan == null)
            {
                opes = ope.Step.ListOperate;

                for (var i = 0; i < opes.Count; i++)
                {
                    if (opes[i].OperateType == OperateTypeEnum.GatherVeryCode)
                    {
                        opeOfGuyan = opes[i];
                        break;
                    }
                }
            }

            if (opeOfGuyan == null)
                throw new Exception("在输入验证码前，需要先采集验证码");

            // Types the text held by the gather operation, which stays null if that operation has
            // not run yet.
            JOperate.InputValue(this.WB, ope.FrameUrl, ope.CssSelection, opeOfGuyan.OpeResult, true);
        }

        #endregion

        #region 特定的操作

        /// <summary>
        /// 选择商品的出售方式，如果没有覆写此方法，那么就执行默认的，即从select中选择出售方式
        /// </summary>
        protected virtual void VtSelectSellType(BaseOperate ope)
        {
            // Looks up the fixed "sp_csfs" content and uploads with it, ignoring the content
            // attached to the operation itself.
            var opContent = OperateContentGetter.GetContentByCode("sp_csfs");
            this.UploadDataDefault(ope, opContent);
        }

        /// <summary>
        /// 获取采集的状态
        /// </summary>
        /// <param name="step"></param>
        /// <returns></returns>
        internal string GetGatherState(GatherStep step, out OperateContent stateContent)
        {
            // The state field is the content marked as state for the step's data type. Without
            // one, a failing SysEngineException is raised.
            stateContent = OperateContentGetter.GetContentOfState(step.DataType);

            if (stateContent == null)
                throw new SysEngineException(OpeTypeEnum.Fail,
                    "当前数据类型的所有数据内容中，没有设置数据的状态字段");

            return this.GetGatherValue(step, stateContent);
        }

        /// <summary>
        /// 根据代码获取采集的数据
        /// </summary>
        /// <param name="opeContentCode"></param>
        /// <param name="opeContent"></param>
        /// <returns></returns>
        internal string GetGatherData(GatherStep step, string opeContentCode, out OperateContent opeContent)
        {
            // Throws when no content has the given code, and the message includes that code.
            opeContent = OperateContentGetter.GetContentByCode(opeContentCode);

            if (opeContent == null)
                throw new Exception("当前数据类型的所有数据内容中，没有代码为" + opeContentCode + "数据字段");

            return this.GetGatherValue(step, opeContent);
        }

        /// <summary>
        /// 获取数据的关键字段，比如线下、产品包、商品的产品编号、客户的客户代码等。得到返回值的时候，
        /// keyContent就已经被赋值为数据的关键字段的OperateContent
        /// </summary>
        /// <param name="step"></param>
        /// <returns></returns>
        protected string GetGatherKey(BaseStep step, out OperateContent keyContent)
        {
            // keyContent is cleared first so that it is null whenever the step is null.
            keyContent = null;

            //如果Step没有对应的数据，则返回null
            if (step == null)
                return null;

            // A data type with no key content is treated as a configuration error and throws.
            keyContent = OperateContentGetter.GetContentOfKey(step.DataType);

            if (keyContent == null)
                throw new Exception("当前数据类型的所有数据内容中，没有设置数据的关键字段");

            return this.GetGatherValue(step, keyContent);
        }

        /// <summary>
        /// 根据 step 和 opeContent 获取对应的值，如果该值为空，则返回null
        /// </summary>
        /// <param name="step"></param>
        /// <param name="opeContent"></param>
        /// <returns></returns>
        protected string GetGatherValue(BaseStep step, OperateContent opeContent)
        {
            var cusData = step.TmpData;
            // A missing or null field returns null before the conversion to string is attempted.
            if (cusData[opeContent.Code] == null)
            {
                return null;
            }

            // Surrounding whitespace is dropped, so "  A01 " gives "A01" and "   " gives null.
            string value = cusData.GetString(opeContent.Code).Trim();
            if (value.Length <= 0)
                return null;

            return value;
        }
        #endregion

        #region 上传数据

        /// <summary>
        /// 上传数据
        /// </summary>
        /// <param name="curOpe"></param>
        private void UploadData(BaseOperate curOpe)
        {
            var opContent = curOpe.OperateContent;

            //上传自定义的数据，没有则吧上传的数据传递进去，默认输入被执行
            if (!this.UploadDataCustom(curOpe, opContent))
                this.UploadDataDefault(curOpe, opContent);
        }

        /// <summary>
        /// 上传自定义的数据，如果执行完毕了，则返回true；如果 没有执行 则返回false；
        /// </summary>
        /// <returns></returns>
        protected virtual bool UploadDataCustom(BaseOperate curOpe, OperateContent content)
        {
            // By default no custom upload is done, so the default path always runs.
            return false;
        }

        /// <summary>
        /// 上传数据的默认执行方法
        /// </summary>
        /// <param name="curOpe"></param>
        /// <param name="content"></param>
        private void UploadDataDefault(BaseOperate curOpe, OperateContent content)
        {
            String inputValue = null;

            //获取需要上传的数据
            var obj = this.GetUploadValue(curOpe, content);
            // Decimals and doubles get two decimal places (12.5 becomes "12.50"), dates become
            // yyyy-MM-dd, anything else is trimmed text, and null becomes an empty string.
            if (obj != null && obj is decimal)
                inputValue = ((decimal)obj).ToString("0.00");
            else if (obj != null && obj is double)
                inputValue = ((double)obj).ToString("0.00");
            else if (obj != null)
            {
                if (obj is DateTime)
                    inputValue = ((DateTime)obj).ToString("yyyy-MM-dd");
                else
                    inputValue = obj.ToString().Trim();
            }

            if (inputValue == null)
                inputValue = "";

            //需要分割的就多次调用上传
            if (content.NeedSplit)
            {
                // Values are separated with '|' and empty pieces are dropped, so "a.jpg||b.jpg"
                // yields two pieces.
                var inputVals = inputValue.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                var index = 0;
                for (var i = 0; i < inputVals.Length; i++)
                {
                    // A text piece is typed using the selected key if there is one, or the piece
                    // itself as the key. Text pieces skip the file-count limit below.
                    if (curOpe.DataType == (int)ContentDataTypeEnum.String)
                    {
                        var keyOuter = curOpe.GetKeyInSelected();
                        if (keyOuter == null)
                            keyOuter = inputVals[i];
                        UploadText(curOpe, inputVals[i], keyOuter, true);
                        continue;
                    }

                    // File pieces are resolved against the application directory. A missing file
                    // is skipped and does not use up an input slot.
                    var fullPath = AppConfig.CurrentDomainDirectory + inputVals[i];

                    if (!System.IO.File.Exists(fullPath))
                        continue;

                    // At most TotalCount files go in. With "a.jpg|b.jpg|c.jpg", all present and
                    // TotalCount 2, a goes to input 0, b to input 1, and the loop stops at c.
                    if (index > curOpe.TotalCount - 1)
                        break;

                    JOperate.InputFile(this.WB, curOpe.FrameUrl, curOpe.CssSelection, fullPath, index);

                    index++;
                }

                return;
            }

            //未分割的
            if (curOpe.DataType == (int)ContentDataTypeEnum.String)
            {
                UploadText(curOpe, inputValue, curOpe.GetKeyInSelected(), true);
            }
            else
            {
                // An unsplit file value always goes into the first matching file input.
                this.UploadFile(curOpe, inputValue, 0);
            }
        }

        /// <summary>
        /// 上传文件
        /// </summary>
        /// <param name="curOpe"></param>
        /// <param name="inputValue"></param>
        /// <param name="index"></param>
        private void UploadFile(BaseOperate curOpe, String inputValue, int index)
        {
            var fullPath = AppConfig.CurrentDomainDirectory + inputValue;

            // A missing file is skipped without raising an error.
            if (!System.IO.File.Exists(fullPath)) return;

            JOperate.InputFile(this.WB, curOpe.FrameUrl, curOpe.CssSelection, fullPath, index);
        }

        /// <summary>
        /// 上传文本
        /// </summary>
        /// <param name="curOpe"></param>
        /// <param name="inputValue"></param>
        /// <param name="key"></param>
        /// <param name="isAllowNull"></param>
        private void UploadText(BaseOperate curOpe, String inputValue, String key, bool isAllowNull)
        {
            // isAllowNull is passed through as given, and every call in this class passes true.
            JOperate.InputValue(this.WB, curOpe.FrameUrl, curOpe.CssSelection, inputValue, isAllowNull, key,
                            curOpe.NeedReplacePro, curOpe.ReplaceProName, curOpe.ReplaceProText,
                            curOpe.NeedReplaceEvent, curOpe.ReplaceEventName, curOpe.ReplaceEventMethod,
                            curOpe.CssOfOpeWhereInOneTr, curOpe.KeyOfOpeWhereInOneTr, curOpe.IndexOfOpeWhereInOneTr);
        }

        /// <summary>
        /// 获取需要上传的值
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        protected virtual object GetUploadValue(BaseOperate curOpe, OperateContent content)
        {
            // The default yields null, which the default upload turns into an empty string.
            // Subclasses supply the real values here.
            return null;
        }
        #endregion

        #region 输入条件

        /// <summary>
        /// 输入条件
        /// </summary>
        /// <param name="ope"></param>
        private void InputCondition(GatherOperate ope)
        {
            // An operation whose condition code is empty, or is not in the condition dictionary,
            // is skipped silently.
            if (this.GatherConditionDic == null || string.IsNullOrEmpty(ope.ConditionCode)
                || !this.GatherConditionDic.ContainsKey(ope.ConditionCode))
                return;

            var cond = this.GatherConditionDic[ope.ConditionCode];

            // A subclass that handles the condition itself returns true and bypasses the default
            // input.
            if (VtInputConditionCustom(ope, cond))
                return;

            var condValue = cond.ConditionValue;


            if (cond.CompareDataType != CompareDataTypeEnum.InputFile)
            {
                JOperate.InputValue(this.WB, ope.FrameUrl, ope.CssSelection, condValue, true, null,
                   ope.NeedReplacePro, ope.ReplaceProName, ope.ReplaceProText, ope.NeedReplaceEvent,
                   ope.ReplaceEventName, ope.ReplaceEventMethod, ope.CssOfOpeWhereInOneTr, ope.KeyOfOpeWhereInOneTr, ope.IndexOfOpeWhereInOneTr);
            }
            else
            {
                // A file condition value is used as a path exactly as given, with no directory
                // prefix unlike uploads, and is skipped if that file does not exist.
                if (System.IO.File.Exists(condValue))
                {
                    JOperate.InputFile(this.WB, ope.FrameUrl, ope.CssSelection, condValue);
                }
            }

        }

        /// <summary>
        /// 自定义输入过滤条件，如果执行返回true，则说明已经自定义过了，不用执行系统默认的过滤方式，如果没有自定义，则返回false
        /// </summary>
        /// <param name="ope"></param>
        /// <param name="condition"></param>
        /// <returns></returns>
        protected virtual bool VtInputConditionCustom(GatherOperate ope, GatherCondition condition)
        {
            // Returning false keeps the default condition input.
            return false;
        }
        #endregion

        #region 采集数据

        /// <summary>
        /// 采集数据
        /// </summary>
        private void GatherData()
        {
            // Content is looked up by id. With no content, the value is gathered but not stored in
            // TmpData and not converted.
            var opContent = OperateContentGetter.GetContentById(this.CurOpe.OpeContentId);

            if (opContent == null)
            {
                this.GatherDataDefault(this.CurOpe, null);
                return;
            }

            var contentCode = opContent.Code;

            //是否要执行另外的采集方法
            if (opContent.NeedSpecialGather == true)
            {
                GatherDataCustom(opContent);
                return;
            }

            GatherDataDefault(this.CurOpe, contentCode);
            this.TransGatherValue(this.CurOpe, opContent);
        }

        /// <summary>
        /// 自定义内容的采集方法，要重写是才需要编写
        /// </summary>
        /// <param name="content">需要采集的值的类型</param>
        protected virtual void GatherDataCustom(OperateContent content)
        {
            // Throws by default, so content flagged NeedSpecialGather needs a subclass override.
            throw new Exception("未定义" + content.Name + "(" + content.Code + ")的自定义采集方法");
        }

        /// <summary>
        /// 默认的数据采集
        /// </summary>
        /// <param name="curOpe"></param>
        /// <param name="contentCode"></param>
        protected void GatherDataDefault(BaseOperate curOpe, string contentCode)
        {
            String data = null;

            var index = curOpe.OpeIndex;
            // When the element is itself the target inside a row chosen by the "where in one tr"
            // settings, the search starts within that row, so index 0 is used.
            if (curOpe.GetOpeWhereInOneTr() != null && curOpe.DesElementPos == DesElementPosEnum.Self)
                index = 0;

            if (curOpe.DataType == (int)ContentDataTypeEnum.String)
            {
                data = JOperate.GatherText(this.WB, curOpe.FrameUrl, curOpe.GatherWithRegular, curOpe.CssSelection,
                    curOpe.GetKeyInSelected(), curOpe.DefaultValue, curOpe.Pos, curOpe.Property, curOpe.Prefix, curOpe.Suffix,
                    index, curOpe.GatherFromParent, curOpe.ParentLevels,
                    curOpe.CssOfOpeWhereInOneTr, curOpe.KeyOfOpeWhereInOneTr, curOpe.IndexOfOpeWhereInOneTr, curOpe.GatherAccordingIndex, curOpe.GroupIndex);
            }
            else if (curOpe.DataType == (int)ContentDataTypeEnum.Image)
            {
                // Image paths pass through TransPic, and data types other than text or image leave
                // data null.
                data = TransPic(JOperate.GatherImg(this.WB, curOpe.FrameUrl, curOpe.GatherWithRegular, curOpe.CssSelection,
                    curOpe.GetKeyInSelected(), index, curOpe.GatherFromParent, curOpe.ParentLevels,
                    curOpe.CssOfOpeWhereInOneTr, curOpe.KeyOfOpeWhereInOneTr, curOpe.IndexOfOpeWhereInOneTr, curOpe.GatherAccordingIndex,
                    curOpe.Property, curOpe.Prefix, curOpe.Suffix, curOpe.GroupIndex));
            }

            // An empty result falls back to the configured default value, if there is one.
            if (string.IsNullOrEmpty(data) && !string.IsNullOrEmpty(curOpe.DefaultValue))
                data = curOpe.DefaultValue;

            //如果contentCode不为空，则将该值设置入临时数据中
            if (contentCode != null && contentCode.Trim().Length > 0)
                curOpe.Step.TmpData[contentCode] = data;

            curOpe.OpeResult = data;
        }

        /// <summary>
        /// 对图片进行特殊处理，进入到下一个方法的字符串，都是当成文本处理的，所以图片的地址一定要先传入到这个方法，转换为真实的图片地址
        /// </summary>
        /// <returns></returns>
        private string TransPic(string fileName)
        {
            // A null path stays null, so the default value can still apply.
            if (fileName == null) return null;

            string rs = "";
            // Every '|'-separated part is converted and the parts are joined again, so "a|b"
            // builds "|A'|B'" and the leading '|' is trimmed to give "A'|B'".
            var files = fileName.Split(new char[] { '|' });
            for (var i = 0; i < files.Length; i++)
                rs += "|" + GatherUtil.TransPic(files[i]);

            return rs.TrimStart(new char[] { '|' });
        }
        #endregion

        #region 各种特定方法

        /// <summary>
        /// 选择采集类目方法
        /// </summary>
        protected virtual void VtSelectSort()
        {
            // Throws by default, so category selection needs a subclass override.
            throw new Exception("未实现商品类目选择方法");
        }

        #endregion

        #region 判断是否满足执行条件

        /// <summary>
        /// 处理判断
        /// </summary>
        /// <param name="gatherValue">需要判断的值</param>
        /// <param name="uploadValue">需要判断的值</param>
        protected void ExcJudge(object gatherValue, object uploadValue)
        {
            String gVal = null;
            String upVal = null;
            // Both values are trimmed, and a null value stays null rather than becoming an empty
            // string.
            if (gatherValue != null) gVal = gatherValue.ToString().Trim();
            if (uploadValue != null) upVal = uploadValue.ToString().Trim();

            //判断
            var rs = JOperate.Judge(this.WB, this.CurOpe.FrameUrl, this.CurOpe.JudgeCondition, gVal, upVal,
                this.CurOpe.CssSelection, this.CurOpe.OpeIndex, this.CurOpe.GetKeyInSelected(), this.CurOpe.CssOfOpeWhereInOneTr,
                this.CurOpe.KeyOfOpeWhereInOneTr, this.CurOpe.IndexOfOpeWhereInOneTr);

            //保存操作
            CurOpe.OpeResult = rs.ToString();
        }
        #endregion

        #region 导航执行以及翻页执行

        /// <summary>
        /// 执行导航
        /// </summary>
        protected void ExcNavigate()
        {
            //如果导航按钮的URL选择器是一个URL
            String navigateUrl = null;
            // The URL is tried from three sources in order: the selector text itself, then the
            // gathered value, then, for uploads only, the upload value. The first valid URL is
            // opened after AddParmToUrl runs on it.
            if (!string.IsNullOrEmpty(this.CurOpe.CssSelection))
            {
                navigateUrl = this.CurOpe.CssSelection.Trim();

                if (DataDetect.IsValidUrl(navigateUrl, false))
                {
                    navigateUrl = UrlUtil.AddParmToUrl(navigateUrl);
                    this.WB.Navigate(navigateUrl);
                    return;
                }
            }

            //首先尝试采集该地址
            this.GatherData();

            var curOpe = this.CurOpe;

            //采集的值是一个URL，则执行导航执行
            if (!string.IsNullOrEmpty(curOpe.OpeResult))
            {
                navigateUrl = curOpe.OpeResult.Trim();

                if (DataDetect.IsValidUrl(navigateUrl, false))
                {
                    navigateUrl = UrlUtil.AddParmToUrl(navigateUrl);
                    this.WB.Navigate(navigateUrl);
                    return;
                }
            }

            //如果是上传，则取需要上传的值
            if (this.CurDataOpeType.OpeType == OpeTypeEnum.Upload)
            {
                var upVal = this.GetUploadValue(curOpe, curOpe.OperateContent);
                if (upVal != null)
                {
                    navigateUrl = upVal.ToString().Trim();

                    if (DataDetect.IsValidUrl(navigateUrl, false))
                    {
                        navigateUrl = UrlUtil.AddParmToUrl(navigateUrl);
                        this.WB.Navigate(navigateUrl);
                        return;
                    }
                }
            }

            // Reached only when none of the three sources held a valid URL.
            throw new SysEngineException(this.CurDataOpeType.OpeType,
                "操作" + curOpe.ID.ToString() + "没有合适的地址可以导航");
        }

        /// <summary>
        /// 执行翻页
        /// </summary>
        protected void TransferPage()
        {
            // Paging is done only while an operation is running.
            if (!this.InOperate) return;

            var pageNum = 0;
            // The page number comes from the OpeIndex of the list operation that encloses this
            // one, and it stays 0 when there is none.
            var opList = BaseOperate.GetOperateListOpe(this.CurOpe);

            if (opList != null)
                pageNum = opList.OpeIndex;

            //如果当前不是第二页
            if (pageNum <= 1) return;

            //如果不是自定义翻页成功
            if (!this.VtTransferPage(pageNum))
            {
                //执行正常翻页
                if (this.CurOpe.CssSelection != null && this.CurOpe.CssSelection.Trim().Length > 0)
                    JOperate.ClickHtmlElement(this.WB, this.CurOpe.FrameUrl, this.CurOpe.CssSelection, null);
            }
        }

        /// <summary>
        /// 自定义翻页方法
        /// </summary>
        /// <param name="pageNum"></param>
        /// <returns></returns>
        protected virtual bool VtTransferPage(int pageNum)
        {
            // Returning false means the default click is used.
            return false;
        }
        #endregion

        #region 采集值的转换

        /// <summary>
        /// 转换值
        /// </summary>
        private void TransGatherValue(BaseOperate curOpe, OperateContent content)
        {
            // Special-gather content is skipped because GatherDataCustom owns its own result.
            if (content == null || content.NeedSpecialGather == true)
                return;

            Field fld = null;
            Object gatherRs = null;

            var cus = curOpe.Step.TmpData;

            //转换并保存值
            IList<Field> fields = cus.Fields;

            for (int i = 0; i < fields.Count; i++)
            {
                fld = fields[i];

                // Only the field whose name equals the content code is converted. If no such field
                // exists, TmpData and OpeResult are left as they are.
                if (fld.FieldName == content.Code)
                {
                    //转换值
                    gatherRs = TransGatherValue(cus, content);

                    //保存到数据库对应的临时表中
                    if (content.Tablename != null && content.Fieldname != null)
                    {
                        // The value is also recorded for a table field, but only when both the
                        // table name and the field name are set.
                        this.SaveToTableField(content.Tablename, content.Fieldname, gatherRs);
                    }

                    //保存到实体中
                    fld.FieldValue = gatherRs;

                    // OpeResult is updated to the converted value, replacing the raw gathered
                    // text.
                    if (gatherRs == null)
                        curOpe.OpeResult = null;
                    else
                        curOpe.OpeResult = gatherRs.ToString();

                    break;
                }
            }
        }

        /// <summary>
        /// 转换相关的值，有特殊转换的字段，需要覆写VtTransGatherValue方法
        /// </summary>
        private Object TransGatherValue(EntityCustom cus, OperateContent content)
        {
            if (content == null) return null;

            Object rs = null;

            //特殊判断的处理方法
            if (VtTransGatherValue(cus, content, out rs))
                return rs;

            return cus[content.Code];
        }

        /// <summary>
        /// 自定义的类型转换方法，已转换则返回true
        /// </summary>
        protected virtual bool VtTransGatherValue(EntityCustom cus, OperateContent content, out Object afterTranValue)
        {
            // The output is cleared and false is returned, so no conversion is applied by default.
            afterTranValue = null;
            return false;
        }
        #endregion

        /// <summary>
        /// 将结果保存到数据库对应的表格中
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="fieldName"></param>
        /// <param name="gatherRs"></param>
        protected void SaveToTableField(string tableName, string fieldName, Object gatherRs)
        {
            // The value is written against the current operation's step data, not the step being
            // saved.
            BaseDataOperate.SaveToTableField(this.CurOpe.Step.TmpData, tableName, fieldName, gatherRs);
        }

        /// <summary>
        /// 获取某个表的某个临时保存的值，一般用在ADD类型的数据处理当中
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        protected object GetFromTableField(string tableName, string fieldName)
        {
            if (tableName == null || fieldName == null)
                throw new Exception("参数tableName和fieldName不能为空");

            // Both names are lowered and trimmed and joined with ':', so ("Sys_Shop ", "Name")
            // reads the key "sys_shop:name".
            return this.CurOpe.Step.TmpData[tableName.ToLower().Trim() + ":" + fieldName.ToLower().Trim()];
        }

        #region 保存采集结果到数据库

        /// <summary>
        /// 将采集数据保存到数据库
        /// </summary>
        public sealed override void SavaGatherData(BaseStep step)
        {
            // Nothing is saved when no data operation is attached.
            if (this.DataOperate == null)
                return;

            OperateContent keyContent = null;
            // Throws when the data type has no key content. A null or blank key value skips the
            // save.
            var key = this.GetGatherKey(step, out keyContent);

            if (key == null) return;

            this.DataOperate.SaveGatherData(step.TmpData, this.ShopId, key, keyContent);
        }
        #endregion

        #region 没有实现的方法
        /// <summary>
        /// Left empty here, so nothing extra runs before each operation.
        /// </summary>
        protected override void VtBeforeExcOperate()
        {
        }

        /// <summary>
        /// Left empty here, so nothing extra runs after each operation.
        /// </summary>
        protected override void VtAfterExcOperate()
        {
        }

        #endregion
    }
}
