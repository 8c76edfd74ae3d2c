/*
 * Turns a collection of product models into one XML document and writes it to a file. The method
 * builds the whole tree in memory with XmlDocument: an XML declaration, a ROWSET root, and one ROW
 * per product. Each ROW gets a fixed sequence of child elements and attributes, and the file is
 * saved once, after the loop. Only the product's code, name and sellprice come from the input. The
 * rest of each row comes from StringDecoder.Decode calls with constant arguments, from
 * U3Inax7q6T9.DigitalScaleBarCodeRetention and from the current clock. The method is private, so
 * only code inside the ElecGetWeightUnit partial class can call it.
 */
using System;
using System.Collections.ObjectModel;
using System.Xml;
using ElecGetWeight.IBaseGetWeight;
using Models.DBModels;

namespace ElecGetWeight.BaseGetWeight
{
    using StringDecoder = global::StringDecoder.StringDecoder;
    /// <summary>
    /// 称重计量秤基础类（电子秤）
    /// </summary>
    public partial class ElecGetWeightUnit : IElecGetWeightUnit
    {
        /// <summary>
        /// 生成电子秤XML文件
        /// </summary>
        /// <param name="productmodel">产品型号</param>
        /// <param name="path">文件缓存路径</param>
        private void ExportProductsToXml(ObservableCollection<t_bi_product_Model> productmodel, string path)
        {
            // The path is not checked here; only the Save call after the loop uses it. A bad path
            // therefore fails only after every row has been built in memory. If anything throws
            // while rows are built (for example, a null collection makes the foreach throw),
            // nothing is written. An empty collection still produces a file holding an empty
            // ROWSET root. Save replaces any existing file at the path and writes it in the
            // encoding named by the declaration. The declaration must be the document's first
            // child, which is why it is appended before the root.
            string urpath = path;
            //新建一个xml文件
            XmlDocument xmlDoc = new XmlDocument();

            //xml第一行标签内容-固定不变
            xmlDoc.AppendChild(xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null));
            //创建一个xml根节点<ROWSET>
            XmlElement xmlRoot = xmlDoc.CreateElement("ROWSET");
            //加入到xml文档中
            xmlDoc.AppendChild(xmlRoot);

