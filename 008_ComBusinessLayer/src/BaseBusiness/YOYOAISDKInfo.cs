/*
 * Holds a status code, an integer demo flag, an error message and shop details as plain public
 * fields.
 */
namespace ComBusinessLayer.BaseBusiness
{
    public class YOYOAISDKInfo
    {

        public int Code;
        public int isDemo;

        public string ErrorMessage;
        public string SN;
        public string CDKey;
        public string ShopCode;
        public string ShopName;
        public string ShopContact;
        public string ShopContactPhone;
    }
}
