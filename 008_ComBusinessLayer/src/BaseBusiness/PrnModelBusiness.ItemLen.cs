/*
 * Works out how many item characters fit on a print line, picking a formula from the preview flag
 * and the configured printer port settings.
 */
using ComBusinessLayer.IBaseBusiness;
using Models;
namespace ComBusinessLayer.BaseBusiness
{
    public partial class PrnModelBusiness : IPrnModelBusiness
    {
        private static int GetItemLen(int iPageWidth, int iFontSizeNo, bool bPreviewFlag)
        {
            int res = 6;
            if (bPreviewFlag)
            {
                // Integer division runs before conversion, so width 40 and font 16 give 320 / 16 =
                // 20; a font size of zero throws.
                res = decimal.ToInt32((iPageWidth * 8) / iFontSizeNo);
            }
            else
            {
                if (CommBusiness.sysPrnParam.PrnPortType == "驱动打印" && CommBusiness.sysPrnParam.PrnDrvByUSB != "1")
                {
                    res = decimal.ToInt32((iPageWidth * 8) / iFontSizeNo);
                }
                else
                {
                    // For other ports, fonts up to 15 use the full width and larger ones use half,
                    // so width 33 gives 16.
                    if (iFontSizeNo <= 15)
                    {
                        res = decimal.ToInt32(iPageWidth);
                    }
                    else
                    {
                        res = decimal.ToInt32(iPageWidth / 2);
                    }
                }
            }
            return res;
        }
    }
}