            //遍历产品集合
            foreach (var t in productmodel)
            {
                //创建<ROW>节点
                XmlElement xmlEleRow = xmlDoc.CreateElement("ROW");
                //设置节点内容为空
                xmlEleRow.InnerText = string.Empty;
                //加入根节点中
                xmlRoot.AppendChild(xmlEleRow);

                //创建一个节点<PLU>
                XmlElement xmlElePlu = xmlDoc.CreateElement("PLU");
                //设置节点内容
                xmlElePlu.InnerText = t.code.ToString();
                //加入上一级<ROW>节点中
                xmlEleRow.AppendChild(xmlElePlu);

                //创建一个节点<Message Number>
                XmlElement xmlEleMessageNumber = xmlDoc.CreateElement("Message_Number");
                //设置节点内容
                xmlEleMessageNumber.InnerText = StringDecoder.Decode(2996);
                //加入上一级<ROW>节点中
                xmlEleRow.AppendChild(xmlEleMessageNumber);

                //创建一个节点
                XmlElement xmlEleFirstGroup = xmlDoc.CreateElement(StringDecoder.Decode(7370));
                //创建一个子节点
                XmlElement xmlEleFirstGroupItem = xmlDoc.CreateElement(StringDecoder.Decode(7410));
                //设置节点内容
                xmlEleFirstGroupItem.InnerText = StringDecoder.Decode(3002);
                //将子节点加入上一级节点中
                xmlEleFirstGroup.AppendChild(xmlEleFirstGroupItem);
                //加入上一级<ROW>节点中
                xmlEleRow.AppendChild(xmlEleFirstGroup);

                //创建一个节点<DESCRIPTION_CODE>节点
                XmlElement xmlEleDescriptionCode = xmlDoc.CreateElement("DESCRIPTION_CODE");

                //创建一个节点<DESCRIPTION>节点
                XmlElement xmlEleDescription = xmlDoc.CreateElement("DESCRIPTION");
                //创建一个<xml文档>属性
                XmlAttribute descriptionAttri = xmlDoc.CreateAttribute("type");
                //设置属性值
                descriptionAttri.Value = StringDecoder.Decode(2996);
                //将属性附加到<DESCRIPTION>节点中
                xmlEleDescription.Attributes.Append(descriptionAttri);
                //再次创建一个<xml文档>属性
                XmlAttribute xmlDescLength = xmlDoc.CreateAttribute(StringDecoder.Decode(7510));
                //设置属性值
                xmlDescLength.Value = StringDecoder.Decode(7530);
                //将属性附加到<DESCRIPTION>节点中
                xmlEleDescription.Attributes.Append(xmlDescLength);
                //创建一个<xml文档>属性
                XmlAttribute xmlDescMaximum = xmlDoc.CreateAttribute(StringDecoder.Decode(7540));
                //设置属性值
                xmlDescMaximum.Value = StringDecoder.Decode(7552);
                //将属性附加到<DESCRIPTION>节点中
                xmlEleDescription.Attributes.Append(xmlDescMaximum);
                //创建一个<xml文档>属性
                XmlAttribute xmlDescMinimum = xmlDoc.CreateAttribute(StringDecoder.Decode(7572));
                //设置属性值
                xmlDescMinimum.Value = StringDecoder.Decode(2996);
                //将属性附加到<DESCRIPTION>节点中
                xmlEleDescription.Attributes.Append(xmlDescMinimum);
                // InnerText escapes markup characters, so a name such as "A&B" is stored as
                // "A&amp;B" and reads back unchanged. This DESCRIPTION and the second one built
                // below carry the same name and the same four attributes, appended in the same
                // order. They differ only in the value of the "type" attribute: Decode(2996) here
                // and Decode(3002) there.
                xmlEleDescription.InnerText = t.name;
                //将<DESCRIPTION>节点加入<DESCRIPTION_CODE>节点中
                xmlEleDescriptionCode.AppendChild(xmlEleDescription);

                //再创建一个<DESCRIPTION>节点
                XmlElement xmlEleDescription1 = xmlDoc.CreateElement("DESCRIPTION");
                //创建一个<xml文档>属性
                XmlAttribute xmlDescUrl = xmlDoc.CreateAttribute("type");
                //设置属性值
                xmlDescUrl.Value = StringDecoder.Decode(3002);
                //将属性附加到<DESCRIPTION>节点中
                xmlEleDescription1.Attributes.Append(xmlDescUrl);
                //再次创建一个<xml文档>属性
                XmlAttribute xmlDescLeng = xmlDoc.CreateAttribute(StringDecoder.Decode(7510));
                //设置属性值
                xmlDescLeng.Value = StringDecoder.Decode(7530);
                //将属性附加到<DESCRIPTION>节点中
                xmlEleDescription1.Attributes.Append(xmlDescLeng);
                //创建一个<xml文档>属性
                XmlAttribute xmlDescMaxium = xmlDoc.CreateAttribute(StringDecoder.Decode(7540));
                //设置属性值
                xmlDescMaxium.Value = StringDecoder.Decode(7552);
                //将属性附加到<DESCRIPTION>节点中
                xmlEleDescription1.Attributes.Append(xmlDescMaxium);
                //创建一个<xml文档>属性
                XmlAttribute xmlDescMinium = xmlDoc.CreateAttribute(StringDecoder.Decode(7572));
                //设置属性值
                xmlDescMinium.Value = StringDecoder.Decode(2996);
                //将属性附加到<DESCRIPTION>节点中
                xmlEleDescription1.Attributes.Append(xmlDescMinium);
                // The second DESCRIPTION is appended after the first, so in the output the
                // Decode(2996) type always comes before the Decode(3002) type. DESCRIPTION_CODE is
                // attached to ROW only now, after both children. Its place in the row is set by
                // this AppendChild, which puts it after the first group element and before the
                // second.
                xmlEleDescription1.InnerText = t.name;
                //将<DESCRIPTION>节点加入<DESCRIPTION_CODE>节点中
                xmlEleDescriptionCode.AppendChild(xmlEleDescription1);
                //将<DESCRIPTION_CODE>节点加入上一级<ROW>节点中
                xmlEleRow.AppendChild(xmlEleDescriptionCode);

                //创建一个节点
                XmlElement xmlEleSecondGroup = xmlDoc.CreateElement(StringDecoder.Decode(7586));
                //创建一个子节点
                XmlElement xmlEleSecondGroupItem = xmlDoc.CreateElement(StringDecoder.Decode(7612));
                //设置节点内容
                xmlEleSecondGroupItem.InnerText = StringDecoder.Decode(2996);
                //将子节点加入上一级节点中
                xmlEleSecondGroup.AppendChild(xmlEleSecondGroupItem);
                //加入上一级<ROW>节点中
                xmlEleRow.AppendChild(xmlEleSecondGroup);

                //创建一个节点
                XmlElement xmlEleFlag = xmlDoc.CreateElement(StringDecoder.Decode(7636));
                //设置节点内容
                xmlEleFlag.InnerText = StringDecoder.Decode(3002);
                //加入上一级<ROW>节点中
                xmlEleRow.AppendChild(xmlEleFlag);

                //创建一个节点
                XmlElement xmlEleThirdGroup = xmlDoc.CreateElement(StringDecoder.Decode(7662));
                //创建一个子节点
                XmlElement xmlEleThirdGroupItem = xmlDoc.CreateElement(StringDecoder.Decode(7676));
                //设置节点内容
                xmlEleThirdGroupItem.InnerText = StringDecoder.Decode(3002);
                //将子节点加入上一级节点中
                xmlEleThirdGroup.AppendChild(xmlEleThirdGroupItem);
                //加入上一级<ROW>节点中
                xmlEleRow.AppendChild(xmlEleThirdGroup);

                //创建一个节点<PRICE_1_TARE>节点
                XmlElement xmlElePrice1Tare = xmlDoc.CreateElement("PRICE_1_TARE");

                //创建一个节点<PRICE1>节点
                XmlElement xmlElePrice1 = xmlDoc.CreateElement("PRICE1");
                //创建一个<xml文档>属性
                XmlAttribute xmlEtxtPrice1 = xmlDoc.CreateAttribute(StringDecoder.Decode(7572));
                //设置属性值
                xmlEtxtPrice1.Value = StringDecoder.Decode(2996);
                //将属性附加到<PRICE1>节点中
                xmlElePrice1.Attributes.Append(xmlEtxtPrice1);
                //再次创建一个<xml文档>属性
                XmlAttribute xmlTxtCommentary = xmlDoc.CreateAttribute("Commentary");
                //设置属性值
                xmlTxtCommentary.Value = StringDecoder.Decode(7776);
                //将属性附加到<PRICE1>节点中
                xmlElePrice1.Attributes.Append(xmlTxtCommentary);
                //创建一个<xml文档>属性
                XmlAttribute xmlTxtLength = xmlDoc.CreateAttribute(StringDecoder.Decode(7786));
                //设置属性值
                xmlTxtLength.Value = StringDecoder.Decode(7824);
                //将属性附加到<PRICE1>节点中
                xmlElePrice1.Attributes.Append(xmlTxtLength);
                //创建一个<xml文档>属性
                XmlAttribute xmlTxtMaximum = xmlDoc.CreateAttribute(StringDecoder.Decode(7836));
                //设置属性值
                xmlTxtMaximum.Value = StringDecoder.Decode(7824);
                //将属性附加到<PRICE1>节点中
                xmlElePrice1.Attributes.Append(xmlTxtMaximum);
                //创建一个<xml文档>属性
                XmlAttribute xmlTxtMinimum = xmlDoc.CreateAttribute(StringDecoder.Decode(7864));
                //设置属性值
                xmlTxtMinimum.Value = StringDecoder.Decode(2996);
                //将属性附加到<PRICE1>节点中
                xmlElePrice1.Attributes.Append(xmlTxtMinimum);
                //创建一个<xml文档>属性
                XmlAttribute xmlTxtExtra = xmlDoc.CreateAttribute(StringDecoder.Decode(7884));
                //设置属性值
                xmlTxtExtra.Value = StringDecoder.Decode(7904);
                //将属性附加到<PRICE1>节点中
                xmlElePrice1.Attributes.Append(xmlTxtExtra);
                // ToString() is called with no format or culture. If sellprice is a decimal or
                // floating type, the current culture's decimal separator is used, so 12.5 becomes
                // "12,5" under a culture that writes a comma. The second PRICE1 below repeats
                // these attribute values: Commentary from Decode(7776), Decode(7824) for both the
                // Decode(7786) and Decode(7836) attributes, Decode(2996) for Decode(7864), and
                // Decode(7904) for Decode(7884).
                xmlElePrice1.InnerText = t.sellprice.ToString();
                //将<PRICE1>节点加入<PRICE_1_TARE>节点中
                xmlElePrice1Tare.AppendChild(xmlElePrice1);

                //再次创建一个节点<PRICE1>节点
                XmlElement xmlElePrice2 = xmlDoc.CreateElement("PRICE1");
                //创建一个<xml文档>属性
                XmlAttribute xmlTxtAccessible = xmlDoc.CreateAttribute(StringDecoder.Decode(7572));
                //设置属性值
                xmlTxtAccessible.Value = StringDecoder.Decode(3002);
                //将属性附加到<PRICE1>节点中
                xmlElePrice2.Attributes.Append(xmlTxtAccessible);
                //创建一个<xml文档>属性
                XmlAttribute xmlTxtCommen = xmlDoc.CreateAttribute("Commentary");
                //设置属性值
                xmlTxtCommen.Value = StringDecoder.Decode(7776);
                //将属性附加到<PRICE1>节点中
                xmlElePrice2.Attributes.Append(xmlTxtCommen);
                //再次创建一个<xml文档>属性
                XmlAttribute xmlTxtLengt = xmlDoc.CreateAttribute(StringDecoder.Decode(7786));
                //设置属性值
                xmlTxtLengt.Value = StringDecoder.Decode(7824);
                //将属性附加到<PRICE1>节点中
                xmlElePrice2.Attributes.Append(xmlTxtLengt);
                //创建一个<xml文档>属性
                XmlAttribute xmlTxtMaximum1 = xmlDoc.CreateAttribute(StringDecoder.Decode(7836));
                //设置属性值
                xmlTxtMaximum1.Value = StringDecoder.Decode(7824);
                //将属性附加到<PRICE1>节点中
                xmlElePrice2.Attributes.Append(xmlTxtMaximum1);
                //创建一个<xml文档>属性
                XmlAttribute xmlTxtMinimum1 = xmlDoc.CreateAttribute(StringDecoder.Decode(7864));
                //设置属性值
                xmlTxtMinimum1.Value = StringDecoder.Decode(2996);
                //将属性附加到<PRICE1>节点中
                xmlElePrice2.Attributes.Append(xmlTxtMinimum1);
                //创建一个<xml文档>属性
                XmlAttribute xmlTxtExtra1 = xmlDoc.CreateAttribute(StringDecoder.Decode(7884));
                //设置属性值
                xmlTxtExtra1.Value = StringDecoder.Decode(7904);
                //将属性附加到<PRICE1>节点中
                xmlElePrice2.Attributes.Append(xmlTxtExtra1);
                // The second PRICE1 has the same element name, the same price text and the same
                // attributes as the first, except the Decode(7572) attribute. That attribute is
                // Decode(3002) here instead of Decode(2996). PRICE_1_TARE is appended to ROW only
                // after both PRICE1 children are attached, which places it right after the third
                // group element.
                xmlElePrice2.InnerText = t.sellprice.ToString();
                //将<PRICE1>节点加入<PRICE_1_TARE>节点中
                xmlElePrice1Tare.AppendChild(xmlElePrice2);
                //将<PRICE_1_TARE>节点加入上一级<ROW>节点中
                xmlEleRow.AppendChild(xmlElePrice1Tare);

                //创建一个节点
                XmlElement xmlEleDescription2 = xmlDoc.CreateElement(StringDecoder.Decode(7914));
                //创建一个子节点
                XmlElement xmlEleDescription2Item = xmlDoc.CreateElement(StringDecoder.Decode(7928));
                //设置节点内容
                xmlEleDescription2Item.InnerText = StringDecoder.Decode(3002);
                //将子节点加入上一级节点中
                xmlEleDescription2.AppendChild(xmlEleDescription2Item);
                //加入上一级<ROW>节点中
                xmlEleRow.AppendChild(xmlEleDescription2);

                //创建一个条码节点
                XmlElement xmlEleBarCode = xmlDoc.CreateElement(StringDecoder.Decode(7950));
                //创建第一个子节点
                XmlElement xmlEleBarCodeText = xmlDoc.CreateElement(StringDecoder.Decode(7964));
                //创建一个<xml文档>属性
                XmlAttribute xmlElecTxtName = xmlDoc.CreateAttribute(StringDecoder.Decode(7540));
                //设置属性值
                xmlElecTxtName.Value = StringDecoder.Decode(7988);
                //将属性附加到子节点中
                xmlEleBarCodeText.Attributes.Append(xmlElecTxtName);
                //再次创建一个<xml文档>属性
                XmlAttribute xmlElecTxtEnble = xmlDoc.CreateAttribute(StringDecoder.Decode(8012));
                //设置属性值
                xmlElecTxtEnble.Value = StringDecoder.Decode(8040);
                //将属性附加到子节点中
                xmlEleBarCodeText.Attributes.Append(xmlElecTxtEnble);
                //创建一个<xml文档>属性
                XmlAttribute xmlElecTxtNameType = xmlDoc.CreateAttribute(StringDecoder.Decode(8050));
                //设置属性值
                xmlElecTxtNameType.Value = StringDecoder.Decode(8076);
                //将属性附加到子节点中
                xmlEleBarCodeText.Attributes.Append(xmlElecTxtNameType);
                // The barcode text is read from U3Inax7q6T9.DigitalScaleBarCodeRetention on every
                // row, not once before the loop. Each row therefore holds whatever the property
                // returns at that moment. All three children of the barcode element share the
                // element name from Decode(7964) and the attribute names Decode(7540),
                // Decode(8012) and Decode(8050). Only the attribute values tell them apart.
                xmlEleBarCodeText.InnerText = U3Inax7q6T9.DigitalScaleBarCodeRetention;
                //将子节点加入条码节点中
                xmlEleBarCode.AppendChild(xmlEleBarCodeText);

                //创建第二个子节点
                XmlElement xmlEleBarCodeText2 = xmlDoc.CreateElement(StringDecoder.Decode(7964));
                //创建一个<xml文档>属性
                XmlAttribute xmlElecTxtName2 = xmlDoc.CreateAttribute(StringDecoder.Decode(7540));
                //设置属性值
                xmlElecTxtName2.Value = StringDecoder.Decode(8088);
                //将属性附加到子节点中
                xmlEleBarCodeText2.Attributes.Append(xmlElecTxtName2);
                //再创建一个<xml文档>属性
                XmlAttribute xmlElecTxtEnble2 = xmlDoc.CreateAttribute(StringDecoder.Decode(8012));
                //设置属性值
                xmlElecTxtEnble2.Value = StringDecoder.Decode(8040);
                //将属性附加到子节点中
                xmlEleBarCodeText2.Attributes.Append(xmlElecTxtEnble2);
                //创建一个<xml文档>属性
                XmlAttribute xmlElecTxtNameType2 = xmlDoc.CreateAttribute(StringDecoder.Decode(8050));
                //设置属性值
                xmlElecTxtNameType2.Value = StringDecoder.Decode(8104);
                //将属性附加到子节点中
                xmlEleBarCodeText2.Attributes.Append(xmlElecTxtNameType2);
                // This second child has the same text as the first and the same Decode(8040) value
                // for its Decode(8012) attribute. It differs only in its Decode(7540) value
                // (Decode(8088) against Decode(7988)) and its Decode(8050) value (Decode(8104)
                // against Decode(8076)).
                xmlEleBarCodeText2.InnerText = U3Inax7q6T9.DigitalScaleBarCodeRetention;
                //将子节点加入条码节点中
                xmlEleBarCode.AppendChild(xmlEleBarCodeText2);

                //创建第三个子节点（日期时间）
                XmlElement xmlEleText = xmlDoc.CreateElement(StringDecoder.Decode(7964));
                //创建一个<xml文档>属性
                XmlAttribute xmlElecTxtDate = xmlDoc.CreateAttribute(StringDecoder.Decode(7540));
                //设置属性值
                xmlElecTxtDate.Value = StringDecoder.Decode(8120);
                //将属性附加到子节点中
                xmlEleText.Attributes.Append(xmlElecTxtDate);
                //再创建一个<xml文档>属性
                XmlAttribute xmlElecTxtDay = xmlDoc.CreateAttribute(StringDecoder.Decode(8012));
                //设置属性值
                xmlElecTxtDay.Value = StringDecoder.Decode(8144);
                //将属性附加到子节点中
                xmlEleText.Attributes.Append(xmlElecTxtDay);
                //创建一个<xml文档>属性
                XmlAttribute xmlElecTxtDateType = xmlDoc.CreateAttribute(StringDecoder.Decode(8050));
                //设置属性值
                xmlElecTxtDateType.Value = StringDecoder.Decode(8156);
                //将属性附加到子节点中
                xmlEleText.Attributes.Append(xmlElecTxtDateType);
                // The stamp uses local time with a 24-hour "HH", so 3:05:09 in the afternoon is
                // written as "15:05:09", with month and day zero-padded to two digits.
                // DateTime.Now is read separately for each row, so rows in one file can carry
                // different stamps if the loop crosses a second boundary. This third child also
                // differs from the other two in its Decode(8012) value, Decode(8144).
                xmlEleText.InnerText = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                //将子节点加入条码节点中
                xmlEleBarCode.AppendChild(xmlEleText);
                //将条码节点加入上一级<ROW>节点中
                xmlEleRow.AppendChild(xmlEleBarCode);

                //创建一个节点
                XmlElement xmlEleUseBy = xmlDoc.CreateElement(StringDecoder.Decode(8196));
                // This element has no attributes. Its text comes from Decode(8232), the same
                // argument that supplies the value of the Decode(8390) attribute on the row's last
                // element.
                xmlEleUseBy.InnerText = StringDecoder.Decode(8232);
                //加入上一级<ROW>节点中
                xmlEleRow.AppendChild(xmlEleUseBy);

                //创建一个节点
                XmlElement xmlEleGraphic = xmlDoc.CreateElement(StringDecoder.Decode(8246));
                //创建第一个子节点
                XmlElement xmlEleGraphicUrl = xmlDoc.CreateElement(StringDecoder.Decode(8274));
                //创建一个<xml文档>属性
                XmlAttribute xmlElecTxtDefalut = xmlDoc.CreateAttribute(StringDecoder.Decode(7572));
                //设置属性值
                xmlElecTxtDefalut.Value = StringDecoder.Decode(2996);
                //将属性附加到子节点中
                xmlEleGraphicUrl.Attributes.Append(xmlElecTxtDefalut);
                // Both graphic children share the element name from Decode(8274) and the attribute
                // name Decode(7572), so only their values and their order distinguish them. This
                // first child has attribute Decode(2996) and text Decode(3002). The second
                // reverses the attribute to Decode(3002) and takes its text from Decode(8304).
                xmlEleGraphicUrl.InnerText = StringDecoder.Decode(3002);
                //将子节点加入上一级节点中
                xmlEleGraphic.AppendChild(xmlEleGraphicUrl);

                //创建第二个子节点
                XmlElement xmlEleGraphicUrl2 = xmlDoc.CreateElement(StringDecoder.Decode(8274));
                //创建一个<xml文档>属性
                XmlAttribute xmlElecTxtDefalut2 = xmlDoc.CreateAttribute(StringDecoder.Decode(7572));
                //设置属性值
                xmlElecTxtDefalut2.Value = StringDecoder.Decode(3002);
                //将属性附加到子节点中
                xmlEleGraphicUrl2.Attributes.Append(xmlElecTxtDefalut2);
                // The graphic element is appended to ROW after both of its children. It therefore
                // follows the element built from Decode(8196) and precedes the fourth group
                // element.
                xmlEleGraphicUrl2.InnerText = StringDecoder.Decode(8304);
                //将子节点加入上一级节点中
                xmlEleGraphic.AppendChild(xmlEleGraphicUrl2);

                //加入上一级<ROW>节点中
                xmlEleRow.AppendChild(xmlEleGraphic);

                //创建一个节点
                XmlElement xmlEleFourthGroup = xmlDoc.CreateElement(StringDecoder.Decode(8312));
                //创建一个子节点
                XmlElement xmlEleFourthGroupItem = xmlDoc.CreateElement(StringDecoder.Decode(8332));
                //设置节点内容
                xmlEleFourthGroupItem.InnerText = StringDecoder.Decode(8354);
                //将子节点加入上一级节点中
                xmlEleFourthGroup.AppendChild(xmlEleFourthGroupItem);
                //加入上一级<ROW>节点中
                xmlEleRow.AppendChild(xmlEleFourthGroup);

                //创建一个节点
                XmlElement xmlEleDeleteRecord = xmlDoc.CreateElement(StringDecoder.Decode(8360));
                //创建一个<xml文档>属性
                XmlAttribute xmlDeleteCommentary = xmlDoc.CreateAttribute("Commentary");
                //设置属性值
                xmlDeleteCommentary.Value = StringDecoder.Decode(7776);
                //将属性附加到节点中
                xmlEleDeleteRecord.Attributes.Append(xmlDeleteCommentary);
                //再次创建一个<xml文档>属性
                XmlAttribute xmlDeleteFlag = xmlDoc.CreateAttribute(StringDecoder.Decode(8390));
                //设置属性值
                xmlDeleteFlag.Value = StringDecoder.Decode(8232);
                //将属性附加到节点中
                xmlEleDeleteRecord.Attributes.Append(xmlDeleteFlag);
                // This element is the last one appended to each ROW. Its Commentary attribute
                // reuses Decode(7776), as both PRICE1 elements do. A completed row holds, in
                // order: PLU, Message_Number, the first group, DESCRIPTION_CODE, the second group,
                // the Decode(7636) element, the third group, PRICE_1_TARE, the Decode(7914) group,
                // the barcode element, the Decode(8196) element, the graphic element, the fourth
                // group and this one. Rows appear under ROWSET in the order the collection
                // enumerates its products.
                xmlEleDeleteRecord.InnerText = StringDecoder.Decode(8428);
                //加入上一级<ROW>节点中
                xmlEleRow.AppendChild(xmlEleDeleteRecord);
            }

            //保存xml文件
            xmlDoc.Save(urpath);
        }
    }
}
