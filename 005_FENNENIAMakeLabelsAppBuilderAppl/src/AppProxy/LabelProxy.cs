/*
 * Backs the label designer. The present configuration comes from LabelDao, the palette of data
 * fields is a fixed list, and saves and deletes go through a PrintLabelBusiness instance held by
 * the proxy. LabelData is converted to t_label_print_label_Model with DtoMapper on the way in and
 * converted back on the way out. Failures are reported in the returned SQLResult rather than
 * thrown, with the caller's data echoed back in Data.
 */
using System.Collections.Generic;
using Microsoft.Common;
using Models.LabelModel;
using Microsoft.WinControls.Designers.CacheDao.Label;
using ComBusinessLayer.BaseBusiness.LabelPrintManageBusiness;
using ComBusinessLayer.IBaseBusiness.LabelPrintManageBusiness;
using SeviceLayer.InterfaceService;

namespace FENNENIA.MakeLabels.AppBuilder.ApplyFace.MakeLabel.AppProxy
{
    public class LabelProxy : LabelProxyBase
    {
        public override SQLResult<LabelPresentConfigData> GetPresent()
        {
            return new LabelDao().GetPresent();
        }

        public override SQLResult<List<FieldElementConfigData>> GetDesignerFields()
        {
            // Eight fields, all marked IsDefault. Only productcode uses the Barcode presentation,
            // and the barcode, name and short-name fields are the ones with AutoSize false.
            return new SQLResult<List<FieldElementConfigData>>()
            {
                Data = new List<FieldElementConfigData>
                {
                    new FieldElementConfigData() { DesignerType=DesignerElementType.Field, DisplayName="商品货号", FieldName="ItemCode", AutoSize=true, IsDefault=true},
                    new FieldElementConfigData() { DesignerType=DesignerElementType.Field, DisplayName="商品条码", FieldName="productcode", PresentType=DesignerElementPresentType.Barcode, AutoSize=false, IsDefault=true},
                    new FieldElementConfigData() { DesignerType=DesignerElementType.Field, DisplayName="商品名称", FieldName="productname",AutoSize=false, IsDefault=true},
                    new FieldElementConfigData() { DesignerType=DesignerElementType.Field, DisplayName="商品简称", FieldName="ItemShortName",AutoSize=false, IsDefault=true},
                    new FieldElementConfigData() { DesignerType=DesignerElementType.Field, DisplayName="产地", FieldName="home", AutoSize=true, IsDefault=true},
                    new FieldElementConfigData() { DesignerType=DesignerElementType.Field, DisplayName="规格", FieldName="productsize", AutoSize=true, IsDefault=true},
                    new FieldElementConfigData() { DesignerType=DesignerElementType.Field, DisplayName="单位", FieldName="productunit", AutoSize=true, IsDefault=true},
                    new FieldElementConfigData() { DesignerType=DesignerElementType.Field, DisplayName="零售价", FieldName="sellprice",AutoSize=true, IsDefault=true}
                }
            };
        }

        /// <summary>
        /// Created once per proxy and shared by Insert, Update and Delete.
        /// </summary>
        IPrintLabelBusiness printLabelBusiness = new PrintLabelBusiness();

        /// <summary>
        /// 新增标签（名称重复时返回 validate 提示）
        /// </summary>
        public override SQLResult<LabelData> Insert(LabelData _data)
        {
            // A false result from CheckPrintName means the name is taken. Only this case sets
            // ErrKey to "validate", so a name clash can be told apart from a save failure, and
            // nothing is written.
            if (!printLabelBusiness.CheckPrintName(_data.LabelName))
            {
                return new SQLResult<LabelData>() { Data = _data, ErrKey = "validate", ErrMessage = "标签名称已存在！" };
            }
            var model = printLabelBusiness.Insert(DtoMapper.Convert<LabelData, t_label_print_label_Model>(_data));
            // A null model from the business layer is the only failure signal; the unsaved input
            // is returned with the message.
            if (model == null)
            {
                return new SQLResult<LabelData>() { Data = _data, ErrMessage = "标签保存失败！" };
            }
            return new SQLResult<LabelData>() { Data = DtoMapper.Convert<t_label_print_label_Model, LabelData>(model) };
        }

        public override SQLResult<LabelData> Update(LabelData _data)
        {
            // No name check runs here; the model goes straight to the business layer, and a null
            // result is treated as a failed save.
            var model = printLabelBusiness.Update(DtoMapper.Convert<LabelData, t_label_print_label_Model>(_data));
            if (model == null)
            {
                return new SQLResult<LabelData>() { Data = _data, ErrMessage = "标签保存失败！" };
            }
            return new SQLResult<LabelData>() { Data = DtoMapper.Convert<t_label_print_label_Model, LabelData>(model) };
        }

        public override SQLResult<LabelData> Delete(LabelData _data)
        {
            // Only LabelId is used to delete; on success the same input object is returned
            // unchanged.
            if (!printLabelBusiness.Delete(_data.LabelId))
            {
                return new SQLResult<LabelData>() { Data = _data, ErrMessage = "标签删除失败！" };
            }
            return new SQLResult<LabelData>() { Data = _data };
        }
    }
}
