/*
 * Hosts three full-size views in one area (label design in centerpanel, the print list in
 * LabelPrinting, print setup in PrintSetup) and switches between them by visibility from the left
 * navigation strip. The constructor fills the header labels and keeps the host's callbacks, and
 * Load builds one LabelManageForm that all three hosted controls share. A one-second timer keeps
 * the clock current. When Android app label printing is enabled, a three-second timer starts a
 * background worker that reads unprinted requests from the database, turns them into product rows,
 * prints them in one batch, and marks them printed. The worker shares CommBusiness.PrintInfo,
 * CommBusiness.LabelPprintflowState and CommBusiness.CacheLabelData with the rest of the program.
 */
using ValroFen.WinModules.LabelBuilder.Index;
using ComBusinessLayer.BaseBusiness;
using ComBusinessLayer.IBaseBusiness.LabelPrintManageBusiness;
using ComBusinessLayer.IBaseBusiness;
using ComBusinessLayer.BaseBusiness.LabelPrintManageBusiness;
using System;
using System.Drawing;
using System.Windows.Forms;
using ValroFen.WinModules.LabelBuilder.AppFace.Face;
using FENNENIA.MakeLabels.AppBuilder.ApplyFace.MakeLabel.AppProxy;
using Microsoft.WinControls.Base;
using FENNENIA.MakeLabels.AppBuilder.ApplyFace.MakeSet.AppProxy;
using Microsoft.WinControls.Designers.CacheDao.Label;
using System.Collections.Generic;
using Models.DBModels;
using Models.LabelModel;
using System.Linq;
using SeviceLayer;

namespace BraneLin.BY.MakeLabels.AppBuilder
{
    public partial class LabelManage : RenraFen.Microsoft.WinControls.Base.TheSkinWindow
    {
        /// <summary>
        /// The constructor creates this worker and attaches DoWork to it. Assigning a different
        /// worker later leaves the new one without that handler, and timer2_Tick would start it
        /// with nothing to run.
        /// </summary>
        public System.ComponentModel.BackgroundWorker PrnAppLabelBWorker
        {
            get;
            set;
        }

        /// <summary>
        /// Both business objects belong to this form instance. printLabelBusiness is used once in
        /// the constructor, and labelSettingInfoBusiness is used only by the worker to load
        /// PrintInfo when it is still null.
        /// </summary>
        IPrintLabelBusiness printLabelBusiness = new PrintLabelBusiness();
        ILabelSettingInfoBusiness labelSettingInfoBusiness = new LabelSettingInfoBusiness();
        /// <summary>
        /// InitializeComponent has to run first, because the header labels assigned below are
        /// created there. SystemStyle is set before Load because SelectColor reads it there.
        /// </summary>
        public LabelManage(string storename, string machno, string operatorname, string verion, Func<bool> closeAction, Action updateAction, Action uataExchange = null,Action UploadLogAction=null)
        {
            InitializeComponent();

            RenraFen.Microsoft.WinControls.Base.TheSkinWindow.SystemStyle = CommBusiness.GetSystemStyle();

            this.storenamelbl.Text = storename;
            this.machnolbl.Text = machno;
            this.operatornamelbl.Text = operatorname;
            this.versionlbl.Text = verion;
            // Both centerpanel and LabelPrinting start visible. LabelPrinting is index 0 in
            // panel1's controls, so it sits in front and the print list is what the user sees,
            // matching the highlight Load gives labelPrintpanel.
            this.centerpanel.Visible = true;
            this.PrintSetup.Visible = false;
            this.LabelPrinting.Visible = true;
            _closeAction = closeAction;
            _updateAction = updateAction;
            _uataExchange = uataExchange;
            _uploadLogAction = UploadLogAction;

            // The worker is only created and wired here. It first runs when timer2 ticks, and
            // timer2 is started only in Load.
            PrnAppLabelBWorker = new System.ComponentModel.BackgroundWorker();
            this.PrnAppLabelBWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.PrnAppLabelBWorker_DoWork);

            printLabelBusiness.InitLabelTemplate();
        }
        /// <summary>
        /// These are the host callbacks stored by the constructor. closepb_Click, pictureBox2_Click
        /// and the PrintSetupSetting control built in Load use them.
        /// </summary>
        Func<bool> _closeAction;
        Action _updateAction;
        Action _uataExchange;
        Action _uploadLogAction;

