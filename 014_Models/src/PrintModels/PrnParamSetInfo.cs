/*
 * Builds the option lists for one printer port type: two fixed model names, the candidate ports
 * for that type and, for the serial type only, a set of baud rates. The constructor picks entries
 * by comparing the type string against six known values; each list is exposed through a property
 * whose setter replaces the whole list and reports its name through RaisePropertyChanged.
 */
namespace Models.PrintModels
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    [Serializable]
    public class PrnParamSetInfo : NotificationObject
    {
        /// <summary>
        /// The three lists start null and are created in the constructor, so they are non-null
        /// afterwards unless a setter later assigns null.
        /// </summary>
        private List<string> modelList;
        private List<string> portList;
        private List<string> baudList;

        /// <summary>
        /// Private, so other types cannot create instances with new. A null or unknown port type
        /// matches no branch and leaves the port and baud lists empty, while the model list still
        /// gets its two entries.
        /// </summary>
        private PrnParamSetInfo(string sPrnPortType)
        {
            this.PrnPortList = new List<string>();
            this.PrnBaudList = new List<string>();
            this.PrnModelList = new List<string>();
            this.PrnModelList.Add("CSHK-T88");
            this.PrnModelList.Add("EPSON-T82");
            // The == comparisons are ordinal and case-sensitive, so "pt_com" matches nothing; the
            // six values are distinct, so at most one branch runs despite the separate if
            // statements.
            if (sPrnPortType == "PT_PARALLEL")
            {
                this.PrnPortList.Add("LPT1");
            }
            if (sPrnPortType == "PT_COM")
            {
                // PT_COM is the only type that fills the baud list, with four rates from 9600 to
                // 57600; every other type leaves it empty, so readers of the baud list must handle
                // zero entries.
                this.PrnPortList.Add("COM1");
                this.PrnPortList.Add("COM2");
                this.PrnPortList.Add("COM3");
                this.PrnPortList.Add("COM4");
                this.PrnPortList.Add("COM5");
                this.PrnPortList.Add("COM6");
                this.PrnPortList.Add("COM7");
                this.PrnPortList.Add("COM8");
                this.PrnPortList.Add("COM9");
                this.PrnPortList.Add("COM10");
                this.PrnBaudList.Add("9600");
                this.PrnBaudList.Add("19200");
                this.PrnBaudList.Add("38400");
                this.PrnBaudList.Add("57600");
            }
            if (sPrnPortType == "PT_CUSTOM")
            {
                this.PrnPortList.Add("USB001");
                this.PrnPortList.Add("COM1");
            }
            if (sPrnPortType == "PT_NET")
            {
                this.PrnPortList.Add("打印机IP地址");
                this.PrnPortList.Add("打印机端口");
            }
            if (sPrnPortType == "PT_SHARE")
            {
                this.PrnPortList.Add("192.168.1.1:http://HostName/Printer");
                this.PrnPortList.Add("192.168.1.1:\\\\HostName\\Printer");
                this.PrnPortList.Add("192.168.1.1:HostName");
                this.PrnPortList.Add("192.168.1.2:IP");
                this.PrnPortList.Add("192.168.1.3:HostName");
                this.PrnPortList.Add("192.168.1.4:IP");
                this.PrnPortList.Add("\\\\HostName\\Printer");
                this.PrnPortList.Add("\\\\IP\\Printer");
                this.PrnPortList.Add("HostName");
                this.PrnPortList.Add("IP");
            }
            // Entries that differ only in case, such as COM1 and com1, are kept as separate items,
            // since List does not remove duplicates.
            if (sPrnPortType == "PT_OPOS")
            {
                this.PrnPortList.Add("oposcom.OPOSPOSPrinter");
                this.PrnPortList.Add("opospos.OPOSPOSPrinter");
                this.PrnPortList.Add("posjpos.JPOSPOSPrinter");
                this.PrnPortList.Add("TEST_PRINTER");
                this.PrnPortList.Add("COM1");
                this.PrnPortList.Add("COM2");
                this.PrnPortList.Add("com1");
                this.PrnPortList.Add("com2");
                this.PrnPortList.Add("LPT1");
                this.PrnPortList.Add("USB001");
                this.PrnPortList.Add("USB002");
                this.PrnPortList.Add("usb1");
                this.PrnPortList.Add("usb2");
                this.PrnPortList.Add("192.168.0.251");
                this.PrnPortList.Add("192.168.0.252");
                this.PrnPortList.Add("http://printer-host.example/printer/printer.asp");
                this.PrnPortList.Add("\\\\192.168.0.252\\lpt1");
            }
        }

        public List<string> PrnBaudList
        {
            get => 
                this.baudList;
            set
            {
                this.baudList = value;
                base.RaisePropertyChanged("PrnBaudList");
            }
        }

        public List<string> PrnModelList
        {
            get => 
                this.modelList;
            set
            {
                this.modelList = value;
                base.RaisePropertyChanged("PrnModelList");
            }
        }

        /// <summary>
        /// Calling Add on a list held here changes its contents without any notification; only
        /// assigning a new list through a setter raises one.
        /// </summary>
        public List<string> PrnPortList
        {
            get => 
                this.portList;
            set
            {
                this.portList = value;
                base.RaisePropertyChanged("PrnPortList");
            }
        }
    }
}
