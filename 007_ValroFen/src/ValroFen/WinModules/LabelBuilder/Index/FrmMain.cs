/*
 * Hosts the label-printing window: the print setup panel goes in the left area, a preview browser
 * in the right area and a tool panel in the top banner. All three are created in OnLoad, so the
 * setup field is null until then, and the closing handler and every later method rely on it.
 * InitData and InitTemplate fill the setup panel with label data and then queue the paper preview.
 * GetCacheSetupByType reads saved print settings from a per-type text file under AppCache and
 * checks the cached label id against the database through SelectData_Label.
 */
using ComBusinessLayer.IBaseBusiness.LabelPrintManageBusiness;
using Microsoft.Common;
using Microsoft.WinControls;
using Microsoft.WinControls.Base;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Designers.CacheDao.Print;
using Microsoft.WinControls.Designers.CacheDao.Label;
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using WinModules.LabelBuilder.PrintBrowser;
using Microsoft.AjaxJsonEx;
using ComBusinessLayer.BaseBusiness;
using ComBusinessLayer.BaseBusiness.LabelPrintManageBusiness;
using SeviceLayer.InterfaceService;

namespace ValroFen.WinModules.LabelBuilder.Index
{
    /// <summary>
    /// 打印标签窗体
    /// </summary>
    public partial class FrmMain : FlatDefaultBase
    {
        //打印设置
        public PrintSetup setup { get; set; }
        public ToolPanel toolpanel;
        public PreviewBrowser browser;

        private IPrintLabelBusiness printLabelBusiness = new PrintLabelBusiness();

        public LabelProxyBase LabelProxy { get; set; }
        /// <summary>
        /// 用于传递到填充的数据源【复杂数据，多个】,不接收
        /// </summary>
        public Object PrintList { get; set; }

        public FrmMain()
        {
            InitializeComponent();

            // Set after InitializeComponent so the designer values are already in place when this
            // flag is applied.
            IsDisabledMove = true;
        }

        protected override void OnLoad(EventArgs e)
        {
            // The controls must exist before the data is shown: InitData calls setup, which only
            // InitFace creates, so swapping the two calls would throw a NullReferenceException.
            base.OnLoad(e);
            InitFace();
            InitData(); 
        }
        private void frmMain_formClosing(object sender, FormClosingEventArgs e)
        {
            // The setup's label data is saved each time the form closes; setup is only non-null
            // once OnLoad has run.
            setup.SaveCacheLabelData();
        }

        private void toolbar_itemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            string clickName = e.ClickedItem.Name;
            switch (clickName)
            {
                case "tbbZoom":
                    break;
                case "tbbReduce":
                    break;
            }
        }
        /// <summary>
        /// 设置禁用状态
        /// </summary>
        public void SetEnabled()
        {

        }
        /// <summary>
        /// 界面初始化
        /// </summary>
        public void InitFace()
        {
            toolpanel = new ToolPanel(this)
            {
                Dock = DockStyle.Fill
            };
            // bannerTop is hidden by the designer (Visible = false), so this tool panel is not
            // shown until bannerTop is made visible.
            this.bannerTop.Controls.Add(toolpanel);

            //设置
            setup = new PrintSetup(this)
            {
                Dock = DockStyle.Fill
            };
            this.areaLeft.Controls.Add(setup);

            //预览
            browser = new PreviewBrowser()
            {
                Dock = DockStyle.Fill
            };
            this.areaRight.Controls.Add(browser);

            SetEnabled();
        }

        /// <summary>
        /// 初始化数据源
        /// </summary>
        public void InitData()
        {
            // The `as` cast passes null to ShowData when the cached object is missing or is not a
            // LabelData.
            setup.ShowData(CommBusiness.CacheLabelData as LabelData);

            //打印预览图形
            UIAssistor.AsyncCall(this.setup, "InitPaper", null, 300);
        }
        /// <summary>
        /// 系统传入  预设置数据
        /// </summary>
        /// <param name="labelId"></param>
        public void InitTemplate(long labelId, bool isPrnWeight = false)
        {
            // The result is used only as a null check below; the fields shown come from the
            // database record.
            var ldata = setup.GetData();

            //加载用户设置的数据，如果有
            var lmodel = printLabelBusiness.SelectById(labelId);
            if (null != lmodel)
            {
                //设置数据
                var labelData = DtoMapper.Convert<Models.LabelModel.t_label_print_label_Model, LabelData>(lmodel);
                // The setup is reset and refilled only when both the database record and the
                // current setup data are non-null; otherwise the panel keeps its content.
                if (null != ldata)
                {
                    //还原初始化数据                
                    setup.InitFace();
                    //显示到数据
                    setup.ShowData(labelData);
                }
            }
            //打印预览图形
            UIAssistor.AsyncCall(this.setup, "InitPaper", null, 300);
        }


