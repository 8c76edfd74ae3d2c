/*
 * Process-wide holder of the print set id whose details ImportProxy clears.
 */
namespace FENNENIA.MakeLabels.AppBuilder.ApplyFace.MakeLabel.Common
{
    public static class SysParam
    {
        public static long CurrentSetId { get; set; }
    }
}
