/*
 * Holds the static objects shared by every part of the partial PrnModelBusiness class: helpers for
 * products, cloud printing, details and members, plus a serial port and one print document.
 * Because all are static, every instance and thread works with the same objects.
 */
using ComBusinessLayer.IBaseBusiness;
using Models;
using SeviceLayer;
using System;
using Models.DBModels;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.IO.Ports;
using Models.PrintModels;
using System.IO.Pipes;
using System.Security.Principal;
namespace ComBusinessLayer.BaseBusiness
{
    public partial class PrnModelBusiness : IPrnModelBusiness
    {
        private static IProductDBBusiness TmpproductBusiness = new ProductDBBusiness();
        private static ICloudPrintBusiness _iCloudPrintBusiness = new CloudPrintBusiness();
        private static DetailBusiness detailBusiness = new DetailBusiness();
        private static IMemberBusiness memberBusiness = new MemberBusiness();

        private struct OVERLAPPED
        {
            int Internal;
            int InternalHigh;
            int Offset;
            int OffSetHigh;
            Int32 hEvent;
        }

        /// <summary>
        /// Starts null, so any code that uses the port must assign it first.
        /// </summary>
        static SerialPort serialPort = null;

        static System.Drawing.Printing.PrintDocument fPrintDocument = new System.Drawing.Printing.PrintDocument();

    }
}
