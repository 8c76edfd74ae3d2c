/*
 * Sends a string to another top-level window, found by its title, as a WM_COPYDATA message. The
 * message kind travels in dwData as the SendMessageType number, and the text is marshalled as an
 * ANSI string. The outcome comes back as a ResultData, which starts as failed and carries a
 * Chinese message when the window is missing or the receiver reports an error.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace FENNENIA.MakeLabels.AppBuilder.ApplyFace.MakeLabel.Common
{
    //传递信息类

    /// <summary>
    /// 发送消息模块
    /// </summary>
    public class UserSendMessage
    {
        const int WM_COPYDATA = 0x004A;//定义消息
        //定义结构体
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            [MarshalAs(UnmanagedType.LPStr)]
            public string lpData;
        }


        //查找Wind
        [DllImport("User32.dll", EntryPoint = "FindWindow")]
        private static extern int FindWindow(string lpClassName, string lpWindowName);

        //发送消息
        [DllImport("User32.dll", EntryPoint = "SendMessage")]
        private static extern int SendMessage(int hWnd, int Msg, int wParam, ref COPYDATASTRUCT lParam);//最后一个结构，封装发送的数据

        public ResultData SendMessage(string windowName, SendMessageType type, string str)
        {
            ResultData _resultData = new ResultData();

            // A null class name matches any window class; 0 means no window has this exact title.
            int WINDOW_HANDLER = FindWindow(null, windowName);

            if (WINDOW_HANDLER == 0)
            {
                _resultData.Message = "未找到主程序";
                return _resultData;
            }

            // cbData counts bytes in the system ANSI code page plus one for the terminating null;
            // for "abc" that is 3 + 1 = 4.
            int l = System.Text.Encoding.Default.GetBytes(str).Length;

            COPYDATASTRUCT _copyStruct = new COPYDATASTRUCT();
            // The enum value is passed as a number, e.g. Promotion becomes 3.
            _copyStruct.dwData = new IntPtr(Convert.ToInt16(type));
            _copyStruct.cbData = l + 1;
            _copyStruct.lpData = str;

            // SendMessage blocks until the target window has handled the message, and its return
            // value is whatever that window's handler returns.
            int i = SendMessage(WINDOW_HANDLER, WM_COPYDATA, 0, ref _copyStruct);

            // Zero from the receiver is read as success; any other value is reported as a failure.
            _resultData.Success = (i == 0) ? true : false;
            if (!_resultData.Success)
            {
                _resultData.Message = "主程序异常";
            }

            return _resultData;
        }



        /// <summary>
        /// 发送消息类型
        /// </summary>
        public enum SendMessageType
        {
            /// <summary>
            /// 单据中心采购订单
            /// </summary>
            Order_Purchase = 1,

            /// <summary>
            /// 采购明细商品
            /// </summary>
            PurchaseDetail = 2,

            /// <summary>
            /// 促销方案
            /// </summary>
            Promotion = 3,

            /// <summary>
            /// 促销明细商品
            /// </summary>
            PromotionDetail = 4,

            /// <summary>
            /// 调价方案
            /// </summary>
            AdjustPrice = 5,

            /// <summary>
            /// 调价明细商品
            /// </summary>
            AdjustPriceDetail = 6,

            /// <summary>
            /// 盘点单
            /// </summary>
            Gather = 7,

            /// <summary>
            /// 盘点明细商品
            /// </summary>
            GatherDetail = 8
        }

        /// <summary>
        /// 发送结果集
        /// </summary>
        public class ResultData
        {
            public ResultData()
            {
                Success = false;
            }
            /// <summary>
            /// 是否成功
            /// </summary>
            public bool Success { get; set; }

            /// <summary>
            /// 错误信息
            /// </summary>
            public string Message { get; set; }
        }
    }

}
