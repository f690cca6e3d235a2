/*
 * Presenter for a main-picture editing view: it wires itself to an IMainPicUpdateView, forwards
 * show, load and read calls to it, and gives the view two image helpers. GetImageData re-encodes a
 * file as JPEG bytes. DrawZoomIamge fits an image onto a white canvas of a given size, centred,
 * and writes it as a quality-100 JPEG. ShowView must run before the view calls back into this
 * presenter, because it is what sets the view's presenter reference. Errors in the image helpers
 * are logged and not rethrown.
 */
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Item.IPresenter;
using Renrafen.Tool.ComModule.Item.IView;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using System;
using System.Text;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Renrafen.Tool.ComModule.Item.Presenter
{
    public class MainPicUpdatePresenter : CommonBasePresenter, IMainPicUpdatePresenter
    {
        /// <summary>
        /// Held only so other code can read and set it through SellPropertyJingDongPresenter;
        /// nothing else in this class reads it.
        /// </summary>
        private ISellPropertyJingDongPresenter dj;
        private IMainPicUpdateView _mainPicUpdateView = null;

        public MainPicUpdatePresenter(IMainPicUpdateView mainPicUpdateView)
        {
            this._mainPicUpdateView = mainPicUpdateView;
            // Gives the view the same ToolCode this presenter gets from CommonBasePresenter.
            _mainPicUpdateView.ToolCode = this.ToolCode;
        }

        public ISellPropertyJingDongPresenter SellPropertyJingDongPresenter
        {
            get { return dj; }
            set { dj = value; }
        }
        public UserControl MainPicUpdateControl
        {
            get
            {
                if (_mainPicUpdateView== null)
                {
                    // Lazy fallback: if no view was passed in, one is resolved from ObjectGetter
                    // the first time the control is asked for.
                    _mainPicUpdateView = ObjectGetter.GetView<IMainPicUpdateView>();
                }
                // Yields null if the view object is not a UserControl.
                return _mainPicUpdateView as UserControl;
            }
        }

        public void ShowView(MainPicJingDongViewEntity mainPicJingDongViewEntity)
        {
            // Sets the back-reference before showing, so the view can call GetImageData or
            // DrawZoomIamge while it renders the entity.
            _mainPicUpdateView.MainPicUpdatePresenter = this;
            _mainPicUpdateView.ShowView(mainPicJingDongViewEntity);
        }

        public MainPicJingDongViewEntity GetMainPicJingDongViewEntity()
        {
            return _mainPicUpdateView.GetMainPicJingDongViewEntity();
        }

        public void LoadComBoxBox()
        {
            _mainPicUpdateView.LoadComBoxBox();
        }

        #region IMainPicUpdatePresenter 成员

        /// <summary>
        /// Returns null for an empty path, a missing file or any load or save error, so callers
        /// must check for null.
        /// </summary>
        public byte[] GetImageData(string imagePaht)
        {
            byte[] imagedata = null;
            try
            {
                if (!string.IsNullOrEmpty(imagePaht) && File.Exists(imagePaht))
                {
                    using (Bitmap returnImage = new Bitmap(imagePaht))
                    using (MemoryStream ms = new MemoryStream())
                    {
                        // Whatever the source format, the bytes returned are always JPEG-encoded.
                        returnImage.Save(ms, ImageFormat.Jpeg);
                        imagedata = ms.ToArray();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex.Message);
            }
            return imagedata;
        }

        /// <summary>
        /// Returns string.Empty only when either path is empty; otherwise it returns newImagePath
        /// even if drawing or saving failed and was only logged.
        /// </summary>
        public string DrawZoomIamge(string imagePaht, int width, int heigth,string newImagePath)
        {
            if (string.IsNullOrEmpty(imagePaht) || string.IsNullOrEmpty(newImagePath))
            {
                return string.Empty;
            }
            Bitmap oldBmp = null;
            ImageCodecInfo imgEncoder = GetEncoderInfo("image/jpeg");
            System.Drawing.Imaging.Encoder Encoder = System.Drawing.Imaging.Encoder.Quality;
            EncoderParameters imgParameters = new EncoderParameters(1);
            // JPEG quality 100, the top of the encoder's 0 to 100 scale.
            EncoderParameter imgParameter = new EncoderParameter(Encoder, (long)100);
            imgParameters.Param[0] = imgParameter;

            // The output always has exactly width by heigth pixels, and any area the image does
            // not cover stays white.
            Bitmap theImage = new Bitmap(width, heigth);
            Graphics imgGraph = Graphics.FromImage(theImage);
            imgGraph.Clear(Color.White);
            imgGraph.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            imgGraph.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            imgGraph.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

            try
            {
                System.Drawing.Image oImg = System.Drawing.Image.FromFile(imagePaht);

                // Landscape or square images are scaled by width and portrait images by height,
                // keeping the aspect ratio. For example, with an 800x400 image and a 400x300
                // target, bei is 2, giving 400x200 drawn at (0, 50).
                if (oImg.Width >= oImg.Height)
                {
                    if (oImg.Width > width)
                    {
                        double bei = ((double)oImg.Width) / ((double)width);
                        double i = oImg.Width / bei;
                        double j = oImg.Height / bei;
                        // This Bitmap constructor resamples oImg to the new size. The double
                        // values are truncated when cast to int.
                        Bitmap x = new Bitmap(oImg, (int)i, (int)j);
                        int l = 0;
                        // Centres the scaled image vertically; its left edge sits at 0 because its
                        // width now equals the target width.
                        int r = (heigth - (int)j) / 2;
                        imgGraph.DrawImage(x, new Point(l, r));
                        x.Dispose();
                    }
                    else
                    {
                        // Images already small enough keep their size and are centred. For
                        // example, 200x100 on 400x300 is drawn at (100, 100).
                        int l = (width - oImg.Width) / 2;
                        int r = (int)((heigth - oImg.Height) / 2);
                        Bitmap x = new Bitmap(oImg, oImg.Width, oImg.Height);
                        imgGraph.DrawImage(x, new Point(l, r));
                        x.Dispose();
                    }
                }
                else
                {
                    if (oImg.Height > heigth)
                    {
                        // Portrait example: 300x900 on a 400x300 target gives bei 3, a 100x300
                        // image, drawn at (150, 0).
                        double bei = ((double)oImg.Height) / ((double)heigth);
                        double i = oImg.Width / bei;
                        double j = oImg.Height / bei;
                        Bitmap x = new Bitmap(oImg, (int)i, (int)j);
                        int l = (width - (int)i) / 2;
                        int r = 0;
                        imgGraph.DrawImage(x, new Point(l, r));
                        x.Dispose();
                    }
                    else
                    {
                        int l = (width - oImg.Width) / 2;
                        int r = (int)((heigth - oImg.Height) / 2);
                        Bitmap x = new Bitmap(oImg, oImg.Width, oImg.Height);
                        imgGraph.DrawImage(x, new Point(l, r));
                        x.Dispose();
                    }
                }
                using (MemoryStream newMs = new MemoryStream())
                {
                    try
                    {
                        theImage.Save(newMs, imgEncoder, imgParameters);
                        // The canvas is first encoded to JPEG in memory and decoded back, and that
                        // decoded bitmap is what gets written to the file.
                        oldBmp = (Bitmap)System.Drawing.Image.FromStream(newMs);
                        oldBmp.Save(newImagePath, imgEncoder, imgParameters);
                    }
                    catch (Exception ex)
                    {
                        // A failed save is only logged under this label; the method still goes on
                        // to return newImagePath.
                        Log.WriteLog("ConvertBmpToHighQuality出错", ex);
                    }
                    newMs.Close();
                }
                oImg.Dispose();
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            finally
            {
                // Disposes the canvas, the decoded bitmap and the Graphics on every path,
                // including after a caught exception.
                if (theImage != null)
                    theImage.Dispose();
                if (oldBmp != null)
                    oldBmp.Dispose();
                if (imgGraph != null)
                    imgGraph.Dispose();
            }
            return newImagePath;
        }

        /// <summary>  
        /// 返回真正的图像编码解码器信息  
        /// </summary>  
        private static ImageCodecInfo GetEncoderInfo(string mimeType)
        {
            int j;
            ImageCodecInfo[] encoders;
            encoders = ImageCodecInfo.GetImageEncoders();
            for (j = 0; j < encoders.Length; ++j)
            {
                if (encoders[j].MimeType == mimeType)
                    return encoders[j];
            }
            return null;
        } 

        #region
        ///<summary>   
        ///将BMP位图转变为高质量图像   
        ///</summary>   
        ///<param name="bmp">原始位图Bitmap类</param>   
        ///<param name="myImageCodecInfo">图片编码信息</param>   
        ///<param name="myEncoderParameters">编码解码参数</param>   
        ///<returns>新的Bitmap类</returns>   
        private Bitmap ConvertBmpToHighQuality(Bitmap bmp,ImageCodecInfo myImageCodecInfo,EncoderParameters myEncoderParameters)
        {
            Bitmap bmp1=null;
            if (bmp!= null)
            {
                using (MemoryStream newMs = new MemoryStream())
                {
                    try
                    {
                        bmp.Save(newMs, myImageCodecInfo, myEncoderParameters);
                        bmp1 = (Bitmap)Bitmap.FromStream(newMs);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog("ConvertBmpToHighQuality出错", ex);
                    }
                    newMs.Close();
                }
            }
            return bmp1;
        }
        #endregion
        #endregion
    }
}
