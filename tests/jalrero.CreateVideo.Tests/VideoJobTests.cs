using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Autofac;
using jalrero.CreateVideo.Common;
using jalrero.CreateVideo.DbEntity;
using jalrero.CreateVideo.IPresenter;
using jalrero.CreateVideo.IService;
using jalrero.CreateVideo.View;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.RefreshItemList.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Xunit;

// The tests share the tool's database and the program's container: one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace jalrero.CreateVideo.Tests
{
    /// <summary>
    /// A test that needs ffmpeg (which build.sh installs): skipped, saying so, where it is absent.
    /// </summary>
    public sealed class FfmpegFactAttribute : FactAttribute
    {
        public FfmpegFactAttribute()
        {
            string path = Environment.GetEnvironmentVariable("PATH") ?? string.Empty;
            if (!path.Split(Path.PathSeparator).Any(d => d.Length > 0 && File.Exists(Path.Combine(d, "ffmpeg")) && File.Exists(Path.Combine(d, "ffprobe"))))
            {
                Skip = "ffmpeg/ffprobe not installed (build.sh installs Debian's ffmpeg): the video cannot be encoded here";
            }
        }
    }

    /// <summary>
    /// The Create Video tool as the shell runs it: the shell's container, database and ToolServer, the tool's and its
    /// RefreshItemList module's registers, the tool initialised by its ToolPresenter; the downloaded items in its database.
    /// </summary>
    public class VideoJobTests
    {
        [FfmpegFact]
        public void AnItemsChosenPicturesAndMusicMakeItsMp4OfThreeSecondsAPicture()
        {
            StartShellWithTool();
            string dir = NewFolder();
            int itemId = AddItem("亚麻衬衫 蓝色", "600002");

            // The picture and music step: the music through the step's presenter, the pictures chosen in the picture dialog.
            IEditPicAndAddAudioPresenter step = ObjectGetter.GetPresenter<IEditPicAndAddAudioPresenter>();
            string music = WriteWav(Path.Combine(dir, "music.wav"), 4);
            step.BatchUpdateAudio(itemId, music);
            ISetVideoPicAndAudioPresenter pictures = ObjectGetter.GetPresenter<ISetVideoPicAndAudioPresenter>();
            Assert.Equal(music, pictures.GetAudioPathSpItemById(itemId));
            pictures.UpdateSpItemAndSpPictures(new Sp_item { Id = itemId, Shopsortnames = music },
                new[] { Color.Red, Color.Green }.Select((c, i) => new Sp_pictures { Itemid = itemId, Picindex = 10 + i, Localpath = WritePng(Path.Combine(dir, i + ".png"), c) }).ToList());

            CreateVideoEndViewEntity end = MakeVideos(step.GetSpItemList());
            Assert.Equal(1, end.SuccessCount);
            VideoDetails video = ObjectGetter.GetService<IVideoDetailsService>().GetVideoDetailsList().Single();
            Assert.Equal(itemId, video.ItemId);
            Assert.Equal(".mp4", Path.GetExtension(video.VideoPath));
            string probe = Run("ffprobe", "-v error -show_entries format=duration:stream=codec_name -of compact=p=0:nk=1 \"" + video.VideoPath + "\"");
            Assert.Contains("h264", probe);
            Assert.Contains("aac", probe);
            // Two pictures of three seconds (the last one too, not one frame); the four seconds of music are padded, not the video cut.
            double seconds = double.Parse(probe.Split('\n').Last(l => l.Trim().Length > 0), System.Globalization.CultureInfo.InvariantCulture);
            Assert.InRange(seconds, 5.5, 6.5);
        }

        [Fact]
        public void AnItemWithoutPicturesFailsAndAnItemWithoutMusicSaysSo()
        {
            StartShellWithTool();
            int itemId = AddItem("纯棉T恤 白色", "600001");

            Assert.Equal("当前没有声音，你可以设置视频背景音乐", ObjectGetter.GetPresenter<ISetVideoPicAndAudioPresenter>().GetAudioPathSpItemById(itemId));
            CreateVideoEndViewEntity end = MakeVideos(ObjectGetter.GetPresenter<IEditPicAndAddAudioPresenter>().GetSpItemList());
            Assert.Equal(1, end.TotalCount);
            Assert.Equal(1, end.FailCount);
            Assert.Empty(ObjectGetter.GetService<IVideoDetailsService>().GetVideoDetailsList());
        }

        /// <summary>
        /// 设置视频图片及添加背景音乐: the step's 背景音乐 column shows the music file added to an item (添加背景音乐), and nothing before it,
        /// though the item's field that keeps the music holds its shop categories from the download.
        /// </summary>
        [Fact]
        public void ThePictureAndMusicStepListsAnItemsMusicAndNotItsCategories()
        {
            StartShellWithTool();
            Session session = new Session(DbTypeEnum.Sqlite, CommonData.ConnString);
            Sp_item item = session.GetEntityByKey<Sp_item>(AddItem("纯棉T恤 白色", "600001"));
            item.Shopsortnames = "服装";
            session.UpdateByKey(item);
            IEditPicAndAddAudioPresenter step = ObjectGetter.GetPresenter<IEditPicAndAddAudioPresenter>();
            EditPicAndAddAudioView view = (EditPicAndAddAudioView)((Presenter.EditPicAndAddAudioPresenter)step)._editPicAndAddAudioView;
            ListView list = (ListView)typeof(StepView).GetField("List", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);

            view.ShowView(step.GetSpItemList());

            Assert.Equal("", list.Items[0].SubItems[1].Text);
            string music = WriteWav(Path.Combine(NewFolder(), "music.wav"), 1);
            ((TextBox)typeof(EditPicAndAddAudioView).GetField("_txtAudio", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view)).Text = music;
            typeof(EditPicAndAddAudioView).GetMethod("btnAddAudio_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { null, EventArgs.Empty });
            Assert.Equal(music, list.Items[0].SubItems[1].Text);
        }

        [Fact]
        public void MadeVideosAreExportedUnderTheItemsNamesAndAMissingFileCountsAsFailed()
        {
            StartShellWithTool();
            string dir = NewFolder();
            string export = NewFolder();
            int itemId = AddItem("亚麻衬衫 蓝色", "600002");
            string made = Path.Combine(dir, itemId + ".mp4");
            File.WriteAllText(made, "video");
            Session session = new Session(DbTypeEnum.Sqlite, CommonData.ConnString);
            session.Insert(new VideoDetails { ItemId = itemId, Name = "亚麻衬衫/蓝色", Onlinekey = "600002", VideoPath = made, Createtime = DateTime.Now });
            session.Insert(new VideoDetails { ItemId = itemId + 1, Name = "gone", Onlinekey = "600009", VideoPath = Path.Combine(dir, "gone.mp4"), Createtime = DateTime.Now });

            int history = session.GetEntityListByWhere<Historydata>(null, null).Count;
            ToolServer.ConfigData.SetUserConfig("AppConfig", "MianImageVideo", "ExprotVideoPath", export + Path.DirectorySeparatorChar);
            ToolServer.ConfigData.SetUserConfig("AppConfig", "MianImageVideo", "ExprotVideoDate", "");
            ObjectGetter.GetPresenter<IExprotProgressPresenter>().Start();

            // The export ends on its result view; the name loses the characters a file name cannot hold; the exported item goes
            // into the history.
            Pump(() => CommonData.ToolView.GetCurrentDisplayView() is ExprotVideoView);
            string exported = Path.Combine(export, "亚麻衬衫蓝色.mp4");
            Assert.Equal(history + 1, session.GetEntityListByWhere<Historydata>(null, null).Count);
            Assert.Equal("video", File.ReadAllText(exported));
            Assert.Single(Directory.GetFiles(export));
        }

        private static CreateVideoEndViewEntity MakeVideos(IList<Sp_item> items)
        {
            ICreateVideoDetailsService service = ObjectGetter.GetService<ICreateVideoDetailsService>();
            service.ToolCode = CommonData.ToolCode;
            CreateVideoEndViewEntity end = null;
            service.CreateVideoEnd += e => end = e;
            service.Start(items);
            Pump(() => end != null);
            return end;
        }

        /// <summary>
        /// An item as the detail download leaves it: of the shop, of the signed-in user.
        /// </summary>
        private static int AddItem(string name, string onlineKey)
        {
            Session session = new Session(DbTypeEnum.Sqlite, CommonData.ConnString);
            int id = session.Insert(new Sp_item { Name = name, Onlinekey = onlineKey, Shopid = 1, Sysid = 1, Sszgusername = CurrentLoginUser.UserName }).Id;
            session.Insert(new Sp_itemContent { Itemid = id, Content = "<p>" + name + "</p>" });
            return id;
        }

        private static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "createvideo-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        private static string WritePng(string path, Color color)
        {
            using (Bitmap bitmap = new Bitmap(60, 40))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(color);
                bitmap.Save(path, ImageFormat.Png);
            }
            return path;
        }

        /// <summary>
        /// A mono 8 kHz 16-bit PCM tone of that many seconds.
        /// </summary>
        private static string WriteWav(string path, int seconds)
        {
            int rate = 8000, samples = rate * seconds;
            using (BinaryWriter w = new BinaryWriter(File.Create(path)))
            {
                w.Write(Encoding.ASCII.GetBytes("RIFF")); w.Write(36 + samples * 2); w.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
                w.Write(16); w.Write((short)1); w.Write((short)1); w.Write(rate); w.Write(rate * 2); w.Write((short)2); w.Write((short)16);
                w.Write(Encoding.ASCII.GetBytes("data")); w.Write(samples * 2);
                for (int i = 0; i < samples; i++)
                {
                    w.Write((short)(Math.Sin(2 * Math.PI * 440 * i / rate) * 8000));
                }
            }
            return path;
        }

        private static string Run(string file, string arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo(file, arguments) { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process process = Process.Start(info))
            {
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }

        /// <summary>
        /// The shell started in this test's folder with its database, the tool's registers run into its container and the
        /// tool initialised (its tables laid, its earlier task cleared); the user signed in as the shell's login names him.
        /// </summary>
        private static void StartShellWithTool()
        {
            string dir = AppConfig.CurrentDomainDirectory;
            Directory.CreateDirectory(Path.Combine(dir, "DB"));
            Assembly shell = Assembly.Load("Renrafen.ToolBox");
            ObjectGetter.Container = (IContainer)Call(shell.GetType("Renrafen.ToolBox.Program"), "BuildContainer");
            Type programPresenter = shell.GetType("Renrafen.ToolBox.Presenter.ProgramPresenter");
            Call(programPresenter, "SetupDatabase");
            Call(programPresenter, "InitialToolServer");
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(ToolView).Assembly).Build(ObjectGetter.Container);
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(IRefreshItemListPresenter).Assembly).Build(ObjectGetter.Container);
            CurrentLoginUser.UserName = "默认用户";

            IList<ToolBaseDataTypeEnum> baseData;
            ObjectGetter.GetPresenter<IToolPresenter>().OnInitialTool(out baseData, new ToolView { Code = "CREATEVIDEO_YZG" });
            ObjectGetter.GetService<ISPTaskService>().DeleteAllTask();
        }

        private static void Pump(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(120);
            while (!done())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        private static object Call(Type type, string method)
        {
            return type.GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        }
    }
}
