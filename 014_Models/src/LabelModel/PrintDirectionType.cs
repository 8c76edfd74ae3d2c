/*
 * Two print directions with hidden English aliases. Auto, value 2, has no visible member of its
 * own.
 */
using System.ComponentModel;

namespace Models.LabelModel
{
    /// <summary>
    /// 打印方向类型 横向/纵向
    /// </summary>
    public enum PrintDirectionType
    {
        横向 = 0,
        纵向 = 1,

        // 调用方用的别名（属性表下拉里不列出）
        [Browsable(false)] Horizontal = 0,
        [Browsable(false)] Vertical = 1,
        [Browsable(false)] Auto = 2
    }
}
