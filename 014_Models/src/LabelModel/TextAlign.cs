/*
 * Three horizontal text alignments: left is 0, centre is 1 and right is 2.
 */
namespace Models.LabelModel
{
    public enum TextAlign
    {
        左对齐 = 0,

        居中对齐 = 1,

        右对齐 = 2,
    }
}
