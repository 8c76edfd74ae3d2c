/*
 * Holds the state of a printer settings dialog and saves it when the dialog closes. The
 * constructor fills the printer list, with "NONE" first and then the installed printers. It fills
 * the paper-width choices and reads the current printer name, paper width and USB flag from
 * CommBusiness. It then loads the stored print parameters into CurrPrnParam. The close command
 * turns each non-null property of CurrPrnParam into a parameter row and writes all of them in one
 * batch. It then writes the printer name, paper width and USB flag as separate rows, shows a
 * success message and closes the window.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;
using ComBusinessLayer.IBaseBusiness;
using ComBusinessLayer.BaseBusiness;
using Models.DBModels;
using Models.PrintModels;
using System.Windows.Threading;
using NordeTro.CommControls.CMessageBox;
using NordeTro.Commands;

namespace NordeTro.ViewModels
{
    public class PrinterSetViewModel : BaseViewModel
    {
        /// <summary>
        /// The setter raises a change notification, so replacing the whole collection (as the
        /// constructor does) refreshes the bound list.
        /// </summary>
        public ObservableCollection<string> PrintNameList
        {
            set
            {
                m_PrintNameList = value;
                this.RaisePropertyChanged("PrintNameList");
            }
            get
            {
                return m_PrintNameList;
            }
        }

        public ObservableCollection<string> PrintTypeList
        {
            set
            {
                m_PrintTypeList = value;
                this.RaisePropertyChanged("PrintTypeList");
            }
            get
            {
                return m_PrintTypeList;
            }
        }

        #region 当前使用的条码打印机名称
        public string PrintDrvName
        {
            set
            {
                m_PrintDrvName = value;
                this.RaisePropertyChanged("PrintDrvName");
            }
            get
            {
                return m_PrintDrvName;
            }
        }
        #endregion

            #region 条码纸张宽度，58，80等
        /// <summary>
        /// Holds the paper width as text, meant to match one of the PrintTypeList entries ("58",
        /// "80" or "76"); it is saved under the code PrnPageWidthType.
        /// </summary>
        public string PrintsType
        {
            set
            {
                m_PrintsType = value;
                this.RaisePropertyChanged("PrintsType");
            }
            get
            {
                return m_PrintsType;
            }
        }
        #endregion

            #region 条码是否使用USB打印
        /// <summary>
        /// Starts as "0" until the constructor overwrites it with the stored value; it is saved
        /// under the code PrnDrvByUSB.
        /// </summary>
        private string m_PrnByUSB = "0";

        public virtual string PrnByUSB
        {
            set
            {
                m_PrnByUSB = value;
                this.RaisePropertyChanged("m_PrnByUSB");
            }
            get
            {
                return m_PrnByUSB;
            }
        }
        #endregion

        /// <summary>
        /// Created up front so LoadPrnParameter has an instance to fill and the reflection in
        /// closeCommand always reads an object.
        /// </summary>
        private PrinterParam m_CurrPrnParam = new PrinterParam();
        public PrinterParam CurrPrnParam
        {
            set
            {
                m_CurrPrnParam = value;
                this.RaisePropertyChanged("CurrPrnParam");
            }
            get
            {
                return m_CurrPrnParam;
            }
        }
        public DelegateCommand CloseCommand { set; get; }
        public DelegateCommand OKCommand { set; get; }


        /// <summary>
        /// Used here only to load the print parameters; all saves go through
        /// DBBusiness.ParamBusiness.
        /// </summary>
        public IParamBusiness paraBusiness = new ParamBusiness();

        private string m_PrintDrvName;
        private string m_PrintsType;
        private NordeTro.UI.PrinterSet thisWin;

        private ObservableCollection<string> m_PrintNameList;
        private ObservableCollection<string> m_PrintTypeList;
        /// <summary>
        /// The printer and paper lists are built before the selected printer and width are set, so
        /// a bound selector already has its items when the current values arrive.
        /// </summary>
        public PrinterSetViewModel(Action closeAction, Action OkcloseAction, NordeTro.UI.PrinterSet win)
        {
            this.CloseCommand = new DelegateCommand(closeCommand);
            this.OKCommand = new DelegateCommand(okCommand);
            PrintNameList = new ObservableCollection<string>();
            PrintNameList = GetLocalPrnList();//同时将数据绑定到ListBox
            GetPrintTypeList();
            PrintDrvName = CommBusiness.GetPrinterName();              //获取指定打印机
            PrintsType = CommBusiness.GetPaperWidth();                 //获取指定条码宽度
            PrnByUSB = CommBusiness.GetPrnByUSB();                     //获取指定数据传输方式
            //关闭时整表写回打印参数，先读出已保存的参数
            paraBusiness.LoadPrnParameter(CommBusiness.GetSID(), CurrPrnParam);
            _closeAction = closeAction;
            _OkcloseAction = OkcloseAction;
            thisWin = win;
        }

        /// <summary>
        /// 加载打印机纸张类型
        /// </summary>
        private void GetPrintTypeList()
        {
            PrintTypeList = new ObservableCollection<string>();
            // Inserting at indexes 0, 1 and 2 in turn is the same as appending, so the options
            // appear in the order 58, 80, 76.
            PrintTypeList.Insert(0, "58");
            PrintTypeList.Insert(1, "80");
            PrintTypeList.Insert(2, "76");
        }

        private void GetComPortList()
        {
        }

        /// <summary>
        /// 获取本地打印机列表
        /// </summary>
        /// <returns></returns>
        public static ObservableCollection<string> GetLocalPrnList()
        {
            ObservableCollection<string> prnList = new ObservableCollection<string>();
            prnList.Add("NONE");
            try
            {
                foreach (String fPrinterName in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
                {
                    prnList.Add(fPrinterName);
                }
            }
            catch { }
            return prnList;
        }

        private int SaveOutPackPort()
        {
            return 1;
        }

        private int SavePrinterName()
        {
            // Each Save method builds one row keyed by the current sid and spid, with type
            // SYS_PRNPARAM, and returns 1 whatever UpdateParameter does.
            t_bi_parameter_Model m = new t_bi_parameter_Model()
            {
                sid = CommBusiness.GetSID(),
                spid = CommBusiness.GetSPID(),
                code = "PrnName",
                value = PrintDrvName,
                type = Constants.SYS_PRNPARAM
            };
            DBBusiness.ParamBusiness.UpdateParameter(m); return 1;
        }

        private int SavePaperWidth()
        {
            t_bi_parameter_Model m = new t_bi_parameter_Model()
            {
                sid = CommBusiness.GetSID(),
                spid = CommBusiness.GetSPID(),
                code = "PrnPageWidthType",
                value = PrintsType,
                type = Constants.SYS_PRNPARAM
            };
            DBBusiness.ParamBusiness.UpdateParameter(m); return 1;
        }

        private int SavePrnByUSB()
        {
            t_bi_parameter_Model m = new t_bi_parameter_Model()
            {
                sid = CommBusiness.GetSID(),
                spid = CommBusiness.GetSPID(),
                code = "PrnDrvByUSB",
                value = PrnByUSB,
                type = Constants.SYS_PRNPARAM
            };
            DBBusiness.ParamBusiness.UpdateParameter(m); return 1;
        }

        private void okCommand(object objpara)
        {
        }

        private void closeCommand(object obj)
        {
            List<t_bi_parameter_Model> modellistupdate = new List<t_bi_parameter_Model>();
            List<t_bi_parameter_Model> emPrnmodellist = new List<t_bi_parameter_Model>();
            // Reads every public property of CurrPrnParam's runtime type. The property name
            // becomes the row code and its ToString() text becomes the value; for example, a
            // property holding 3 is saved as value "3".
            PropertyInfo[] pps = CurrPrnParam.GetType().GetProperties();
            foreach (PropertyInfo pi in pps)
            {
                string sName = pi.Name;
                string sValue = "";
                object o = pi.GetValue(CurrPrnParam, null);
                // Properties whose value is null produce no row, so their stored values are left
                // as they are.
                if (o != null)
                {
                    sValue = o.ToString();
                    t_bi_parameter_Model m = new t_bi_parameter_Model();
                    m.sid = CommBusiness.GetSID();
                    m.spid = CommBusiness.GetSPID();
                    m.code = sName;
                    m.value = sValue;
                    m.type = Constants.SYS_PRNPARAM;
                    // Only these reflected rows get baktype PARA_BAKTYPE_PRINT; the rows written
                    // by the separate Save methods do not set it.
                    m.baktype = Constants.PARA_BAKTYPE_PRINT;
                    emPrnmodellist.Add(m);
                }
            }
            modellistupdate.AddRange(emPrnmodellist);
            // All reflected rows are written in a single batch call, before the individual printer
            // name, paper width and USB rows.
            DBBusiness.ParamBusiness.UpdateParameter(modellistupdate);
            SavePrinterName();
            SavePaperWidth();
            SavePrnByUSB();
            SaveOutPackPort();
            // The success message is shown before BaseClose, so the window stays open until the
            // user dismisses the box.
            CMessageBox.ShowOK("保存成功！");
            BaseClose();
        }


    }
}
