using SeviceLayer.InterfaceService;
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace ComBusinessLayer.BaseBusiness
{
    public   class ChangeIcoService
    {
        //将从ico文件读取的字节数组转换相应的结构体
        public static T ToStruct<T>(byte[] bytes, int index) where T : struct
        {
            //得到结构体的大小
            int size = System.Runtime.InteropServices.Marshal.SizeOf(typeof(T));
            //分配结构体大小的内存空间
            IntPtr structPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(size);
            try
            {
                //将byte数组拷到分配好的内存空间
                System.Runtime.InteropServices.Marshal.Copy(bytes, index, structPtr, size);
                //将内存空间转换为目标结构体
                return (T)System.Runtime.InteropServices.Marshal.PtrToStructure(structPtr, typeof(T));

            }
            finally
            {
                //释放内存空间
                System.Runtime.InteropServices.Marshal.FreeHGlobal(structPtr);
            }
        }


        // Summary:
        //     修改指定可执行文件的图标
        // Parameters:
        //   exeFilePath:
        //     可执行文件的完整路径
        //   icoFilePath:
        //     ICO图标文件的完整路径
        public static void ChangeIcon(string exeFilePath, string icoFilePath)
        {
            if (string.IsNullOrWhiteSpace(icoFilePath) || !File.Exists(icoFilePath))
            {
                return;
            }
            //可执行文件中ICON资源的ID
            int ICO_IN_EXE_ID = 3;
            //图标组资源ID相对ICON资源ID的偏移
            int GROUP_ICON_ID_OFFSET = 11;
            //可执行文件中图标组资源的ID
            int GROUP_ICON_ID_IN_EXE = ICO_IN_EXE_ID + GROUP_ICON_ID_OFFSET;
            //开始更新
            IntPtr handle = Win32APIHelper.BeginUpdateResource(exeFilePath, false);
            //读取ico文件，得到有关信息
            byte[] icoFileBytes = File.ReadAllBytes(icoFilePath);
            //将ico文件字节按ICONDIR转换，得到其信息
            ICONDIR iconDir = ToStruct<ICONDIR>(icoFileBytes, 0);
            //将ico文件字节按ICONDIRENTRY转换，得到其信息
            ICONDIRENTRY iconDirEntry = ToStruct<ICONDIRENTRY>(icoFileBytes, Marshal.SizeOf(typeof(ICONDIR)));
            int data_size = iconDirEntry.dwBytesInRes;//本图标数据的大小

            //将图标数据拷贝到非托管内存，数据长度为data_size
            IntPtr icoImagePtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(data_size);
            // The image bytes are copied from the offset stored in the entry, so a truncated file
            // throws here after BeginUpdateResource has started.
            System.Runtime.InteropServices.Marshal.Copy(icoFileBytes, iconDirEntry.dwImageOffset, icoImagePtr, data_size);
            //构建一个GRPICONDIR（图标组）格式的结构体，用来替换原有的图标组                        
            GRPICONDIR grpIconDir = new GRPICONDIR() { idCount = iconDir.idCount, idReserved = 0, idType = 1 };
            // The group entry is read from the same bytes as the file entry; both share their
            // leading fields, and GRPICONDIRENTRY stops after the size, taking two bytes of the
            // offset into nID before it is overwritten.
            grpIconDir.idEntries = ToStruct<GRPICONDIRENTRY>(icoFileBytes, Marshal.SizeOf(typeof(ICONDIR)));
            // nID is set before marshalling because the group entry must reference the icon
            // resource by id.
            grpIconDir.idEntries.nID = 0;
            int grpIconDir_size = System.Runtime.InteropServices.Marshal.SizeOf(typeof(GRPICONDIR));
            IntPtr grpIconDirPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(grpIconDir_size);
            System.Runtime.InteropServices.Marshal.StructureToPtr(grpIconDir, grpIconDirPtr, false);           
            Win32APIHelper.UpdateResource(handle, GROUP_ICON_ID_IN_EXE.ToString(), "1", 0, grpIconDirPtr, (uint)grpIconDir_size);            
            Win32APIHelper.UpdateResource(handle, ICO_IN_EXE_ID.ToString(), "1", 0, icoImagePtr, (uint)data_size);
            // Passing false commits the changes to the executable.
            Win32APIHelper.EndUpdateResource(handle, false);
            System.Runtime.InteropServices.Marshal.FreeHGlobal(icoImagePtr);
        }


        // Summary:
        //     GRPICONDIRENTRY 结构说明了一组图标中单个图标的宽度、高度、颜色计数与调色板数据。
        //     The GRPICONDIRENTRY structure describes the width, height, color count, and color planes
        //     of an icon in this group.
        [StructLayout(LayoutKind.Sequential)]
        struct GRPICONDIRENTRY
        {
            /// <summary>
            /// Field order and sizes must match the resource layout byte for byte; reordering
            /// breaks the marshalled copy.
            /// </summary>
            private byte bWidth;
            private byte bHeight;
            private byte bColorCount;
            private byte bReserved;
            private short wPlanes;
            private short wBitCount;
            private int dwBytesInRes;
            public short nID; //the ordinal ID of the corresponding RT_ICON resource.
        }
        // Summary:
        //     GRPICONDIR 结构说明了图标组头部信息。
        //     The GRPICONDIR structure describes the header of a differente icon group.
        [StructLayout(LayoutKind.Sequential)]
        struct GRPICONDIR
        {
            // Summary:
            //     確保等於 0。
            public short idReserved;
            // Summary:
            //     确保等于 1。
            public short idType;
            // Summary:
            //     在图标组资源中图标的个数。
            public short idCount;
            // Summary:
            //     一个包含单个图标信息的结构体。
            public GRPICONDIRENTRY idEntries;
        }

        // Summary:
        //     描述.ico文件的信息中的某个图标的尺寸，该信息包括了宽度、高度、调色板数据以及图标在文件内的偏移位置。
        [StructLayout(LayoutKind.Sequential)]
        struct ICONDIRENTRY
        {
            private byte bWidth;
            // Summary:
            //     存储目录项的高度，若高度为 0，则表示高度为 256　个像素。
            private byte bHeight;
            // Summary:
            //     表示图标中的色彩的数量（256 色）。若未定义，该项等于 0。
            private byte bColorCount;
            // Summary:
            //     保留项，必须设为 0
            private byte bReserved;
            private short wPlanes;
            private short wBitCount;
            // Summary:
            //     图标数据的尺寸，以字节为单位。
            public int dwBytesInRes;
            // Summary:
            //     存储目录项的绝对文件偏移量。
            public int dwImageOffset;
        }
        /// <summary>
        /// Sequential layout with default packing may insert padding after idCount, so
        /// SizeOf(ICONDIR) is taken as the offset of the first entry.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        struct ICONDIR
        {
            // Summary:
            //     确保等于 0。
            private short idReserved;
            // Summary:
            //     通过资源类型标识符确保等于 1。
            private short idType;
            // Summary:
            //     等于 .ico 文件目录项的个数。
            public short idCount;

            // Summary:
            //     第一个图标目录项。
            private ICONDIRENTRY idEntries;
        }
    }
}
