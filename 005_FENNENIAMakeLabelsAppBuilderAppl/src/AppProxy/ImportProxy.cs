/*
 * Serves the label builder's import-source dialog by forwarding each request to a new
 * ImportProvider. SelectPage and SelectReturnResult read the chosen source's Group from the query.
 * "item" and "order" select paged item or order lists, and only "order" returns detail rows.
 * Before those detail rows are fetched, the print-set detail records for SysParam.CurrentSetId are
 * cleared, so that set id must be assigned first.
 */
using System.Collections.Generic;
using Microsoft.Common;
using WinModules.LabelBuilder.AppFace.Child.ImportSource;
using WinModules.LabelBuilder.AppFace.Child.Grid;
using WinModules.Common.SelectDialogs.Default;
using FENNENIA.MakeLabels.AppBuilder.ApplyFace.MakeLabel.AppDataProvider;
using FENNENIA.MakeLabels.AppBuilder.ApplyFace.MakeLabel.Common;
using FENNENIA.MakeLabels.AppBuilder.Services;

namespace FENNENIA.MakeLabels.AppBuilder.ApplyFace.MakeLabel.AppProxy
{
    public class ImportProxy : ImportSourceProxyBase
    {
        private ImportProvider m_provider = new ImportProvider();

        public override SQLResult<object> GetPresent(LabelBuilderGridStyleType _styleType, object _para = null)
        {
            return new ImportProvider().GetPresent(_styleType, _para);
        }

        public override SQLResult<List<object>> SelectImportSources()
        {
            return new ImportProvider().GetImportSources();
        }

        public override SQLResult<List<NavigatorBlockData>> SelectNavigateSources(object _importSoureData)
        {
            // The import source passed in is not used; the navigator blocks come from the provider
            // alone.
            return new ImportProvider().GetNavigateSources();
        }

        public override PaginationResult<List<object>> SelectPage(ImportSourceQuery _para, int _pageIndex, int _pageSize, bool _isGetRecCount)
        {
            PaginationResult<List<object>> _result = new PaginationResult<List<object>>();

            ImportSourceData sourceData = _para.SoruceData as ImportSourceData;
            ImportProvider provider = new ImportProvider();

            // Any group other than "item" or "order" falls through and returns the empty
            // PaginationResult created above.
            switch (sourceData.Group)
            {
                case "item":
                    _result = provider.Select_Item(_para, _pageIndex, _pageSize); break;
                case "order":
                    _result = provider.Select_Order(_para, _pageIndex, _pageSize); break;
            }
            return _result;
        }

        public override SQLResult<List<object>> SelectReturnResult(ImportSourceQuery _para)
        {
            #region 打印标签：清空指定明细记录
            // Runs on every call, before the group is checked, so the current set's detail records
            // are cleared even when no order details are loaded.
            PirntSetDetailService.DeleteBySetId(SysParam.CurrentSetId);
            #endregion

            SQLResult<List<object>> _result = new SQLResult<List<object>>();

            ImportSourceData sourceData = _para.SoruceData as ImportSourceData;
            ImportProvider provider = new ImportProvider();

            if (sourceData.Group == "order")
            {
                _result = provider.Select_OrderDetail(_para);
            }
            return _result;
        }
    }
}
