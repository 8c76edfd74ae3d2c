/*
 * Holds the lines and options of one receipt and renders them, either to a printer page or to a
 * PNG file. DriverPrintHandle draws top to bottom with one running y: head logo, text lines, bill
 * bar code, two optional QR codes with captions, tail logo, then blank feed lines.
 * PrintTicketImage draws the same lines, without their font settings, onto a tall bitmap and crops
 * it to the used height. Both read PrnTicketInfoList and the public option fields, so those must
 * be filled before printing.
 */
using Models;
using Models.Global;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Printing;

namespace Models.PrintModels
{
    [Serializable]
    public class PrnSendDrvInfo : NotificationObject
    {
        private List<PrnTicketInfo> _PrnTicketInfoList;
        public List<PrnTicketInfo> PrnTicketInfoList
        {
            get { return _PrnTicketInfoList; }
            set { _PrnTicketInfoList = value; RaisePropertyChanged("PrnTicketInfoList"); }
        }
        public int ReceiptType;//0-厨打，1-小票机
        public string HeadLogoUrl = ""; 
        public string EndLogoUrl = "";
        /// <summary>
        /// Parsed with int.Parse when printing; a non-numeric value skips only the feed lines,
        /// through their own catch.
        /// </summary>
        public string FeedingEndLines = "4";
        public bool bPrnBillNoBarCode;//配送单是否打印条码标识     
        /// <summary>
        /// Character count of the receipt width; printing multiplies it by 6.25, so "32" gives a
        /// 200-unit print width. int.Parse throws on a non-numeric value, and outside the bar code
        /// block that abandons the rest of the page via the outer catch.
        /// </summary>
        public string ReceiptLength = "32";
        public string sPrnBillNo = "";
        public bool bPrnBlodFont;
        public string SourceQrcodeURI = "";
        public string SourceQrcodeText = "";
        public string TicketQrcodeURI = "";
        public string TicketQrcodeText = "";

        /// <summary>
        /// A value of 5 makes setfont render every line emphasized, bold and three points larger.
        /// </summary>
        public int saletype = 1;
        public PrnSendDrvInfo()
        {
            PrnTicketInfoList = new List<PrnTicketInfo>();

        }

        /// <summary>
        /// Builds the font for one line: iEmpha 1 means bold at size + 3, iUnderLine 1 adds
        /// underline, any other value is ignored. Example: size 9 with both flags gives a 12-point
        /// bold underlined font; with neither it stays 9-point regular.
        /// </summary>
        private Font setfont(string fontname, int fontsize, int iEmpha, int iUnderLine)
        {
            if (this.bPrnBlodFont)
            {
                fontname = PrintLabelFont.SongTi;
            }
            if (this.saletype == 5)
            {
                iEmpha = 1;
            }
            Font tmpFont = null;
            if (iUnderLine == 1)
            {
                if (iEmpha == 1)
                {
                    tmpFont = new Font(fontname, fontsize + 3, FontStyle.Bold | FontStyle.Underline);
                }
                else
                {
                    tmpFont = new Font(fontname, fontsize, FontStyle.Underline);
                }
            }
            else if (iEmpha == 1)
            {
                tmpFont = new Font(fontname, fontsize + 3, FontStyle.Bold);
            }
            else
            {
                tmpFont = new Font(fontname, fontsize, FontStyle.Regular);
            }
            return tmpFont;
        }

