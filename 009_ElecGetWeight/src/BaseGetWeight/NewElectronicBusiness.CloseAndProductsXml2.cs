/*
 * Closes the active weighing-scale connection and exports a product list as an XML file.
 * closeElecDev reads the electronicParam settings to choose a close routine for the configured
 * scale and records the outcome in the shared isConnected and closeSucceeded fields, which it also
 * returns. SaveProductsToXml2 writes one fixed-layout record per product under a single root
 * element. The two methods share no state.
 */
using Models.ConfigModels;
using Models.DBModels;
using Models.DeviceModels;
using Models.EventModels;
using Newtonsoft.Json;
using SeviceLayer;
using System;
using System.Collections.ObjectModel;
using System.IO.Ports;
using System.Security.Cryptography;
using System.Windows.Threading;
using System.Xml;
using System.Runtime;
using MethodLayer;
using MethodLayer.HelpMethod;
using System.Runtime.InteropServices.ComTypes;
using ElecGetWeight.IBaseGetWeight;
using ElecGetWeight.Unils;

namespace ElecGetWeight.BaseGetWeight
{
    public partial class NewElectronicBusiness :INewElectronicBusiness
    {
        /// <summary>
        /// Returns false when the scale is configured for COM or when an exception is caught.
        /// Otherwise it returns whatever closeSucceeded holds after the chosen branch.
        /// </summary>
        public bool closeElecDev()
        {
            Log4NetService.NotesToFile("执行关闭电子秤方法。");
            // ElecPort and ElecName are lowercased before the try block, so a null in either
            // throws to the caller instead of being logged. A port of "COM" in any letter case
            // skips every close step and returns false.
            if (!"com".Equals(electronicParam.ElecPort.ToLower()) && !"串口".Equals(electronicParam.ElecName.ToLower()))
            {
                try
                {
                    // Only the network port type reaches a device-specific close. Other port types
                    // only reset the flags.
                    if (electronicParam.PortType == "网口")
                    {
                        // With any ElecInitDLL value other than "初始化", nothing is changed. The
                        // method then returns the closeSucceeded value left from an earlier call.
                        if (electronicParam.ElecInitDLL == "初始化")
                        {
                            // The switch has no default, so an unlisted ElecName changes neither
                            // flag and falls through to the same stale return.
                            switch (electronicParam.ElecName)
                            {
                                case "精锐绍兴电子秤":
                                    {
                                        // Each case acts only while isConnected is true, so a
                                        // second close on an already closed scale leaves the flags
                                        // as they are.
                                        if (isConnected)
                                        {
                                            // The port is closed before the communication object
                                            // is destroyed. closeSucceeded is set true without
                                            // checking either call.
                                            closePS1Port();
                                            destoryPS1Comm();
                                            isConnected = false;
                                            closeSucceeded = true;
                                        }
                                        break;
                                    }
                                // Uses the same close sequence as the previous case.
                                case "精锐嘉兴电子秤":
                                    {
                                        if (isConnected)
                                        {
                                            closePS1Port();
                                            destoryPS1Comm();
                                            isConnected = false;
                                            closeSucceeded = true;
                                        }
                                        break;
                                    }
                                case "杰福":
                                    {
                                        if (isConnected)
                                        {
                                            // closeSucceeded takes the result of CloseADCom, so a
                                            // failed close is reported even though isConnected is
                                            // still cleared.
                                            closeSucceeded = CloseADCom();
                                            isConnected = false;
                                        }
                                        break;
                                    }
                                case "杰曼":
                                    {
                                        if (isConnected)
                                        {
                                            // isConnected ends false whatever Disconnect_pc
                                            // returns, and closeSucceeded takes its result
                                            // in this branch.
                                            closeSucceeded = Disconnect_pc();
                                            isConnected = false;
                                        }
                                        break;
                                    }
                                case "智汽":
                                    {
                                        if (isConnected)
                                        {
                                            // isConnected ends false whatever ZhiQiDisconnect_pc
                                            // returns, and closeSucceeded takes its result
                                            // here.
                                            closeSucceeded = ZhiQiDisconnect_pc();//关闭接口
                                            isConnected = false;
                                        }
                                        break;
                                    }
                                case "蜀测":
                                    {
                                        if (isConnected)
                                        {
                                            // Shares the CloseADCom routine with the "杰福" case and
                                            // reports its result the same way.
                                            closeSucceeded = CloseADCom();
                                            isConnected = false;
                                        }
                                        break;
                                    }
                                case "杰显":
                                    {
                                        if (isConnected)
                                        {
                                            // The outcome comes from CloseDevice's return value,
                                            // unlike the cases that set true unconditionally.
                                            closeSucceeded = CloseDevice();
                                            isConnected = false;
                                        }
                                        break;
                                    }
                                case "萨特里斯":
                                    {
                                        if (isConnected)
                                        {
                                            // The result of CloseACSSCom is not used. Success is
                                            // always reported once the call completes without
                                            // throwing.
                                            CloseACSSCom();
                                            isConnected = false;
                                            closeSucceeded = true;
                                        }
                                        break;
                                    }
                                case "汉桥":
                                    {
                                        if (isConnected)
                                        {
                                            // No device call is made here. Clearing the flag is
                                            // the whole close, and it counts as success.
                                            isConnected = false;
                                            closeSucceeded = true;
                                        }
                                        break;
                                    }
                                case "博普特":
                                    {
                                        if (isConnected == true)
                                        {
                                            // As in the "萨特里斯" case, success is set after the
                                            // call, whatever the call returns.
                                            CloseACS373Com();
                                            isConnected = false;
                                            closeSucceeded = true;
                                        }
                                        break;
                                    }
                            }
                        }
                    }
                    else if (electronicParam.PortType == "串口")
                    {
                        // A serial port type is not closed here. The flags are marked disconnected
                        // and unsuccessful.
                        isConnected = false;
                        closeSucceeded = false;
                    }
                    else
                    {
                        // Any other port type gets the same treatment as serial.
                        isConnected = false;
                        closeSucceeded = false;
                    }
                }
                catch (Exception e)
                {
                    // The exception is logged and false is returned. The closing log line is
                    // skipped, and the flags keep whatever values were set before the throw.
                    Log4NetService.NotesToFile("关闭秤异常：" + e.Message);
                    return false;
                }
                Log4NetService.NotesToFile("执行关闭电子秤方法结束。");
                return closeSucceeded;
            }
            else
            {
                // The COM path never touches isConnected or closeSucceeded.
                return false;
            }
        }



