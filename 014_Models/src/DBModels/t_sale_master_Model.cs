/*
 * Holds one sale bill's header for binding: its identity, cashier, member, table and delivery
 * data, money totals, flags, and its detail and payment lists. Each property change is reported
 * through RaisePropertyChanged from the NotificationObject base. Several getters compute their
 * result on every read instead of returning their field: strbilldate, discountamt, discountrate,
 * Showamt, Showpayment, ShowDueinamt and Dueinamt. They are built from amt, retailamt, payment,
 * RemoveZero, roundamtbydetail, rate and billflag, so each input's setter must also raise the
 * names of the derived properties that read it. From orderstatusText down, the setters raise no
 * notice, except returnstatus and viprequest.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Models.DBModels
{
	/// <summary>
	///销售单:t_sale_master_Model
	/// </summary>
	///
	[Serializable]
	public class t_sale_master_Model : NotificationObject
	{

		private long _id;

		/// <summary>
		///ID
		/// </summary>
		public long id
		{
			get
			{
				return this._id;
			}
			set
			{

				this._id = value;
				this.RaisePropertyChanged("id");
			}
		}


		private int _spid;

		public int spid
		{
			get
			{
				return this._spid;
			}
			set
			{

				this._spid = value;
				this.RaisePropertyChanged("spid");
			}
		}


		private int _sid;

		/// <summary>
		///门店ID
		/// </summary>
		public int sid
		{
			get
			{
				return this._sid;
			}
			set
			{

				this._sid = value;
				this.RaisePropertyChanged("sid");
			}
		}
		//选中
		private bool _IsSelected;

		/// <summary>
		/// Selection flag for list views. It is virtual, so a derived model can override how
		/// selection is stored or reported.
		/// </summary>
		public virtual bool IsSelected
		{
			get
			{
				return this._IsSelected;
			}
			set
			{

				this._IsSelected = value;
				this.RaisePropertyChanged("IsSelected");
			}
		}

		private string _saleid;

		/// <summary>
		///销售ID，保留系统自动生成方式
		/// </summary>
		public string saleid
		{
			get
			{
				return this._saleid;
			}
			set
			{

				this._saleid = value;
				this.RaisePropertyChanged("saleid");
			}
		}


		private string _billno;

		/// <summary>
		///销售单号，保留系统自动生成方式
		/// </summary>
		public string billno
		{
			get
			{
				return this._billno;
			}
			set
			{
				this._billno = value;
				this.RaisePropertyChanged("billno");
			}
		}


		private DateTime _billdate;

		/// <summary>
		///销售日期
		/// </summary>
		public DateTime billdate
		{
			get
			{
				return this._billdate;

			}
			set
			{

				this._billdate = value;
				this.RaisePropertyChanged("billdate");
				// strbilldate is formatted from _billdate, so a new date must also refresh that
				// text.
				this.RaisePropertyChanged("strbilldate");
			}
		}
		//销售单日期字符串
		private string _strbilldate = "";

		/// <summary>
		///销售日期
		/// </summary>
		public string strbilldate
		{
			get
			{
				// The text is always produced from _billdate. A value given to the setter lands in
				// _strbilldate, which this getter never reads.
				return this._billdate.ToString("yyyy-MM-dd");
			}
			set
			{

				this._strbilldate = value;
				this.RaisePropertyChanged("strbilldate");
			}
		}

		/// <summary>
		/// Starts as an empty string rather than null, like _memo, _BillWxTrade, _InputCode,
		/// _billPayVoucher and _orderstatusText.
		/// </summary>
		private string _cashid = "";

		/// <summary>
		///收银员ID，保留后台员工表的ID
		/// </summary>
		public string cashid
		{
			get
			{
				return this._cashid;
			}
			set
			{

				this._cashid = value;
				this.RaisePropertyChanged("cashid");
			}
		}


		private string _cashname;

		/// <summary>
		///收银员名称,可以保留和t_cash_user表中的名称一致，不必产生密码等信息
		/// </summary>
		public string cashname
		{
			get
			{
				return this._cashname;
			}
			set
			{

				this._cashname = value;
				this.RaisePropertyChanged("cashname");
			}
		}


		private string _cashcode;

		/// <summary>
		///收银员上机代码
		/// </summary>
		public string cashcode
		{
			get
			{
				return this._cashcode;
			}
			set
			{

				this._cashcode = value;
				this.RaisePropertyChanged("cashcode");
			}
		}


		private string _vipid;

		/// <summary>
		///会员ID，保留后台t_vip_mst表中的ID
		/// </summary>
		public string vipid
		{
			get
			{
				return this._vipid;
			}
			set
			{

				this._vipid = value;
				this.RaisePropertyChanged("vipid");
			}
		}


		private string _vipno;

		/// <summary>
		///会员卡号
		/// </summary>
		public string vipno
		{
			get
			{
				return this._vipno;
			}
			set
			{

				this._vipno = value;
				this.RaisePropertyChanged("vipno");
			}
		}


		private string _vipname;

		/// <summary>
		///会员名称
		/// </summary>
		public string vipname
		{
			get
			{
				return this._vipname;
			}
			set
			{

				this._vipname = value;
				this.RaisePropertyChanged("vipname");
			}
		}


        private string _machno; 
		/// <summary>
		///机器号
		/// </summary>
		public string machno
		{
			get
			{
				return this._machno;
			}
			set
			{

				this._machno = value;
				this.RaisePropertyChanged("machno");
			}
		}


		private string _tableno;

		/// <summary>
		///餐牌号
		/// </summary>
		public string tableno
		{
			get
			{
				return this._tableno;
			}
			set
			{

				this._tableno = value;
				this.RaisePropertyChanged("tableno");
			}
		}


		private int _personnum;

		/// <summary>
		///就餐人数
		/// </summary>
		public int personnum
		{
			get
			{
				return this._personnum;
			}
			set
			{

				this._personnum = value;
				this.RaisePropertyChanged("personnum");
			}
		}


		private string _billflow;

		/// <summary>
		///订单结算状态，一、正餐模式： 点餐状态：0:正在点餐,1:挂单 已生成一张销售单，但发单不成功，2:发单完成，结算完成：3:已结算4:挂单 已结算成功，5:换台未结算(一个销售单            换台，生成一个已经结算的新的单)，6:退货 已结算成功，7:已退款，8:已取消   5，6是涉及到            已经完成了结算，为了对账看得比较清楚，主动生成的一个多余出来的销售单，其实可以不用存在。            需要提供4种退款模式（退餐减菜，退远程支付费，直接退款不关心存不存在具体菜品，直接退差价）            二、外卖模式：0:正在点餐,1:挂单 已生成一张销售单，但发单不成功，2:发单完成，5:退货 已发            单，但尚未完成支付就需要退款，状态直接修改为已退款，3:已支付 包括自动结算和人工结算，可以确保消费者】
		/// </summary>
		public string billflow
		{
			get
			{
				return this._billflow;
			}
			set
			{

				this._billflow = value;
				this.RaisePropertyChanged("billflow");
			}
		}


		private decimal _retailamt;

		/// <summary>
		///零售总金额，菜单原价
		/// </summary>
		public decimal retailamt
		{
			get
			{
				return this._retailamt;
			}
			set
			{

				this._retailamt = value;
				this.RaisePropertyChanged("retailamt");
			}
		}


		private decimal _discountamt;

		/// <summary>
		///折扣金额
		/// </summary>
		public decimal discountamt
		{
			get
			{
				// Derived each time as retail total minus sale total minus the per-item rounding,
				// and the stored _discountamt is not read. For example, retailamt 100, _amt 85.5
				// and roundamtbydetail 0.5 give 14. It reads the raw _amt, which may hold more
				// than two decimals until the amt getter has rounded it.
				return this.retailamt - this._amt - this.roundamtbydetail;
			}
			set
			{

				this._discountamt = value;
				this.RaisePropertyChanged("discountamt");
				// Billdiscountamt is raised as well, although its getter only returns its own
				// field.
				this.RaisePropertyChanged("Billdiscountamt");
			}
		}


		private decimal _discountrate;

		/// <summary>
		///折扣率，销售总金额/原价金额*100
		/// </summary>
		public decimal discountrate
		{
			get
			{
				// Guards the division. Both totals zero gives 0, and a zero retail total with a
				// nonzero sale gives 100. Otherwise the rate is amt / retailamt * 100, unrounded:
				// amt 85 over retailamt 100 gives 85.
				if (this.retailamt == 0 && this.amt == 0)
				{
					return 0;
				}
				else if (retailamt == 0 && this.amt != 0)
				{
					return 100;
				}
				else
				{
					return this.amt / this.retailamt * 100;
				}
			}
			set
			{

				this._discountrate = value;
				this.RaisePropertyChanged("discountrate");
			}
		}

		private decimal _amt;

		/// <summary>
		///销售总金额
		/// </summary>
		public decimal amt
		{
			get
			{

				// Reading amt rounds _amt to two places and writes the result back, so a read
				// changes state. Decimal Math.Round without a mode rounds half to even: 12.345
				// becomes 12.34 and 12.355 becomes 12.36.
				this._amt = Math.Round(this._amt, 2);
				return this._amt;
			}
			set
			{

				this._amt = value;
				// Every getter that reads _amt gets a notice here: discountamt, discountrate,
				// Dueinamt, ShowDueinamt and Showamt.
				this.RaisePropertyChanged("amt");
				this.RaisePropertyChanged("discountamt");
				this.RaisePropertyChanged("discountrate");
				this.RaisePropertyChanged("Dueinamt");
				this.RaisePropertyChanged("ShowDueinamt");
				this.RaisePropertyChanged("Showamt");
			}
		}


		private decimal _RemoveZero;

		/// <summary>
		///抹零金额
		/// </summary>
		public decimal RemoveZero
		{
			get
			{
				return this._RemoveZero;
			}
			set
			{

				// Showamt, Dueinamt and ShowDueinamt all subtract RemoveZero, so each is
				// refreshed.
				this._RemoveZero = value;
				this.RaisePropertyChanged("RemoveZero");
				this.RaisePropertyChanged("Showamt");
				this.RaisePropertyChanged("Dueinamt");
				this.RaisePropertyChanged("ShowDueinamt");
			}
		}

		private decimal _Showamt;

		/// <summary>
		///外币金额
		/// </summary>
		public decimal Showamt
		{
			get
			{

				// With a nonzero rate, the foreign amount is rebuilt from _amt and RemoveZero,
				// each divided by the rate and rounded by baseRound to 2 digits before
				// subtracting. With a rate of 0, the last stored or assigned value is returned
				// unchanged.
				if (this.rate != 0)
				{
					this._Showamt = baseRound((this._amt / this.rate), 2) - this.baseRound((this.RemoveZero / this.rate), 2);
				}
				return this._Showamt;
			}
			set
			{

				this._Showamt = value;
				this.RaisePropertyChanged("Showamt");
			}
		}

		private decimal _payment;

		/// <summary>
		///实收金额
		/// </summary>
		public decimal payment
		{
			get
			{
				return this._payment;
			}
			set
			{

				// payment feeds Dueinamt, ShowDueinamt and Showpayment.
				this._payment = value;
				this.RaisePropertyChanged("payment");
				this.RaisePropertyChanged("Dueinamt");
				this.RaisePropertyChanged("ShowDueinamt");
				this.RaisePropertyChanged("Showpayment");

			}
		}

		private decimal _Showpayment;

		/// <summary>
		///外币实收金额
		/// </summary>
		public decimal Showpayment
		{
			get
			{
				if (this.rate != 0)
				{
					// With a nonzero rate, it converts payment through baseRound to 2 digits. A
					// rate of 0 leaves the last stored or assigned value.
					this._Showpayment = baseRound((this.payment / this.rate), 2);
				}
				return this._Showpayment;

			}
			set
			{

				this._Showpayment = value;
				this.RaisePropertyChanged("Showpayment");
			}
		}

		private decimal _ShowDueinamt;

		/// <summary>
		///外币欠款金额=欠款金额/外币汇率
		/// </summary>
		public decimal ShowDueinamt
		{
			get
			{
				// A rate of 1 or 0 shows the home-currency balance as is. This reads Dueinamt,
				// so the balance is recomputed on every read.
				this._ShowDueinamt = this.Dueinamt;
				if (this.rate != 0 && this.rate != 1)
				{
					// Uses _Dueinamt, which the Dueinamt read just above has refreshed. Dropping
					// or moving that read would divide a stale balance.
					this._ShowDueinamt = baseRound((this._Dueinamt / this.rate), 2);
				}
				return this._ShowDueinamt;
			}
			set
			{

				this._ShowDueinamt = value;
				this.RaisePropertyChanged("ShowDueinamt");
			}
		}

		private decimal _Dueinamt;

		/// <summary>
		///欠款金额
		/// </summary>
		public decimal Dueinamt
		{
			get
			{
				// billflag 0 (settled, per its summary) clamps an overpayment to zero when the
				// sale total is positive. Any other flag keeps the negative balance. Example: _amt
				// 50, _payment 60 and RemoveZero 0 give -10; with billflag 0 this becomes 0, with
				// billflag 1 it stays -10. A zero or negative _amt also keeps the negative figure.
				if (this.billflag == 0)
				{
					this._Dueinamt = Math.Round((this._amt - this._payment - this.RemoveZero), 2);
					if (this._Dueinamt < 0 && this._amt > 0)
					{
						//正常情况下不应该有欠账,实际操作中有actualpay > payment
						this._Dueinamt = 0;
					}
				}
				else
				{
					this._Dueinamt = Math.Round(this._amt - this._payment - this.RemoveZero, 2);
				}
				// After rounding to two places, only a zero result falls under this threshold, and
				// it is stored back as a plain 0.
				if (Math.Abs(this._Dueinamt) < new decimal(0.01))
				{
					this._Dueinamt = 0;
				}
				return this._Dueinamt;
			}
			set
			{

				// The assigned value only lasts until the next read, because the getter always
				// recomputes from _amt, _payment, RemoveZero and billflag.
				this._Dueinamt = value;
				this.RaisePropertyChanged("Dueinamt");
				this.RaisePropertyChanged("ShowDueinamt");
			}
		}

		/// <summary>
		/// Starts at 1, so ShowDueinamt returns Dueinamt unchanged until another rate is set.
		/// </summary>
		private decimal _rate = 1;

		/// <summary>
		///外币汇率
		/// </summary>
		public decimal rate
		{
			get
			{
				return this._rate;
			}
			set
			{

				this._rate = value;
				// The three foreign-currency getters divide by the rate, so all of them are
				// refreshed.
				this.RaisePropertyChanged("rate");
				this.RaisePropertyChanged("ShowDueinamt");
				this.RaisePropertyChanged("Showpayment");
				this.RaisePropertyChanged("Showamt");

			}
		}


		private decimal _roundamt;

		/// <summary>
		///抹零金额，=【零售金额】-【折扣金额】-【销售总金额】
		/// </summary>
		public decimal roundamt
		{
			get
			{
				return this._roundamt;
			}
			set
			{

				this._roundamt = value;
				// Only Billdiscountamt is raised here. discountamt subtracts roundamtbydetail, not
				// this field, so roundamt does not change any computed value in this class.
				this.RaisePropertyChanged("roundamt");
				this.RaisePropertyChanged("Billdiscountamt");
			}
		}


		private decimal _change;

		/// <summary>
		///销售找零
		/// </summary>
		public decimal change
		{
			get
			{
				return this._change;
			}
			set
			{

				this._change = value;
				this.RaisePropertyChanged("change");
			}
		}


		private string _mallbill;

		/// <summary>
		///商场单号，保留给和商场物业对接项目用
		/// </summary>
		public string mallbill
		{
			get
			{
				return this._mallbill;
			}
			set
			{

				this._mallbill = value;
				this.RaisePropertyChanged("mallbill");
			}
		}


		private int _saletype;

		/// <summary>
		///销售类型，0:正常销售，1:退货，2:积分兑换 销售，3:充值，4:销售抵扣，5:卡款充值，6:卡款销售， 7:储值换卡
		/// </summary>
		public int saletype
		{
			get
			{
				return this._saletype;
			}
			set
			{

				this._saletype = value;
				this.RaisePropertyChanged("saletype");
			}
		}


		private string _memo = "";

		/// <summary>
		///备注
		/// </summary>
		public string memo
		{
			get
			{
				return this._memo;
			}
			set
			{

				this._memo = value;
				this.RaisePropertyChanged("memo");
			}
		}


		private int _makedataflag;

		/// <summary>
		///单据类型标记：1、单据上传服务器，t_sale_master_session与云端t_sale_master保持同步，此参数保留；2、根据系统配置要求上传不含菜品的统计表单，插入一张新的销售单，、3、此选项的目的在于查询从门店上传的实际交易额，与线下服务器上的交易额实时保持并在合适的时候删除
		/// </summary>
		public int makedataflag
		{
			get
			{
				return this._makedataflag;
			}
			set
			{

				this._makedataflag = value;
				this.RaisePropertyChanged("makedataflag");
			}
		}


		private int _upflag;

		/// <summary>
		///上传标记：0，不可以上传，1：可以上传
		/// </summary>
		public int upflag
		{
			get
			{
				return this._upflag;
			}
			set
			{

				this._upflag = value;
				this.RaisePropertyChanged("upflag");
			}
		}


		/// <summary>
		/// A new bill starts with status 1, the usable state per its summary.
		/// </summary>
		private int _status = 1;

		/// <summary>
		///单据状态，1：可用，0：不可用
		/// </summary>
		public int status
		{
			get
			{
				return this._status;
			}
			set
			{

				this._status = value;
				this.RaisePropertyChanged("status");
			}
		}


		private DateTime _createtime;

		/// <summary>
		///创建时间
		/// </summary>
		public DateTime createtime
		{
			get
			{
				return this._createtime;
			}
			set
			{

				this._createtime = value;
				this.RaisePropertyChanged("createtime");
			}
		}


		private DateTime _updatetime;

		/// <summary>
		///更新时间
		/// </summary>
		public DateTime updatetime
		{
			get
			{
				return this._updatetime;
			}
			set
			{

				this._updatetime = value;
				this.RaisePropertyChanged("updatetime");
			}
		}


		private int _billflag;

		/// <summary>
		///单据结算标识：0，表示已经结算，1：表示未结算
		/// </summary>
		public int billflag
		{
			// Selects the Dueinamt branch. Its setter raises no Dueinamt or ShowDueinamt notice,
			// so a change here shows in bound balances only when those are next read or raised by
			// another setter.
			get
			{
				return this._billflag;
			}
			set
			{

				this._billflag = value;
				this.RaisePropertyChanged("billflag");
			}
		}


        private string _returnbillno;
        public string returnbillno
        {
            get
            {
                return this._returnbillno;
            }
            set
            {

                this._returnbillno = value;
                this.RaisePropertyChanged("returnbillno");
            }
        }
		private string _BillWxTrade = "";
		public string BillWxTrade
		{
			get
			{
				return this._BillWxTrade;
			}
			set
			{

				this._BillWxTrade = value;
				this.RaisePropertyChanged("BillWxTrade");
			}
		}
		private string _InputCode = "";
		public string InputCode
		{
			get
			{
				return this._InputCode;
			}
			set
			{

				this._InputCode = value;
				this.RaisePropertyChanged("InputCode");
			}
		}
		private decimal _Billdiscountamt;

		/// <summary>
		///单头折扣金额
		/// </summary>
		public decimal Billdiscountamt
		{
			get
			{
				// A plain stored value. The discountamt and roundamt setters raise its notice, but
				// nothing in this class computes it.
				return this._Billdiscountamt;
			}
			set
			{

				this._Billdiscountamt = value;
				this.RaisePropertyChanged("Billdiscountamt");
			}
		}


		private decimal _deliveryfee;

		/// <summary>
		///配送费
		/// </summary>
		public decimal deliveryfee
		{
			get
			{
				return this._deliveryfee;
			}
			set
			{

				this._deliveryfee = value;
				this.RaisePropertyChanged("deliveryfee");
			}
		}


		private string _deliveryinfo;

		/// <summary>
		///配送员信息，后台配送员表的ID
		/// </summary>
		public string deliveryinfo
		{
			get
			{
				return this._deliveryinfo;
			}
			set
			{

				this._deliveryinfo = value;
				this.RaisePropertyChanged("deliveryinfo");
			}
		}


		private decimal _roundamtbydetail;

		/// <summary>
		///每个单品抹零金额总和，即销售单上all订单的抹零金额总和，而不是整个销售单的抹零金额
		/// HandRemoveZeroAmt 扁分，跟此字段合计相等
		/// </summary>
		public decimal roundamtbydetail
		{
			get
			{
				return this._roundamtbydetail;
			}
			set
			{

				this._roundamtbydetail = value;
				this.RaisePropertyChanged("roundamtbydetail");
				// discountamt subtracts this sum, so it is refreshed whenever the sum changes.
				this.RaisePropertyChanged("discountamt");
			}
		}


		private string _mallExpressInfo;

		/// <summary>
		///（c#序列化之后的对象）
		/// </summary>
		public string mallExpressInfo
		{
			get
			{
				return this._mallExpressInfo;
			}
			set
			{

				this._mallExpressInfo = value;
				this.RaisePropertyChanged("mallExpressInfo");
			}

		}


		private int _deailcount;

		/// <summary>
		///菜品品规的数量
		/// </summary>
		public int deailcount
		{
			get
			{
				return this._deailcount;
			}
			set
			{

				this._deailcount = value;
				this.RaisePropertyChanged("deailcount");
			}
		}
		private string _billPayVoucher="";
		public  string BillPayVoucher
		{
			get
			{
				return this._billPayVoucher;
			}
			set
			{

				this._billPayVoucher = value;
				this.RaisePropertyChanged("BillPayVoucher");
			}

		}
		/// <summary>
		///菜品列表
		/// </summary>
		private List<t_sale_detail_Model> _detailList;
		/// <summary>
		/// The notice fires only when the whole list is replaced. Adding or removing items in a
		/// List&lt;T&gt; raises nothing, so callers must reassign or raise detailList themselves to
		/// refresh bindings.
		/// </summary>
		public virtual List<t_sale_detail_Model> detailList
		{
			get
			{
				return this._detailList;
			}
			set
			{

				this._detailList = value;
				this.RaisePropertyChanged("detailList");
			}
		}


		/// <summary>
		///支付列表
		/// </summary>
		private List<t_sale_payway_Model> _paywayList;
		/// <summary>
		/// As with detailList, only replacing the list raises a notice, and item changes inside it
		/// go unreported.
		/// </summary>
		public virtual List<t_sale_payway_Model> paywayList
		{
			get
			{
				return this._paywayList;
			}
			set
			{

				this._paywayList = value;
				this.RaisePropertyChanged("paywayList");
			}
		}

		/// <summary>
		///紧急状态：0,正常单，1紧急单
		/// </summary>
		private int _urgentstatus;
		public int urgentstatus
		{
			get
			{
				return this._urgentstatus;
			}
			set
			{

				this._urgentstatus = value;
				this.RaisePropertyChanged("urgentstatus");
			}
		}

		/// <summary>
		///会员的预计优惠金额
		/// </summary>
		private decimal _expectdiscountamt;
		public decimal expectdiscountamt
		{
			get
			{
				return this._expectdiscountamt;
			}
			set
			{

				this._expectdiscountamt = value;
				this.RaisePropertyChanged("expectdiscountamt");
			}
		}

		/// <summary>
		///外卖类型:0:堂食，1:外卖配送，2:预约配送，3:上门自取下单，4:门店宅配 5:第三方宅配
		/// </summary>
		private int _takeouttype;
		public int takeouttype
		{
			get
			{
				return this._takeouttype;
			}
			set
			{

				this._takeouttype = value;
				this.RaisePropertyChanged("takeouttype");
			}
		}

		/// <summary>
		///外卖优惠
		/// </summary>
		private decimal _takeoutfavour;
		/// <summary>
		///外卖优惠
		/// </summary>
		public virtual decimal takeoutfavour
		{
			get
			{
				return this._takeoutfavour;
			}
			set
			{

				this._takeoutfavour = value;
				this.RaisePropertyChanged("takeoutfavour");
			}
		}

		/// <summary>
		///商家优惠
		/// </summary>

		private decimal _shopfavour;
		public virtual decimal shopfavour
		{
			get
			{
				return this._shopfavour;
			}
			set
			{

				this._shopfavour = value;
				this.RaisePropertyChanged("shopfavour");
			}
		}

		/// <summary>
		///打包费
		/// </summary>
		private decimal _packageamt;
		public virtual decimal packageamt
		{
			get
			{
				return this._packageamt;
			}
			set
			{

				this._packageamt = value;
				this.RaisePropertyChanged("packageamt");
			}
		}

		/// <summary>
		///排序号，挂起时输入
		/// </summary>
		private int _sort;
		public virtual int sort
		{
			get
			{
				return this._sort;
			}
			set
			{

				this._sort = value;
				this.RaisePropertyChanged("sort");
			}
		}

		/// <summary>
		///(wr-h3)送达地址
		/// </summary>
		private string _address;
		public virtual string address
		{
			get
			{
				return this._address;
			}
			set
			{

				this._address = value;
				this.RaisePropertyChanged("address");
			}
		}

		/// <summary>
		///订单状态文本
		/// </summary>
		private string _orderstatusText = "";
		public string orderstatusText
		{
			get
			{
				return this._orderstatusText;
			}
			set
			{

				// Like the plain properties that follow, this setter only stores the value and
				// raises nothing. A bound view shows a new value only after it re-reads the
				// property.
				this._orderstatusText = value;
			}
		}
		private string _sendTimeLabel;
		public string sendTimeLabel
		{
			get
			{
				return this._sendTimeLabel;
			}
			set
			{

				this._sendTimeLabel = value;

			}
		}
		//配送时间(预约送达)
		private DateTime _sendTimeText;
		/// <summary>
		/// A non-nullable DateTime, so it holds default(DateTime) until assigned, unlike
		/// predeliverytime and delivertime, which can be null.
		/// </summary>
		public DateTime sendTimeText
		{
			get
			{
				return this._sendTimeText;
			}
			set
			{

				this._sendTimeText = value;
			}
		}
		//支付方式文本
		private string _paytypeText;
		public string paytypeText
		{
			get
			{
				return this._paytypeText;
			}
			set
			{

				this._paytypeText = value;
			}
		}
		private decimal _HandRemoveZeroAmt;
		public decimal HandRemoveZeroAmt
		{
			get
			{
				return this._HandRemoveZeroAmt;
			}
			set
			{

				// Nothing in this class keeps this amount in step with roundamtbydetail, and
				// setting it raises no notice.
				this._HandRemoveZeroAmt = value;
			}
		}
		private decimal _vipreturnmoney;
		public decimal vipreturnmoney
		{
			get
			{
				return this._vipreturnmoney;
			}
			set
			{

				this._vipreturnmoney = value;
			}
		}
		//会员积分
		private decimal _vipendmoney;
		public decimal vipendmoney
		{
			get
			{
				return this._vipendmoney;
			}
			set
			{

				this._vipendmoney = value;
			}
		}
		//当前流水号：格式：日期 +门店+AA+自动序号
		private string _flowno;
		public string flowno
		{
			get
			{
				return this._flowno;
			}
			set
			{

				this._flowno = value;
			}
		}
		//排序号：格式：AB+列印序号，列印序号0到999循环且自动递增
		private string _sortno;
		public string sortno
		{
			get
			{
				return this._sortno;
			}
			set
			{

				this._sortno = value;
			}
		}
		//2中心厨房
		private int _deliverytype;
		public int deliverytype
		{
			get
			{
				return this._deliverytype;
			}
			set
			{

				this._deliverytype = value;
			}
		}
		//客户姓名
		private string _custname;
		public string custname
		{
			get
			{
				return this._custname;
			}
			set
			{

				this._custname = value;
			}
		}
		//客户电话
		private string _custtel;
		public string custtel
		{
			get
			{
				return this._custtel;
			}
			set
			{

				this._custtel = value;
			}
		}
		//微信订单号【平台单号】
		private string _wxclientbillno;
		public string wxclientbillno
		{
			get
			{
				return this._wxclientbillno;
			}
			set
			{

				this._wxclientbillno = value;
			}
		}

		//线上支付金额
		private decimal _takeoutpayamt;
		public decimal takeoutpayamt
		{
			get
			{
				return this._takeoutpayamt;
			}
			set
			{

				this._takeoutpayamt = value;
			}
		}
		
		//欠款指向原单Id--需要拆分流水账数据--1+2
		private string _duesaleid;
		public string duesaleid
		{
			get
			{
				return this._duesaleid;
			}
			set
			{

				this._duesaleid = value;
			}
		}
		//会员电话
		private string _vipmobile;
		public string vipmobile
		{
			get
			{
				return this._vipmobile;
			}
			set
			{

				this._vipmobile = value;
			}
		}
		//预约单配送时间--新到-获取分公司时间
		private DateTime? _predeliverytime;
		/// <summary>
		/// Nullable, so null stands for no booked delivery time.
		/// </summary>
		public DateTime? predeliverytime
		{
			get
			{
				return this._predeliverytime;
			}
			set
			{

				this._predeliverytime = value;
			}
		}
		//配送地址--新到-获取分公司地址
		private string _deliveryaddr;
		public string deliveryaddr
		{
			get
			{
				return this._deliveryaddr;
			}
			set
			{

				this._deliveryaddr = value;
			}
		}
		//欠款金额
		private decimal _dueamt;
		/// <summary>
		/// A stored figure with no link to the computed Dueinamt. Neither one updates or reads the
		/// other in this class.
		/// </summary>
		public decimal dueamt
		{
			get
			{
				return this._dueamt;
			}
			set
			{

				this._dueamt = value;
			}
		}
		//大订单：优惠的金额-参与优惠的菜品的金额
		private string _favourable;
		public string favourable
		{
			get
			{
				return this._favourable;
			}
			set
			{

				this._favourable = value;
			}
		}
		//预约单配送时间——通知远端分公司的时间点
		private DateTime? _delivertime;
		/// <summary>
		/// Nullable like predeliverytime. It is set independently, and nothing here derives one
		/// time from the other.
		/// </summary>
		public DateTime? delivertime
		{
			get
			{
				return this._delivertime;
			}
			set
			{

				this._delivertime = value;
			}
		}

		private int _returnstatus;
		/// <summary>
		///订单退货状态：0正常 1退货
		/// </summary>
		public virtual int returnstatus
		{
			get
			{
				return this._returnstatus;
			}
			set
			{

				// Unlike most of its neighbouring properties, returnstatus raises a change notice,
				// so bound views follow the return state.
				this._returnstatus = value;
				this.RaisePropertyChanged("returnstatus");
			}
		}

		private string _viprequest;
		/// <summary>
		///客户备注
		/// </summary>
		public string viprequest
		{
			get
			{
				return this._viprequest;
			}
			set
			{

				this._viprequest = value;
				this.RaisePropertyChanged("viprequest");
			}
		}

        private string _takeoutText;
        public string takeoutText
        {
            get
            {
                return this._takeoutText;
            }
            set
            {

                // Stored without a change notice, like most properties from orderstatusText down.
                this._takeoutText = value;
            }
        }
    }
}
