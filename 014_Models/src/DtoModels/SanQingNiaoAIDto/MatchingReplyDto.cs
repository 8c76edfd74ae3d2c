/*
 * Pairs a reply id with a list of SKU entries, each holding code, name and spuCode as public
 * fields.
 */
using System.Collections.Generic;

namespace Models.DtoModels.SanQingNiaoAIDto
{
    public class MatchingReplyDto
    {
        public string id;
        public List<SkuInfo> skuList;
    }
    public class SkuInfo
    {
        public string code;
        public string name;
        public string spuCode;
    }
}
