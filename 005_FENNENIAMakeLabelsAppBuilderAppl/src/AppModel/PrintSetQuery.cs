/*
 * Declares an empty serializable query type with no properties.
 */
using System;

namespace FENNENIA.MakeLabels.AppBuilder.ApplyFace.MakeLabel.AppModel
{
    [Serializable]
    public class PrintSetQuery
    {
    }
}
