using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Text;
using ElecGetWeight.IBaseGetWeight;
using Models.DBModels;
using Models.DeviceModels;
using SeviceLayer;
using SeviceLayer.DbService;

namespace ElecGetWeight.BaseGetWeight
{
    /// <summary>
    /// 电子秤列表维护、导出内容与下发记录
    /// </summary>
    public partial class ElecGetWeightUnit : IElecGetWeightUnit
    {
        #region 电子秤列表
        /// <summary>
        /// 获取电子秤列表
        /// </summary>
        public ObservableCollection<ElecDevItem> GetElecDevList()
        {
            string strSql = "select * from t_bi_ElecDev order by Id";
            List<ElecDevItem> list = DbHelper.ExecuteList<ElecDevItem>(strSql);
            if (list == null)
            {
                return new ObservableCollection<ElecDevItem>();
            }
            return new ObservableCollection<ElecDevItem>(list);
        }

        /// <summary>
        /// 插入电子秤设备，返回新记录的Id
        /// </summary>
        public int InsertElecDev(ElecDevItem DevInfo)
        {
            string strSql = "insert into t_bi_ElecDev (weigher_no,weigher_name,ipaddress,port,des,model,subtype,part,groupno,logpath,transremark,downhotkey,subelecformat,spid,sid,shopname,downchangepriceflag) "
                + "values(@weigher_no,@weigher_name,@ipaddress,@port,@des,@model,@subtype,@part,@groupno,@logpath,@transremark,@downhotkey,@subelecformat,@spid,@sid,@shopname,@downchangepriceflag); select last_insert_rowid();";
            object ret = DbHelper.ExecuteScalar(strSql, DevInfo);
            return ret == null ? 0 : Convert.ToInt32(ret);
        }

        /// <summary>
        /// 删除电子秤设备（全部）
        /// </summary>
        public void DeleteElecDev()
        {
            DbHelper.ExecuteSql("delete from t_bi_ElecDev");
        }
        #endregion

        #region 导出内容
        /// <summary>
        /// 生成导出内容：每个商品一行（编码,名称,单价,单位,保质天数），同样内容的表格，
        /// 同步快捷键时的热键表，以及商品备注
        /// </summary>
        private ElecExportStrRet BuildExportString(ElecDevItem sTranDevItem, ObservableCollection<t_bi_product_Model> DownProductList)
        {
            ElecExportStrRet sRet = new ElecExportStrRet();
            DataTable table = new DataTable();
            table.Columns.Add("编码");
            table.Columns.Add("名称");
            table.Columns.Add("单价");
            table.Columns.Add("单位");
            table.Columns.Add("保质天数");
            StringBuilder exportStr = new StringBuilder();
            StringBuilder hotKeyStr = new StringBuilder();
            StringBuilder commentStr = new StringBuilder();
            int hotKeyNo = 0;
            foreach (var tempproduct in DownProductList)
            {
                //产品编号为空则取条码
                string code = string.IsNullOrWhiteSpace(tempproduct.code) ? tempproduct.barcode : tempproduct.code;

                //单价，设置为促销价时取促销价
                decimal productPrice = tempproduct.sellprice;
                if (U3Inax7q6T9.DigitalDownPromotePrice == "促销价" && U3Inax7q6T9.getPromotionPrice != null)
                {
                    ElecDonwPromitonPriceModel elpro = U3Inax7q6T9.getPromotionPrice(tempproduct);
                    if (elpro != null)
                    {
                        productPrice = elpro.promPrice;
                    }
                }
                string price = Math.Round(productPrice, 2).ToString("0.00");

                //称重商品用电子秤单位，其他用商品单位
                string unit = (tempproduct.pricetype == 0) ? U3Inax7q6T9.DigitalScaleUnit : tempproduct.unit;

                //保质天数：商品有就用商品的
                int retentionDate = Convert.ToInt32(U3Inax7q6T9.DigitalScaleBarCodeRetention);
                if (tempproduct.validday != null && tempproduct.validday > 0)
                {
                    retentionDate = (int)tempproduct.validday;
                }

                table.Rows.Add(code, tempproduct.name, price, unit, retentionDate.ToString());
                exportStr.Append(code + "," + tempproduct.name + "," + price + "," + unit + "," + retentionDate.ToString() + "\r\n");

                if (sTranDevItem.downhotkey)
                {
                    hotKeyNo++;
                    hotKeyStr.Append(hotKeyNo.ToString() + "," + code + "\r\n");
                }
                if (!string.IsNullOrWhiteSpace(tempproduct.comment))
                {
                    commentStr.Append(code + "," + tempproduct.comment + "\r\n");
                }
            }
            sRet.ExportTable = table;
            sRet.ExportStr = exportStr.ToString();
            sRet.ExportHotKeyStr = hotKeyStr.ToString();
            sRet.ExportProductCommentStr = commentStr.ToString();
            sRet.ExportSuccess = table.Rows.Count > 0;
            return sRet;
        }
        #endregion

        #region 下发记录
        /// <summary>
        /// 写入电子秤下发记录
        /// </summary>
        private bool AddElecDownload(List<t_bi_elec_download_Model> t_Bi_Elec_Download_Models)
        {
            try
            {
                foreach (var t_Bi_Elec_Download_Model in t_Bi_Elec_Download_Models)
                {
                    string SQL = "insert into t_bi_elec_download (shopname,sid,spid,timescale,state,remark) values(@shopname,@sid,@spid,@timescale,@state,@remark)";
                    object obj = new
                    {
                        shopname = t_Bi_Elec_Download_Model.shopname,
                        sid = t_Bi_Elec_Download_Model.sid,
                        spid = t_Bi_Elec_Download_Model.spid,
                        timescale = t_Bi_Elec_Download_Model.timescale,
                        state = t_Bi_Elec_Download_Model.state,
                        remark = t_Bi_Elec_Download_Model.remark
                    };
                    DbHelper.ExecuteScalar(SQL, obj);
                }
                return true;
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("写入电子秤下发记录失败:" + ex.Message);
                return false;
            }
        }
        #endregion
    }
}