        /// <summary>
        /// This field is set in Load, so UpdateLabelField can be used only after the form has
        /// loaded.
        /// </summary>
        LabelManageForm _labelManage;
        private void LabelManage_Load(object sender, EventArgs e)
        {
            this.SuspendLayout();

            // One LabelManageForm with four proxies is passed to the design, print-list and
            // print-setup controls, so all three views work on the same form and configuration.
            var form = new LabelManageForm();
            form.isShowCloseButton = false;
            var config = form.Config;
            config.ImportSourceProxy = new ImportProxy();
            config.PrintSetProxy = new PrintSetProxy();
            config.PrintItemProxy = new PrintItemProxy();
            config.LabelProxy = new LabelProxy();
            var ctr = new LabelDesignLayout(form);
            _labelManage = form;
            ctr.Dock = DockStyle.Fill;
            this.centerpanel.Controls.Add(ctr);


            var ctr0 = new PrintLaberList(form);
            // This gives the shared form a reference back to the print-list control.
            form.list = ctr0;
            ctr0.Dock = DockStyle.Fill;
            this.LabelPrinting.Controls.Add(ctr0);

            // The setup control receives GotoPrintList so it can bring the print list back to the
            // front after its work.
            var ctr1 = new PrintSetupSetting(
                form,
                _updateAction,
                this.GotoPrintList,
                _uploadLogAction
                );
            ctr1.Dock = DockStyle.Fill;
            this.PrintSetup.Controls.Add(ctr1);

            SelectColor(labelPrintpanel);
            // The region is computed from versionlbl's size at this moment, which AutoSize has
            // already fitted to the text set in the constructor. A later text change does not
            // reshape it.
            DrawRoundRect(this.versionlbl, 5);
            // Calling SetDay here fills the clock right away instead of waiting one second for the
            // first tick.
            SetDay();
            this.ResumeLayout();
            timer1.Interval = 1000;
            timer1.Start();

            // Only the exact string "1" turns on the worker loop. Any other value leaves timer2
            // stopped and LabelPprintflowState untouched.
            if (CommBusiness.GetAndroidAppLabelPrn() == "1")
            {
                // 标签工具接手安卓app标签打印流程
                CommBusiness.LabelPprintflowState = true;
                timer2.Interval = 3000;
                timer2.Start();
            }

            //OEM标签打印软件logo
            if (OEMService.OEMID > 0 && !string.IsNullOrWhiteSpace(OEMService.LogoPic))
            {
                // The OEM logo replaces the designer image only when OEMID is positive and a
                // non-blank path is configured.
                this.pictureBox1.Image = Image.FromFile(OEMService.LogoPic);
            }
        }
        /// <summary>
        /// 用于检查字段是否被修改，修改则update
        /// </summary>
        public string UpdateLabelField(int id)
        {
            return _labelManage.UpdateLabelField(id);
        }


        /// <summary>
        /// This restores the constructor's layout, with the print list in front. It does not change
        /// the navigation highlight.
        /// </summary>
        private void GotoPrintList()
        {
            this.centerpanel.Visible = true;
            this.PrintSetup.Visible = false;
            this.LabelPrinting.Visible = true;
        }

