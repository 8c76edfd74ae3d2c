/*
 * Works out the odd-amount adjustment for a sale total. AmountHandle and ElecAmountHandle both
 * take the absolute amount and choose a handling mode by parsing a setting string as an integer
 * enum value. They then round or truncate the amount and return the original minus the handled
 * amount, carrying the input's sign, not the handled amount itself. AmountHandle lets a caller
 * override the system mode. Its range mode reads a settings row through GetAmountSet and calls
 * AmountHandle again with the mode stored in that row.
 */
using System;
using Models;
using SeviceLayer.DbService;
using ComBusinessLayer.BaseBusiness;
using Models.DBModels;

namespace ComBusinessLayer.BaseBusiness
{
    public static class AmountHandleBusiness
    {

        /// <summary>
        /// 正负金额统一处理金额均为正值，处理后的值保留正负主要用于ELEC电子秤
        /// </summary>
        /// <param name="amount"></param>
        /// <param name="handletype"></param>
        /// <returns></returns>
        public static decimal AmountHandle(decimal amount, string handletype = "")
        {
            // The sign is taken before the absolute value so that every mode works on a
            // non-negative amount while the returned difference still follows the input; zero
            // counts as positive.
            int flag = amount >= 0 ? 1 : -1;

            amount = Math.Abs(amount);//金额取绝对值

            // A non-blank handletype wins over the system setting; with both blank the mode stays
            // NoHandle and the result is 0. int.Parse throws on a non-numeric value, and a number
            // matching no case below falls through the switch with amount unchanged, which again
            // gives 0.
            string _handletype = CommBusiness.systemParam.AmountHandle;
            if (!string.IsNullOrWhiteSpace(handletype))
            {
                _handletype = handletype;
            }
            EnumAmountHandle _enumAmountHandle = EnumAmountHandle.NoHandle;
            if (!string.IsNullOrWhiteSpace(_handletype))
            {
                _enumAmountHandle = (EnumAmountHandle)int.Parse(_handletype);
            }

            if (_enumAmountHandle == EnumAmountHandle.NoHandle)
            {
                return 0;
            }
            //处理抹零前金额
            decimal preamount = amount;

            // The result is preamount minus the handled amount: -12.34 under MoJiao gives (12.34 -
            // 12) * -1 = -0.34. Modes that round up give a negative difference, e.g. 12.35 under
            // RoundToJiao gives 12.35 - 12.4 = -0.05.
            switch (_enumAmountHandle)
            {
                case EnumAmountHandle.RoundToJiao:
                    // 四舍五入到角
                    amount = AmountHandleBusiness.Round(amount, 1);
                    break;
                case EnumAmountHandle.RoundToYun:
                    // 四舍五入到个位
                    if (amount >= 0)
                    {
                        // The cast truncates, so 12.5 becomes 13 and 12.49 becomes 12; an amount
                        // beyond the int range makes the cast throw.
                        amount = (int)(amount + 0.5m);
                    }
                    else
                    {
                        amount = (int)(amount - 0.5m);
                    }
                    break;
                case EnumAmountHandle.MoJiao:
                    // 抹零到角
                    amount = Math.Truncate(amount);
                    break;
                case EnumAmountHandle.MoFen:
                    // 抹零到分
                    amount =(decimal)( ((int)(amount * 10)) / 10.0f);
                    break;
                case EnumAmountHandle.RoundToFiveJiao:
                    // 四舍五入到五角
                    double tempamtFiveJiao = (double)(amount - Math.Truncate(amount));
                    if (tempamtFiveJiao > 0)
                    {
                        if (tempamtFiveJiao < 0.3)
                        {
                            amount = Math.Truncate(amount);
                        }
                        else if (tempamtFiveJiao >= 0.3 && tempamtFiveJiao < 0.8)
                        {
                            amount = Math.Truncate(amount) + 0.5m;
                        }
                        else if (tempamtFiveJiao >= 0.8)
                        {
                            amount = Math.Truncate(amount) + 1;
                        }
                    }
                    break;
                case EnumAmountHandle.JinJiao:
                    // 进位到角
                    int n = (int)(amount * 100);
                    if (n % 10 > 0)
                    {
                        n = n - n % 10 + 10;
                    }
                    amount = (decimal)n / 100;
                    break;
                case EnumAmountHandle.JinYuan:
                    // 进位到元
                    int m = (int)(amount * 100);
                    if (m % 100 > 0)
                    {
                        m = m - m % 100 + 100;
                    }
                    amount = (decimal)m / 100;
                    break;
                case EnumAmountHandle.MoToFiveJiao:
                    // 抹零到五角
                    double tempamtFJ = (double)(amount - Math.Truncate(amount));
                    if (tempamtFJ > 0)
                    {
                        if (tempamtFJ < 0.5)
                        {
                            amount = Math.Truncate(amount);
                        }
                        else
                        {
                            amount = Math.Truncate(amount) + 0.5m;
                        }
                    }
                    break;
                case EnumAmountHandle.MoToFiveYuan:
                    // 抹零到五元
                    decimal temamt = amount % 10;
                    if (temamt > 0)
                    {
                        if (temamt < 5)
                        {
                            amount = amount - temamt;
                        }
                        else
                        {
                            amount = Math.Truncate(amount / 10) * 10 + 5;
                        }
                    }
                    break;
                case EnumAmountHandle.SetByAmt:
                    //按区间设置
                    Models.DBModels.t_amount_set_Model model = GetAmountSet<Models.DBModels.t_amount_set_Model>(amount);
                    if (model != null && model.opertype > 0)
                    {
                        // amount is already non-negative here, so the recursive result always
                        // carries a positive sign and the original flag is applied to it.
                        return AmountHandleBusiness.AmountHandle(amount, model.opertype.ToString()) * flag;
                    }
                    break;
            }
            //修正原值的正负
            return (preamount - amount) * flag;
        }

