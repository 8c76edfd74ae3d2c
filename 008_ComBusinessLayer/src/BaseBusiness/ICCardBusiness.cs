using System;
using System.Runtime.InteropServices;
using System.Text;
using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using SeviceLayer;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// IC 卡业务：嘉凯读写卡（MifareOneDLL.dll，会员卡号存在扇区 1 第一块，写卡后该扇区密钥 A 改为默认密钥），
    /// 南科森通用卡读卡号（NKSCardReader.dll）；会员读卡另走 RFICCardBusiness / ZBWICCardBusiness
    /// </summary>
    public class ICCardBusiness : IICCardBusiness
    {
        [DllImport("MifareOneDLL.dll", EntryPoint = "MF_Open", CallingConvention = CallingConvention.StdCall)]
        private static extern int MF_Open(int port, int baud);

        [DllImport("MifareOneDLL.dll", EntryPoint = "MF_Close", CallingConvention = CallingConvention.StdCall)]
        private static extern int MF_Close(int icdev);

        [DllImport("MifareOneDLL.dll", EntryPoint = "MF_Request", CallingConvention = CallingConvention.StdCall)]
        private static extern int MF_Request(int icdev, byte[] uid);

        [DllImport("MifareOneDLL.dll", EntryPoint = "MF_Auth", CallingConvention = CallingConvention.StdCall)]
        private static extern int MF_Auth(int icdev, int block, byte[] key);

        [DllImport("MifareOneDLL.dll", EntryPoint = "MF_Read", CallingConvention = CallingConvention.StdCall)]
        private static extern int MF_Read(int icdev, int block, byte[] data);

        [DllImport("MifareOneDLL.dll", EntryPoint = "MF_Write", CallingConvention = CallingConvention.StdCall)]
        private static extern int MF_Write(int icdev, int block, byte[] data);

        [DllImport("NKSCardReader.dll", EntryPoint = "NKS_ReadCardNo", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        private static extern int NKS_ReadCardNo(StringBuilder cardNo);

        private const int DataBlock = 4;
        private const int TrailerBlock = 7;
        //出厂密钥与写卡后的密钥（同中白读卡器的默认密钥）
        private static readonly byte[] FactoryKey = { 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF };
        private static readonly byte[] CardKey = Encoding.ASCII.GetBytes("836954");
        private static readonly byte[] AccessBits = { 0xFF, 0x07, 0x80, 0x69 };

        /// <summary>
        /// 嘉凯读卡：返回卡上的会员卡号，失败返回空串
        /// </summary>
        public string ReadCard()
        {
            string memberNo = "";
            UseCard(CardKey, icdev =>
            {
                byte[] data = new byte[16];
                if (MF_Read(icdev, DataBlock, data) != 0)
                {
                    return false;
                }
                memberNo = Encoding.ASCII.GetString(data).TrimEnd('\0', ' ');
                return memberNo != "";
            }, Constants.ReadICCardError);
            return memberNo;
        }

        /// <summary>
        /// 嘉凯写卡：只写出厂密钥的空卡，写入卡号后改该扇区密钥
        /// </summary>
        public bool Write_Card(string memberNo)
        {
            if (string.IsNullOrWhiteSpace(memberNo) || Encoding.ASCII.GetByteCount(memberNo) > 16)
            {
                Log4NetService.NotesToFile("IC卡写卡：" + Constants.MemberCardEmptyWarning + " [" + memberNo + "]");
                return false;
            }
            bool ok = UseCard(FactoryKey, icdev =>
            {
                byte[] data = new byte[16];
                Encoding.ASCII.GetBytes(memberNo, 0, memberNo.Length, data, 0);
                return MF_Write(icdev, DataBlock, data) == 0 && MF_Write(icdev, TrailerBlock, Trailer(CardKey)) == 0;
            }, Constants.HasWriteCard);
            if (ok)
            {
                Log4NetService.NotesToFile("IC卡" + Constants.WriteCardSuccess + memberNo);
            }
            return ok;
        }

        /// <summary>
        /// 南科森通用卡读卡：Data 为卡号
        /// </summary>
        public BusunessResult NKSRead_Card()
        {
            try
            {
                StringBuilder cardNo = new StringBuilder(32);
                int ret = NKS_ReadCardNo(cardNo);
                if (ret != 0 || cardNo.Length == 0)
                {
                    return new BusunessResult(false, ret < 0 ? "读卡器连接失败" : Constants.ReadICCardError);
                }
                return new BusunessResult(true, "读卡成功", cardNo.ToString());
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("南科森读卡异常：" + ex.Message);
                return new BusunessResult(false, Constants.ReadICCardError);
            }
        }

        /// <summary>
        /// 恢复卡片尾块：该扇区密钥改回出厂密钥，卡可重新写卡
        /// </summary>
        public bool Restore_Card()
        {
            return UseCard(CardKey, icdev => MF_Write(icdev, TrailerBlock, Trailer(FactoryKey)) == 0, "恢复卡片失败");
        }

        private static byte[] Trailer(byte[] keyA)
        {
            byte[] trailer = new byte[16];
            Array.Copy(keyA, 0, trailer, 0, 6);
            Array.Copy(AccessBits, 0, trailer, 6, 4);
            Array.Copy(FactoryKey, 0, trailer, 10, 6);
            return trailer;
        }

        /// <summary>
        /// 打开读卡器、寻卡、用 key 认证会员扇区后执行 work；认证不过记 authFail
        /// </summary>
        private static bool UseCard(byte[] key, Func<int, bool> work, string authFail)
        {
            int icdev = -1;
            try
            {
                icdev = MF_Open(0, 9600);
                if (icdev < 0)
                {
                    Log4NetService.NotesToFile("IC卡读卡器连接失败");
                    return false;
                }
                byte[] uid = new byte[4];
                if (MF_Request(icdev, uid) != 0)
                {
                    Log4NetService.NotesToFile("IC卡：未检测到卡片");
                    return false;
                }
                if (MF_Auth(icdev, DataBlock, key) != 0)
                {
                    Log4NetService.NotesToFile("IC卡 " + BitConverter.ToString(uid) + "：" + authFail);
                    return false;
                }
                return work(icdev);
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("IC卡操作异常：" + ex.Message);
                return false;
            }
            finally
            {
                try
                {
                    if (icdev >= 0)
                    {
                        MF_Close(icdev);
                    }
                }
                catch { }
            }
        }
    }
}
