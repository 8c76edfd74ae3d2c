using System;
using System.Collections.ObjectModel;
using ComBusinessLayer.BaseBusiness;
using NorleRio.Commands;

namespace NorleRio.ViewModels
{
    /// <summary>
    /// 导出格式选择：电子秤格式与导出文件夹
    /// </summary>
    public class ElecFormatSelectViewModel : BaseViewModel
    {
        private ObservableCollection<string> m_ElecFormatList = new ObservableCollection<string>();
        /// <summary>
        /// 可选的电子秤格式
        /// </summary>
        public ObservableCollection<string> ElecFormatList
        {
            get { return m_ElecFormatList; }
            set { m_ElecFormatList = value; RaisePropertyChanged("ElecFormatList"); }
        }

        private string m_ElecSelectFormatName = "NONE";
        /// <summary>
        /// 选中的格式，未选为 NONE
        /// </summary>
        public string ElecSelectFormatName
        {
            get { return m_ElecSelectFormatName; }
            set { m_ElecSelectFormatName = value; RaisePropertyChanged("ElecSelectFormatName"); }
        }

        private string m_FolderName = "";
        /// <summary>
        /// 导出文件夹
        /// </summary>
        public string FolderName
        {
            get { return m_FolderName; }
            set { m_FolderName = value; RaisePropertyChanged("FolderName"); }
        }

        public DelegateCommand SelectFolderCommand { get; set; }
        public DelegateCommand OKCommand { get; set; }
        public DelegateCommand CloseCommand { get; set; }

        public ElecFormatSelectViewModel(Action closeAction, Action OkcloseAction)
        {
            _closeAction = closeAction;
            _OkcloseAction = OkcloseAction;
            foreach (string name in CommBusiness.GetNewBarCodeElecList())
            {
                ElecFormatList.Add(name);
            }
            foreach (string name in CommBusiness.GetOldBarCodeElecList())
            {
                if (!ElecFormatList.Contains(name))
                {
                    ElecFormatList.Add(name);
                }
            }
            if (Program.sysElecParam != null)
            {
                if (ElecFormatList.Contains(Program.sysElecParam.DigitalScaleName))
                {
                    ElecSelectFormatName = Program.sysElecParam.DigitalScaleName;
                }
                FolderName = Program.sysElecParam.DigitalScaleDefaultExport;
            }
            SelectFolderCommand = new DelegateCommand(selectFolderCommand);
            OKCommand = new DelegateCommand(okCommand);
            CloseCommand = new DelegateCommand(o => BaseClose());
        }

        private void selectFolderCommand(object obj)
        {
            System.Windows.Forms.FolderBrowserDialog FBD = new System.Windows.Forms.FolderBrowserDialog();
            if (FBD.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                FolderName = FBD.SelectedPath;
            }
        }

        private void okCommand(object obj)
        {
            if (string.IsNullOrWhiteSpace(ElecSelectFormatName) || ElecSelectFormatName == "NONE")
            {
                CommControls.CMessageBox.CMessageBox.Show("请选择电子秤格式！");
                return;
            }
            if (string.IsNullOrWhiteSpace(FolderName))
            {
                CommControls.CMessageBox.CMessageBox.Show("请选择导出文件夹！");
                return;
            }
            BaseOkClose();
        }
    }
}
