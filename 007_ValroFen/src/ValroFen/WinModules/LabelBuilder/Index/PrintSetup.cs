/*
 * User control for label printing: it edits paper and label layout, previews a range of pages and
 * sends the job to a printer. A label chosen through ShowData, SetLabel or SelectSetup fills the
 * numeric boxes. GetData reads those boxes back into a PrintSetupData, which Preview and the print
 * methods give to frmMain.browser as its Config. Edits only show lblTip and refresh the toolbar
 * through SetEnabled, and nothing reaches the browser until Preview runs. m_initData holds the
 * last loaded or saved setup: IsEditing compares against it, and SaveDB takes its setup id from
 * it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Microsoft.WinControls.Designers.CacheDao.Print;
using ComBusinessLayer.IBaseBusiness.LabelPrintManageBusiness;
using Microsoft.WinControls.Designers.CacheDao.Label;
using Microsoft.WinControls.Designers.Common;
using Microsoft.Common;
using Microsoft.Common.Extensoin;
using Microsoft.Common.ShareModel;
using Microsoft.WinControls.Designers.PrintPraser;
using ComBusinessLayer.BaseBusiness.LabelPrintManageBusiness;
using ComBusinessLayer.BaseBusiness;
using SeviceLayer;
using Models.LabelModel;
using WinModules.Common.AssistTool;
using Microsoft.WinControls.AppFace.Environment;
using System.Data.SqlTypes;

namespace ValroFen.WinModules.LabelBuilder.Index
{
    public partial class PrintSetup : UserControl
    {
        public PrintSetup(FrmMain _frmMain)
        {
            InitializeComponent();
            // The owning form must be kept, because ShowData, Preview, the print methods and
            // SetEnabled all reach the print list, the browser and the toolbar through it.
            frmMain = _frmMain;

        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The format and rotation combo boxes are filled here, so ShowData or SetLabel called
            // before load finds no items to select and leaves both combos empty.
            InitFace();
        }

        FrmMain frmMain;
        /// <summary>
        /// Baseline setup from the last SelectSetup or successful SaveDB; it stays null until one
        /// of those runs.
        /// </summary>
        private PrintSetupData m_initData;
        /// <summary>
        /// Last rotation value seen, kept as the combo's Value string, so
        /// cmbReverseAngle_SelectedValueChanged can tell a real change from reselecting the same
        /// angle.
        /// </summary>
        private string _roationDregree = string.Empty;
        #region 属性
        /// <summary>
        /// 打印机
        /// </summary>
        public string PrintPrinter { get; set; }
        /// <summary>
        /// 编辑中
        /// </summary>
        public bool IsEditing
        {
            get
            {
                // With no setup loaded, or a setup id of zero or less, the control never reports
                // unsaved edits.
                if (m_initData == null || m_initData.SetupId <= 0)
                    return false;

                // GetData also writes the selected barcode format into the current label's barcode
                // elements, so reading this property has that side effect.
                var txtSetupData = GetData();
                PrintSetupData orgSetupData = m_initData;

                PrintPaperSetupData paperSetup = orgSetupData.PaperSetupData;
                PrintPaperSetupData paperSetup2 = txtSetupData.PaperSetupData;
                // Paper width, height, direction and all four margins are compared one by one; any
                // difference counts as an edit.
                if (paperSetup2.Width != paperSetup.Width ||
                paperSetup2.Height != paperSetup.Height ||
                paperSetup2.Direction != paperSetup.Direction ||
                paperSetup2.Margin.Top != paperSetup.Margin.Top ||
                paperSetup2.Margin.Bottom != paperSetup.Margin.Bottom ||
                paperSetup2.Margin.Left != paperSetup.Margin.Left ||
                paperSetup2.Margin.Right != paperSetup.Margin.Right)
                {
                    return true;
                }

                PrintLabelSetupData labelSetup = orgSetupData.LabelSetupData;
                PrintLabelSetupData labelSetup2 = txtSetupData.LabelSetupData;
                // Offsets and barcode format are not compared here, so changing only those leaves
                // IsEditing false.
                if (
                    labelSetup2.ReverseAngle != labelSetup.ReverseAngle ||
                   labelSetup2.RowCount != labelSetup.RowCount ||
                   labelSetup2.ColCount != labelSetup.ColCount ||
                  labelSetup2.RowSpace != labelSetup.RowSpace ||
                   labelSetup2.ColSpace != labelSetup.ColSpace ||
                   labelSetup2.LabelId != labelSetup.LabelId
                   )
                {
                    return true;
                }
                return false;
            }
        }
        #endregion

        #region vars+
        /// <summary>
        /// Both business objects are created once per control: the first loads label setting rows
        /// for PrintByType, the second loads and updates labels by id.
        /// </summary>
        ILabelSettingInfoBusiness labelSettingInfoBusiness = new LabelSettingInfoBusiness();
        IPrintLabelBusiness printLabelBusiness = new PrintLabelBusiness();
        #endregion
        #region 事件响应
        /// <summary>
        ///  菜单命令响应
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttons_click(object sender, EventArgs e)
        {
            // Dispatch depends on the designer Name of the clicked control, so renaming a button
            // breaks its case. SetEnabled still runs after any click.
            switch ((sender as Control).Name)
            {
                case "btnSetPaper":
                    SetPaper();
                    break;
                case "btnSetCurrentLabel":
                    SetLabel();
                    break;
                case "btnPreview":
                    Preview();
                    break;
                case "btnPrint":
                    Print();
                    break;
                case "btnEdit":
                    EditLabel();
                    break;
            }
            SetEnabled();
        }

        /// <summary>
        /// 值改变响应
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ctrl_valueChanged(object sender, EventArgs e)
        {
            // Every edit box and radio button in the designer points here. Edits only mark the
            // preview as stale; they change no data.
            ResetTip();
        }
        #endregion

        #region 方法
        /// <summary>
        /// 初始化小票
        /// </summary>
        public void InitPaper()
        {
            // Builds the first preview from whatever the boxes currently hold.
            Preview();
        }

        /// <summary>
        /// 取得数据
        /// </summary>
        /// <returns></returns>
        public PrintSetupData GetData()
        {

            PrintSetupData data = new PrintSetupData();
            // The default package id from PrintInfo is only a fallback; a label stored in
            // txtCurrentLabel.Tag overrides it below.
            if (CommBusiness.PrintInfo != null)
                data.LabelSetupData.LabelId = CommBusiness.PrintInfo.DefaultPackageId;

            data.PaperSetupData.Width = txtPaperWidth.Value;
            data.PaperSetupData.Height = txtPaperHeight.Value;
            data.PaperSetupData.Margin = new MarginData
            {
                Top = txtPaperMarginTop.Value,
                Left = txtPaperMarginLeft.Value,
                Right = txtPaperMarginRight.Value,
                Bottom = txtPaperMarginBottom.Value
            };
            // Direction comes from the hidden radio buttons. rbtDirectionHorizontal starts
            // checked, so the value is "horizontal" unless code changes it.
            data.PaperSetupData.Direction = rbtDirectionVertical.Checked ? "vertical" : "horizontal";

            LabelData labelData = null;
            if (txtCurrentLabel.Tag != null)
            {
                labelData = txtCurrentLabel.Tag as LabelData;
                data.LabelSetupData.LabelId = labelData.LabelId;
                data.LabelSetupData.LabelData = labelData;
            }
            // The counts and spacings are truncated to int, while the offsets keep their decimal
            // values.
            data.LabelSetupData.RowCount = (int)txtLabelRowCount.Value;
            data.LabelSetupData.RowSpace = (int)txtLabelRowSpace.Value;
            data.LabelSetupData.ColCount = (int)txtLabelColCount.Value;
            data.LabelSetupData.ColSpace = (int)txtLabelColSpace.Value;
            data.LabelSetupData.OffsetX = txtLabelOffsetX.Value;
            data.LabelSetupData.OffsetY = txtLabelOffsetY.Value;
            // With no rotation selected, the angle defaults to 0. With no format selected,
            // ApplyBarCodeFormat is left at whatever PrintSetupData starts with.
            if (cmbReverseAngle.SelectedItem != null)
            {
                data.LabelSetupData.ReverseAngle = int.Parse((cmbReverseAngle.SelectedItem as ComItemData).Value);
            }
            else
            {
                data.LabelSetupData.ReverseAngle = 0;
            }
            if (cmbFormat.SelectedItem != null)
            {
                data.LabelSetupData.ApplyBarCodeFormat = int.Parse((cmbFormat.SelectedItem as ComItemData).Value);
            }

            // Pushes the combo's format into the label's barcode elements, so the label in the Tag
            // carries the chosen format into preview and print.
            SetLabelBarCodeFormat(labelData);

            // Tenant, branch, id and name come from the loaded setup when there is one; otherwise
            // they come from the logged-in user and the setup id keeps its default.
            if (m_initData != null)
            {
                data.TenantId = m_initData.TenantId;
                data.BranchId = m_initData.BranchId;
                data.SetupId = m_initData.SetupId;
                data.SetupName = m_initData.SetupName;
            }
            else
            {
                data.TenantId = AppCache.LoginData.TenantId;
                data.BranchId = AppCache.LoginData.BranchId;
            }

            return data;
        }

        /// <summary>
        /// 显示数据
        /// </summary>
        /// <param name="labelData">配置数据</param>
        public void ShowData(LabelData labelData)
        {
            // With no label passed in, the DefaultLabel app setting is read as a label id. That
            // label is loaded and also stored as the cached label for later saves.
            if (labelData == null && System.Configuration.ConfigurationManager.AppSettings["DefaultLabel"] != null)
            {
                long sid = long.Parse(System.Configuration.ConfigurationManager.AppSettings["DefaultLabel"]);
                labelData = SeviceLayer.InterfaceService.DtoMapper.Convert<Models.LabelModel.t_label_print_label_Model, LabelData>(printLabelBusiness.SelectById(sid));

                CommBusiness.CacheLabelData = labelData;
            }
            if (labelData == null)
                return;
            // Paper size is rebuilt from the label grid: label size times count, plus the gaps
            // between labels and both margins. Example: mmWidth 30, 2 columns, 2 mm column span
            // and 1 mm margins give 60, then 60 + (1*2 + 1 + 1) = 64.
            txtPaperWidth.Value = (decimal)(labelData.PaperData.mmWidth * labelData.PaperData.PageColCount);
            txtPaperHeight.Value = (decimal)(labelData.PaperData.mmHeight * labelData.PaperData.PageRowCount);
            txtPaperMarginTop.Value = (decimal)labelData.PaperData.PageMarginTop;
            txtPaperMarginLeft.Value = (decimal)labelData.PaperData.PageMarginLeft;
            txtPaperMarginRight.Value = (decimal)labelData.PaperData.PageMarginRight;
            txtPaperMarginBottom.Value = (decimal)labelData.PaperData.PageMarginBottom;

            // NumericUpDown throws when a value falls outside its range, so a label whose total
            // exceeds the width box's 1000 limit fails here.
            txtPaperWidth.Value += (decimal)(((labelData.PaperData.PageColCount - 1)) * labelData.PaperData.PageColSpan + labelData.PaperData.PageMarginLeft + labelData.PaperData.PageMarginRight);
            txtPaperHeight.Value += (decimal)(((labelData.PaperData.PageRowCount - 1)) * labelData.PaperData.PageRowSpan + labelData.PaperData.PageMarginTop + labelData.PaperData.PageMarginBottom);
            txtLabelRowCount.Value = (decimal)labelData.PaperData.PageRowCount;
            txtLabelRowSpace.Value = (decimal)labelData.PaperData.PageRowSpan;
            txtLabelColCount.Value = (decimal)labelData.PaperData.PageColCount;
            txtLabelColSpace.Value = (decimal)labelData.PaperData.PageColSpan;
            this.PrintPrinter = labelData.PaperData.Printer;
            // Selects the combo entry whose value equals the label's Rotating as text. No match
            // leaves the previous selection.
            if (this.cmbReverseAngle.Items != null)
            {
                foreach (var item in this.cmbReverseAngle.Items)
                {
                    string v = (item as ComItemData).Value;

                    if (v == labelData.PaperData.Rotating.ToString())
                    {
                        this.cmbReverseAngle.SelectedItem = item;
                        this._roationDregree = (item as ComItemData).Value;
                    }
                }
            }
            // At 90 degrees the paper boxes hold the swapped sizes. SaveCacheLabelData reads them
            // back the same swapped way.
            if (labelData.PaperData.Rotating == 90)
            {
                //横向打印则标签纸宽高信息互掉
                decimal w;
                decimal h;
                w = txtPaperWidth.Value;
                h = txtPaperHeight.Value;
                txtPaperWidth.Value = h;
                txtPaperHeight.Value = w;
            }

            if (labelData != null)
            {
                txtCurrentLabel.Text = labelData.LabelName;
                txtCurrentLabel.Tag = labelData;
            }
            this.txtLabelOffsetX.Value = (decimal)labelData.PaperData.OffsetX;
            this.txtLabelOffsetY.Value = (decimal)labelData.PaperData.OffsetY;
            // 设置打印格式
            if (cmbFormat.Items != null)
            {
                foreach (var item in this.cmbFormat.Items)
                {
                    string v = (item as ComItemData).Value;

                    // Uses the first barcode element that has a non-zero applied format. If there
                    // is none, format is null and no item matches, so the selection stays
                    // unchanged.
                    var format = labelData.PaperData.ElementList.FirstOrDefault(i => i.ApplyBarCodeFormat != 0 && i.PresentType == DesignerElementPresentType.BarCode);
                    if (v == format?.ApplyBarCodeFormat.ToString())
                    {
                        this.cmbFormat.SelectedItem = item;
                    }
                }
            }
            //设置打印页码
            var allPrint = frmMain.PrintList;
            // Page count is labels per page rounded up. Example: 10 items on a 2 by 2 grid give
            // ceil(10 / 4) = 3, so both page boxes are capped at 3.
            int iRowPrintCount = (int)(txtLabelRowCount.Value * txtLabelColCount.Value);
            // Rows and columns have a minimum of 1 in the designer, so the divisor is never zero.
            int iPageAllCount = (int)Math.Ceiling((decimal)ConvertToPrintList_Default().GetCount() / iRowPrintCount);
            endpage.Text = iPageAllCount.ToString();
            endpage.Maximum = iPageAllCount;
            startpage.Maximum = iPageAllCount;

        }
        private List<object> ConvertToPrintList_Default()
        {
            // Expands the print list so each row appears PrintCount times. A count of 0 is printed
            // once, and a negative count adds no copies.
            var list = Entity.ConvertObjectToList<object>(frmMain.PrintList);

            var printList = new List<object>();
            foreach (var item in list)
            {
                int count = Entity.GetValue<int>(item, "PrintCount");
                if (count == 0) count = 1;
                for (int i = 0; i < count; i++)
                {
                    printList.Add(item);
                }
            }
            return printList;
        }

        public void SaveCacheLabelData()
        {
            var data = CommBusiness.CacheLabelData as LabelData;
            // Reverses the sum built in ShowData to recover one label's size from the paper size.
            // Example: width 64, 1 mm margins, 2 columns, 2 mm span give (64 - 1 - 1 - 2) / 2 =
            // 30. The margins, spans and counts used are the stored ones, because the new values
            // are written only after this step.
            if (data.PaperData.Rotating == 90)
            {
                //横向打印则标签纸宽高信息互掉
                data.PaperData.mmWidth = ((int)txtPaperHeight.Value - data.PaperData.PageMarginLeft - data.PaperData.PageMarginRight - (data.PaperData.PageColCount - 1) * data.PaperData.PageColSpan) / data.PaperData.PageColCount;
                data.PaperData.mmHeight = ((int)txtPaperWidth.Value - data.PaperData.PageMarginTop - data.PaperData.PageMarginBottom - (data.PaperData.PageRowCount - 1) * data.PaperData.PageRowSpan) / data.PaperData.PageRowCount;
            }
            else
            {
                data.PaperData.mmWidth = ((int)txtPaperWidth.Value - data.PaperData.PageMarginLeft - data.PaperData.PageMarginRight - (data.PaperData.PageColCount - 1) * data.PaperData.PageColSpan) / data.PaperData.PageColCount;
                data.PaperData.mmHeight = ((int)txtPaperHeight.Value - data.PaperData.PageMarginTop - data.PaperData.PageMarginBottom - (data.PaperData.PageRowCount - 1) * data.PaperData.PageRowSpan) / data.PaperData.PageRowCount;
            }
            // Only now are the layout fields overwritten with the edit box values, truncated to
            // int.
            data.PaperData.PageMarginTop = (int)txtPaperMarginTop.Value;
            data.PaperData.PageMarginLeft = (int)txtPaperMarginLeft.Value;
            data.PaperData.PageMarginRight = (int)txtPaperMarginRight.Value;
            data.PaperData.PageMarginBottom = (int)txtPaperMarginBottom.Value;
            data.PaperData.PageRowCount = (int)txtLabelRowCount.Value;
            data.PaperData.PageRowSpan = (int)txtLabelRowSpace.Value;
            data.PaperData.PageColCount = (int)txtLabelColCount.Value;
            data.PaperData.PageColSpan = (int)txtLabelColSpace.Value;
            // Requires a selected rotation and a selected format; both combo items are
            // dereferenced without a null check.
            data.PaperData.Rotating = int.Parse((cmbReverseAngle.SelectedItem as ComItemData).Value.ToString());
            data.PaperData.OffsetX = (int)txtLabelOffsetX.Value;
            data.PaperData.OffsetY = (int)txtLabelOffsetY.Value;
            // 设置打印格式
            foreach (var item in data.PaperData.ElementList)
            {
                if (item.PresentType == DesignerElementPresentType.BarCode)
                {
                    item.ApplyBarCodeFormat = int.Parse((cmbFormat.SelectedItem as ComItemData).Value);
                }
            }
            // The label is converted to the table model and updated through the business layer.
            // The label it returns replaces the cached copy, so later reads see what was stored.
            var labelModel = SeviceLayer.InterfaceService.DtoMapper.Convert<LabelData, t_label_print_label_Model>(data);
            CommBusiness.CacheLabelData = SeviceLayer.InterfaceService.DtoMapper.Convert<Models.LabelModel.t_label_print_label_Model, LabelData>(printLabelBusiness.Update(labelModel));
        }

        /// <summary>
        /// 选择配置选项
        /// </summary>     
        public void SelectSetup()
        {

            var frm = new global::WinModules.LabelBuilder.PrintBrowser.FrmSetupList();
            if (UIAssistorEx.ShowDialog(frm, null) == DialogResult.OK)
            {
                // Shows the label in CommBusiness.CacheLabelData, not the label in the chosen
                // setup. ResetCache only puts the setup's label into the Tag.
                ResetCache(frm.Result);
                ShowData(CommBusiness.CacheLabelData as LabelData);
                ResetTip();
            }
        }
        /// <summary>
        /// 新增配置选项
        /// </summary>  
        public void Add()
        {
        }
        /// <summary>
        /// 保存配置选项
        /// </summary>  
        public void Save()
        {
            // All persistence and error handling lives in SaveDB.
            SaveDB();
        }

        #endregion

        #region 私有方法
        /// <summary>
        /// 设置条码格式
        /// </summary>
        /// <param name="_labelData"></param>
        public void SetDefaultBarCodeFormat(LabelData _labelData)
        {
            if (_labelData == null || _labelData.PaperData == null || _labelData.PaperData.ElementList == null)
                return;

            // -1 means no barcode element was found. Only the first barcode element's default
            // format is used.
            int setFormatValue = -1;
            if (_labelData.PaperData.ElementList != null)
            {
                foreach (var item in _labelData.PaperData.ElementList)
                {
                    if (item.PresentType == DesignerElementPresentType.BarCode)
                    {
                        setFormatValue = item.DefaultBarCodeFormat;
                        break;
                    }
                }
            }

            if (setFormatValue < 0)
                return;

            // Items hold their values as strings, so the match compares against the int's text
            // form.
            foreach (var item in this.cmbFormat.Items)
            {
                var it = item as ComItemData;
                if (it.Value == setFormatValue.ToString())
                {
                    this.cmbFormat.SelectedItem = it;
                    break;
                }
            }
        }

        /// <summary>
        /// 初始化窗体
        /// </summary>
        public void InitFace()
        {
            // Run once only: both helpers append items, so a second call would list every entry
            // twice.
            SetBarcodeFormatSource();
            SetRoationDregree();
        }
        /// <summary>
        /// 重置数据
        /// </summary>
        /// <param name="_setupData"></param>
        private void ResetCache(PrintSetupData _setupData)
        {
            // The stored copy becomes the baseline for IsEditing and the source of SetupId in
            // SaveDB.
            m_initData = Serial.Copy(_setupData) as PrintSetupData;
            txtCurrentLabel.Tag = _setupData.LabelSetupData.LabelData;
            SetEnabled();
        }



        /// <summary>
        /// 设置纸张  
        /// </summary>
        private void SetPaper()
        {
            var frm = new global::WinModules.LabelBuilder.PrintBrowser.FrmPaperList();
            if (UIAssistorEx.ShowDialog(frm, null) == DialogResult.OK)
            {
                // The size is taken only when the paper dialog returns OK, but the tip is shown
                // either way.
                txtPaperWidth.Value = (decimal)frm.Result.Width;
                txtPaperHeight.Value = (decimal)frm.Result.Height;
            }
            ResetTip();
        }

        /// <summary>
        /// 设置标签  
        /// </summary>
        private void SetLabel()
        {
            var frm = new global::WinModules.LabelBuilder.LabelManage.FrmList_SelectDialog();
            frm.Height = 600;
            frm.StartPosition = FormStartPosition.CenterParent;
            frm.CurrentLabel = txtCurrentLabel.Tag as LabelData;
            frm.Proxy = frmMain.LabelProxy;
            // The picker receives the current label and the main form's label proxy, so it can
            // open with the current label selected.
            frm.Present = frmMain.LabelProxy.GetPresent().Data;
            if (UIAssistorEx.ShowDialog(frm, null) == DialogResult.OK)
            {
                var labelData = frm.Result;

                txtCurrentLabel.Text = labelData.LabelName;
                txtCurrentLabel.Tag = labelData;
                // Text is set from the ZXing enum name of each barcode element's default format.
                // In a drop-down list this selects the item with that exact text, and the last
                // barcode element decides.
                if (labelData.PaperData.ElementList != null)
                {
                    foreach (var item in labelData.PaperData.ElementList)
                    {
                        if (item.PresentType == DesignerElementPresentType.BarCode)
                        {
                            cmbFormat.Text = ((ZXing.BarcodeFormat)item.DefaultBarCodeFormat).ToString();
                        }
                    }
                }
                if (this.cmbReverseAngle.Items != null)
                {
                  

                    foreach (var item in this.cmbReverseAngle.Items)
                    {
                        string v = (item as ComItemData).Value;

                        // A label with automatic print direction always gets 90 degrees. Other
                        // labels get the entry matching their Rotating value.
                        if ((labelData.PaperData.PrintDirection == PrintDirectionType.Auto) && v == "90")
                        {
                            this.cmbReverseAngle.SelectedItem = item;
                            this._roationDregree = (item as ComItemData).Value;
                        }
                        else if (v == labelData.PaperData.Rotating.ToString())
                        {
                            this.cmbReverseAngle.SelectedItem = item;
                            this._roationDregree = (item as ComItemData).Value;
                        }
                    }
                }
                // Same paper size sum as ShowData, but here the swap below is triggered by
                // PrintDirection Auto instead of Rotating 90.
                txtPaperWidth.Value = (decimal)(labelData.PaperData.mmWidth * labelData.PaperData.PageColCount); ;
                txtPaperHeight.Value = (decimal)(labelData.PaperData.mmHeight * labelData.PaperData.PageRowCount); ;
                txtLabelRowCount.Value = (decimal)labelData.PaperData.PageRowCount;
                txtLabelRowSpace.Value = (decimal)labelData.PaperData.PageRowSpan;
                txtLabelColCount.Value = (decimal)labelData.PaperData.PageColCount;
                txtLabelColSpace.Value = (decimal)labelData.PaperData.PageColSpan;
                txtPaperWidth.Value += (decimal)(((labelData.PaperData.PageColCount - 1)) * labelData.PaperData.PageColSpan + labelData.PaperData.PageMarginLeft + labelData.PaperData.PageMarginRight);
                txtPaperHeight.Value += (decimal)(((labelData.PaperData.PageRowCount - 1)) * labelData.PaperData.PageRowSpan + labelData.PaperData.PageMarginTop + labelData.PaperData.PageMarginBottom);
                txtPaperMarginTop.Value = (decimal)labelData.PaperData.PageMarginTop;
                txtPaperMarginBottom.Value = (decimal)labelData.PaperData.PageMarginBottom;
                txtPaperMarginLeft.Value = (decimal)labelData.PaperData.PageMarginLeft;
                txtPaperMarginRight.Value = (decimal)labelData.PaperData.PageMarginRight;
                if (labelData.PaperData.PrintDirection == PrintDirectionType.Auto)
                {
                    //横向打印则标签纸宽高信息互掉
                    decimal w;
                    decimal h;
                    w = txtPaperWidth.Value;
                    h = txtPaperHeight.Value;
                    txtPaperWidth.Value = h;
                    txtPaperHeight.Value = w;
                }
                ResetTip();
                SetEnabled();
            }
        }


        /// <summary>
        /// 预览
        /// </summary>
        public void Preview()
        {
            // Only the slice for the chosen page range is sent to the browser, and the browser
            // gets a freshly read Config before RefreshDocument.
            var data =  SetPage();
            var browser = frmMain.browser;
            browser.Config = GetData();
            browser.Data = data;
            frmMain.browser.RefreshDocument();
            SetEnabled();
            // Hiding the tip marks the preview as current until the next edit.
            lblTip.Visible = false;

        }

        private List<object> SetPage()
        {
            List<DataGridProdutList> allPrint = Entity.ConvertObjectToList<DataGridProdutList>( ConvertToPrintList_Default());
            int iRowPrintCount = (int)(txtLabelRowCount.Value * txtLabelColCount.Value);
            // Both page numbers are parsed from the boxes' text, so a blank or non-numeric entry
            // throws here.
            int startpagecounts = int.Parse(this.startpage.Text);
            int endpagecounts = int.Parse(this.endpage.Text);

            // Items on the pages before the start page are skipped. Example: start page 2 with 4
            // per page skips 4.
            int skip_count = (startpagecounts - 1) * iRowPrintCount;
            int take_count = 0;
            // When the list fills whole pages, the slice ends after endpage. For example, 12 items
            // at 4 per page, pages 2 to 2, give Take(8 - 4) = 4. Otherwise the slice also ends
            // after endpage, and a partial last page simply yields fewer items; with endpage at
            // its maximum (the last page) it runs to the end of the list.
            if (allPrint.Count % iRowPrintCount == 0)
            {
                take_count = endpagecounts * iRowPrintCount;
            }
            else
            {
                take_count = endpage.Value == endpage.Maximum ? allPrint.Count : endpagecounts * iRowPrintCount;
            }
            List<object> data = allPrint.Skip(skip_count).Take(take_count - skip_count).ToList<object>();
            return data;
        }

      
        public void Print()
        {

            // This list is only used for the empty check; the document prints whatever data the
            // browser gives it.
            var allPrint = frmMain.PrintList;
            var browser = frmMain.browser;
            browser.Config = GetData();
            var doc = browser.CreateDocument();
            // A printer name from the loaded label wins; otherwise the default printer from
            // PrintInfo is used. With no PrintInfo the document keeps its own setting.
            if (CommBusiness.PrintInfo != null)
                doc.DefaultPageSettings.PrinterSettings.PrinterName = string.IsNullOrWhiteSpace(this.PrintPrinter) ? CommBusiness.PrintInfo.DefaultPrinter : PrintPrinter;
            doc.Mode = DocumentDisplayMode.Default;
            if (doc.Data == null || allPrint.GetCount() == 0)
            {
                MessageBox.Show("没有数据可打印！", "验证提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // A non-empty message from the document's own validation stops printing and is shown
            // to the user.
            var msg = doc.ValidateData(doc.Config);
            if (!string.IsNullOrEmpty(msg))
            {
                MessageBox.Show(msg, "验证提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The dialog only carries the document. Print is called on the document directly, so
            // the user is never asked for a printer.
            PrintDialog dlg = printDialog;
            dlg.Document = doc;
            dlg.AllowPrintToFile = true;
            // The browser is switched to the same document before printing, so its display and the
            // printout share one document.
            browser.SetDocument(doc);
            dlg.Document.Print();

        }

        public t_label_setting_info_Model GetLabelSettingInfo()
        {
            // The setting row is looked up by company and branch ids taken from the system
            // parameters.
            int companyId = CommBusiness.systemParam.sid;
            int branchId = CommBusiness.systemParam.spid;
            return labelSettingInfoBusiness.GetLabelSettingInfo(companyId, branchId);
        }

        public void PrintByType(int LabelType, string sPrinterName)
        {
            // With no setting row, the printer name below is left as CreateDocument set it.
            var label = GetLabelSettingInfo();

            var allPrint = frmMain.PrintList;
            var browser = frmMain.browser;
            browser.Config = GetData();
            var doc = browser.CreateDocument();
            if (label != null)
            {
                // Types 2 and 3 always use the caller's printer. Type 1 and any other type prefer
                // PrintPrinter and fall back to label.DefaultPhonePrinter. With no setting found,
                // the name is not set at all.
                // A settings row without a phone printer (a new store's) falls back to its DefaultPrinter.
                if (string.IsNullOrWhiteSpace(label.DefaultPhonePrinter))
                    label.DefaultPhonePrinter = label.DefaultPrinter;
                switch (LabelType)
                {
                    case 1://正标签
                        doc.DefaultPageSettings.PrinterSettings.PrinterName = string.IsNullOrWhiteSpace(this.PrintPrinter) ? label.DefaultPhonePrinter : PrintPrinter;
                        break;
                    case 2://零配标签
                        doc.DefaultPageSettings.PrinterSettings.PrinterName = sPrinterName;
                        break;
                    case 3://轮胎标签
                        doc.DefaultPageSettings.PrinterSettings.PrinterName = sPrinterName;
                        break;
                    default:
                        doc.DefaultPageSettings.PrinterSettings.PrinterName = string.IsNullOrWhiteSpace(this.PrintPrinter) ? label.DefaultPhonePrinter : PrintPrinter;
                        break;
                }
            }

            // From here on, the checks and the printing steps are the same as in Print.
            doc.Mode = DocumentDisplayMode.Default;
            if (doc.Data == null || allPrint.GetCount() == 0)
            {
                MessageBox.Show("没有数据可打印！", "验证提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            var msg = doc.ValidateData(doc.Config);
            if (!string.IsNullOrEmpty(msg))
            {
                MessageBox.Show(msg, "验证提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            PrintDialog dlg = printDialog;
            dlg.Document = doc;
            dlg.AllowPrintToFile = true;
            browser.SetDocument(doc);
            dlg.Document.Print();
        }

        private void EditLabel()
        {

        }

        #endregion

        #region 界面设置

        /// <summary>
        /// 设置菜单数据启动状态
        /// </summary>
        public void SetEnabled()
        {
            // Toolbar enable states are worked out by the main form's tool panel; this control
            // only asks for a refresh.
            this.frmMain.toolpanel.SetEnabled();
        }
        /// <summary>
        /// 重置提示
        /// </summary>
        private void ResetTip()
        {
            // Shows the stale-preview notice and refreshes the toolbar, which may read IsEditing.
            lblTip.Visible = true;
            SetEnabled();
        }
        #endregion

        #region 数据库方法

        /// <summary>
        /// 保存数据
        /// </summary>
        private void SaveDB()
        {
            try
            {
                var data = GetData();
                // With no setup loaded, m_initData is null and the exception lands in the catch
                // below as a message box.
                data.SetupId = m_initData.SetupId;

                var dao = new PrintSetupDao();
                SQLResult<PrintSetupData> result = dao.Update(data);
                // A non-empty ErrMessage means the update failed; the cache stays as it was, so
                // IsEditing keeps reporting the edit.
                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    UIAssistorEx.ShowError(result);

                    return;
                }
                // After a successful save the returned data becomes the new baseline, so IsEditing
                // turns false again.
                ResetCache(result.Data);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// 选择条码格式
        /// </summary>
        private void SetBarcodeFormatSource()
        {
            // DisplayMember and ValueMember name ComItemData properties; the code elsewhere reads
            // Value through a cast and parses it with int.Parse.
            this.cmbFormat.DisplayMember = "Text"; //设置显示字段  
            this.cmbFormat.ValueMember = "Value"; //设置绑定值为枚举值，在有需求的地方可以用到  

            cmbFormat.Items.Add(new ComItemData { Text = "AZTEC", Value = "1" });
            cmbFormat.Items.Add(new ComItemData { Text = "CODABAR", Value = "2" });
            cmbFormat.Items.Add(new ComItemData { Text = "CODE_39", Value = "4" });
            cmbFormat.Items.Add(new ComItemData { Text = "CODE_93", Value = "8" });
            cmbFormat.Items.Add(new ComItemData { Text = "CODE_128", Value = "16" });
            cmbFormat.Items.Add(new ComItemData { Text = "DATA_MATRIX", Value = "32" });
            cmbFormat.Items.Add(new ComItemData { Text = "EAN_8", Value = "64" });
            cmbFormat.Items.Add(new ComItemData { Text = "EAN_13", Value = "128" });
            cmbFormat.Items.Add(new ComItemData { Text = "ITF", Value = "256" });
            cmbFormat.Items.Add(new ComItemData { Text = "MAXICODE", Value = "512" });
            cmbFormat.Items.Add(new ComItemData { Text = "PDF_417", Value = "1024" });
            cmbFormat.Items.Add(new ComItemData { Text = "QR_CODE", Value = "2048" });
            cmbFormat.Items.Add(new ComItemData { Text = "RSS_14", Value = "4096" });
            cmbFormat.Items.Add(new ComItemData { Text = "RSS_EXPANDED", Value = "8192" });
            cmbFormat.Items.Add(new ComItemData { Text = "UPC_A", Value = "16384" });
            cmbFormat.Items.Add(new ComItemData { Text = "UPC_E", Value = "32768" });
            cmbFormat.Items.Add(new ComItemData { Text = "All_1D", Value = "61918" });
            cmbFormat.Items.Add(new ComItemData { Text = "UPC_EAN_EXTENSION", Value = "65536" });
            cmbFormat.Items.Add(new ComItemData { Text = "MSI", Value = "131072" });
            cmbFormat.Items.Add(new ComItemData { Text = "PLESSEY", Value = "262144" });
        }

        private void SetRoationDregree()
        {
            this.cmbReverseAngle.DisplayMember = "Text";
            this.cmbReverseAngle.ValueMember = "Value";
            // The angle values must stay numeric strings, because GetData and SaveCacheLabelData
            // parse them with int.Parse.
            cmbReverseAngle.Items.Add(new ComItemData { Text = "0", Value = "0" });
            cmbReverseAngle.Items.Add(new ComItemData { Text = "90", Value = "90" });
            cmbReverseAngle.Items.Add(new ComItemData { Text = "180", Value = "180" });
            cmbReverseAngle.Items.Add(new ComItemData { Text = "270", Value = "270" });
        }

        /// <summary>
        /// 设置标签数据条码格式
        /// </summary>
        /// <param name="_labelData"></param>
        private void SetLabelBarCodeFormat(LabelData _labelData)
        {
            // Skips when there is no selected format, no label or no element list. Otherwise every
            // barcode element gets the same format.
            if (string.IsNullOrEmpty(this.cmbFormat.Text) || this.cmbFormat.SelectedItem == null || _labelData == null || _labelData.PaperData.ElementList == null)
                return;

            var comItemData = this.cmbFormat.SelectedItem as ComItemData;

            foreach (var item in _labelData.PaperData.ElementList)
            {
                if (item.PresentType == DesignerElementPresentType.BarCode)
                {
                    item.ApplyBarCodeFormat = int.Parse(comItemData.Value);
                }
            }
        }

        #endregion

        private void cmbReverseAngle_SelectedValueChanged(object sender, EventArgs e)
        {
            // Reselecting the angle already recorded does not show the tip. Any other angle shows
            // it and becomes the new recorded value.
            if (cmbReverseAngle.Items.Count > 0)
            {


                if ((cmbReverseAngle.SelectedItem as ComItemData).Value != _roationDregree)
                {
                    ResetTip();
                }
                _roationDregree = (cmbReverseAngle.SelectedItem as ComItemData).Value;

            }
        }
    }
}
