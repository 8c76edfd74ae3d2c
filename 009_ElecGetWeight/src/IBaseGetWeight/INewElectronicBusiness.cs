/*
 * Declares the contract for an electronic scale: reading the weight and its status, setting up,
 * connecting or closing the device by a DLL path or a COM path, tare and zero, sending or
 * exporting product lists to scales, and keeping a list of scale devices. It holds no code, so
 * call order and shared state depend on whichever class implements it.
 */
using System.Collections.ObjectModel;
using Models.DBModels;
using Models.DeviceModels;

namespace ElecGetWeight.IBaseGetWeight
{
    public interface INewElectronicBusiness
    {
        //获取重量
        WeightData ElecGetWeightDll();

        /// <summary>
        /// COM counterpart of ElecGetWeightDll; both return a WeightData, so callers handle the
        /// result the same way whichever path they use.
        /// </summary>
        WeightData ElecGetWeightCom();

        //全局当前重量
        decimal getGlobalCurrWeight();

        //全局状态
        bool getGlobalWeightSuccess();

        //初始化COM
        void ComWeightInit();

        //初始化DLL
        void DllWeightInit();
        //连接COM设备
        bool InitElecDev();
        //关闭COM设备
        bool closeElecDev();
        //自动连接COM设备
        bool AutoInitElecDev();
        //自动关闭COM设备
        bool AutocloseElecDev();
        //自动连接DLL设备
        bool DllAutoInitElecDev();
        //连接DLL设备
        bool DllInitElecDev();
        //去皮
        void ElecDecTare();
        //清零
        void ElecZero();
        //导出电子秤门店资料
        ElecDownloadRet ElecExportProc(string sTranElecName, ObservableCollection<t_bi_product_Model> ProductList, string sTranEleclogpath);
        //下传电子秤
        ElecDownloadRet ElecDownLoadProc(string sTranElecName, ObservableCollection<t_bi_product_Model> ProductList, ObservableCollection<ElecDevItem> DownElecList);
        //导出电子秤文件
        ElecDownloadRet ElecExportFile(string sTranElecName, ObservableCollection<t_bi_product_Model> DownProductList, string sExportFilePath);
        //删除电子秤设备
        void DeleteElecDev();
        //插入电子秤设备
        int InsertElecDev(ElecDevItem DevInfo);
        //获取电子秤列表
        ObservableCollection<ElecDevItem> GetElecDevList();
    }

}
