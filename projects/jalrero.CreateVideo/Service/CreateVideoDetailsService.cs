// jalrero.CreateVideo.Service.CreateVideoDetailsService: makes each chosen item's main-picture video (its video pictures, else its main pictures, shown one after the other, with its background music) as an .mp4 and records it; the encoding is handed to ffmpeg through FFMpegCore. Written from its callers (CreateVideoDetailsPresenter, the video details and export steps).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using FFMpegCore;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using jalrero.CreateVideo.DbEntity;
using jalrero.CreateVideo.IDao;
using jalrero.CreateVideo.IService;
using jalrero.CreateVideo.ViewEntity;

namespace jalrero.CreateVideo.Service
{
    /// <summary>
    /// 生成主图视频
    /// </summary>
    public class CreateVideoDetailsService : ICreateVideoDetailsService, IServiceBase
    {
        /// <summary>
        /// 每张图片显示的秒数
        /// </summary>
        public const int SecondsPerPicture = 3;

        /// <summary>
        /// 主图视频的边长（正方形）
        /// </summary>
        public const int VideoSize = 800;

        private readonly ICreateVideoDao _createVideoDao;

        public CreateVideoDetailsService(ICreateVideoDao createVideoDao)
        {
            _createVideoDao = createVideoDao;
        }

        public event CreateVideoEndHandler CreateVideoEnd;

        public event CreateProgressChangedHandler CreateVideoItemInfoProgressChanged;

        public string ToolCode { get; set; }

        /// <summary>
        /// 在后台线程上逐个生成视频，每个商品后报告进度，全部完成后报告结果
        /// </summary>
        public void Start(IList<Sp_item> sp_itemList)
        {
            Thread thread = new Thread(delegate()
            {
                CreateVideoEndViewEntity viewEntity = new CreateVideoEndViewEntity();
                viewEntity.TotalCount = sp_itemList.Count;
                foreach (Sp_item item in sp_itemList)
                {
                    try
                    {
                        CreateMainIamgeVideo(item);
                        viewEntity.SuccessCount += 1;
                    }
                    catch (Exception ex)
                    {
                        viewEntity.FailCount += 1;
                        Log.WriteLog("生成主图视频失败：" + item.Name + " " + ex.Message);
                    }
                    Fire(CreateVideoItemInfoProgressChanged, viewEntity);
                }
                Fire(CreateVideoEnd, viewEntity);
            });
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// 生成一个商品的主图视频（videoPic\工具代码\商品id.mp4）并记下，已有的记录被替换
        /// </summary>
        public void CreateMainIamgeVideo(Sp_item spitem)
        {
            ItemPicViewEntity pics = _createVideoDao.GetItemContentWithPicsByIds(spitem.Id);
            string folder = Path.Combine(Path.Combine(AppConfig.CurrentDomainDirectory, "videoPic"), ToolCode);
            string workFolder = Path.Combine(folder, spitem.Id.ToString());
            if (Directory.Exists(workFolder))
            {
                Directory.Delete(workFolder, true);
            }
            Directory.CreateDirectory(workFolder);

            //图片按序号复制到工作目录（ffmpeg读取的是本机路径）
            IList<string> pictures = new List<string>();
            IEnumerable<Sp_pictures> ordered = (pics.spPictureList ?? new List<Sp_pictures>()).OrderBy(p => p.Picindex);
            foreach (Sp_pictures pic in ordered)
            {
                //下载的图片记的是相对程序目录的路径，选的本机图片是完整路径
                string source = string.IsNullOrEmpty(pic.Localpath) ? null : Path.Combine(AppConfig.CurrentDomainDirectory, pic.Localpath);
                if (source == null || !File.Exists(source))
                {
                    continue;
                }
                string copy = Path.Combine(workFolder, pictures.Count.ToString("000") + Path.GetExtension(source));
                File.Copy(source, copy, true);
                pictures.Add(copy);
            }
            if (pictures.Count == 0)
            {
                throw new Exception("商品没有可用的图片");
            }

            string audio = spitem.Shopsortnames;
            string video = Path.Combine(folder, spitem.Id + ".mp4");
            MakeVideo(pictures, !string.IsNullOrEmpty(audio) && File.Exists(audio) ? Path.GetFullPath(audio) : null, video);

            VideoDetails details = new VideoDetails();
            details.ItemId = spitem.Id;
            details.Onlinekey = spitem.Onlinekey;
            details.Name = spitem.Name;
            details.VideoPath = video;
            details.Createtime = DateTime.Now;
            _createVideoDao.DeleteVideoDetails(spitem.Id);
            _createVideoDao.InserVideoDetails(details);
        }

        /// <summary>
        /// 图片依次各显示SecondsPerPicture秒，缩放补边成VideoSize见方，H.264；有音乐时配上（不足补静音，超出截去）
        /// </summary>
        public static void MakeVideo(IList<string> pictures, string audio, string video)
        {
            string list = Path.Combine(Path.GetDirectoryName(pictures[0]), "pictures.txt");
            StringBuilder sb = new StringBuilder();
            foreach (string picture in pictures)
            {
                sb.Append("file '").Append(picture.Replace("'", "'\\''")).Append("'\nduration ").Append(SecondsPerPicture).Append('\n');
            }
            //concat不计最后一项的时长：最后一张图片再写一次，由fps滤镜补满各张的帧
            sb.Append("file '").Append(pictures[pictures.Count - 1].Replace("'", "'\\''")).Append("'\n");
            File.WriteAllText(list, sb.ToString(), new UTF8Encoding(false));

            string filter = string.Format("fps=25,scale={0}:{0}:force_original_aspect_ratio=decrease,pad={0}:{0}:(ow-iw)/2:(oh-ih)/2:color=white,format=yuv420p", VideoSize);
            FFMpegArguments arguments = FFMpegArguments.FromFileInput(list, false, o => o.WithCustomArgument("-f concat -safe 0"));
            if (audio != null)
            {
                arguments = arguments.AddFileInput(audio);
            }
            arguments.OutputToFile(video, true, o =>
            {
                o.WithVideoCodec("libx264").WithFramerate(25).WithCustomArgument("-vf " + filter);
                if (audio != null)
                {
                    o.WithAudioCodec("aac").WithCustomArgument("-af apad -shortest");
                }
            }).ProcessSynchronously();
        }

        private static void Fire(Delegate handler, CreateVideoEndViewEntity viewEntity)
        {
            if (handler == null)
            {
                return;
            }
            if (ToolServer.InvokeLabel != null && ToolServer.InvokeLabel.InvokeRequired)
            {
                ToolServer.InvokeLabel.Invoke(handler, new object[] { viewEntity });
                return;
            }
            handler.DynamicInvoke(viewEntity);
        }
    }
}
