using System;

namespace ValroFen.WinModules.LabelBuilder.Index
{
    /// <summary>
    /// Record for one failed product import row: where the error is, the raw values read there, and
    /// the message.
    /// </summary>
    public class ImportProductError
    {
        public int Row { get; set; } // 错误的行
        public int Column { get; set; } // 错误的列
        public string ProductBarCode { get; set; } // 错误的商品条码
        public string ProductName { get; set; } // 错误的商品名称
        /// <summary>
        /// Kept as a string so a count that is not a number can still be stored.
        /// </summary>
        public string PrintCount { get; set; } // 打印数量
        public string ErrorMsg { get; set; } // 错误信息
    }
}
