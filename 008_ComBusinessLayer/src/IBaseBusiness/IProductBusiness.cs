/*
 * Declares reading the color and size code tables and adding one color or size, each returning a
 * BusunessResult; the add calls pass every field, sort order included, as a string.
 */
using Models.SetModels;
using Models.DBModels;
namespace ComBusinessLayer.IBaseBusiness
{
    public interface IProductBusiness
    {
        BusunessResult GetColorCode();

        BusunessResult GetSizeCode();
        BusunessResult AddColor(string code, string name, string colorCode, string groupid);
        BusunessResult AddSize(string code, string name, string isort, string groupid);
    }
}
