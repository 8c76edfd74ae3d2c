/*
 * Builds the scale's PLU product file as XML and saves it to disk. The XML uses a GB2312
 * declaration and a single PLU root, and each product in the given collection becomes one Plugin
 * element. Each Plugin's children appear in the order they are appended: PluID, PluCode,
 * UnitPrice, Name, Description, TextMessageNo, FixedPrice, BarcodeData, PackageTypeData,
 * TotalData, StandardPLUCode, PLUAUXInfo, AuxFunRecord, RecordText. Only the product's code, name
 * and sellprice vary per item. Everything else is a fixed literal, except the TotalData texts,
 * which come from the class's electronicParam field and the current date. The method is private,
 * so only other members of NewElectronicBusiness can call it.
 */
using System;
using System.Linq;
using System.Windows;
using ElecGetWeight.IDevice;
using Mdll;
using ElecGetWeight.DeviceImp;
using ElecGetWeight.IBaseGetWeight;
using Models.DBModels;
using Models.CommonMode;
using System.Collections.ObjectModel;
using Models.DeviceModels;
using SeviceLayer;
using System.Xml;


namespace ElecGetWeight.BaseGetWeight
{
    /// <summary>
    /// 电子秤2
    /// </summary>
    public partial class NewElectronicBusiness : INewElectronicBusiness
    {
        #region 私有方法定义
        //生成电子秤使用的PLU XML文件
        private void SaveProductsToXml(ObservableCollection<t_bi_product_Model> lt_bi_product, string xmlTargetAdress)
        {
            // The path is used unchanged by Doc.Save at the end, so relative paths resolve against
            // the process's current directory.
            string pluxmlTargetAdress = xmlTargetAdress;  //xml文件存储路径
            // The whole document is built in memory and nothing is written until Doc.Save, so an
            // exception while building leaves any existing file at the path untouched.
            XmlDocument Doc = new XmlDocument();
            // The declaration is appended first so that it precedes the root.
            // XmlDocument.Save(string) writes the file in the encoding named here, which is how
            // the Chinese names and the 元 unit text reach the file as GB2312.
            Doc.AppendChild(Doc.CreateXmlDeclaration("1.0", "GB2312", null));//加入XML的声明段落,设定XML使用"GB2312"编码
            //创建“PLU”节点
            XmlElement XmlElem1 = Doc.CreateElement("PLU");
            //将PLU节点加入到文档Doc中
            Doc.AppendChild(XmlElem1);

            // A null collection makes this foreach throw NullReferenceException before anything is
            // saved. An empty collection still saves a file that holds only the declaration and an
            // empty PLU element.
            foreach (var item in lt_bi_product)
            {
                ///创建“Plugin”节点
                XmlElement plugins = Doc.CreateElement("Plugin");
                // InnerText is set while the element is still empty. Setting InnerText on an
                // element replaces all of its children, so doing this after the child elements
                // were appended would wipe them.
                plugins.InnerText = "";
                // Plugin joins the root before its children are built, so the document tree is the
                // same as if it were appended last.
                XmlElem1.AppendChild(plugins);

                XmlElement PluIdEl = Doc.CreateElement("PluID");
                // The PluID text is whatever item.code.ToString() returns, with no padding or
                // formatting.
                PluIdEl.InnerText = item.code.ToString();
                plugins.AppendChild(PluIdEl);

                XmlElement PluCodeEl = Doc.CreateElement("PluCode");
                // PluCode gets the same literal for every product, so only PluID tells the entries
                // apart.
                PluCodeEl.InnerText = "20000000";
                plugins.AppendChild(PluCodeEl);

                ///创建“UnitPrice”节点
                XmlElement UnitPrice = Doc.CreateElement("UnitPrice");

                XmlElement Price = Doc.CreateElement("Price");
                // Both UnitPrice and FixedPrice carry a Price child of "0.00". The actual selling
                // price goes into BarcodeDataText instead.
                Price.InnerText = "0.00";
                UnitPrice.AppendChild(Price);

                plugins.AppendChild(UnitPrice);



                ///Pugin.Name属性
                XmlElement Name = Doc.CreateElement("Name");
                // Name holds two PluginName elements whose four attributes (locale, type,
                // revision, pluginID) and text are identical. Each is built from its own attribute
                // nodes because an XmlAttribute belongs to one element.
                XmlElement PluginName = Doc.CreateElement("PluginName");
                //创建属性节点
                XmlAttribute locale = Doc.CreateAttribute("locale");
                //给属性赋值
                locale.Value = "zh-CN";
                //将该属性节点加入节点中
                PluginName.Attributes.Append(locale);

                XmlAttribute type = Doc.CreateAttribute("type");
                //给属性赋值
                type.Value = "phrase";
                //将该属性节点加入节点中
                PluginName.Attributes.Append(type);

                XmlAttribute revision = Doc.CreateAttribute("revision");
                //给属性赋值
                revision.Value = "0";
                //将该属性节点加入节点中
                PluginName.Attributes.Append(revision);

                XmlAttribute pluginID = Doc.CreateAttribute("pluginID");
                //给属性赋值
                pluginID.Value = "1";
                //将该属性节点加入节点中
                PluginName.Attributes.Append(pluginID);

                // item.name goes in as text, so characters such as < or & are escaped on save
                // rather than breaking the XML.
                PluginName.InnerText = item.name;
                Name.AppendChild(PluginName);

                XmlElement PluginName2 = Doc.CreateElement("PluginName");
                //创建属性节点
                XmlAttribute locale2 = Doc.CreateAttribute("locale");
                //给属性赋值
                locale2.Value = "zh-CN";
                //将该属性节点加入节点中
                PluginName2.Attributes.Append(locale2);

                XmlAttribute type2 = Doc.CreateAttribute("type");
                //给属性赋值
                type2.Value = "phrase";
                //将该属性节点加入节点中
                PluginName2.Attributes.Append(type2);

                XmlAttribute revision2 = Doc.CreateAttribute("revision");
                //给属性赋值
                revision2.Value = "0";
                //将该属性节点加入节点中
                PluginName2.Attributes.Append(revision2);

                XmlAttribute pluginID2 = Doc.CreateAttribute("pluginID");
                //给属性赋值
                pluginID2.Value = "1";
                //将该属性节点加入节点中
                PluginName2.Attributes.Append(pluginID2);
                // The second PluginName repeats item.name exactly. Changing the product name
                // affects both copies.
                PluginName2.InnerText = item.name;
                Name.AppendChild(PluginName2);
                plugins.AppendChild(Name);

                XmlElement Description = Doc.CreateElement("Description");
                XmlElement PluDescription = Doc.CreateElement("PluDescription");
                // PluDescription and TextMessageNo are fixed literals and do not come from the
                // product.
                PluDescription.InnerText = "1";
                Description.AppendChild(PluDescription);
                plugins.AppendChild(Description);

                XmlElement TextMessageNo = Doc.CreateElement("TextMessageNo");
                TextMessageNo.InnerText = "0";
                plugins.AppendChild(TextMessageNo);

                ///创建“FixedPrice”节点
                XmlElement FixedPrice = Doc.CreateElement("FixedPrice");
                XmlElement FixedPriceValue = Doc.CreateElement("Price");
                FixedPriceValue.InnerText = "0.00";
                FixedPrice.AppendChild(FixedPriceValue);
                plugins.AppendChild(FixedPrice);

                // BarcodeData gets two BarcodeDataText entries. Their attributes match except
                // pluginID, which is "1" here and "0" in the second, and both carry
                // item.sellprice.ToString().
                XmlElement BarcodeData = Doc.CreateElement("BarcodeData");
                XmlElement BarcodeDataText = Doc.CreateElement("BarcodeDataText");
                XmlAttribute pluginID3 = Doc.CreateAttribute("pluginID");
                //给属性赋值
                pluginID3.Value = "1";
                //将该属性节点加入节点中
                BarcodeDataText.Attributes.Append(pluginID3);

                XmlAttribute unit = Doc.CreateAttribute("unit");
                //给属性赋值
                unit.Value = "元";
                //将该属性节点加入节点中
                BarcodeDataText.Attributes.Append(unit);

                XmlAttribute seperate = Doc.CreateAttribute("seperate");
                //给属性赋值
                seperate.Value = "0";
                //将该属性节点加入节点中
                BarcodeDataText.Attributes.Append(seperate);

                XmlAttribute useControlCode = Doc.CreateAttribute("useControlCode");
                //给属性赋值
                useControlCode.Value = "0";
                //将该属性节点加入节点中
                BarcodeDataText.Attributes.Append(useControlCode);

                XmlAttribute Action = Doc.CreateAttribute("Action");
                //给属性赋值
                Action.Value = "1";
                //将该属性节点加入节点中
                BarcodeDataText.Attributes.Append(Action);

                XmlAttribute EncodeCode = Doc.CreateAttribute("EncodeCode");
                //给属性赋值
                EncodeCode.Value = "BCE304";
                //将该属性节点加入节点中
                BarcodeDataText.Attributes.Append(EncodeCode);

                // The price text is whatever sellprice's ToString() produces, with no explicit
                // format or culture.
                BarcodeDataText.InnerText = item.sellprice.ToString();
                BarcodeData.AppendChild(BarcodeDataText);

                XmlElement BarcodeDataText2 = Doc.CreateElement("BarcodeDataText");
                // The pluginID value of "0" is the only difference from the first BarcodeDataText,
                // and it mirrors the 1/0 pair used again in ValidDay.
                XmlAttribute pluginID4 = Doc.CreateAttribute("pluginID");
                //给属性赋值
                pluginID4.Value = "0";
                //将该属性节点加入节点中
                BarcodeDataText2.Attributes.Append(pluginID4);

                XmlAttribute unit2 = Doc.CreateAttribute("unit");
                //给属性赋值
                unit2.Value = "元";
                //将该属性节点加入节点中
                BarcodeDataText2.Attributes.Append(unit2);

                XmlAttribute seperate2 = Doc.CreateAttribute("seperate");
                //给属性赋值
                seperate2.Value = "0";
                //将该属性节点加入节点中
                BarcodeDataText2.Attributes.Append(seperate2);

                XmlAttribute useControlCode2 = Doc.CreateAttribute("useControlCode");
                //给属性赋值
                useControlCode2.Value = "0";
                //将该属性节点加入节点中
                BarcodeDataText2.Attributes.Append(useControlCode2);

                XmlAttribute Action2 = Doc.CreateAttribute("Action");
                //给属性赋值
                Action2.Value = "1";
                //将该属性节点加入节点中
                BarcodeDataText2.Attributes.Append(Action2);

                XmlAttribute EncodeCode2 = Doc.CreateAttribute("EncodeCode");
                //给属性赋值
                EncodeCode2.Value = "BCE304";
                //将该属性节点加入节点中
                BarcodeDataText2.Attributes.Append(EncodeCode2);

                BarcodeDataText2.InnerText = item.sellprice.ToString();
                BarcodeData.AppendChild(BarcodeDataText2);

                plugins.AppendChild(BarcodeData);

                XmlElement PackageTypeData = Doc.CreateElement("PackageTypeData");
                XmlElement WarningPackageType = Doc.CreateElement("WarningPackageType");
                WarningPackageType.InnerText = "0";
                PackageTypeData.AppendChild(WarningPackageType);
                plugins.AppendChild(PackageTypeData);

                // TotalData holds three TotalDataText entries whose unit attributes are the
                // description texts of UnitEnum values, as returned by GetDescription.
                XmlElement TotalData = Doc.CreateElement("TotalData");
                XmlElement TotalDataText = Doc.CreateElement("TotalDataText");
                XmlAttribute revision3 = Doc.CreateAttribute("revision");
                //给属性赋值
                revision3.Value = "0";
                //将该属性节点加入节点中
                TotalDataText.Attributes.Append(revision3);

                XmlAttribute selectUnitPriceUnit = Doc.CreateAttribute("selectUnitPriceUnit");
                //给属性赋值
                selectUnitPriceUnit.Value = UnitEnum.两位小数.GetDescription();
                //将该属性节点加入节点中
                TotalDataText.Attributes.Append(selectUnitPriceUnit);

                XmlAttribute totalPriceUnit = Doc.CreateAttribute("totalPriceUnit");
                //给属性赋值
                totalPriceUnit.Value = UnitEnum.元角分.GetDescription();
                //将该属性节点加入节点中
                TotalDataText.Attributes.Append(totalPriceUnit);
                // The text comes from electronicParam.DigitalScaleBarCodeRetention, so
                // electronicParam must be set before this method runs, or a NullReferenceException
                // is thrown here.
                TotalDataText.InnerText = electronicParam.DigitalScaleBarCodeRetention;
                TotalData.AppendChild(TotalDataText);

                XmlElement TotalDataText2 = Doc.CreateElement("TotalDataText");
                XmlAttribute revision4 = Doc.CreateAttribute("revision");
                //给属性赋值
                revision4.Value = "0";
                //将该属性节点加入节点中
                TotalDataText2.Attributes.Append(revision4);

                XmlAttribute selectUnitPriceUnit2 = Doc.CreateAttribute("selectUnitPriceUnit");
                //给属性赋值
                selectUnitPriceUnit2.Value = UnitEnum.公斤.GetDescription();
                //将该属性节点加入节点中
                TotalDataText2.Attributes.Append(selectUnitPriceUnit2);

                XmlAttribute totalPriceUnit2 = Doc.CreateAttribute("totalPriceUnit");
                //给属性赋值
                totalPriceUnit2.Value = UnitEnum.元分.GetDescription();
                //将该属性节点加入节点中
                TotalDataText2.Attributes.Append(totalPriceUnit2);
                TotalDataText2.InnerText = electronicParam.DigitalScaleBarCodeRetention;
                TotalData.AppendChild(TotalDataText2);

                // The third entry uses 元角分 and 元分 and gets no inline comments, but it is built the
                // same way as the two above.
                XmlElement TotalDataText3 = Doc.CreateElement("TotalDataText");
                XmlAttribute revision5 = Doc.CreateAttribute("revision");
                revision5.Value = "0";
                TotalDataText3.Attributes.Append(revision5);

                XmlAttribute selectUnitPriceUnit3 = Doc.CreateAttribute("selectUnitPriceUnit");
                selectUnitPriceUnit3.Value = UnitEnum.元角分.GetDescription();
                TotalDataText3.Attributes.Append(selectUnitPriceUnit3);

                XmlAttribute totalPriceUnit3 = Doc.CreateAttribute("totalPriceUnit");
                totalPriceUnit3.Value = UnitEnum.元分.GetDescription();
                TotalDataText3.Attributes.Append(totalPriceUnit3);

                // The date is read once per product, in yyyy-MM-dd form. A run that crosses
                // midnight can therefore stamp different products with different dates.
                TotalDataText3.InnerText = DateTime.Now.ToString("yyyy-MM-dd");
                TotalData.AppendChild(TotalDataText3);

                plugins.AppendChild(TotalData);
                XmlElement StandardPLUCode = Doc.CreateElement("StandardPLUCode");
                // StandardPLUCode and the StandardPLU attribute on RecordText hold the same
                // literal. Editing one without the other makes them disagree.
                StandardPLUCode.InnerText = "2101000000003";
                plugins.AppendChild(StandardPLUCode);

                XmlElement pPLUAUXInfo = Doc.CreateElement("PLUAUXInfo");
                XmlElement ValidDay = Doc.CreateElement("ValidDay");
                XmlAttribute pluginID5 = Doc.CreateAttribute("pluginID");
                pluginID5.Value = "1";
                ValidDay.Attributes.Append(pluginID5);
                // Both ValidDay entries hold "360" and differ only in pluginID, 1 then 0.
                ValidDay.InnerText = "360";
                pPLUAUXInfo.AppendChild(ValidDay);

                XmlElement ValidDay2 = Doc.CreateElement("ValidDay");
                XmlAttribute pluginID6 = Doc.CreateAttribute("pluginID");
                pluginID6.Value = "0";
                ValidDay2.Attributes.Append(pluginID6);
                ValidDay2.InnerText = "360";
                pPLUAUXInfo.AppendChild(ValidDay2);
                plugins.AppendChild(pPLUAUXInfo);

                XmlElement AuxFunRecord = Doc.CreateElement("AuxFunRecord");
                XmlElement WeighUnit = Doc.CreateElement("WeighUnit");
                // WeighUnit is fixed to Kilogram for every product, regardless of any product
                // field.
                WeighUnit.InnerText = "Kilogram";
                AuxFunRecord.AppendChild(WeighUnit);
                plugins.AppendChild(AuxFunRecord);

                XmlElement RecordText = Doc.CreateElement("RecordText");
                XmlAttribute unit3 = Doc.CreateAttribute("unit");
                unit3.Value = "元";
                RecordText.Attributes.Append(unit3);

                XmlAttribute StandardPLU = Doc.CreateAttribute("StandardPLU");
                StandardPLU.Value = "2101000000003";
                RecordText.Attributes.Append(StandardPLU);
                // RecordText is a constant string repeated in every Plugin, with the unit
                // attribute 元 and the same StandardPLU value.
                RecordText.InnerText = "样例商户-一体机";
                plugins.AppendChild(RecordText);
            }

            //将XML文件保存到path中(相对路径和绝对路径都可以,具体哪个能在bin下面找到就用哪个
            Doc.Save(pluxmlTargetAdress);
        }
        #endregion
    }
}
