using System.Collections.ObjectModel;
using Models.DBModels;
using Models.DeviceModels;

namespace ElecGetWeight.IBaseGetWeight
{
    /// <summary>
    /// 电子秤：读重量、电子秤列表、导出与下传（ElecGetWeightUnit 实现）
    /// </summary>
    public interface IElecGetWeightUnit
    {
        //自动连接电子秤
        bool AutoInitElecDev();
        //关闭电子秤
        bool closeElecDev();
        //导出电子秤门店资料
        ElecDownloadRet ElecExportProc(ElecDevItem sTranDevItem, ObservableCollection<t_bi_product_Model> ProductList, string sTranEleclogpath, bool isCustomPath = false);
        //下传电子秤
        ElecDownloadRet ElecDownLoadProc(ElecDevItem sTranDevItem, ObservableCollection<t_bi_product_Model> ProductList, ObservableCollection<ElecDevItem> DownElecList, bool IsIndependentVersion = false, bool IsAutoDownLoad = false);
        //导出电子秤文件
        ElecDownloadRet ElecExportFile(ElecDevItem sTranDevItem, ObservableCollection<t_bi_product_Model> DownProductList, string sExportFilePath, bool isCustomPath = false);
        //删除电子秤设备
        void DeleteElecDev();
        //插入电子秤设备
        int InsertElecDev(ElecDevItem DevInfo);
        //获取电子秤列表
        ObservableCollection<ElecDevItem> GetElecDevList();
    }
}
