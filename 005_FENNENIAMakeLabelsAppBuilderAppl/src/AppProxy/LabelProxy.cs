using System.Collections.Generic;
using Microsoft.Common;
using Models.LabelModel;
using Microsoft.WinControls.Designers.CacheDao.Label;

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
            // A fixed field list; FieldName values are mixed-case and must match the column names
            // of the imported rows exactly.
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
    }
}
