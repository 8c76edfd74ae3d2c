/*
 * Holds two public static flags that are shared across the whole process; the class itself adds no
 * locking around reads or writes.
 */
namespace Models.DBModels
{
    public static class AllCanUseParam
    {
        /// <summary>
        /// 标记一下是否设置自动开闭环触发，如果设置自动开闭环触发了，热敏纸这边就不继续发送开闭后4B的通知了，如果没有设置，热敏纸那边出纸后需再发送开闭后4B的通知
        /// </summary>
        public static bool bHandElecDownFlag = true;

        /// <summary>
        ///  已经开始自动下载了
        /// </summary>
        public static bool bHasStartAutoDown = false;
    }
}