        private void LabelManage_Resize(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The path has eight points that cut each corner with a straight diagonal of length
        /// radius, not an arc. For example, width 40, height 21 and radius 5 give
        /// (5,0),(35,0),(40,5),(40,16),(35,21),(5,21),(0,16),(0,5), and Region closes the shape
        /// back to the first point.
        /// </summary>
        private void DrawRoundRect(Label label, int radius)
        {
            var width = label.Width;
            var height = label.Height;

            PointF[] pts =
           {
                new PointF(radius, 0),
                new PointF(width - radius, 0),
                new PointF(width, radius),
                new PointF(width, height-radius),
                new PointF(width-radius, height),
                new PointF(radius, height),
                new PointF(0, height-radius),
                new PointF(0, radius)
            };

            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
            path.AddLines(pts);
            label.Region = new Region(path);
        }

        private void labelPringtingBtn_Click(object sender, EventArgs e)
        {
            var button = sender as Button;
            if (button.Name == "labelPringtingBtn")
            {
                this.LabelPrinting.Visible = true;
                this.PrintSetup.Visible = false;
                this.centerpanel.Visible = false;
            }
            else if (button.Name == "LabelsetBtn")
            {
                this.centerpanel.Visible = true;
                this.LabelPrinting.Visible = false;
                this.PrintSetup.Visible = false;
            }
            else
            {
                this.PrintSetup.Visible = true;
                this.centerpanel.Visible = false;
                this.LabelPrinting.Visible = false;
            }
        }



        private void timer1_Tick(object sender, EventArgs e)
        {
            SetDay();
        }
        /// <summary>
        /// HH uses a 24-hour clock and MM-dd gives a zero-padded month and day. dddd gives the full
        /// weekday name in the thread's current culture.
        /// </summary>
        private void SetDay()
        {
            timelbl.Text = DateTime.Now.ToString("HH:mm");
            daylbl.Text = DateTime.Now.ToString("MM-dd");
            whatdaylbl.Text = DateTime.Now.ToString("dddd");
        }

        private void minwindowpb_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        private void closepb_Click(object sender, EventArgs e)
        {
            // The app closes only when the host callback returns true. Application.Exit then ends
            // the whole application, not just this form.
            if (_closeAction())
                Application.Exit();
        }

        private void pictureBox2_Click(object sender, EventArgs e)
        {
            _uataExchange();
        }

        /// <summary>
        /// Runs on a worker thread, started by timer2 only when the worker is idle, so two passes
        /// never overlap. It returns at once unless CommBusiness.LabelPprintflowState is set (Load sets it when it starts
        /// timer2).
        /// Requests whose product can't be found are logged and skipped, so they are neither
        /// printed nor marked.
        /// </summary>
        private void PrnAppLabelBWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            if (!CommBusiness.LabelPprintflowState)
            {
                return;
            }
            // list_prn_FlowId and list_prn_DataGridProdutList are filled together, one entry per
            // printable request, so they stay the same length.
            List<t_label_print_flow_Model> list_Flow = new List<t_label_print_flow_Model>();
            List<DataGridProdutList> list_prn_DataGridProdutList = new List<DataGridProdutList>();
            List<string> list_prn_FlowId = new List<string>();
            DataGridProdutList dataGridProdutList = new DataGridProdutList();
            //1、得到所有APP标签打印记录
            list_Flow = DBBusiness.ProductBusiness.GetAllLabelNoPrnRec();
            if (list_Flow.Count > 0)
            {
                Log4NetService.NotesToFile("本次打印标签数量：" + list_Flow.Count.ToString());
            }
            foreach (var flow in list_Flow)
            {
                Log4NetService.NotesToFile("标签工具执行安卓app新版标签打印；品名：" + flow.productname + ",商品id：" + flow.productid);
                t_label_Product_Model label_product = new t_label_Product_Model();
                label_product.LabelData = flow;
                label_product.ProductData = DBBusiness.ProductBusiness.QueryProduct(flow.productid);
                if (label_product.ProductData == null)
                {
                    Log4NetService.NotesToFile("商品不存在");
                }
                if (label_product.ProductData != null)
                {
                    // Color and size come from the request rather than from the product record.
                    label_product.ProductData.colorname = flow.colorname;
                    label_product.ProductData.sizename = flow.sizename;
                    // 售价与选商品一致：本门店的门店售价（t_bi_product_store）非0时取门店售价
                    label_product.ProductData.sellprice = Convert.ToDecimal(SeviceLayer.DbService.DbHelper.ExecuteScalar("select case when e.sellprice!=0 then e.sellprice else a.sellprice end from t_bi_product a left join t_bi_product_store e on a.productid=e.productid and e.sid=@sid where a.productid=@productid", new { sid = CommBusiness.GetSID(), productid = flow.productid }));
                    Log4NetService.NotesToFile("标签工具执行安卓app新版标签打印；品名：" + flow.productname + ",颜色：" + flow.colorname + ",尺码：" + flow.sizename);
                    //促销是否过期
                    if (label_product.ProductData.promotionendtime < DateTime.Now)
                    {
                        // A promotion whose end time is already past is printed with a promotion
                        // price of 0.
                        label_product.ProductData.promotionprice = 0;
                    }
                }
                else
                {
                    continue;
                }
                dataGridProdutList = new DataGridProdutList();
                dataGridProdutList = (DataGridProdutList)label_product;

                if (CommBusiness.PrintInfo != null)
                {
                    // On a pass where PrintInfo is still null, no barcode rule is applied, because
                    // PrintInfo is only loaded further down. A key other than 1 or 3 also keeps
                    // the codes the conversion produced.
                    if (CommBusiness.PrintInfo.DefaultBarcodePrintingKey != 0)
                    {
                        //设置默认打印条码为款号
                        if (CommBusiness.PrintInfo.DefaultBarcodePrintingKey == 1)
                        {
                            dataGridProdutList.productcode = dataGridProdutList.code;
                            dataGridProdutList.printProductcode = dataGridProdutList.code;
                        }
                        else if (CommBusiness.PrintInfo.DefaultBarcodePrintingKey == 3)
                        {
                            //设置默认打印条码为款号+颜色编码+尺码编码
                            dataGridProdutList.colorcodevalue = flow.productcode + flow.colorid + flow.sizeid;
                            // The code is built from the request's style code, color id and size
                            // id, in that order, and is used both as the row code and as the
                            // printed code.
                            dataGridProdutList.productcode = dataGridProdutList.colorcodevalue;
                            dataGridProdutList.printProductcode = dataGridProdutList.colorcodevalue;
                        }
                    }
                }

                //3.0、设置打印数量
                dataGridProdutList.PrintCount = (int)flow.qty;
                //3.1、 获取供应商编码
                List<t_supplier_info_Model> listObj;
                // When several suppliers match, the first one's code is used. When none match,
                // vendorcode is left as the conversion set it.
                listObj = DBBusiness.ProductBusiness.GetSupplierListByVendorID(label_product.ProductData.vendorid);
                if (listObj != null && listObj.Count() > 0)
                {
                    dataGridProdutList.vendorcode = listObj[0].code;
                }
                // The request is recorded here and marked as printed only after the batch has gone
                // to the printer further down. If printing fails or PrintInfo stays null, these
                // requests are picked up again on the next pass.
                list_prn_FlowId.Add(label_product.LabelData.id.ToString());
                list_prn_DataGridProdutList.Add(dataGridProdutList);
            }
            if (list_prn_DataGridProdutList.Count() > 0)
            {
                // Each pass builds one FrmMain that holds the whole batch, so all rows are printed
                // together.
                var labelmain = new FrmMain() { PrintList = list_prn_DataGridProdutList };
                labelmain.IsOnlyShowCloseButton = true;
                FrmMain frm = labelmain;
                // The label settings are loaded once and cached on CommBusiness. If they still
                // can't be loaded, the batch is dropped without printing, and its requests stay
                // unmarked.
                if (CommBusiness.PrintInfo == null)
                {
                    CommBusiness.PrintInfo = labelSettingInfoBusiness.GetLabelSettingInfo(CommBusiness.GetSID(), CommBusiness.GetSPID());
                }
                if (CommBusiness.PrintInfo != null)
                {
                    // InitFace runs before setup is used. ShowData, InitTemplate, Preview and
                    // PrintByType then run in that order on the same setup object.
                    frm.InitFace();
                    // 先取打印窗口的当前标签（新门店为 DefaultLabel），设了手机模板时由 InitTemplate 换成手机模板
                    frm.setup.ShowData(CommBusiness.CacheLabelData as LabelData);
                    frm.InitTemplate(CommBusiness.PrintInfo.DefaultPhonePackageId, false);
                    frm.setup.Preview();
                    frm.setup.PrintByType(1, "");
                    foreach (var flowId in list_prn_FlowId)
                    {
                        // Requests are marked one id at a time. If one update throws, the ids
                        // before it stay marked and the rest are retried on a later pass.
                        DBBusiness.ProductBusiness.UpdateLabelPrnFlag(flowId);
                    }
                }
            }
        }

