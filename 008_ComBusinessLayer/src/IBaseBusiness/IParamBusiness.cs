/*
 * Declares reading and writing of t_bi_parameter_Model rows and turning them into typed settings
 * objects for printing, scales, cash-box screen, dish printing and custom features. It also covers
 * backup and restore and scale-to-product-type mappings. The Init methods return a new settings
 * object. The Load methods take an sid and an existing object and return void, so their results
 * must reach the caller through that object or through other state.
 */
using Models;
using Models.DBModels;
using Models.DeviceModels;
using Models.PrintModels;
using System;
using System.Collections.Generic;

namespace ComBusinessLayer.IBaseBusiness
{
    public interface IParamBusiness
    {
        /// <summary>
        /// UpdateSpecParameter takes a ParamType alongside the list. UpdateParameter has a list
        /// overload and a single-model overload, and UpdateParameterByLogin takes one model.
        /// </summary>
        void UpdateSpecParameter(List<t_bi_parameter_Model> list, string ParamType);
        void UpdateParameter(List<t_bi_parameter_Model> list);
        /// <summary>
        /// Takes no arguments, so everything it changes is fixed inside the implementation.
        /// </summary>
        void Update500gParameter();
        /// <summary>
        /// 初始化重量参数
        /// </summary>
        /// <param name="sid"></param>
        /// <param name="Param"></param>
        void LoadPrnParameter(int sid, PrinterParam Param);
        /// <summary>
        /// Same pattern as LoadPrnParameter: an sid and a settings object filled in place, with no
        /// return value.
        /// </summary>
        void LoadElecPrnParameter(int sid, ElecPrnParam Param);
        void LoadsysElecParameter(int sid, ElectronicParam Param);
        void LoadsysCashBoxScreenParameter(int sid, CashBoxParam Param);
        void LoadSystemParameter(int sid, SystemParam Param);
        /// <summary>
        /// 系统初使化参数
        /// </summary>
        /// <returns></returns>
        SystemParam InitParameter(sys_store_Model store, sys_user_Model user);
        /// <summary>
        /// 系統打印參數
        /// </summary>
        /// <returns></returns>
        PrinterParam InitPrnParameter();
        /// <summary>
        /// 系統電子秤標籤打印參數
        /// </summary>
        /// <returns></returns>
        ElecPrnParam InitElecPrnParameter();
        ElectronicParam InitsysElecParameter();
        CashBoxParam InitsysCashBoxScreenParameter();
        CustomMadeParam InitsysCustomMadeParameter();
        void UpdateParameter(t_bi_parameter_Model model);
        /// <summary>
        /// Row lookup by sid and code, with an optional defaultvalue. GetParameterWithType also
        /// takes a type, and GetParameterByName looks up by code and type without an sid.
        /// </summary>
        t_bi_parameter_Model GetParameter(int sid, string code, string defaultvalue = "");
        t_bi_parameter_Model GetParameterWithType(int sid, String code, String stmptype, String defaultvalue = "");
        /// <summary>
        /// 获取折扣参数
        /// </summary>
        /// <returns></returns>
        List<t_bi_parameter_Model> GetDiscountParameterList(int discountType = 0);
        /// <summary>
        /// 获取去皮参数列表
        /// </summary>
        /// <returns></returns>
        List<t_bi_parameter_Model> GetTareParameterList();
        List<t_bi_parameter_Model> GetBackUpParameter();
        /// <summary>
        /// Takes a name, an int history id, a code, a dictionary of data and two bool flags.
        /// GetBackUpList and GetRestoreData take the account used to list and read those backups.
        /// </summary>
        BusunessResult BackUp(string bakName, int hisBakID, string tmpcode, Dictionary<string, string> bakdata, bool shareflag, bool storeshareflag);
        /// <summary>
        /// kvm 选择还原数据
        /// </summary>
        /// <param name="bakupID"></param>
        /// <param name="type"></param>
        /// <param name="restoreID"></param>
        /// <param name="account"></param>
        /// <returns></returns>
        BusunessResult GetRestoreData(int bakupID, string type, int restoreID, string account);
        /// <summary>
        /// Restore takes a backup type and a list of parameter rows, the row type returned by
        /// GetBackUpParameter.
        /// </summary>
        BusunessResult Restore(string bakType, List<t_bi_parameter_Model> list);
        BusunessResult GetBackUpList(string account);
        void UpdateParameterByLogin(t_bi_parameter_Model model);
        t_bi_parameter_Model GetParameterByName(string code, string stmptype, string defaultvalue = "");
        void LoadsysDishPrintParameter(int sid, DishPrinterParam Param);
        /// <summary>
        /// 获取备份里面的用户自定义票据数据
        /// </summary>
        /// <param name="srepname"></param>
        /// <returns></returns>
        List<PrnItemSet> GetBackUpUseDefRep(string srepname);
        /// <summary>
        /// RestoreUserDefRep and RestoreElecDev take the list types returned by GetBackUpUseDefRep
        /// and GetBackUpElecDev, so each backup read can be passed straight to its restore.
        /// </summary>
        BusunessResult RestoreUserDefRep(List<PrnItemSet> list);
        /// <summary>
        /// 获取电子称备份数据
        /// </summary>
        /// <returns></returns>
        List<ElecDevItem> GetBackUpElecDev();
        BusunessResult RestoreElecDev(List<ElecDevItem> list);
        /// <summary>
        /// Load counterpart of InitsysCustomMadeParameter, with the same sid-and-object shape as
        /// the other Load methods.
        /// </summary>
        void LoadCustomMadeParameter(int sid, CustomMadeParam Param);
        List<t_bi_parameter_Model> GetBYPayParmList();
        bool UpdateBYPayParm(List<t_bi_parameter_Model> parmlist);
        /// <summary>
        /// 获取电子秤对应关系
        /// </summary>
        /// <param name="sSignName"></param>
        /// <returns></returns>
        List<t_bi_ElecDev_ProudctType_Model> GetElecWithProductType(string sSignName = "");
        /// <summary>
        /// Deletes by sign name, sub format and IP address. DeleteElecDesInfo and
        /// DeleteElecTypeDetailInfo key on sign name and des, the latter also on producttypeid.
        /// </summary>
        void DeleteElecTypeInfo(string sSignName, string subelecformat, string ipaddress);
        /// <summary>
        /// 获取电子秤扩展对应关系列表
        /// </summary>
        /// <param name="sSignName"></param>
        /// <param name="des"></param>
        /// <returns></returns>
        List<t_bi_ElecDev_ProudctType_Model> GetElecRightList(string sSignName, string des);
        void DeleteElecDesInfo(string sSignName, string des);
        void DeleteElecTypeDetailInfo(string sSignName, string des, string producttypeid);
        /// <summary>
        /// 获取电子秤自动下发商品类别列表
        /// </summary>
        /// <returns></returns>
        List<t_bi_ElecDev_ProudctType_Model> GetAutoDownLoadProductType();
    }
}
