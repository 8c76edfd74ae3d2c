/*
 * Carries one detail line of a gathered order: ids that link it to a master record, a tenant and
 * an item, plus quantity, image path, item code, sale price and print count, all held as
 * auto-properties with no validation.
 */
namespace FENNENIA.MakeLabels.AppBuilder.ApplyFace.MakeLabel.AppModel
{
    public class Details
    {
        public int Id
        {
            get;
            set;
        }
        public int MasterId
        {
            get;
            set;
        }
        public int TenantId
        {
            get;
            set;
        }
        public int ItemId
        {
            get;
            set;
        }
        public double Qty
        {
            get;
            set;
        }
        public string ImagePath
        {
            get;
            set;
        }

        public string ItemCode
        {
            get;
            set;
        }

        public double SalePrice
        {
            get;
            set;
        }
        public double PrintCount
        {
            get;
            set;
        }
    }
}
