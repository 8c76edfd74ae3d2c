/*
 * Declares four print operations that each return a BusunessResult. Three of them take a type
 * string. PrintTaskBoyou's code argument defaults to an empty string.
 */
using ComBusinessLayer.BaseBusiness;
using Models.DBModels;

namespace ComBusinessLayer.IBaseBusiness
{
    public interface ICloudPrintBusiness
    {
        BusunessResult SetDefData(string type);
        BusunessResult PrintTaskBoyou(string type, string pono, string billid, string code = "");
        BusunessResult FindBoyouPrintList();
        BusunessResult GetPrintTemplateByBoyou(string type);
    }
}
