/*
 * Lists four rotations in 90-degree steps. Hidden aliases share those values, so ToString on a
 * shared value may return any of its names.
 */
using System.ComponentModel;

namespace Models.LabelModel
{
    public enum AngleType
    {
        旋转0度 = 0,

        旋转90度 = 1,

        旋转180度 = 2,

        旋转270度 = 3,

        // 调用方用的别名（属性表下拉里不列出）
        [Browsable(false)] O度 = 0,
        [Browsable(false)] 九O度 = 1,
        [Browsable(false)] 一百八十度 = 2,
        [Browsable(false)] 二百七十度 = 3,
        [Browsable(false)] Angle0 = 0,
        /// <summary>
        /// Only 0 and 270 degrees have English aliases.
        /// </summary>
        [Browsable(false)] Angle270 = 3
    }
}
