/*
 * Drives the electronic scale panel. It has a product download tab and a scale settings tab, and
 * its commands export, download and save. Each command first refreshes the products from the
 * database, then takes the selected rows and raises AllCanUseParam.bHandElecDownFlag while it
 * runs. Download and export briefly overwrite fields of the shared Program.sysElecParam with this
 * panel's values, then put the saved values back afterwards. The chosen products are passed to the
 * shared Program.zmmainVeiwModel and to a device selection dialog. Shelf-life edits go straight to
 * t_bi_product through SQL.
 */
using NorleRio.Commands;
using ComBusinessLayer.BaseBusiness;
using ComBusinessLayer.IBaseBusiness;
using log4net;
using Models.DBModels;
using Models.DeviceModels;
using Models.MainModels;
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace NorleRio.ViewModels
{
    public class ElecDownParamSetViewModel : BaseViewModel
	{
		#region 字段和属性


		/// <summary>
		/// 电子秤参数设置
		/// </summary>
		private ElectronicParam m_CurrElecDownParam = new ElectronicParam();
		/// <summary>
		/// Scale parameters edited on this panel. The constructor loads them from
		/// Program.sysElecParam, and download and export copy the name, unit and export folder back
		/// into the global parameters while they run.
		/// </summary>
		public ElectronicParam CurrElecDownParam
		{
			get { return m_CurrElecDownParam; }
			set
			{
				m_CurrElecDownParam = value;
				this.RaisePropertyChanged("CurrElecDownParam");
			}
		}
		/// <summary>
		/// 电子秤数据
		/// </summary>
		private ObservableCollection<t_bi_product_Model> m_CurrProdDownList;
		/// <summary>
		/// Rows the download grid works on. RefreshAllDownProduct updates matching rows here in
		/// place, and the download and export commands read IsSelected from them.
		/// </summary>
		public ObservableCollection<t_bi_product_Model> CurrProdDownList
		{
			get { return m_CurrProdDownList; }
			set
			{
				m_CurrProdDownList = value;
			}
		}
		/// <summary>
		/// 显示电子秤数据
		/// </summary>
		private ObservableCollection<t_bi_product_Model> m_CurrShowProdDownList;
		/// <summary>
		/// Second row set that RefreshAllDownProduct keeps in step, matching rows by productid and
		/// specid.
		/// </summary>
		public ObservableCollection<t_bi_product_Model> CurrShowProdDownList
		{
			get { return m_CurrShowProdDownList; }
			set
			{
				m_CurrShowProdDownList = value;
				this.RaisePropertyChanged("CurrShowProdDownList");
			}
		}

		/// <summary>
		/// 所有 电子秤数据 
		/// </summary>
		private ObservableCollection<t_bi_product_Model> m_AllProdDownList;
		/// <summary>
		/// Built fresh from the database on every refresh and used only as the source when matching
		/// rows into the other two lists.
		/// </summary>
		public ObservableCollection<t_bi_product_Model> AllProdDownList
		{
			get { return m_AllProdDownList; }
			set
			{
				m_AllProdDownList = value;
			}
		}

		private string m_SelectCount = "";
		public string SelectCount
		{
			get { return m_SelectCount; }
			set
			{
				m_SelectCount = value;
				this.RaisePropertyChanged("SelectCount");
			}
		}

		/// <summary>
		/// 当前选择的电子秤商品
		/// </summary>
		private ObservableCollection<t_bi_product_Model> m_CurrProdSelDownList = new ObservableCollection<t_bi_product_Model>();
		/// <summary>
		/// Replaced by a new collection holding the selected rows on each export or download.
		/// </summary>
		public ObservableCollection<t_bi_product_Model> CurrProdSelDownList
		{
			get { return m_CurrProdSelDownList; }
			set
			{
				m_CurrProdSelDownList = value;
				this.RaisePropertyChanged("CurrProdSelDownList");
			}
		}


		/// <summary>
		/// 电子秤设置
		/// </summary>
		private bool m_bOpenParamDown = false;
		/// <summary>
		/// False until the download tab has been opened once. It makes the product-loading callback
		/// run only on the first visit.
		/// </summary>
		public bool bOpenParamDown
		{
			get { return m_bOpenParamDown; }
			set
			{
				m_bOpenParamDown = value;
				this.RaisePropertyChanged("bOpenParamDown");
			}
		}

		/// <summary>
		/// VIP价
		/// </summary>
		private Visibility m_VipPriceVisibility = Visibility.Collapsed;
		public Visibility VipPriceVisibility
		{
			get { return m_VipPriceVisibility; }
			set
			{
				m_VipPriceVisibility = value;
				this.RaisePropertyChanged("VipPriceVisibility");
			}
		}

		private int m_CurrSetParam;
		/// <summary>
		/// Parameter type for the active tab: 4 while the download tab is shown, 0 while the
		/// settings tab is shown.
		/// </summary>
		public int CurrSetParam
		{
			get { return m_CurrSetParam; }
			set
			{
				m_CurrSetParam = value;
				this.RaisePropertyChanged("CurrSetParam");
			}
		}

		/// <summary>
		/// 电子秤设置Visibility
		/// </summary>
		private Visibility m_ElecSetVisibility = Visibility.Collapsed;
		public Visibility ElecSetVisibility
		{
			get { return m_ElecSetVisibility; }
			set
			{
				m_ElecSetVisibility = value;
				this.RaisePropertyChanged("ElecSetVisibility");
			}
		}
		/// <summary>
		/// 电子秤设置DownLoadVisibility
		/// </summary>
		private Visibility m_DownLoadVisibility = Visibility.Collapsed;
		/// <summary>
		/// Hidden in Init for three specific scale format names and shown for all other formats.
		/// </summary>
		public Visibility DownLoadVisibility
		{
			get { return m_DownLoadVisibility; }
			set
			{
				m_DownLoadVisibility = value;
				this.RaisePropertyChanged("DownLoadVisibility");
			}
		}

		/// <summary>
		/// 电子秤设置
		/// </summary>
		private ObservableCollection<string> m_OldBarCodeElecList = new ObservableCollection<string>();
		public ObservableCollection<string> OldBarCodeElecList
		{
			get { return m_OldBarCodeElecList; }
			set
			{
				m_OldBarCodeElecList = value;
				this.RaisePropertyChanged("OldBarCodeElecList");
			}
		}

        private ObservableCollection<string> m_NewBarCodeElecList = new ObservableCollection<string>();
        public ObservableCollection<string> NewBarCodeElecList
        {
            get { return m_NewBarCodeElecList; }
            set
            {
                m_NewBarCodeElecList = value;
                this.RaisePropertyChanged("NewBarCodeElecList");
            }
        }

        /// <summary>
        /// ExportVisibility
        /// </summary>
        private Visibility m_ExportVisibility = Visibility.Collapsed;
		public Visibility ExportVisibility
		{
			get { return m_ExportVisibility; }
			set
			{
				m_ExportVisibility = value;
				this.RaisePropertyChanged("ExportVisibility");
			}
		}
		/// <summary>
		/// ElecDownVisibility
		/// </summary>
		private Visibility m_ElecDownVisibility = Visibility.Collapsed;
		public Visibility ElecDownVisibility
		{
			get { return m_ElecDownVisibility; }
			set
			{
				m_ElecDownVisibility = value;
				this.RaisePropertyChanged("ElecDownVisibility");
			}
		}

		private Visibility m_NewElecModeVisibility = Visibility.Collapsed;
		public Visibility NewElecModeVisibility
		{
			get { return m_NewElecModeVisibility; }
			set
			{
				m_NewElecModeVisibility = value;
				this.RaisePropertyChanged("NewElecModeVisibility");
			}
		}

		private Visibility m_OldElecModeVisibility = Visibility.Collapsed;
		public Visibility OldElecModeVisibility
		{
			get { return m_OldElecModeVisibility; }
			set
			{
				m_OldElecModeVisibility = value;
				this.RaisePropertyChanged("OldElecModeVisibility");
			}
		}

		/// <summary>
		/// 条码值
		/// </summary>
		private ObservableCollection<NGBarbtModels> m_SettingTopbtList = new ObservableCollection<NGBarbtModels>();
		/// <summary>
		/// Two tab buttons built in Init, with codes 1 and 2. Only one is selected at a time.
		/// </summary>
		public ObservableCollection<NGBarbtModels> SettingTopbtList
		{
			get { return m_SettingTopbtList; }
			set
			{
				m_SettingTopbtList = value;
				this.RaisePropertyChanged("SettingTopbtList");
			}
		}

		private Visibility m_OverPayInfoVisibility = Visibility.Collapsed;
		public Visibility OverPayInfoVisibility
		{
			get { return m_OverPayInfoVisibility; }
			set
			{
				m_OverPayInfoVisibility = value;
				this.RaisePropertyChanged("OverPayInfoVisibility");
			}
		}

		private Visibility m_TestGetMoneyVisible = Visibility.Collapsed;
		public Visibility TestGetMoneyVisible
		{
			get { return m_TestGetMoneyVisible; }
			set
			{
				m_TestGetMoneyVisible = value;
				this.RaisePropertyChanged("TestGetMoneyVisible");
			}
		}

		private ObservableCollection<t_sale_detail_Model> m_SLdetailList = new ObservableCollection<t_sale_detail_Model>();
		public ObservableCollection<t_sale_detail_Model> SLdetailList
		{
			get { return m_SLdetailList; }
			set
			{
				m_SLdetailList = value;
				this.RaisePropertyChanged("SLdetailList");
			}
		}

		private Visibility m_ReturnBtVisisber = Visibility.Collapsed;
		public Visibility ReturnBtVisisber
		{
			get { return m_ReturnBtVisisber; }
			set
			{
				m_ReturnBtVisisber = value;
				this.RaisePropertyChanged("ReturnBtVisisber");
			}
		}

		private bool m_ShowKbPopup;
		public bool ShowKbPopup
		{
			get { return m_ShowKbPopup; }
			set
			{
				m_ShowKbPopup = value;
				this.RaisePropertyChanged("ShowKbPopup");
			}
		}


		#endregion


		/// <summary>
		/// Callback run the first time the download tab opens.
		/// </summary>
		public Action actElecBarCodeExe;
		public Action actCancelEditExe;
		public IParamBusiness ElecParaBusiness = new ParamBusiness();
		/// <summary>
		/// Both callbacks are stored before Init runs, because Init opens the download tab, which
		/// invokes actElecBarCodeExe straight away.
		/// </summary>
		public ElecDownParamSetViewModel(Action actElecBarCode,Action actCancelEdit)
		{

			ExportCommand = new Commands.DelegateCommand(ExportCommandEvent);
			DownLoadCommand = new Commands.DelegateCommand(DownLoadCommandEvent);
			BillMPDownLoadCommand = new Commands.DelegateCommand(ActionBillMPDownLoadCommand);
			SaveParamCommand = new Commands.DelegateCommand(SaveParamCommandEvent);
			actElecBarCodeExe = actElecBarCode;
			actCancelEditExe= actCancelEdit;
			CurrElecDownParam = Program.sysElecParam;
			this.Init();
		}

		/// <summary>
		/// 电子秤设置初始化
		/// </summary>
		private void Init()
		{
			this.NewBarCodeElecList = CommBusiness.GetNewBarCodeElecList();
			this.OldBarCodeElecList = CommBusiness.GetOldBarCodeElecList();
			this.DownLoadVisibility = Visibility.Visible;
			// Init checks the global parameters, not CurrElecDownParam, when it decides whether
			// downloading is offered.
			if (Program.sysElecParam.DigitalScaleName == "寺岗格式1" || Program.sysElecParam.DigitalScaleName == "寺岗格式2" || Program.sysElecParam.DigitalScaleName == "寺岗格式3")
			{
				this.DownLoadVisibility = Visibility.Collapsed;
			}
			else
			{
				this.DownLoadVisibility = Visibility.Visible;
			}
			bOpenParamDown = false;
			// Builds exactly two tab buttons (i = 1 and i = 2) and pre-selects code 1.
			for (int i = 1; i < 3; i++)
			{
				var model = new NGBarbtModels(this.ElecBarCodeTopbtClickcommand);
				if (i == 1)
				{
					model.IsSelected = true;
				}
				model.code = i;
				SettingTopbtList.Add(model);
			}
			// Opens the download tab through the same handler the buttons use, so the visibility,
			// CurrSetParam and the one-time load match a user click.
			ElecBarCodeTopbtClickcommand(this.SettingTopbtList.Where(a => a.code == 1).First());
			// Assigned after the tab handler has run, so the callback fired by that handler finds
			// CurrProdDownList still null on this instance.
			CurrProdDownList = new ObservableCollection<t_bi_product_Model>();

		}

		/// <summary>
		/// 电子秤条码设置命令
		/// </summary>
		/// <param name="obj"></param>
		private void ElecBarCodeTopbtClickcommand(object obj)
		{
			// Clears every selection before marking the clicked button, so exactly one tab stays
			// highlighted. The argument must be an NGBarbtModels, or the cast throws.
			foreach (var item in this.SettingTopbtList.Where(a => a.IsSelected))
			{
				item.IsSelected = false;
			}
			((NGBarbtModels)obj).IsSelected = true;
			switch (((NGBarbtModels)obj).code)
			{
				case 1:
					//面板状态
					this.ElecDownVisibility = Visibility.Visible;
					this.ElecSetVisibility = Visibility.Collapsed;
					//参数类型
					CurrSetParam = 4;
					// On the first visit bOpenParamDown is still false, so the load callback runs.
					// Later visits to code 1 skip it.
					if (!bOpenParamDown)
					{
						//获取电子秤商品数据服务
						actElecBarCodeExe();
					}
					bOpenParamDown = true;
					break;
				case 2:
					//面板状态
					this.ElecDownVisibility = Visibility.Collapsed;
					this.ElecSetVisibility = Visibility.Visible;
					//参数类型
					CurrSetParam = 0;
					break;
				// Codes other than 1 and 2 change only the highlight and leave the panels as they
				// are.
				default:
					break;
			}
		}

		public DelegateCommand ExportCommand { get; set; }

		/// <summary>
		/// 保存修改的商品保质期
		/// </summary>
		/// <param name="obj"></param>
		private void SaveParamCommandEvent(object obj)
		{
			string strsql = "";
			// Builds one batch of update statements, one for each row whose shelf life differs
			// from the oldvalidday snapshot taken in RefreshAllDownProduct.
			foreach (var model in this.CurrProdDownList)
			{
				if (model.oldvalidday != model.validday)
				{
					// Single quotes in productid are doubled for the SQL literal. For example, two
					// edited rows give two statements, each ending in "; ", and both go in one
					// ExecuteSql call.
					strsql += string.Format("update t_bi_product set validday = '{0}' where productid = '{1}'; ", model.validday, (model.productid + "").Replace("'", "''"));
				}
			}
			// The database is touched only when at least one row changed.
			if (!string.IsNullOrWhiteSpace(strsql))
			{
				SeviceLayer.DbService.DbHelper.ExecuteSql(strsql);
				CommControls.CMessageBox.CMessageBox.ShowOK("保存成功！");
			}
			else if (this.CurrProdDownList.Count() > 0)
			{
				// Shown when the list has rows but none changed. The message reminds the user that
				// a grid edit is committed only after the cursor leaves the cell. An empty list
				// shows nothing.
				CommControls.CMessageBox.CMessageBox.Show("您未修改任何商品的保质期！\r\n注意：修改保质期后，光标需要移动到其它单元格！");
			}
		}

		public DelegateCommand ExportPluCodeCommand { get; set; }
		public DelegateCommand BtShowKbPopupCommand { get; set; }

		public DelegateCommand DownLoadCommand { get; set; }

		public DelegateCommand SaveParamCommand { get; set; }

		public DelegateCommand CloseCommand { get; set; }
		public DelegateCommand BillMPDownLoadCommand { get; set; }
		#region 事件；

		/// <summary>
		/// 下载商品清单
		/// </summary>
		/// <param name="obj"></param>
		private void ActionBillMPDownLoadCommand(object obj)
		{
			// Refreshes prices and names in the local lists before the price-change-bill dialog
			// opens.
			this.RefreshAllDownProduct();
			var dig = new UI.ScaleBillMP();
			var sdd = dig.ShowDialog();
			// Cancelling the dialog does nothing else; the flag is not raised on that path.
			if (sdd == true)
			{
				// The dialog's own row list becomes the shared main view model's download list,
				// and the main view model is created first if it does not exist.
				var vm = (ScaleBillMPViewModel)dig.DataContext;
				AllCanUseParam.bHandElecDownFlag = true;
				if (Program.zmmainVeiwModel == null)
				{
					Program.zmmainVeiwModel = new ZMmainVeiwModel();
					Program.zmmainVeiwModel.CurrProdDownList = vm.CurrProdDownList;
				}
				else
				{
					Program.zmmainVeiwModel.CurrProdDownList = vm.CurrProdDownList;
				}
				// Keeps the global scale name so it can be restored after the device dialog
				// closes. This panel's name is used meanwhile.
				string elec = "";
				elec = Program.sysElecParam.DigitalScaleName;
				Program.sysElecParam.DigitalScaleName = this.CurrElecDownParam.DigitalScaleName;
				// At least one row from the dialog must be selected. Otherwise the flag is reset
				// and the method returns.
				if (Program.zmmainVeiwModel.CurrProdDownList.ToList().FindAll(c => c.IsSelected == true).Count <= 0)
				{
					CommControls.CMessageBox.CMessageBox.Show("您还未选择要下传的调价单商品！");
					AllCanUseParam.bHandElecDownFlag = false;
					return;
				}
				// The panel's unit is stamped on every row from the dialog, selected or not.
				foreach (var itemdetail in Program.zmmainVeiwModel.CurrProdDownList)
				{
					itemdetail.DigitalScaleUnit = this.CurrElecDownParam.DigitalScaleUnit;
				}
				var currelecdevitemlist = new ObservableCollection<ElecDevItem>();
				try
				{
					// If reading the device list fails, the error is shown and the method goes on
					// with an empty list.
					currelecdevitemlist = electronicBusiness.GetElecDevList();
				}
				catch (Exception ex)
				{
					CommControls.CMessageBox.CMessageBox.ShowOK(Constants.GetElecDownListError + ": " + ex.Message);
				}
				// A device with no log path gets output.txt in the application base directory.
				foreach (var itemelec in currelecdevitemlist)
				{
					if (string.IsNullOrWhiteSpace(itemelec.logpath))
					{
						itemelec.logpath = AppDomain.CurrentDomain.BaseDirectory + "output.txt";
					}
				}

				// Unlike the plain download, this passes the bill rows to the device dialog
				// directly.
				var dig2 = new UI.ElecDownSelect(currelecdevitemlist, Program.zmmainVeiwModel.CurrProdDownList);
				dig2.ShowDialog();
				// Runs only after the modal device dialog closes, so the borrowed scale name stays
				// in effect for the whole download.
				Program.sysElecParam.DigitalScaleName = elec;

				AllCanUseParam.bHandElecDownFlag = false;
			}
		}

		/// <summary>
		/// 刷新所有需要下载到电子秤的商品
		/// </summary>
		private bool RefreshAllDownProduct()
		{
			var dt = new DataTable();
			AllProdDownList = new ObservableCollection<t_bi_product_Model>();
			if (AllProdDownList != null)
			{
				AllProdDownList.Clear();
			}
			//是否是专柜商品店按照规格下序
			if (CommBusiness.systemParam.DigitalScaleProSpecElecFlag == "1")
			{
				// Sort setting "1" orders by newest createtime; any other value orders by barcode.
				if (CurrElecDownParam.ElecDownLoadSort == "1")//排序
				{
					// When DigitalScaleProSpecElecFlag is "1", the spec query also accepts
					// pricingtype 2 or 3 as well as pricetype 2 or 3.
					dt = productBusiness.GetElecProductDataBySpec(@" and (a.pricetype = 2 or a.pricetype = 3 or a.pricingtype = 2 or a.pricingtype = 3)  ", " order by  a.createtime desc");
				}
				else
				{
					dt = productBusiness.GetElecProductDataBySpec(@"  and (a.pricetype = 2 or a.pricetype = 3 or a.pricingtype = 2 or a.pricingtype = 3)  ", " order by  a.barcode ");
				}
			}
			else
			{
				if (CurrElecDownParam.ElecDownLoadSort == "1")//排序
				{
					dt = productBusiness.GetElecProductData(@" and (a.pricetype = 2 or a.pricetype = 3)  ", " order by  a.createtime desc ");
				}
				else
				{
					dt = productBusiness.GetElecProductData(@" and (a.pricetype = 2 or a.pricetype = 3)  ", " order by  a.barcode ");
				}
			}

		


			// A null table leaves AllProdDownList empty, so the matching below changes nothing.
			if (dt != null)
			{
				for (int i = 0; i < dt.Rows.Count; i++)
				{
					var itemdetail = new t_bi_product_Model();
					itemdetail = productBusiness.DataRowToModel<t_bi_product_Model>(dt.Rows[i]);
					// Snapshots the code and shelf life, so later edits can be detected.
					// SaveParamCommandEvent compares validday against oldvalidday.
					itemdetail.oldcode = itemdetail.code;
					itemdetail.oldvalidday = itemdetail.validday;
					// specid is set to the barcode. Together with productid it forms the key used
					// to match rows below.
					itemdetail.specid = itemdetail.barcode;
					itemdetail.DigitalScaleBarCodeId = this.CurrElecDownParam.DigitalScaleBarCodeId;
					itemdetail.WeightAuto = this.CurrElecDownParam.WeightAuto;
					itemdetail.DigitalScaleUnit = this.CurrElecDownParam.DigitalScaleUnit;
					// When member price 1 is zero or less and the print setting
					// MemberPriceZeroDisplay is 1, member price 1 takes the sell price. For
					// example, with mprice1 = 0 and sellprice = 12.5, mprice1 becomes 12.5.
					if (itemdetail.mprice1 <= 0 && CommBusiness.PrintInfo != null && CommBusiness.PrintInfo.MemberPriceZeroDisplay == 1)
						itemdetail.mprice1 = itemdetail.sellprice;
					AllProdDownList.Add(itemdetail);
				}
			}
			foreach (var itemdetail in AllProdDownList)
			{
				// A row is updated only if both productid and specid match. Rows with no fresh
				// match keep their old values.
				if (CurrProdDownList != null && CurrProdDownList.Count() > 0 && CurrProdDownList.FirstOrDefault(c => c.productid == itemdetail.productid && c.specid == itemdetail.specid) != null)
				{
					CurrProdDownList.FirstOrDefault(c => c.productid == itemdetail.productid && c.specid == itemdetail.specid).barcode = itemdetail.barcode;
					CurrProdDownList.FirstOrDefault(c => c.productid == itemdetail.productid && c.specid == itemdetail.specid).name = itemdetail.name;
					CurrProdDownList.FirstOrDefault(c => c.productid == itemdetail.productid && c.specid == itemdetail.specid).sellprice = itemdetail.sellprice;
					CurrProdDownList.FirstOrDefault(c => c.productid == itemdetail.productid && c.specid == itemdetail.specid).mprice1 = itemdetail.mprice1;
					CurrProdDownList.FirstOrDefault(c => c.productid == itemdetail.productid && c.specid == itemdetail.specid).mprice2 = itemdetail.mprice2;
					CurrProdDownList.FirstOrDefault(c => c.productid == itemdetail.productid && c.specid == itemdetail.specid).mprice3 = itemdetail.mprice3;
					CurrProdDownList.FirstOrDefault(c => c.productid == itemdetail.productid && c.specid == itemdetail.specid).pfprice1 = itemdetail.pfprice1;
					CurrProdDownList.FirstOrDefault(c => c.productid == itemdetail.productid && c.specid == itemdetail.specid).pfprice2 = itemdetail.pfprice2;
					CurrProdDownList.FirstOrDefault(c => c.productid == itemdetail.productid && c.specid == itemdetail.specid).pfprice3 = itemdetail.pfprice3;
					CurrProdDownList.FirstOrDefault(c => c.productid == itemdetail.productid && c.specid == itemdetail.specid).sellpricespec = itemdetail.sellpricespec;
					CurrProdDownList.FirstOrDefault(c => c.productid == itemdetail.productid && c.specid == itemdetail.specid).promotionprice = itemdetail.promotionprice;
					CurrProdDownList.FirstOrDefault(c => c.productid == itemdetail.productid && c.specid == itemdetail.specid).code = itemdetail.code;
					CurrProdDownList.FirstOrDefault(c => c.productid == itemdetail.productid && c.specid == itemdetail.specid).validday = itemdetail.validday;
				}
				if (CurrShowProdDownList != null && CurrShowProdDownList.Count() > 0 && CurrShowProdDownList.FirstOrDefault(c => c.productid == itemdetail.productid && c.specid == itemdetail.specid) != null)
				{
					CurrShowProdDownList.FirstOrDefault(c => c.productid == itemdetail.productid && c.specid == itemdetail.specid).barcode = itemdetail.barcode;
					CurrShowProdDownList.FirstOrDefault(c => c.productid == itemdetail.productid && c.specid == itemdetail.specid).name = itemdetail.name;
					CurrShowProdDownList.FirstOrDefault(c => c.productid == itemdetail.productid && c.specid == itemdetail.specid).sellprice = itemdetail.sellprice;
					CurrShowProdDownList.FirstOrDefault(c => c.productid == itemdetail.productid && c.specid == itemdetail.specid).mprice1 = itemdetail.mprice1;
					CurrShowProdDownList.FirstOrDefault(c => c.productid == itemdetail.productid && c.specid == itemdetail.specid).mprice2 = itemdetail.mprice2;
					CurrShowProdDownList.FirstOrDefault(c => c.productid == itemdetail.productid && c.specid == itemdetail.specid).mprice3 = itemdetail.mprice3;
					CurrShowProdDownList.FirstOrDefault(c => c.productid == itemdetail.productid && c.specid == itemdetail.specid).pfprice1 = itemdetail.pfprice1;
					CurrShowProdDownList.FirstOrDefault(c => c.productid == itemdetail.productid && c.specid == itemdetail.specid).pfprice2 = itemdetail.pfprice2;
					CurrShowProdDownList.FirstOrDefault(c => c.productid == itemdetail.productid && c.specid == itemdetail.specid).pfprice3 = itemdetail.pfprice3;
					CurrShowProdDownList.FirstOrDefault(c => c.productid == itemdetail.productid && c.specid == itemdetail.specid).sellpricespec = itemdetail.sellpricespec;
					CurrShowProdDownList.FirstOrDefault(c => c.productid == itemdetail.productid && c.specid == itemdetail.specid).promotionprice = itemdetail.promotionprice;
					CurrShowProdDownList.FirstOrDefault(c => c.productid == itemdetail.productid && c.specid == itemdetail.specid).code = itemdetail.code;
					CurrShowProdDownList.FirstOrDefault(c => c.productid == itemdetail.productid && c.specid == itemdetail.specid).validday = itemdetail.validday;
				}
			}
			// Clears the promotion price on rows whose promotion has ended. A null end time makes
			// the lifted comparison false, so such rows keep their price.
			if (CurrProdDownList != null && CurrProdDownList.Count() > 0)
			{
				foreach (var item in CurrProdDownList)
				{
					if (DateTime.Now > item.promotionendtime)
					{
						item.promotionprice = 0;
					}
				}
			}
			if (CurrShowProdDownList != null && CurrShowProdDownList.Count() > 0)
			{
				foreach (var item in CurrShowProdDownList)
				{
					if (DateTime.Now > item.promotionendtime)
					{
						item.promotionprice = 0;
					}
				}

			}
			// Callers ignore the result, and every path returns true.
			return true;
		}

		/// <summary>
		/// 导出
		/// </summary>
		/// <param name="obj"></param>
		private void ExportCommandEvent(object obj)
		{
			// The flag stays raised for the whole export, and every exit path below resets it.
			AllCanUseParam.bHandElecDownFlag = true;
			this.RefreshAllDownProduct();
			// Clearing first empties the previous selection collection, then a fresh collection of
			// the rows now selected replaces it.
			CurrProdSelDownList.Clear();
			CurrProdSelDownList = CurrProdDownList.Where(c => c.IsSelected == true).ToObservableCollection();
			// With nothing selected, the method shows a message and stops before the format dialog
			// opens.
			if (CurrProdSelDownList == null || CurrProdSelDownList.Count() <= 0)
			{
				CommControls.CMessageBox.CMessageBox.Show("您还未选择要导出的商品！");
				AllCanUseParam.bHandElecDownFlag = false;
				return;
			}
			// Only the selected rows get the panel's unit here.
			foreach (var itemdetail in CurrProdSelDownList)
			{
				itemdetail.DigitalScaleUnit = this.CurrElecDownParam.DigitalScaleUnit;
			}
			// The user picks an export format and folder. If the user cancels or picks "NONE", the
			// export stops.
			var vm = new NorleRio.UI.ElecFormatSelect();
			ElecFormatSelectViewModel duQuKaModel = (ElecFormatSelectViewModel)vm.DataContext;
			if (vm.ShowDialog() == true)
			{
				if (duQuKaModel.ElecSelectFormatName != "NONE")
				{
					// Loads the chosen format's parameters and records the format name on this
					// panel, so ElecExportProc receives it through the device item below.
					DBBusiness.RefreshElecFormatParam(duQuKaModel.ElecSelectFormatName);
					this.CurrElecDownParam.DigitalScaleName = duQuKaModel.ElecSelectFormatName;
				}
				else
				{
					AllCanUseParam.bHandElecDownFlag = false;
					return;
				}
			}
			else
			{
				AllCanUseParam.bHandElecDownFlag = false;
				return;
			}
			// Keeps the global unit and export folder, then fills them with this panel's values
			// for the export. Both are restored at the end.
			string unit = Program.sysElecParam.DigitalScaleUnit;
			string Export = Program.sysElecParam.DigitalScaleDefaultExport;
			this.CurrElecDownParam.DigitalScaleDefaultExport = duQuKaModel.FolderName;
			Program.sysElecParam.DigitalScaleUnit = this.CurrElecDownParam.DigitalScaleUnit;
			Program.sysElecParam.DigitalScaleDefaultExport = this.CurrElecDownParam.DigitalScaleDefaultExport;
			// Each selected row is re-read from the database for its current sell price. Promotion
			// data is cleared and then filled only if the optional getPromotionPrice delegate
			// returns a result.
			foreach (var item in CurrProdSelDownList)
			{
				// Rows whose product is no longer found keep the values they had from the refresh.
				var t_product = productBusiness.QueryProduct(item.productid);
				if (t_product != null)
				{
					item.sellprice = t_product.sellprice;
					item.promotionprice = 0;
					item.promotionbegintime = null;
					item.promotionendtime = null;
					if (Program.sysElecParam.getPromotionPrice != null)
					{
						var promitonpr = Program.sysElecParam.getPromotionPrice(t_product);
						if (promitonpr != null)
						{
							item.promotionprice = promitonpr.promPrice;
							item.promotionbegintime = promitonpr.promBeginTime;
							item.promotionendtime = promitonpr.PromEndTime;
						}
					}

				}
			}
			var ex = new ElecDevItem();
			ex.subelecformat = this.CurrElecDownParam.DigitalScaleName;
			// Exports to the chosen folder. A failed export shows the returned message instead of
			// the path.
			ElecDownloadRet ret = electronicBusiness.ElecExportProc(ex, CurrProdSelDownList, this.CurrElecDownParam.DigitalScaleDefaultExport, true);
			if (ret.DownloadSuccess)
			{
				CommControls.CMessageBox.CMessageBox.ShowOK("文档导出成功，路径 " + this.CurrElecDownParam.DigitalScaleDefaultExport);
			}
			else
			{
				CommControls.CMessageBox.CMessageBox.Show(ret.DownloadRetStr);
			}
			// Puts back the global unit and export folder that were saved before the export.
			Program.sysElecParam.DigitalScaleUnit = unit;
			Program.sysElecParam.DigitalScaleDefaultExport = Export;
			AllCanUseParam.bHandElecDownFlag = false;
		}

		/// <summary>
		/// 下传
		/// </summary>
		/// <param name="obj"></param>
		private void DownLoadCommandEvent(object obj)
		{
			// Follows the same pattern as the bill download, but it takes the selected rows from
			// this panel's own grid.
			AllCanUseParam.bHandElecDownFlag = true;
			this.RefreshAllDownProduct();
			// Clears the previous selection collection, which earlier downloads handed to the
			// shared main view model, before a new one replaces it.
			CurrProdSelDownList.Clear();
			CurrProdSelDownList = CurrProdDownList.Where(c => c.IsSelected == true).ToObservableCollection();
			// The selection is published to the main view model before the empty-selection check
			// runs, so an empty selection still replaces the shared one.
			if (Program.zmmainVeiwModel == null)
			{
				Program.zmmainVeiwModel = new ZMmainVeiwModel();
				Program.zmmainVeiwModel.CurrProdSelDownList = CurrProdSelDownList;
			}
			else
			{
				Program.zmmainVeiwModel.CurrProdSelDownList = CurrProdSelDownList;
			}
			// Saves the global scale name, uses this panel's name while the dialog runs, and
			// restores it afterwards.
			string elec = "";
			elec = Program.sysElecParam.DigitalScaleName;
			Program.sysElecParam.DigitalScaleName = this.CurrElecDownParam.DigitalScaleName;
			// Nothing selected: the flag is reset and the method returns.
			if (CurrProdDownList.ToList().FindAll(c => c.IsSelected == true).Count <= 0)
			{
				CommControls.CMessageBox.CMessageBox.ShowOK("您还未选择要下传的商品！");
				AllCanUseParam.bHandElecDownFlag = false;
				return;
			}
			// The unit is applied to every grid row, and the whole list, not just the selection,
			// goes to the main view model.
			foreach (var itemdetail in CurrProdDownList)
			{
				itemdetail.DigitalScaleUnit = this.CurrElecDownParam.DigitalScaleUnit;
			}
			Program.zmmainVeiwModel.CurrProdDownList = CurrProdDownList;
			var currelecdevitemlist = new ObservableCollection<ElecDevItem>();
			try
			{
				// If reading the device list fails, the error is shown and the method goes on with
				// an empty list.
				currelecdevitemlist = electronicBusiness.GetElecDevList();
			}
			catch (Exception ex)
			{
				CommControls.CMessageBox.CMessageBox.ShowOK(Constants.GetElecDownListError + ": " + ex.Message);
			}
			foreach (var itemelec in currelecdevitemlist)
			{
				// A device with no log path gets output.txt in the application base directory.
				if (string.IsNullOrWhiteSpace(itemelec.logpath))
				{
					itemelec.logpath = AppDomain.CurrentDomain.BaseDirectory + "output.txt";
				}
			}
			// Passes null for the product list, so the device dialog gets its rows some other way.
			// This method has just placed them on Program.zmmainVeiwModel.
			var dig = new UI.ElecDownSelect(currelecdevitemlist, null);
			dig.ShowDialog();
			Program.sysElecParam.DigitalScaleName = elec;

			AllCanUseParam.bHandElecDownFlag = false;
		}


		#endregion

	}
}
