using System;
using System.Configuration;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using ComBusinessLayer.BaseBusiness;
using ComBusinessLayer.BaseBusiness.LabelPrintManageBusiness;
using ComBusinessLayer.IBaseBusiness.LabelPrintManageBusiness;
using Microsoft.WinControls.Designers.CacheDao.Label;
using Models.LabelModel;
using ValroFen.WinModules.LabelBuilder.AppFace.Face;

namespace ValroFen.WinModules.LabelBuilder.Index
{
    /// <summary>
    /// 标签设置视图：默认模板、打印机、份数、重复条码处理等（t_label_setting_info）。
    /// 保存后调用 update（宿主刷新设置），再回到打印列表
    /// </summary>
    public class PrintSetupSetting : UserControl
    {
        private readonly LabelManageForm _form;
        private readonly Action _update;
        private readonly Action _gotoPrintList;
        private readonly Action _uploadLog;
        private ILabelSettingInfoBusiness labelSettingInfoBusiness = new LabelSettingInfoBusiness();

        public ComboBox cmbDefaultLabel;
        public ComboBox cmbPrinter;
        public ComboBox cmbPhonePrinter;
        public NumericUpDown numCopies;
        public ComboBox cmbBarCodeTip;
        public ComboBox cmbBarcodeKey;
        public CheckBox chkStockCount;
        public CheckBox chkDisplayStock;
        public Button btnSave;

