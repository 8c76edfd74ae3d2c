/*
 * Defines two data shapes for gathered orders. GatherOrderModel describes an order header with
 * tenant, branch, sheet number, operator and date, and GatherOrderDetailModel pairs a sheet id,
 * number and date with a list of Details lines. Both only hold values, and no code here links one
 * to the other.
 */
using System.Collections.Generic;

namespace FENNENIA.MakeLabels.AppBuilder.ApplyFace.MakeLabel.AppModel
{
    public class GatherOrderModel
    {
        /// <summary>
        /// HasTenantId and HasBranchId are flags separate from the TenantId and BranchId values,
        /// and nothing here keeps them in step.
        /// </summary>
        public bool HasTenantId
        {
            get;
            set;
        }
        public bool HasBranchId
        {
            get;
            set;
        }
        public int Id
        {
            get;
            set;
        }
        public int TenantId
        {
            get;
            set;
        }
        public int BranchId
        {
            get;
            set;
        }

        public string SheetNo
        {
            get;
            set;
        }
        public int OperId
        {
            get;
            set;
        }
        public string OperDate
        {
            get;
            set;
        }
        public string BranchName
        {
            get;
            set;
        }
        public string OperName
        {
            get;
            set;
        }
        
    }
    public class GatherOrderDetailModel
    {
        public int SheetId
        {
            get;
            set;
        }
        /// <summary>
        /// SheetNo is typed object here but string on the header model, so a caller comparing the
        /// two must convert first.
        /// </summary>
        public object SheetNo
        {
            get;
            set;
        }
        public string OperDate
        {
            get;
            set;
        }
        public List<Details> Detail
        {
            get;
            set;
        }
    }
}