        public void InitSpecData(int labeltype)
        {
        }

        /// <summary>
        /// 缓存设置数据
        /// </summary>
        private void CacheSetup()
        {
            var data = setup.GetData();

            JsonTool.Serialize(data);
        }

        /// <summary>
        /// 获取缓存设置数据
        /// </summary>
        /// <returns></returns>
        private PrintSetupData GetCacheSetupByType(int labeltype)
        {
            string fileName = "";
            // The label type picks the cache file: 1 is phone, 2 is weight, 3 is glass, and any
            // other value falls back to the phone file, e.g. 5 reads label_newphone_setup.txt.
            switch (labeltype)
            {
                case 1:
                    fileName = GetCachePhoneFileName();
                    break;
                case 2:
                    fileName = GetCacheWeightFileName();
                    break;
                case 3:
                    fileName = GetCacheGlassFileName();
                    break;
                default:
                    fileName = GetCachePhoneFileName();
                    break;
            }
            //判断文件是否存在
            if (!File.Exists(fileName))
            {
                return null;
            }

            PrintSetupData PrintSetupData = null;
            var fileData = Microsoft.Common.IO.ReadStrFromFile(fileName);
            // An empty file leaves PrintSetupData null, so null is returned just as for a missing
            // file.
            if (!string.IsNullOrEmpty(fileData))
            {
                var jsondata = new ScriptData(fileData);
                PrintSetupData = jsondata.GetObject(typeof(PrintSetupData), false) as PrintSetupData;
            }

            // The database is checked only for a positive cached label id; settings with id 0 are
            // returned without a query.
            if(null != PrintSetupData && null != PrintSetupData.LabelSetupData && PrintSetupData.LabelSetupData.LabelId > 0)
            {
                //查询库里面是否还存在
                LabelData ldata = null;
                ldata = SelectData_Label(PrintSetupData.LabelSetupData.LabelId);
                // LabelData is always replaced by the fresh query result, so stale cached label
                // content is never returned.
                PrintSetupData.LabelSetupData.LabelData = ldata;
                // SelectData_Label also returns null when the query throws before conversion, so a
                // failed lookup clears the id too.
                if(null == ldata)
                {
                    //数据缓存里面，标签的信息清除，当前配置要存。
                PrintSetupData.LabelSetupData.LabelId = 0;
                }
            }
            return PrintSetupData;
        }
        public string GetCachePhoneFileName()
        {            
            // Each cache file name getter creates the AppCache folder under the run path if
            // needed, so a caller can write the file at once; the file itself may still be
            // missing.
            var filePath = AppTool.GetRunPath() + "\\AppCache";
            if (!Directory.Exists(filePath))
            {
                Directory.CreateDirectory(filePath);
            }
            return filePath + "\\label_newphone_setup.txt";
        }
        public string GetCacheWeightFileName()
        {
            //获取当前配置目录
            var filePath = AppTool.GetRunPath() + "\\AppCache";
            if (!Directory.Exists(filePath))
            {
                Directory.CreateDirectory(filePath);
            }
            return filePath + "\\label_newweight_setup.txt";
        }
        public string GetCacheGlassFileName()
        {
            var filePath = AppTool.GetRunPath() + "\\AppCache";
            if (!Directory.Exists(filePath))
            {
                Directory.CreateDirectory(filePath);
            }
            return filePath + "\\label_newglass_setup.txt";
        }
        /// <summary>
        /// 查询数据源
        /// </summary>
        private LabelData  SelectData_Label(long _labelId)
        {
            LabelData _lab = null;
            try
            {
                // The wait bar shown here is hidden in the finally block, which runs on the early
                // null return and on exceptions.
                bannerWork.ShowWaitBar(true);

                var model =printLabelBusiness.SelectById(_labelId);

                if (null == model)
                {
                    // When the label is not found, null is returned and the caller clears the
                    // stale label id from the cached settings; the window stays as it is.
                    return null;
                }

                _lab = DtoMapper.Convert<Models.LabelModel.t_label_print_label_Model, LabelData>(model);

                // The default barcode format is applied before the label is handed back to the
                // caller.
                setup.SetDefaultBarCodeFormat(_lab);

                  return _lab;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // _lab is null if the failure came before conversion, but it is the converted
                // label if SetDefaultBarCodeFormat threw.
                return _lab;
            }
            finally
            {
                bannerWork.HideWaitBar(true);
            }
        }
    }
}