        /// <summary>
        /// Without the IsBusy check, RunWorkerAsync would throw InvalidOperationException whenever
        /// a pass lasts longer than the three-second interval.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            if (!PrnAppLabelBWorker.IsBusy)
                PrnAppLabelBWorker.RunWorkerAsync();
        }

        private void pictureBox3_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.DrawString("测试", this.Font, System.Drawing.Brushes.White, 20, 80);
        }

        private void labelSetpanel_Click(object sender, EventArgs e)
        {
            // Each panel's label and picture box carries the panel's tag, so clicking the text or
            // the icon acts the same as clicking the panel.
            string tag = string.Empty;
            if (sender is Panel)
            {
                tag = (sender as Panel).Tag.ToString();
            }
            else if (sender is Label)
            {
                tag = (sender as Label).Tag.ToString();
            }
            else if (sender is PictureBox)
            {
                tag = (sender as PictureBox).Tag.ToString();
            }
            // The selected panel gets the style color and the other two get the fixed dark gray
            // (50, 52, 51).
            switch (tag)
            {
                case "labelPrintpanel":
                    SelectColor(labelPrintpanel);
                    this.labelDesignpanel.BackColor = Color.FromArgb(50, 52, 51);
                    this.labelSetpanel.BackColor = Color.FromArgb(50, 52, 51);
                    break;
                case "labelDesignpanel":
                    SelectColor(labelDesignpanel);
                    this.labelPrintpanel.BackColor = Color.FromArgb(50, 52, 51);
                    this.labelSetpanel.BackColor = Color.FromArgb(50, 52, 51);
                    break;
                case "labelSetpanel":
                    SelectColor(labelSetpanel);
                    this.labelPrintpanel.BackColor = Color.FromArgb(50, 52, 51);
                    this.labelDesignpanel.BackColor = Color.FromArgb(50, 52, 51);
                    break;
                default:
                    break;
            };
            if (tag == "labelPrintpanel")
            {
                this.LabelPrinting.Visible = true;
                this.PrintSetup.Visible = false;
                this.centerpanel.Visible = false;
            }
            else if (tag == "labelDesignpanel")
            {
                this.centerpanel.Visible = true;
                this.LabelPrinting.Visible = false;
                this.PrintSetup.Visible = false;
            }
            else
            {
                this.PrintSetup.Visible = true;
                this.centerpanel.Visible = false;
                this.LabelPrinting.Visible = false;
            }
        }
        /// <summary>
        /// Only styles "1" to "5" change the color. Any other SystemStyle leaves the panel's
        /// current BackColor as it is.
        /// </summary>
        private void SelectColor(Panel panel)
        {
            switch (RenraFen.Microsoft.WinControls.Base.TheSkinWindow.SystemStyle)
            {
                case "1"://绿色（黑）
                    panel.BackColor = Color.FromArgb(0, 89, 92); break;
                case "2"://蓝色（黑）
                    panel.BackColor = Color.FromArgb(18, 78, 148); break;
                case "3"://玫瑰白
                    panel.BackColor = Color.FromArgb(173, 55, 83); break;
                case "4"://草绿白 (白)
                    panel.BackColor = Color.FromArgb(41, 122, 0); break;
                case "5"://蓝色白
                    panel.BackColor = Color.FromArgb(71, 109, 209); break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Only the three navigation panels have this handler. It matches by Name, not Tag, but the
        /// designer gives both the same value. It changes the highlight without changing the shown
        /// view, so after a hover the highlighted panel can differ from the visible one.
        /// </summary>
        private void labelSetpanel_MouseEnter(object sender, EventArgs e)
        {
            if (sender is Panel)
            {
                var panel = (Panel)sender;
                SelectColor(panel);
                if (panel.Name == "labelPrintpanel")
                {
                    this.labelDesignpanel.BackColor = Color.FromArgb(50, 52, 51);
                    this.labelSetpanel.BackColor = Color.FromArgb(50, 52, 51);
                }
                else if (panel.Name == "labelDesignpanel")
                {
                    this.labelPrintpanel.BackColor = Color.FromArgb(50, 52, 51);
                    this.labelSetpanel.BackColor = Color.FromArgb(50, 52, 51);
                }
                else if (panel.Name == "labelSetpanel")
                {
                    this.labelPrintpanel.BackColor = Color.FromArgb(50, 52, 51);
                    this.labelDesignpanel.BackColor = Color.FromArgb(50, 52, 51);
                }
            }
        }
    }
}
