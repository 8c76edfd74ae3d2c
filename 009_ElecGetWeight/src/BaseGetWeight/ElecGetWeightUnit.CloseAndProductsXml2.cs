/*
 * Closes the connected electronic scale based on its configured port type, driver mode and scale
 * model, and writes a product list to an XML file. closeElecDev reads its settings from
 * U3Inax7q6T9 and picks a close routine by ElecName. It then clears deviceConnected, logs, and
 * returns WxWnaruNtdw as the outcome. Because most models only close when deviceConnected is true,
 * a scale already marked disconnected is left untouched and the earlier WxWnaruNtdw value is
 * returned. ExportProductsToXml2 builds a new document in memory with one row per product and
 * saves it to the given path in a single step.
 */
using ElecGetWeight.IBaseGetWeight;
using Models.DBModels;
using Models.DeviceModels;
using Newtonsoft.Json;
using SeviceLayer;
using SeviceLayer.InterfaceService;
using System;
using System.Collections.ObjectModel;
using System.IO.Ports;
using System.Xml;

namespace ElecGetWeight.BaseGetWeight
{
    public partial class ElecGetWeightUnit : IElecGetWeightUnit
    {
        /// <summary>
        /// 关闭电子秤
        /// </summary>
        /// <returns></returns>
        public bool closeElecDev()
        {
            // Both values are lowercased before comparing, so "COM0" or "Com0Com" also match. This
            // check sits outside the try block, so a null ElecPort or ElecName throws here instead
            // of being logged.
            if ("com0".Equals(U3Inax7q6T9.ElecPort.ToLower()) || "com0com".Equals(U3Inax7q6T9.ElecName.ToLower()))
            {
                // Returns early without changing deviceConnected and without writing any log
                // entry.
                return false;
            }
            try
            {
                if (U3Inax7q6T9.PortType == "0")//串口类型
                {
                    // If ElecInitDLL is anything other than "0", no close is attempted, but the
                    // method still logs that the scale is closed and returns whatever WxWnaruNtdw
                    // already held.
                    if (U3Inax7q6T9.ElecInitDLL == "0")
                    {
                        // Model names are matched exactly and case-sensitively. A name that
                        // matches no case falls to default, which changes nothing.
                        switch (U3Inax7q6T9.ElecName)
                        {
                            case "40PLUS":
                                if (deviceConnected)
                                {
                                    // The port is closed before its communication object is
                                    // destroyed. The result is then set to true, because neither
                                    // call's outcome is checked.
                                    closePS1Port();
                                    destoryPS1Comm();
                                    deviceConnected = false;
                                    WxWnaruNtdw = true;
                                }
                                break;
                            case "JC5000":
                                if (deviceConnected)
                                {
                                    closePS1Port();
                                    destoryPS1Comm();
                                    deviceConnected = false;
                                    WxWnaruNtdw = true;
                                }
                                break;
                            case "bao":
                                if (deviceConnected)
                                {
                                    closePS1Port();
                                    destoryPS1Comm();
                                    deviceConnected = false;
                                    WxWnaruNtdw = true;
                                }
                                break;
                            case "D001":
                                if (deviceConnected)
                                {
                                    // Both models close through DingJianOS2New.__Close and report
                                    // true whatever that call did.
                                    DingJianOS2New.__Close();
                                    deviceConnected = false;
                                    WxWnaruNtdw = true;
                                }
                                break;
                            case "D009new":
                                if (deviceConnected)
                                {
                                    DingJianOS2New.__Close();
                                    deviceConnected = false;
                                    WxWnaruNtdw = true;
                                }
                                break;
                            case "purelink":
                                if (deviceConnected)
                                {
                                    // The result comes from CloseADCom's return value, so a failed
                                    // close reports false even though deviceConnected is still
                                    // cleared. The kunshun, shxielding, ABCN-20, ACS383 and
                                    // ZHUONTUO branches follow the same pattern with their own
                                    // routines.
                                    WxWnaruNtdw = CloseADCom();
                                    deviceConnected = false;
                                }
                                break;
                            case "kunshun":
                                if (deviceConnected)
                                {
                                    WxWnaruNtdw = Disconnect_pc();
                                    deviceConnected = false;
                                }
                                break;
                            case "shxielding":
                                if (deviceConnected)
                                {
                                    WxWnaruNtdw = EB_Disconnect();
                                    deviceConnected = false;
                                }
                                break;
                            case "ABCN-20":
                                if (deviceConnected)
                                {
                                    WxWnaruNtdw = CloseADCom();
                                    deviceConnected = false;
                                }
                                break;
                            case "ACS383":
                                if (deviceConnected)
                                {
                                    WxWnaruNtdw = CloseDevice();
                                    deviceConnected = false;
                                }
                                break;
                            case "ACS393":
                                if (deviceConnected)
                                {
                                    // ACS393 and acs373 ignore the close routine's outcome and
                                    // always report true once they run.
                                    CloseACSSCom();
                                    deviceConnected = false;
                                    WxWnaruNtdw = true;
                                }
                                break;
                            case "ES-399_A":
                                if (!deviceConnected)
                                {
                                    deviceConnected = false;
                                    WxWnaruNtdw = true;
                                }
                                break;
                            case "ES-399_B":
                                if (!deviceConnected)
                                {
                                    deviceConnected = false;
                                    WxWnaruNtdw = true;
                                }
                                break;
                            case "acs373":
                                if (deviceConnected)
                                {
                                    CloseACS373Com();
                                    deviceConnected = false;
                                    WxWnaruNtdw = true;
                                }
                                break;
                            case "ZHUONTUO":
                                if (deviceConnected)
                                {
                                    WxWnaruNtdw = CloseADCom();
                                    deviceConnected = false;
                                }
                                break;
                            default:
                                break;
                        }
                    }
                }
                else if (U3Inax7q6T9.PortType == "1")//网口类型
                {
                    // For a network port no close call is made. The connection flag is cleared and
                    // the method returns false.
                    deviceConnected = false;
                    WxWnaruNtdw = false;
                }
                else
                {
                    // Any other PortType value is handled the same way as a network port: the flag
                    // is cleared and false is returned.
                    deviceConnected = false;
                    WxWnaruNtdw = false;
                }

            }
            catch (Exception ex)
            {
                // An exception from any close routine is logged and turned into false.
                // deviceConnected keeps the value it had when the exception was thrown, so it
                // usually stays true.
                Log4NetService.NotesToFile("关闭电子秤出错了" + ex.Message);

                return false;
            }


            // This runs on every path that gets past the try block, including when nothing was
            // closed or when the result is false.
            Log4NetService.NotesToFile("电子秤已经关闭");

            return WxWnaruNtdw;
        }