        /// <summary>
        /// 处理电子秤金额方法
        /// </summary>
        /// <param name="amount"></param>
        /// <returns></returns>
        public static decimal ElecAmountHandle(decimal amount)
        {
            // Same sign and absolute-value scheme as AmountHandle, but the mode comes only from
            // the scale print setting with no caller override. Only the first four modes are
            // handled; any other mode yields 0.
            int flag = amount >= 0 ? 1 : -1;

            amount = Math.Abs(amount);//金额取绝对值

            string _handletype = CommBusiness.sysElecPrnParam.ElecAmountHandle;
            EnumAmountHandle _enumAmountHandle = EnumAmountHandle.NoHandle;
            if (!string.IsNullOrWhiteSpace(_handletype))
            {
                _enumAmountHandle = (EnumAmountHandle)int.Parse(_handletype);
            }

            if (_enumAmountHandle == EnumAmountHandle.NoHandle)
            {
                return 0;
            }
            //处理抹零前金额
            decimal preamount = amount;

            switch (_enumAmountHandle)
            {
                case EnumAmountHandle.RoundToJiao:
                    // 四舍五入到角
                    amount = AmountHandleBusiness.Round(amount, 1);
                    break;
                case EnumAmountHandle.RoundToYun:
                    // 四舍五入到个位
                    if (amount >= 0)
                    {
                        amount = (int)(amount + 0.5m);
                    }
                    else
                    {
                        amount = (int)(amount - 0.5m);
                    }
                    break;
                case EnumAmountHandle.MoJiao:
                    // 抹零到角
                    amount = Math.Truncate(amount);
                    break;
                case EnumAmountHandle.MoFen:
                    // 抹零到分
                    amount = (decimal)(((int)(amount * 10)) / 10.0f);
                    break;
            }
            //修正原值的正负
            return (preamount - amount) * flag;
        }

        /// <summary>
        /// 四舍五入方法
        /// </summary>
        /// <param name="value"></param>
        /// <param name="decimals"></param>
        /// <returns></returns>
        public static decimal Round(decimal value, int decimals)
        {
            // Negative values are first shifted by five units of the next decimal place: with
            // decimals 1, -12.35 plus 0.05 is -12.30, which rounds to -12.3. Both methods in this
            // class pass only non-negative amounts, so they reach only the plain
            // half-away-from-zero branch.
            if (value < 0)
            {
                return Math.Round(value + 5 / ((decimal)Math.Pow(10, decimals + 1)), decimals, MidpointRounding.AwayFromZero);
            }
            else
            {
                return Math.Round(value, decimals, MidpointRounding.AwayFromZero);
            }
        }

        /// <summary>
        /// 获取区间设置项
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        private static T GetAmountSet<T>(decimal _amount)
        {
            // Matches on the spid and sid system parameters and on the amount lying within
            // startamt and endamt, both ends inclusive; AmountHandle treats a null result as no
            // matching range.
            return DbHelper.ExecuteObject<T>(string.Format("select * From t_amount_set where spid ={0} and sid = {1} and startamt <= {2} and {2} <= endamt ", CommBusiness.systemParam.spid, CommBusiness.systemParam.sid, _amount));
        }

    }
}
