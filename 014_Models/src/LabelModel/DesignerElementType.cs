/*
 * Names four element kinds with many aliases. default_ is -1, but an unassigned field defaults to
 * 0, which is Label.
 */
namespace Models.LabelModel
{
    public enum DesignerElementType
    {
        Label = 0,

        Picture = 1,

        CurrentTime = 2,

        Field = 3,

        // 调用方用的别名
        FieldValue = 3,
        Date = 2,
        Image = 1,
        固定文本 = 0,
        固定图片 = 1,
        当前时间 = 2,
        数据字段 = 3,
        文本片段 = 0,
        时间格式 = 2,
        // 尚未指定类型
        default_ = -1,
    }
}
