using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Windows.Media.Imaging;
using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using Models.DtoModels;
using SeviceLayer;
using ZXing;
using ZXing.QrCode;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 图片：二维码生成、位图转换；商品图片、副屏商品图片与广告图片的下载和删除
    /// </summary>
    public class ImgBusiness : IimgBusiness
    {
        /// <summary>
        /// 本地图片目录：商品图片（文件名为商品ID）、副屏商品图片、副屏广告、邀请广告
        /// </summary>
        public static string ProductImagePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ProductImage");
        public static string DeputyProductImagePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DeputyProductImage");
        public static string AdvertImagePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AdvertImage");
        public static string InviteAdvertImagePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "InviteAdvertImage");

        public void DownProductImage(List<t_bi_product_Model> list)
        {
            DownProductImage(list, ProductImagePath);
        }

        public void DownDeputyProductImage(List<t_bi_product_Model> list)
        {
            DownProductImage(list, DeputyProductImagePath);
        }

        public void DeleteAllAdvertImage()
        {
            DeleteAllFile(AdvertImagePath);
        }

        public void DeleteAllInviteAdvertImage()
        {
            DeleteAllFile(InviteAdvertImagePath);
        }

        public void DownAdvertImage(List<t_bi_advert_material_Model> list)
        {
            DownAdvertImageSpec(list, AdvertImagePath);
        }

        /// <summary>
        /// BY 广告存到广告目录，邀请广告存到邀请广告目录，文件名取自地址
        /// </summary>
        public void DownBYAndInviteAdvertImage(List<string> BYlist, List<inviteimagesDto> inviteimages)
        {
            foreach (string url in BYlist ?? new List<string>())
            {
                DownFile(url, AdvertImagePath, null);
            }
            foreach (inviteimagesDto image in inviteimages ?? new List<inviteimagesDto>())
            {
                DownFile(image?.src, InviteAdvertImagePath, null);
            }
        }

        /// <summary>
        /// 只下载正常状态（status 1）的物料，文件名为物料ID
        /// </summary>
        public void DownAdvertImageSpec(List<t_bi_advert_material_Model> list, string DerectPath)
        {
            foreach (t_bi_advert_material_Model material in list ?? new List<t_bi_advert_material_Model>())
            {
                if (material.status == 1)
                {
                    DownFile(material.materialfile, DerectPath, material.materialid);
                }
            }
        }

        /// <summary>
        /// 返回本地文件路径，下载失败返回空串
        /// </summary>
        public string DownSelfProductOrgImage(string source)
        {
            return DownFile(source, Path.Combine(ProductImagePath, "Org"), null);
        }

        private void DownProductImage(List<t_bi_product_Model> list, string dir)
        {
            foreach (t_bi_product_Model product in list ?? new List<t_bi_product_Model>())
            {
                DownFile(product.imageurl, dir, product.productid);
            }
        }

        /// <summary>
        /// 下载 url 到 dir；相对地址接在 Constants.DownImgURI 后；name 为空时用地址中的文件名，否则 name 加地址中的扩展名
        /// </summary>
        private static string DownFile(string url, string dir, string name)
        {
            if (string.IsNullOrWhiteSpace(url))
            {
                return "";
            }
            if (!url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) && !url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                url = Constants.DownImgURI.TrimEnd('/') + "/" + url.TrimStart('/', '\\');
            }
            string file = "";
            try
            {
                string urlName = Path.GetFileName(new Uri(url).LocalPath);
                file = Path.Combine(dir, string.IsNullOrWhiteSpace(name) ? urlName : name + Path.GetExtension(urlName));
                Directory.CreateDirectory(dir);
                using (WebClient client = new WebClient())
                {
                    client.DownloadFile(url, file + ".tmp");
                }
                if (File.Exists(file))
                {
                    File.Delete(file);
                }
                File.Move(file + ".tmp", file);
                return file;
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("下载图片[" + url + "]失败：" + ex.Message);
                if (file != "" && File.Exists(file + ".tmp"))
                {
                    File.Delete(file + ".tmp");
                }
                return "";
            }
        }

        private static void DeleteAllFile(string dir)
        {
            if (!Directory.Exists(dir))
            {
                return;
            }
            foreach (string file in Directory.GetFiles(dir))
            {
                try
                {
                    File.Delete(file);
                }
                catch (Exception ex)
                {
                    Log4NetService.NotesToFile("删除图片[" + file + "]失败：" + ex.Message);
                }
            }
        }

        /// <summary>
        /// 生成二维码位图（300×300，UTF-8）
        /// </summary>
        public Bitmap CreateQRCode(string content)
        {
            BarcodeWriter writer = new BarcodeWriter
            {
                Format = BarcodeFormat.QR_CODE,
                Options = new QrCodeEncodingOptions { Width = 300, Height = 300, Margin = 1, CharacterSet = "UTF-8" }
            };
            return writer.Write(content ?? "");
        }

        public BitmapImage BitmapToBitmapImage(Bitmap bitmap)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                bitmap.Save(ms, ImageFormat.Png);
                ms.Position = 0;
                BitmapImage image = new BitmapImage();
                image.BeginInit();
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.StreamSource = ms;
                image.EndInit();
                image.Freeze();
                return image;
            }
        }
    }
}