        /// <summary>
        /// Builds the whole document in memory and writes it in one Save call, replacing any file
        /// at fileName. An empty collection yields a file holding only an empty root element, and a
        /// null collection throws at the foreach.
        /// </summary>
        private void SaveProductsToXml2(ObservableCollection<t_bi_product_Model> pro, string fileName)
        {
            string xmlPath = fileName;
            XmlDocument XmlDoc = new XmlDocument();
            // The declaration names GBK, and XmlDocument.Save writes the file using the encoding
            // given in this declaration.
            XmlDoc.AppendChild(XmlDoc.CreateXmlDeclaration("1.0", "GBK", null));//创建类型声明节点         
            XmlElement Table = XmlDoc.CreateElement("root");//创建一个根节点
            XmlDoc.AppendChild(Table);
            foreach (var item in pro)
            {
                // Each product becomes one "d" element whose children appear in a fixed order.
                // Only id, name, sellprice and mprice1 come from the model.
                XmlElement Table_Item = XmlDoc.CreateElement("d");//创建一个节点,写入数据库中的数据
                // The element is cleared first and then filled only with child elements, so it
                // carries no text of its own.
                Table_Item.InnerText = "";
                Table.AppendChild(Table_Item);//将Item追加到Table节点中

                XmlElement Item_id = XmlDoc.CreateElement("id");
                Item_id.InnerText = item.id.ToString();
                Table_Item.AppendChild(Item_id);

                XmlElement Item_name = XmlDoc.CreateElement("name");
                Item_name.InnerText = item.name;
                Table_Item.AppendChild(Item_name);

                // The nameEN and nameTW fields are always written empty.
                XmlElement Item_nameEN = XmlDoc.CreateElement("nameEN");
                Item_nameEN.InnerText = "";
                Table_Item.AppendChild(Item_nameEN);

                XmlElement Item_nameTW = XmlDoc.CreateElement("nameTW");
                Item_nameTW.InnerText = "";
                Table_Item.AppendChild(Item_nameTW);

                // Starting here, type_id and the cost, VIP, commission, same-name and manage-type
                // fields are always written as "0". For a product with id 5 and name "A", the
                // record holds id 5, name A, those zeros, the product's sellprice and its mprice1.
                XmlElement Item_type_id = XmlDoc.CreateElement("type_id");
                Item_type_id.InnerText = "0";
                Table_Item.AppendChild(Item_type_id);

                XmlElement Item_sellprice = XmlDoc.CreateElement("sellprice");
                // Prices are written with the numeric type's default ToString, so their format
                // follows the current culture.
                Item_sellprice.InnerText = item.sellprice.ToString();
                Table_Item.AppendChild(Item_sellprice);

                XmlElement Item_costprice = XmlDoc.CreateElement("costprice");
                Item_costprice.InnerText = "0";
                Table_Item.AppendChild(Item_costprice);

                XmlElement Item_viptype = XmlDoc.CreateElement("viptype");
                Item_viptype.InnerText = "0";
                Table_Item.AppendChild(Item_viptype);

                XmlElement Item_vipdis = XmlDoc.CreateElement("vipdis");
                Item_vipdis.InnerText = "0";
                Table_Item.AppendChild(Item_vipdis);

                XmlElement Item_commission = XmlDoc.CreateElement("commission");
                Item_commission.InnerText = "0";
                Table_Item.AppendChild(Item_commission);

                XmlElement Item_commistype = XmlDoc.CreateElement("commistype");
                Item_commistype.InnerText = "0";
                Table_Item.AppendChild(Item_commistype);

                XmlElement Item_samenamemark = XmlDoc.CreateElement("samenamemark");
                Item_samenamemark.InnerText = "0";
                Table_Item.AppendChild(Item_samenamemark);

                XmlElement Item_managetype = XmlDoc.CreateElement ("managetype");
                Item_managetype.InnerText = "0";
                Table_Item.AppendChild(Item_managetype);

                // mprice1 is the last child element, after the fixed-value fields.
                XmlElement Item_mprice1 = XmlDoc.CreateElement("mprice1");
                Item_mprice1.InnerText = item.mprice1.ToString();
                Table_Item.AppendChild(Item_mprice1);
            }
            // Nothing is written until the loop has finished. An exception raised while building
            // the records therefore leaves any existing file untouched.
            XmlDoc.Save(xmlPath);            
        }       

    }
}
