using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using global::ComBusinessLayer.BaseBusiness;
using global::ComBusinessLayer.IBaseBusiness;
using global::Models.DBModels;
using global::Models.DtoModels;
using global::SeviceLayer.DbService;
using Enterprise.Tests.CloudSync;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Enterprise.Tests.ComBusiness
{
    /// <summary>
    /// 008 interfaces kept whole (3 of 3): images from a local HTTP server, the IC card readers (stubs/mifare_card,
    /// the card a file), and the log and database upload to the cloud stand-in with the local clean-ups.
    /// </summary>
    public class ImageCardTests : IDisposable
    {
        private readonly HttpListener server = new HttpListener();
        private readonly Dictionary<string, byte[]> files = new Dictionary<string, byte[]>();
        private readonly string url;
        private readonly string oldImgUri = Constants.DownImgURI;
        private readonly string card = Path.GetTempFileName();

        public ImageCardTests()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            url = "http://127.0.0.1:" + port;
            server.Prefixes.Add(url + "/");
            server.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            while (server.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = server.GetContext(); } catch { return; }
                byte[] body;
                lock (files) files.TryGetValue(ctx.Request.Url.AbsolutePath, out body);
                ctx.Response.StatusCode = body == null ? 404 : 200;
                if (body != null) ctx.Response.OutputStream.Write(body, 0, body.Length);
                ctx.Response.Close();
            }
        }

        public void Dispose()
        {
            server.Stop();
            Constants.DownImgURI = oldImgUri;
            Environment.SetEnvironmentVariable("MIFARE_STUB_CARD", null);
            File.Delete(card);
            foreach (string dir in new[] { ImgBusiness.ProductImagePath, ImgBusiness.DeputyProductImagePath, ImgBusiness.AdvertImagePath, ImgBusiness.InviteAdvertImagePath })
            {
                if (Directory.Exists(dir)) Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void Images_DownloadIntoTheirFolders_AndAdvertsAreDeleted()
        {
            files["/img/p1.png"] = Encoding.ASCII.GetBytes("product one");
            files["/ad/a1.jpg"] = Encoding.ASCII.GetBytes("advert one");
            files["/ad/a2.mp4"] = Encoding.ASCII.GetBytes("advert two");
            files["/invite/i1.png"] = Encoding.ASCII.GetBytes("invite one");
            Constants.DownImgURI = url;
            IimgBusiness img = new ImgBusiness();

            img.DownProductImage(new List<t_bi_product_Model>
            {
                new t_bi_product_Model { productid = "P1", imageurl = "/img/p1.png" },
                new t_bi_product_Model { productid = "P2", imageurl = url + "/img/missing.png" },
                new t_bi_product_Model { productid = "P3", imageurl = "" }
            });
            img.DownDeputyProductImage(new List<t_bi_product_Model> { new t_bi_product_Model { productid = "P1", imageurl = url + "/img/p1.png" } });
            img.DownAdvertImage(new List<t_bi_advert_material_Model>
            {
                new t_bi_advert_material_Model { materialid = "M1", materialfile = "ad/a1.jpg", status = 1 },
                new t_bi_advert_material_Model { materialid = "M2", materialfile = "ad/a2.mp4", status = 0 }
            });
            img.DownBYAndInviteAdvertImage(new List<string> { url + "/ad/a2.mp4" }, new List<inviteimagesDto> { new inviteimagesDto { src = url + "/invite/i1.png" } });

            Assert.Equal(new[] { "P1.png" }, Directory.GetFiles(ImgBusiness.ProductImagePath).Select(Path.GetFileName).ToArray());
            Assert.Equal("product one", File.ReadAllText(Path.Combine(ImgBusiness.ProductImagePath, "P1.png")));
            Assert.True(File.Exists(Path.Combine(ImgBusiness.DeputyProductImagePath, "P1.png")));
            Assert.Equal(new[] { "M1.jpg", "a2.mp4" }, Directory.GetFiles(ImgBusiness.AdvertImagePath).Select(Path.GetFileName).OrderBy(a => a, StringComparer.Ordinal).ToArray());
            string org = img.DownSelfProductOrgImage("img/p1.png");
            Assert.Equal("product one", File.ReadAllText(org));
            Assert.Equal("", img.DownSelfProductOrgImage(url + "/img/missing.png"));

            img.DeleteAllAdvertImage();
            Assert.Empty(Directory.GetFiles(ImgBusiness.AdvertImagePath));
            Assert.Single(Directory.GetFiles(ImgBusiness.InviteAdvertImagePath));
            img.DeleteAllInviteAdvertImage();
            Assert.Empty(Directory.GetFiles(ImgBusiness.InviteAdvertImagePath));
        }

        [Fact]
        public void IcCard_WriteOnceReadRestore_AndTheNksReaderReadsItsNumber()
        {
            byte[] data = new byte[1024];
            data[0] = 0x78; data[1] = 0x56; data[2] = 0x34; data[3] = 0x12;
            for (int sector = 0; sector < 16; sector++)
            {
                int t = (sector * 4 + 3) * 16;
                for (int i = 0; i < 16; i++) data[t + i] = 0xFF;
                data[t + 6] = 0xFF; data[t + 7] = 0x07; data[t + 8] = 0x80; data[t + 9] = 0x69;
            }
            File.WriteAllBytes(card, data);
            IICCardBusiness ic = new ICCardBusiness();
            Assert.False(ic.Write_Card("V0001"));
            Environment.SetEnvironmentVariable("MIFARE_STUB_CARD", card);

            Assert.Equal("", ic.ReadCard());
            Assert.True(ic.Write_Card("V0001"));
            Assert.False(ic.Write_Card("V0002"));
            Assert.Equal("V0001", ic.ReadCard());
            BusunessResult nks = ic.NKSRead_Card();
            Assert.True(nks.Success, nks.Message);
            Assert.Equal("305419896", nks.Data);

            Assert.True(ic.Restore_Card());
            Assert.Equal("", ic.ReadCard());
            Assert.False(ic.Restore_Card());
            Assert.True(ic.Write_Card("V0002"));
            Assert.Equal("V0002", ic.ReadCard());
        }
    }

    public class LogUploadTests : CloudDb
    {
        private static readonly string Base = AppDomain.CurrentDomain.BaseDirectory;

        public override void Dispose()
        {
            foreach (string dir in new[] { UpLogBusiness.BackupPath, UpLogBusiness.PackagePath })
            {
                if (Directory.Exists(dir)) Directory.Delete(dir, true);
            }
            foreach (string f in new[] { "2000-01-01.log", "Elec/2000-01-02.log" })
            {
                File.Delete(Path.Combine(UpLogBusiness.LogPath, f));
            }
            base.Dispose();
        }

        [Fact]
        public void LogsAndDatabase_GoToTheCloud_AndOldFilesAreCleared()
        {
            LoginAndLoadSettings();
            global::SeviceLayer.Log4NetService.NotesToFile("日志上传测试");
            string oldLog = Path.Combine(UpLogBusiness.LogPath, "2000-01-01.log");
            string oldElecLog = Path.Combine(UpLogBusiness.LogPath, "Elec", "2000-01-02.log");
            Directory.CreateDirectory(Path.GetDirectoryName(oldElecLog));
            foreach (string f in new[] { oldLog, oldElecLog })
            {
                File.WriteAllText(f, "old");
                File.SetLastWriteTime(f, DateTime.Today.AddDays(-40));
            }
            IUpLogBusiness up = new UpLogBusiness();

            int recent = Directory.GetFiles(UpLogBusiness.LogPath, "*.log", SearchOption.AllDirectories).Count(f => new FileInfo(f).Length > 0 && File.GetLastWriteTime(f) >= DateTime.Today.AddDays(-2));
            Assert.Equal(1 + recent, up.UpLoadDBLogALL());
            JArray uplogs = (JArray)State()["uplogs"];
            JToken db = uplogs.Single(a => (string)a["path"] == "/sys/uploadDataBase.do");
            Assert.Equal(new FileInfo(Directory.GetFiles(UpLogBusiness.BackupPath).Single()).Length, (long)db["size"]);
            Assert.Equal(Sid.ToString(), (string)db["sid"]);
            Assert.Contains(uplogs, a => (string)a["filename"] == DateTime.Today.ToString("yyyy-MM-dd") + ".log");
            Assert.DoesNotContain(uplogs, a => (string)a["filename"] == "2000-01-01.log");

            for (int i = 1; i <= 8; i++) File.WriteAllText(Path.Combine(UpLogBusiness.BackupPath, "CGFS_2020010100000" + i + "000.db3"), "");
            up.BackupDB();
            string[] kept = Directory.GetFiles(UpLogBusiness.BackupPath).Select(Path.GetFileName).OrderBy(a => a, StringComparer.Ordinal).ToArray();
            Assert.Equal(7, kept.Length);
            Assert.Equal("CGFS_20200101000004000.db3", kept[0]);
            Assert.StartsWith("CGFS_" + DateTime.Today.ToString("yyyyMMdd"), kept[6]);
            up.AutoDeleteLogFile();
            Assert.False(File.Exists(oldLog));
            Assert.False(File.Exists(oldElecLog));

            Directory.CreateDirectory(UpLogBusiness.PackagePath);
            File.WriteAllText(Path.Combine(UpLogBusiness.PackagePath, "setup1.0.exe"), "1.0");
            File.SetLastWriteTime(Path.Combine(UpLogBusiness.PackagePath, "setup1.0.exe"), DateTime.Now.AddDays(-3));
            File.WriteAllText(Path.Combine(UpLogBusiness.PackagePath, "setup1.1.exe"), "1.1");
            up.AutoDeleteHistoryPackage();
            Assert.Equal(new[] { "setup1.1.exe" }, Directory.GetFiles(UpLogBusiness.PackagePath).Select(Path.GetFileName).ToArray());

            new ElecAutomaticDownloadService().AddElecDownload(new List<t_bi_elec_download_Model>
            {
                new t_bi_elec_download_Model { sid = Sid, spid = Spid, shopname = "旧", timescale = DateTime.Now.AddDays(-31), state = 1 },
                new t_bi_elec_download_Model { sid = Sid, spid = Spid, shopname = "新", timescale = DateTime.Now.AddDays(-1), state = 1 }
            });
            up.AutoDeleteElecDownLog();
            Assert.Equal("新", DbHelper.ExecuteScalar("select group_concat(shopname) from t_bi_elec_download"));
        }
    }
}
