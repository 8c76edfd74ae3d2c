/*
 * Declares static entry points into five native libraries so managed code can drive customer
 * display screens, receipt and label printing, report import and export, hardware serial lookups
 * and a scale weight read. The class holds no state, and the runtime loads each library the first
 * time one of its functions is called.
 */
using System;
using System.Runtime.InteropServices;

namespace SeviceLayer.InterfaceService
{
    public class DelphiCallDll
    {
        #region 显示屏

        /// <summary>
        /// No CharSet or calling convention is given here or below, so string arguments are
        /// marshalled as ANSI and the platform default convention applies. A missing DLL shows up
        /// as DllNotFoundException at the first call, not when the class loads.
        /// </summary>
        [DllImport("ZMPrnSaleDLL.dll")]
        public static extern int InitScreen(int iType);

        [DllImport("ZMPrnSaleDLL.dll")]
        public static extern int ChangeScreen(int ScreenIndex, int ScreenAlign);

        [DllImport("ZMPrnSaleDLL.dll")]
        public static extern int DLLSendMessage(string sFindClass, string sFindCaption, string sSendStr);

        #endregion

        #region 【标签打印：商品进货、价格调整、商品明细自制、会员消费登记时打印】

        /// <summary>
        /// The twelve arguments are matched to the native function only by position, so their order
        /// and types must stay exactly as declared; mVipYe crosses as an 8-byte double by value.
        /// </summary>
        [DllImport("ZMPrnSaleDLL.dll")]
        public static extern int LoadDataAndPrint(
            string sDBPathAndName,
            string sPrnName,
            string sRepPathAndName,
            string sBillNo,
            double mVipYe,
            int iFenYe,
            string sStoreName,
            string sVipName,
            string sVipTel,
            string sVipAddress,
            string sPrnOperName,
            string sZMAppPath);

        /// <summary>
        /// This import and the next two share one parameter list and differ only in the entry point
        /// name they bind to.
        /// </summary>
        [DllImport("ZMPrnSaleDLL.dll")]
        public static extern int LoadDataAndLabelPrint(
            string sDBPathAndName,
            string sPrnName,
            string sRepPathAndName,
            string sProductID,
            string sLabelSign,
            string sPrnShiJin,
            string sPrnLabelFilePath,
            string sZMAppPath);

        [DllImport("ZMPrnSaleDLL.dll")]
        public static extern int LoadDataAndElecLabelPrint(
            string sDBPathAndName,
            string sPrnName,
            string sRepPathAndName,
            string sProductID,
            string sLabelSign,
            string sPrnShiJin,
            string sPrnLabelFilePath,
            string sZMAppPath);

        [DllImport("ZMPrnSaleDLL.dll")]
        public static extern int LoadDataAndSaleLabelPrint(
            string sDBPathAndName,
            string sPrnName,
            string sRepPathAndName,
            string sProductID,
            string sLabelSign,
            string sPrnShiJin,
            string sPrnLabelFilePath,
            string sZMAppPath);

        #endregion

        #region 补充游戏收款（15）、购物中心收款（16）

        /// <summary>
        /// 销售单打印
        /// </summary>
        [DllImport("ZMPrnSaleBillDLL.dll")]
        public static extern int PrintSaleBill(
            string sPrnItemFileNamePath,
            string sPrnName,
            string sRepPathAndName,
            int iBillType);

        /// <summary>
        /// 新的对话框发送消息--顾客屏
        /// </summary>
        [DllImport("ZMPrnSaleBillDLL.dll")]
        public static extern int NewDLLSendMessage(string sFindClass, string sFindCaption, string sSendStr);

        #endregion

        #region 报表设计

        [DllImport("CanYinData.dll")]
        public static extern int RepExport(string sExportPath, string sExportRep, string sExportFileName);

        [DllImport("CanYinData.dll")]
        public static extern int RepImport(string sImportPath, string sImportFileName);

        [DllImport("CanYinData.dll")]
        public static extern int LoadALLRep(string sExportPath);

        [DllImport("CanYinData.dll")]
        public static extern int LoadSpecRep(string sExportPath, string sRepName);

        [DllImport("CanYinData.dll")]
        public static extern int PrintIsFree(string PrnDrvName);



        #endregion

        #region 硬件序列号

        /// <summary>
        /// Returns a raw pointer rather than a string, so the caller must read the text itself, for
        /// example with Marshal.PtrToStringAnsi; the marshaller frees nothing behind it.
        /// </summary>
        [DllImport("bywxmsg.dll")]
        public static extern IntPtr GetCPUID();

        [DllImport("bywxmsg.dll")]
        public static extern IntPtr GetDiskSerialsNo();

         

        #endregion


        #region 电子秤




        /// <summary>
        /// Like the serial lookups, the weight comes back as an unmanaged pointer that the caller
        /// must convert.
        /// </summary>
        [DllImport("ElecReLoadDll.dll")]
        public static extern IntPtr RM5800GetWeight();




        #endregion

    }
}
