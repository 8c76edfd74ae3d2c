/*
 * Holds a 64-bit Id with Code and Name strings, without behavior.
 */
using System;

namespace Models.LabelModel
{
    #region Category-分类

    public class Category
    {
        public Int64 Id { set; get; }
        public string Code { set; get; }
        public string Name { set; get; }

    }
    #endregion
}