        /// <summary>
        /// Signature fits PrintDocument.PrintPage. HasMorePages is never set, so everything goes on
        /// one page, and any exception, such as a null font setting or unreadable image, is
        /// swallowed, leaving whatever was drawn so far.
        /// </summary>
        public void DriverPrintHandle(object sender, PrintPageEventArgs e)
        {
            try
            {
                if ((this.PrnTicketInfoList == null) || (this.PrnTicketInfoList.Count <= 0))
                {
                    return;
                }
                string strOut = "";
                double y = 0;
                double x = 0;

                int imgLogoWidth = 100;
                int imgLogoHeight = 100;
                // Head logo only on receipt printers (type 1) with an existing file.
                if ((System.IO.File.Exists(HeadLogoUrl)) && (ReceiptType == 1) && (!string.IsNullOrWhiteSpace(HeadLogoUrl)))
                {
                    int __iPrintWidth = (int)(int.Parse(ReceiptLength) * 6.25);
                    y += 15;
                    System.Drawing.Image _tmpimg = System.Drawing.Image.FromFile(HeadLogoUrl);
                    imgLogoWidth = _tmpimg.Width;
                    // Width is clamped to the print width and height capped at 200, but DrawImage
                    // stretches the whole source into that box. Example: a 300x150 logo with width
                    // 200 is drawn 200x150 at x 0.
                    if (imgLogoWidth > __iPrintWidth)
                    {
                        imgLogoWidth = __iPrintWidth;
                    }
                    imgLogoHeight = _tmpimg.Height;
                    if (imgLogoHeight > 200)
                    {
                        imgLogoHeight = 200;
                    }

                    System.Drawing.Rectangle desRect = new System.Drawing.Rectangle(System.Convert.ToInt16((__iPrintWidth - imgLogoWidth) / 2), (int)y, imgLogoWidth, imgLogoHeight);
                    e.Graphics.DrawImage(_tmpimg, desRect, 0, 0, _tmpimg.Width, _tmpimg.Height, System.Drawing.GraphicsUnit.Pixel);
                    y += imgLogoHeight + 15;
                }

                Font fnt = new Font("宋体", 9, FontStyle.Bold);
                Brush fdrawbrush = new SolidBrush(Color.Black);
                // Set after the head logo is drawn, so only later drawing uses Display units.
                e.Graphics.PageUnit = GraphicsUnit.Display;

                foreach (PrnTicketInfo ticket in PrnTicketInfoList)
                {
                    #region 普通字体
                    strOut = ticket.sPrnLineStr;
                    // Casts the nullable font settings to int; a null setting throws and the outer
                    // catch abandons the page.
                    fnt = this.setfont("宋体", (int)ticket.iPrnFontNo, (int)ticket.iSolid, (int)ticket.iUnderLine);
                    e.Graphics.DrawString(strOut, fnt, fdrawbrush, (float)x, (float)y);
                    // Line advance is the unadjusted size plus 10: a 9-point line moves y by 19
                    // even if setfont made it 12-point bold.
                    y += ((float)ticket.iPrnFontNo + 10);
                    x = 0;
                    #endregion
                }


                #region 绘制条形码
                // Bar code only on receipt printers with the flag set and a bill number; the inner
                // catch lets a failed bar code be skipped while printing continues.
                if ((ReceiptType == 1) && (this.bPrnBillNoBarCode) && (!string.IsNullOrWhiteSpace(sPrnBillNo)))
                {
                    try
                    {
                        int __iPrintWidth = (int)(int.Parse(ReceiptLength) * 6.25);
                        y += 10;
                        System.Drawing.Image imgBarCode = PrnMakeBarCode.GeneratorBar(sPrnBillNo);//生成条码图片对象
                        // Fixed 180 by 60 box offset by (width - 200) / 2; for width 200 the left
                        // edge is 0. y is then moved past the bar code.
                        System.Drawing.Rectangle desRect = new System.Drawing.Rectangle(System.Convert.ToInt16((__iPrintWidth - 200) / 2), (int)y, 180, 60);
                        e.Graphics.DrawImage(imgBarCode, desRect, 0, 0, imgBarCode.Width, imgBarCode.Height, System.Drawing.GraphicsUnit.Pixel);
                        y += 60;
                    }
                    catch
                    {
                    }
                }
                #endregion

                #region 绘制 QRcode

                // QR blocks print for any ReceiptType when the file exists: a fixed 108 square,
                // then its caption at (width - 170) / 2, which is 15 for width 200.
                if ((!string.IsNullOrWhiteSpace(SourceQrcodeURI)) && (System.IO.File.Exists(SourceQrcodeURI)))
                {
                    fnt = new Font("宋体", 9, FontStyle.Regular);
                    y += 10;
                    int __iPrintWidth = (int)(int.Parse(ReceiptLength) * 6.25);
                    System.Drawing.Image _tmpimg = System.Drawing.Image.FromFile(SourceQrcodeURI);
                    imgLogoWidth = 108;
                    imgLogoHeight = 108;

                    System.Drawing.Rectangle desRect = new System.Drawing.Rectangle(System.Convert.ToInt16((__iPrintWidth - imgLogoWidth) / 2), (int)y, imgLogoWidth, imgLogoHeight);
                    e.Graphics.DrawImage(_tmpimg, desRect, 0, 0, _tmpimg.Width, _tmpimg.Height, System.Drawing.GraphicsUnit.Pixel);
                    y += imgLogoHeight + 10;

                    // y is not moved past the caption, so a following block starts 10 units below
                    // the caption's top.
                    e.Graphics.DrawString(SourceQrcodeText, fnt, fdrawbrush, (float)System.Convert.ToInt16((__iPrintWidth - 170) / 2), (float)y);
                }

                if ((!string.IsNullOrWhiteSpace(TicketQrcodeURI)) && (System.IO.File.Exists(TicketQrcodeURI)))
                {
                    fnt = new Font("宋体", 9, FontStyle.Regular);
                    y += 10;
                    int __iPrintWidth = (int)(int.Parse(ReceiptLength) * 6.25);
                    System.Drawing.Image _tmpimg = System.Drawing.Image.FromFile(TicketQrcodeURI);
                    imgLogoWidth = 130;
                    imgLogoHeight = 130;

                    System.Drawing.Rectangle desRect = new System.Drawing.Rectangle(System.Convert.ToInt16((__iPrintWidth - imgLogoWidth) / 2), (int)y, imgLogoWidth, imgLogoHeight);
                    e.Graphics.DrawImage(_tmpimg, desRect, 0, 0, _tmpimg.Width, _tmpimg.Height, System.Drawing.GraphicsUnit.Pixel);
                    y += imgLogoHeight + 10;

                    e.Graphics.DrawString(TicketQrcodeText, fnt, fdrawbrush, (float)System.Convert.ToInt16((__iPrintWidth - 170) / 2), (float)y);
                }
                #endregion

                #region 绘制尾部厂家图片
                // Tail logo uses the head-logo sizing rules but does not advance y; the feed step
                // below adds its height instead.
                if ((System.IO.File.Exists(EndLogoUrl)) && (ReceiptType == 1) && (!string.IsNullOrWhiteSpace(EndLogoUrl)))
                {
                    y += 20;
                    int __iPrintWidth = (int)(int.Parse(ReceiptLength) * 6.25);
                    y += 5;
                    System.Drawing.Image _tmpimg = System.Drawing.Image.FromFile(EndLogoUrl);
                    imgLogoWidth = _tmpimg.Width;
                    if (imgLogoWidth > __iPrintWidth)
                    {
                        imgLogoWidth = __iPrintWidth;
                    }
                    imgLogoHeight = _tmpimg.Height;
                    if (imgLogoHeight > 200)
                    {
                        imgLogoHeight = 200;
                    }

                    System.Drawing.Rectangle desRect = new System.Drawing.Rectangle(System.Convert.ToInt16((__iPrintWidth - imgLogoWidth) / 2), (int)y, imgLogoWidth, imgLogoHeight);
                    e.Graphics.DrawImage(_tmpimg, desRect, 0, 0, _tmpimg.Width, _tmpimg.Height, System.Drawing.GraphicsUnit.Pixel);
                }
                #endregion

                #region 额外打印快递公司空白行数
                try
                {
                    // Feed starts imgLogoHeight + 5 below y, where imgLogoHeight is from the last
                    // image drawn, or 100 if none. Example: "4" with no images adds 105, then four
                    // blank lines of 19, ending 181 lower.
                    if (int.Parse(FeedingEndLines) > 0)
                    {
                        y += imgLogoHeight + 5;
                        for (int i = 0; i < int.Parse(FeedingEndLines); i++)
                        {
                            strOut = " ";
                            // Each blank line is a space in a 9-point font advancing 19; with
                            // saletype 5 the font becomes bold 12 but the advance stays 19.
                            fnt = this.setfont("宋体", (int)9, 0, 0);
                            e.Graphics.DrawString(strOut, fnt, fdrawbrush, (float)x, (float)y);
                            y += (19);
                            x = 0;
                        }
                    }
                }
                catch
                {
                }
                #endregion
            }
            catch
            {
            }
        }
         