        /// <summary>
        /// 多条产品信息写入xml
        /// </summary>
        /// <param name="t_bi_productObsCollection"></param>
        /// <param name="path"></param>
        private void ExportProductsToXml2(ObservableCollection<t_bi_product_Model> t_bi_productObsCollection, string path)
        {
            string xpath = path;

            // A fresh document is built on each call, and the final Save replaces any file already
            // at the path.
            XmlDocument doc = new XmlDocument();

            // The UTF-8 declaration must be appended before the root element so it becomes the
            // first node of the document.
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "UTF-8", null));
            XmlElement root = doc.CreateElement("root");
            doc.AppendChild(root);
            // An empty collection produces a file with only an empty root element. A null
            // collection throws at the foreach.
            foreach (t_bi_product_Model p in t_bi_productObsCollection)
            {
                XmlElement child = doc.CreateElement("row");
                // Clears the row's text before any child elements are added, so the row ends up
                // holding only the child elements.
                child.InnerText = "";
                root.AppendChild(child);


                XmlElement id = doc.CreateElement("id");
                // Numeric values are written with ToString and no explicit format provider, so the
                // current culture decides the number formatting.
                id.InnerText = p.id.ToString();//id
                child.AppendChild(id);


                XmlElement name = doc.CreateElement("name");
                name.InnerText = p.name;
                child.AppendChild(name);


                // Columns that have no source on the product model are written as the constant "0"
                // for every row.
                XmlElement ediflag = doc.CreateElement("ediflag");
                ediflag.InnerText = "0";
                child.AppendChild(ediflag);


                XmlElement combinekey = doc.CreateElement("combinekey");
                combinekey.InnerText = "0";
                child.AppendChild(combinekey);


                XmlElement faddedno = doc.CreateElement("faddedno");
                faddedno.InnerText = "0";
                child.AppendChild(faddedno);


                XmlElement price = doc.CreateElement("price");
                price.InnerText = p.sellprice.ToString();
                child.AppendChild(price);


                XmlElement isWeight = doc.CreateElement("isWeight");
                // Every product is marked as weighed and given the unit 千克 (kilogram), whatever
                // its own settings are.
                isWeight.InnerText = "1";
                child.AppendChild(isWeight);


                XmlElement codekind = doc.CreateElement("codekind");
                codekind.InnerText = "0";
                child.AppendChild(codekind);


                XmlElement unit = doc.CreateElement("unit");
                unit.InnerText = "千克";
                child.AppendChild(unit);

                XmlElement bitmapfile = doc.CreateElement("bitmapfile");
                bitmapfile.InnerText = "0";
                child.AppendChild(bitmapfile);


                XmlElement classid = doc.CreateElement("classid");
                classid.InnerText = "0";
                child.AppendChild(classid);


                XmlElement productcode = doc.CreateElement("productcode");
                productcode.InnerText = "0";
                child.AppendChild(productcode);


                XmlElement stotaltime = doc.CreateElement("stotaltime");
                stotaltime.InnerText = "0";
                child.AppendChild(stotaltime);


                XmlElement mprice1 = doc.CreateElement("mprice1");
                // mprice1 is copied from the product in the same way as price, which is taken from
                // sellprice.
                mprice1.InnerText = p.mprice1.ToString();
                child.AppendChild(mprice1);
            }
            // Errors from Save, such as an invalid or unwritable path, are not caught here and
            // propagate to the caller.
            doc.Save(xpath);
        }
    }
}
