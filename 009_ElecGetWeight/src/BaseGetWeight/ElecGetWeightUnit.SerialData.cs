/*
 * Turns serial-port data from an electronic scale into the current weight. On each receive event
 * it reads the waiting bytes, decodes them as text and as a hex dump, and sends them to one of two
 * parsers, chosen by whether the configured device name is in a fixed list. The parsed weight is
 * scaled by the configured unit and compared with lastWeight to set weightData, lastWeightSuccess
 * and the global current weight. Helpers build device-specific request commands, read a file's
 * lines and convert hex text to bytes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;
using ElecGetWeight.IBaseGetWeight;
using Models.DeviceModels;
using SeviceLayer;
using InterfaceService = SeviceLayer.InterfaceService;

namespace ElecGetWeight.BaseGetWeight
{
	public partial class ElecGetWeightUnit : IElecGetWeightUnit
	{
		private List<string> ReadLinesFromFile(string a)
		{
			List<string> list = new List<string>();
			// The path is built from the current directory. A missing file gives an empty list. A
			// read error is logged and keeps any lines read before it.
			string path = Environment.CurrentDirectory + '\\' + a;
			if (File.Exists(path))
			{
				try
				{
					using (StreamReader streamReader = new StreamReader(path, Encoding.Default))
					{
						string item;
						while ((item = streamReader.ReadLine()) != null)
						{
							list.Add(item);
						}
					}
				}
				catch (Exception ex)
				{
					Log4NetService.NotesToFile("MyPort:串口数据读取错误" + ex.Message);
				}
			}
			return list;
		}

		/// <summary>
		/// Maps 0–4 to the matching power of ten, e.g. 3 gives 1000. Any other value, negatives
		/// included, gives 1.
		/// </summary>
		private int GetDecimalScale(int a)
		{
			int result = 1;
			switch (a)
			{
			case 0:
				result = 1;
				break;
			case 1:
				result = 10;
				break;
			case 2:
				result = 100;
				break;
			case 3:
				result = 1000;
				break;
			case 4:
				result = 10000;
				break;
			default:
				result = 1;
				break;
			}
			return result;
		}

		/// <summary>
		/// Needs an exact, case-sensitive match against the list. A name with extra text picks the
		/// text parser instead.
		/// </summary>
		private bool IsPackDevice(string a)
		{
			return (new List<string>
			{
				"JY1101", "HCW-12K", "HDW33J-15K", "HDW33J-30K", "HYC-15KA", "TJ-1C", "TJ-1D", "TJ-3C", "SN-983L", "HJ101D",
				"HCW-15KA", "HCW-3KA", "XC-6B"
			}.IndexOf(a) >= 0) ? true : false;
		}

		private void OnSerialDataReceived(object a, SerialDataReceivedEventArgs b)
		{
			try
			{
				byte[] array = new byte[serialPort.BytesToRead];
				string text = "";
				string text2 = "";
				serialPort.Read(array, 0, array.Length);
				text = Encoding.Default.GetString(array);
				// An event with no bytes returns here and leaves all weight state untouched.
				if (array.Count() < 1)
				{
					return;
				}
				if (U3Inax7q6T9.ElecName.Contains("1101") || U3Inax7q6T9.ElecName.Contains("983"))
				{
					text = text.TrimStart(new char[1] { ' ' });
				}
				foreach (byte b2 in array)
				{
					// Builds the hex dump that pack-format parsers use, e.g. bytes 0x02 0x0D
					// become "020D".
					text2 = text2 + b2.ToString(string.Format("X{0}", 2));
				}
				if (U3Inax7q6T9.ElecComLog == "是")
				{
					Log4NetService.NotesToFile("GetECRData:" + text2);
				}
				decimal num = default(decimal);
				int num2 = 0;
				num2 = ((!IsPackDevice(U3Inax7q6T9.ElecName)) ? GetBalWeight(text, out num) : GetPackBalWeight(text2, array, out num));
				// A result of zero or less means no usable weight, so the previous state stays as
				// it was.
				if (num2 <= 0)
				{
					return;
				}
				// "斤" doubles the weight for every device. For HJ101D, "公斤" multiplies it by 1000,
				// e.g. 1.5 becomes 1500.
				if (U3Inax7q6T9.ElecName.Contains("HJ101D"))
				{
					if (U3Inax7q6T9.WeightUnit == "斤")
					{
						num *= new decimal(2);
					}
					else if (U3Inax7q6T9.WeightUnit == "公斤")
					{
						num *= new decimal(1000);
					}
				}
				else if (U3Inax7q6T9.WeightUnit == "斤")
				{
					num *= new decimal(2);
				}
				// In automatic mode, success needs the same nonzero weight twice in a row, e.g.
				// 1.20 then 1.20. Even then a parser result of 2 stores the weight as
				// unsuccessful.
				if (U3Inax7q6T9.WeightAuto.Contains("自动"))
				{
					if (num == lastWeight && num > 0m)
					{
						weightData.ProductsWeight = num;
						if (num2 == 2)
						{
							weightData.WeightSuccess = false;
							lastWeightSuccess = false;
						}
						else
						{
							weightData.WeightSuccess = true;
							lastWeightSuccess = true;
						}
						InterfaceService.ElecSaveWeight.GlobalCurrWeight = num;
					}
					else
					{
						lastWeight = num;
						weightData.WeightSuccess = false;
						lastWeightSuccess = false;
						weightData.ProductsWeight = num;
						InterfaceService.ElecSaveWeight.GlobalCurrWeight = num;
					}
				}
				else
				{
					weightData.ProductsWeight = num;
					// In the other mode, names containing "13900" succeed at once. Other devices
					// need two equal readings in a row, and zero counts here.
					if (U3Inax7q6T9.ElecName.Contains("13900"))
					{
						weightData.WeightSuccess = true;
						lastWeightSuccess = true;
						InterfaceService.ElecSaveWeight.GlobalCurrWeight = num;
					}
					else if (num == lastWeight)
					{
						InterfaceService.ElecSaveWeight.GlobalCurrWeight = num;
						weightData.WeightSuccess = true;
						lastWeightSuccess = true;
						Log4NetService.NotesToFile2("相同重量:" + num.ToString());
					}
					else
					{
						lastWeight = num;
						InterfaceService.ElecSaveWeight.GlobalCurrWeight = num;
						weightData.WeightSuccess = false;
						lastWeightSuccess = false;
					}
				}
			}
			catch (Exception ex)
			{
				// Any failure zeroes the weight state and clears both port buffers, so the next
				// event starts fresh.
				weightData.WeightSuccess = false;
				weightData.ProductsWeight = 0m;
				InterfaceService.ElecSaveWeight.GlobalCurrWeight = 0m;
				lastWeightSuccess = false;
				if (serialPort != null && serialPort.IsOpen)
				{
					serialPort.DiscardInBuffer();
					serialPort.DiscardOutBuffer();
				}
				Log4NetService.NotesToFile2("数据接收异常:" + ex.Message);
			}
		}

		public string GetBalCMD(string cmd)
		{
			string text = cmd;
			char b = '\u0004';
			char b2 = '\u0002';
			char b3 = '1';
			char b4 = '0';
			char b5 = '\u0003';
			char b6 = '\n';
			char b7 = '\r';
			char b8 = '7';
			// WEgna2no6Dw picks the request bytes. An unmatched value returns cmd unchanged.
			switch (WEgna2no6Dw)
			{
			case "1303":
				text = new string(new char[5] { b, b2, b3, b4, b5 });
				break;
			case "21":
				text = new string(new char[6] { b2, b3, b4, b5, b7, b6 });
				break;
			case "02":
				text = "R";
				break;
			case "011":
				text = new string(new char[1] { 'P' });
				break;
			case "09":
				text = new string(new char[1] { '\u0080' });
				break;
			case "17":
			case "17D":
				text = new string(new char[1] { b8 });
				break;
			}
			return text;
		}

		private byte ComputeChecksum(byte[] a)
		{
			byte b = 0;
			foreach (byte b2 in a)
			{
				// Byte addition wraps modulo 256, e.g. 0xF0 + 0x20 gives 0x10. The hex round-trip
				// on the next line returns that same value.
				b += b2;
			}
			return Convert.ToByte(int.Parse(b.ToString(string.Format("X{0}", 2)).Substring(0, 2), NumberStyles.HexNumber));
		}

		private byte ParseHexByte(string a)
		{
			// Parses hex text, e.g. "1A" gives 26. Values above FF make Convert.ToByte throw.
			return Convert.ToByte(int.Parse(a, NumberStyles.HexNumber));
		}
	}
}