        /// <summary>
        /// Renders text only, ignoring per-line bold, underline and size; returns -1 for no lines,
        /// -2 if the intermediate file is missing after saving, 1 on success. The
        /// Images\TicketImage folder under the base directory must exist, and I/O or GDI+ errors
        /// propagate.
        /// </summary>
        public int PrintTicketImage(string filename)
        {
            if ((this.PrnTicketInfoList == null) || (this.PrnTicketInfoList.Count <= 0))
            {
                return -1;
            }
            string saveBasePath = AppDomain.CurrentDomain.BaseDirectory;
            string srcSavePath = System.IO.Path.Combine(saveBasePath, "Images", "TicketImage", filename + ".png");
            string strOut = "";
            // First line starts at x 5; x is then reset to 0, so later lines sit at the left edge.
            double y = 20; double x = 5;
            int iWidth = 400;
            Bitmap myBitmap = new Bitmap(iWidth, 10000);//创建指定大小的位图
            Graphics g = Graphics.FromImage(myBitmap);
            g.Clear(Color.White);
            Font fnt = new Font("宋体", 13);
            Brush fdrawbrush = new SolidBrush(Color.Black);

            #region 小票部分信息
            foreach (PrnTicketInfo ticket in PrnTicketInfoList)
            {
                strOut = ticket.sPrnLineStr;
                g.DrawString(strOut, fnt, fdrawbrush, (float)x, (float)y);
                y = y + 23;

                x = 0;
            }
            #endregion

            // Intermediate file: PNG data under a .jpg name, deleted again at the end.
            string srcPath = System.IO.Path.Combine(saveBasePath, "Images", "TicketImage", filename + ".jpg");
            if (System.IO.File.Exists(srcPath))
            {
                System.IO.File.Delete(srcPath);
            }

            myBitmap.Save(srcPath, System.Drawing.Imaging.ImageFormat.Png);//保存到本地硬盘指定位置
            g.Dispose();
            myBitmap.Dispose();
            fnt.Dispose();
            fdrawbrush.Dispose();
            if (!System.IO.File.Exists(srcPath))
            {
                return -2;//保存图片到本地文件失败
            }

            Image img = Image.FromFile(srcPath);
            // Crop height is the final y plus 50. Example: 10 lines leave y at 20 + 10 * 23 = 250,
            // so the saved image is 400x300.
            Rectangle cropRect = new Rectangle(0, 0, iWidth, (int)y + 50);
            Bitmap target = new Bitmap(cropRect.Width, cropRect.Height);
            Graphics g2 = Graphics.FromImage(target);
            g2.DrawImage(img, new Rectangle(0, 0, cropRect.Width, cropRect.Height), cropRect, GraphicsUnit.Pixel);

            if (System.IO.File.Exists(srcSavePath))
            {
                System.IO.File.Delete(srcSavePath);
            }
            target.Save(srcSavePath, System.Drawing.Imaging.ImageFormat.Png);//保存对目标位图
            g2.Dispose();
            target.Dispose();
            // img holds the intermediate file open, so it must be disposed before that file is
            // deleted.
            img.Dispose();
            System.IO.File.Delete(srcPath);

            return 1;
        }
    }
}
