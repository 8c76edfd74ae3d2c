using System;
using global::ComBusinessLayer.BaseBusiness;
using global::FENNENIA.MakeLabels.AppBuilder.ApplyFace.MakeLabel.AppProxy;
using global::FENNENIA.MakeLabels.AppBuilder.ApplyFace.MakeLabel.Common;
using global::SeviceLayer.DbService;
using global::ValroFen.WinModules.LabelBuilder.AppFace.Face;
using global::ValroFen.WinModules.LabelBuilder.Index;
using global::WinModules.LabelBuilder.AppFace.Child.Grid;
using Xunit;

namespace Enterprise.Tests.LabelMaker
{
    /// <summary>
    /// The settings view (t_label_setting_info) and the field / grid layouts the label tool shows.
    /// </summary>
    public class SettingsTests : LabelMakerDb
    {
        [Fact]
        public void SettingsView_SavesCopiesAndDuplicateRule_ThenReturnsToThePrintList()
        {
            bool updated = false, back = false;
            var view = new PrintSetupSetting(new LabelManageForm(), () => updated = true, () => back = true, null);
            view.ShowData();
            view.cmbDefaultLabel.SelectedIndex = -1;
            view.numCopies.Value = 3;
            view.cmbBarCodeTip.SelectedIndex = 2;
            view.chkStockCount.Checked = true;

            Assert.True(view.SaveData());
            Assert.True(updated && back);
            Assert.Equal(3, CommBusiness.PrintInfo.DefaultCopies);
            Assert.Equal(3L, Convert.ToInt64(DbHelper.ExecuteScalar("select DefaultCopies from t_label_setting_info where sid=" + Sid)));
            Assert.Equal(2L, Convert.ToInt64(DbHelper.ExecuteScalar("select DefaultBarCodeTipSettings from t_label_setting_info where sid=" + Sid)));
            Assert.Equal(1L, Convert.ToInt64(DbHelper.ExecuteScalar("select PrintedGoodsInventory from t_label_setting_info where sid=" + Sid)));
        }

        [Fact]
        public void PrintListAndSearchGrids_AndDesignerFields_AreProvided()
        {
            var present = new PrintItemProxy().GetPresent().Data;
            Assert.NotNull(present.PrintListPresent);
            Assert.NotNull(present.SearchingPresent);
            Assert.Contains(present.PrintListPresent.Columns, c => c.DataPropertyName == "productcode");
            Assert.Contains(present.SelectProductPresent.Columns, c => c.DataPropertyName == "Checked");
            Assert.NotNull(PresentHelper.GetGridPresent(LabelBuilderGridStyleType.PrintList));

            var fields = new LabelProxy().GetDesignerFields().Data;
            Assert.Contains(fields, f => f.FieldName == "productcode" && f.PresentType == global::Models.LabelModel.DesignerElementPresentType.条码);
            Assert.Contains(fields, f => f.FieldName == "sellprice");
        }
    }
}
