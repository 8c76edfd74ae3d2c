/*
 * Turns each filter item of an import source query into one ImportQuery tagged with the login
 * tenant, keyed by the code of the item's block config. Brand items yield a comma-joined list of
 * quoted brand ids, class items yield the first class code, and any other block yields an empty
 * default query. The queries are returned in filter-list order.
 */
using System.Collections.Generic;
using WinModules.LabelBuilder.AppFace.Child.ImportSource;
using Microsoft.WinControls.Composite.Common;
using Microsoft.Common;
using Assistor.ModelData;
using Microsoft.WinControls.Composite.BaseBlock;
using Microsoft.WinControls.AppFace.Environment;
using FENNENIA.MakeLabels.AppBuilder.ApplyFace.MakeLabel.AppModel;

namespace FENNENIA.MakeLabels.AppBuilder.ApplyFace.MakeLabel.Common
{
    public class ConfigQuery
    {
        /// <summary>
        /// 获取配置查询
        /// </summary>
        public List<ImportQuery> GetConfigQuery(ImportSourceQuery _para)
        {
            List<ImportQuery> querys = new List<ImportQuery>();
            ImportQuery query = new ImportQuery();
            foreach (FilterItemData item in Entity.ConvertObjectToList<FilterItemData>(_para.FilterList))
            {
                //配置查询
                query = new ImportQuery();
                query.TenantId = AppCache.LoginData.TenantId;
                string _block = (item.Config as BlockConfig).Code;
                switch (_block)
                {
                    case "brand":
                        List<BrandData> brandList = new List<BrandData>();
                        brandList = Entity.ConvertObjectToList<BrandData>(item.Data);
                        query.Category = "brand";
                        query.Id = 0;
                        query.Code = string.Empty;
                        foreach (BrandData brandItem in brandList)
                        {
                            query.Code += "'" + brandItem.BrandId.ToString() + "',";
                        }
                        // Trims the leading quote and the trailing "',": ids 5 and 7 give
                        // "'5','7'," (length 8), then Substring(1, 5) gives "5','7"; a single id 5
                        // gives "5".
                        query.Code = !string.IsNullOrEmpty(query.Code) && query.Code.Length > 3 ? query.Code.Substring(1, query.Code.Length - 3) : string.Empty;
                        break;
                    case "class":
                        List<ClassData> classList = new List<ClassData>();
                        classList = Entity.ConvertObjectToList<ClassData>(item.Data);
                        query.Category = "class";
                        query.Id = 0;
                        // Only the first selected class is used; an empty or null list gives an
                        // empty code.
                        query.Code = classList != null && classList.Count > 0 ? classList[0].ClassCode : string.Empty;
                        break;
                    // Unrecognised blocks still add a query, so the result has one entry per
                    // filter item.
                    default:
                        query.Category = "default";
                        query.Id = 0;
                        query.Code = string.Empty;
                        break;
                }
                querys.Add(query);
            }
            return querys;
        }
    }
}