        public PrintSetupSetting(LabelManageForm form, Action update, Action gotoPrintList, Action uploadLog)
        {
            _form = form;
            _update = update;
            _gotoPrintList = gotoPrintList;
            _uploadLog = uploadLog;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.Font = new Font("微软雅黑", 10F);
            this.BackColor = Color.White;
            var table = new TableLayoutPanel() { ColumnCount = 2, AutoSize = true, Location = new Point(30, 30), Padding = new Padding(5) };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 180));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 320));
            cmbDefaultLabel = new ComboBox() { Name = "cmbDefaultLabel", DropDownStyle = ComboBoxStyle.DropDownList, Width = 300, DisplayMember = "LabelName", ValueMember = "LabelId" };
            cmbPrinter = new ComboBox() { Name = "cmbPrinter", DropDownStyle = ComboBoxStyle.DropDownList, Width = 300 };
            cmbPhonePrinter = new ComboBox() { Name = "cmbPhonePrinter", DropDownStyle = ComboBoxStyle.DropDownList, Width = 300 };
            numCopies = new NumericUpDown() { Name = "numCopies", Minimum = 0, Maximum = 999, Width = 120 };
            cmbBarCodeTip = new ComboBox() { Name = "cmbBarCodeTip", DropDownStyle = ComboBoxStyle.DropDownList, Width = 300 };
            cmbBarCodeTip.Items.AddRange(new object[] { "提示是否添加", "打印份数加1", "份数恢复为默认份数", "直接追加一行" });
            cmbBarcodeKey = new ComboBox() { Name = "cmbBarcodeKey", DropDownStyle = ComboBoxStyle.DropDownList, Width = 300 };
            cmbBarcodeKey.Items.AddRange(new object[] { "商品条码", "款号", "一品多码", "款号+颜色+尺码", "色码辅助条码", "尺码编码" });
            chkStockCount = new CheckBox() { Name = "chkStockCount", Text = "打印份数取商品库存", AutoSize = true };
            chkDisplayStock = new CheckBox() { Name = "chkDisplayStock", Text = "打印列表显示库存", AutoSize = true };
            btnSave = new Button() { Name = "btnSave", Text = "保存设置", Width = 120, Height = 34 };
            btnSave.Click += btnSave_Click;

            AddRow(table, "默认标签模板", cmbDefaultLabel);
            AddRow(table, "默认打印机", cmbPrinter);
            AddRow(table, "手机端打印机", cmbPhonePrinter);
            AddRow(table, "默认打印份数", numCopies);
            AddRow(table, "重复条码", cmbBarCodeTip);
            AddRow(table, "打印条码取", cmbBarcodeKey);
            AddRow(table, "", chkStockCount);
            AddRow(table, "", chkDisplayStock);
            var buttons = new FlowLayoutPanel() { AutoSize = true };
            buttons.Controls.Add(btnSave);
            if (_uploadLog != null)
            {
                var btnLog = new Button() { Name = "btnUploadLog", Text = "上传日志", Width = 120, Height = 34 };
                btnLog.Click += (s, e) => _uploadLog();
                buttons.Controls.Add(btnLog);
            }
            AddRow(table, "", buttons);
            this.Controls.Add(table);
        }

        private static void AddRow(TableLayoutPanel _table, string _caption, Control _ctrl)
        {
            _table.Controls.Add(new Label() { Text = _caption, AutoSize = true, Anchor = AnchorStyles.Left, Margin = new Padding(3, 8, 3, 8) });
            _table.Controls.Add(_ctrl);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (this.Visible)
            {
                ShowData();
            }
        }

        /// <summary>
        /// 显示当前设置
        /// </summary>
        public void ShowData()
        {
            var labels = global::WinModules.LabelBuilder.LabelManage.LabelListAssistor.SelectLabels();
            cmbDefaultLabel.DataSource = labels;
            cmbPrinter.Items.Clear();
            cmbPhonePrinter.Items.Clear();
            try
            {
                foreach (string printer in PrinterSettings.InstalledPrinters)
                {
                    cmbPrinter.Items.Add(printer);
                    cmbPhonePrinter.Items.Add(printer);
                }
            }
            catch (Exception)
            {
                // 没有打印服务时打印机列表为空
            }
            var current = CommBusiness.CacheLabelData as LabelData;
            string defaultLabel = ConfigurationManager.AppSettings["DefaultLabel"];
            if (current != null)
                cmbDefaultLabel.SelectedValue = current.LabelId;
            else if (defaultLabel != null)
                cmbDefaultLabel.SelectedValue = long.Parse(defaultLabel);
            var info = CommBusiness.PrintInfo;
            if (info == null)
                return;
            cmbPrinter.SelectedItem = info.DefaultPrinter;
            cmbPhonePrinter.SelectedItem = info.DefaultPhonePrinter;
            numCopies.Value = Math.Min(numCopies.Maximum, Math.Max(0, info.DefaultCopies));
            cmbBarCodeTip.SelectedIndex = info.DefaultBarCodeTipSettings >= 0 && info.DefaultBarCodeTipSettings < cmbBarCodeTip.Items.Count ? info.DefaultBarCodeTipSettings : 0;
            cmbBarcodeKey.SelectedIndex = info.DefaultBarcodePrintingKey >= 0 && info.DefaultBarcodePrintingKey < cmbBarcodeKey.Items.Count ? info.DefaultBarcodePrintingKey : 0;
            chkStockCount.Checked = info.PrintedGoodsInventory == 1;
            chkDisplayStock.Checked = info.IsDisplayStockType == 1;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            SaveData();
        }

        /// <summary>
        /// 保存设置并回到打印列表
        /// </summary>
        public bool SaveData()
        {
            var info = CommBusiness.PrintInfo ?? labelSettingInfoBusiness.GetLabelSettingInfo(CommBusiness.GetSID(), CommBusiness.GetSPID());
            if (info == null)
            {
                MessageBox.Show("设置异常");
                return false;
            }
            if (cmbPrinter.SelectedItem != null)
                info.DefaultPrinter = cmbPrinter.SelectedItem.ToString();
            if (cmbPhonePrinter.SelectedItem != null)
                info.DefaultPhonePrinter = cmbPhonePrinter.SelectedItem.ToString();
            info.DefaultCopies = (int)numCopies.Value;
            info.DefaultBarCodeTipSettings = Math.Max(0, cmbBarCodeTip.SelectedIndex);
            info.DefaultBarcodePrintingKey = Math.Max(0, cmbBarcodeKey.SelectedIndex);
            info.PrintedGoodsInventory = chkStockCount.Checked ? 1 : 0;
            info.IsDisplayStockType = chkDisplayStock.Checked ? 1 : 0;
            if (!labelSettingInfoBusiness.UpdateLabelSettingInfo(info))
            {
                MessageBox.Show("保存失败");
                return false;
            }
            CommBusiness.PrintInfo = info;
            var label = cmbDefaultLabel.SelectedItem as LabelData;
            if (label != null)
            {
                // 默认模板存入程序配置 DefaultLabel（打印窗口无缓存标签时读取），并作为当前缓存标签
                Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                if (config.AppSettings.Settings["DefaultLabel"] == null)
                    config.AppSettings.Settings.Add("DefaultLabel", label.LabelId.ToString());
                else
                    config.AppSettings.Settings["DefaultLabel"].Value = label.LabelId.ToString();
                config.Save(ConfigurationSaveMode.Modified);
                ConfigurationManager.RefreshSection("appSettings");
                CommBusiness.CacheLabelData = label;
            }
            if (_update != null)
            {
                _update();
            }
            if (_gotoPrintList != null)
            {
                _gotoPrintList();
            }
            return true;
        }
    }
}
