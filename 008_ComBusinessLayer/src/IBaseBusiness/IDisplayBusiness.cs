/*
 * Declares one display operation taking content text and a DisplayInfoType.
 */
using ComBusinessLayer.BaseBusiness;

namespace ComBusinessLayer.IBaseBusiness
{
    public interface IDisplayBusiness
    {
        void DisplayHandle(string sDisplayContent, DisplayInfoType iDisplayType);
    }
}
