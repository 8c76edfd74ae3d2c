/*
 * Pairs a banknote face value with a count typed in as text, and derives a display label, an
 * integer count and a rounded total from them. Setters raise change notifications so bound views
 * reread the dependent properties.
 */
using System;

namespace Models.DtoModels
{
    public class BanknoteCounterModel:NotificationObject
    {
        private decimal _faceAmount;
        public decimal FaceAmount
        {
            get { return _faceAmount; }
            set
            {
                _faceAmount = value;
                RaisePropertyChanged("FaceAmount");
                // FaceAmountText is computed from _faceAmount, so it needs its own notification
                // here.
                RaisePropertyChanged("FaceAmountText");
            }
        }
        public string FaceAmountText
        {
            get
            {
                switch (_faceAmount)
                {
                    case 0.1m:
                        return "壹角";
                    case 0.2m:
                        return "贰角";
                    case 0.5m:
                        return "伍角";
                    default:
                        // Other values show as a whole number with 元; for example, 100m gives
                        // "100元".
                        return _faceAmount.ToString("N0") + "元";
                }

            }
        }

        private string _qty;
        public string QtyText
        {
            get { return _qty; }
            set
            {
                _qty = value;
                RaisePropertyChanged("Qty");
                RaisePropertyChanged("Amount");
            }
        }

        public virtual int Qty
        {
            get
            {
                int d = 0;
                // Blank or non-numeric text leaves d at 0, so Qty and Amount become zero.
                int.TryParse(QtyText, out d);
                return d;
            }
        }
        
        public virtual decimal Amount
        {
            get
            {
                // For example, a face value of 0.5 and a Qty of 3 give 1.5.
                return Math.Round( _faceAmount * Qty,2);
            }

        }
    }

}
