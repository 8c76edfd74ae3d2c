/*
 * Bundles a master row with lists of detail, pay-way and takeout-flow rows into one object, with
 * id copied from the master's id. The four-argument constructor wraps the single master in a new
 * one-element list and stores the three given lists by reference, so later changes to the caller's
 * lists show up here. The parameterless constructor leaves id at zero and every list null, so a
 * caller using it must assign each member itself.
 */
using System.Collections.Generic;

namespace Models.DBModels
{
    public class UploadSaleBillModel
    {
        private long _id;
        public long id
        {
            get
            {
                return this._id;
            }
            set
            {
                this._id = value;
            }
        }

        private List<t_sale_master_Model> _t_sale_master;
        public List<t_sale_master_Model> t_sale_master
        {
            get
            {
                return this._t_sale_master;
            }
            set
            {
                this._t_sale_master = value;
            }
        }

        private List<t_sale_detail_Model> _t_sale_detail;
        public List<t_sale_detail_Model> t_sale_detail
        {
            get
            {
                return this._t_sale_detail;
            }
            set
            {
                this._t_sale_detail = value;
            }
        }

        private List<t_sale_payway_Model> _t_sale_payway;
        public List<t_sale_payway_Model> t_sale_payway
        {
            get
            {
                return this._t_sale_payway;
            }
            set
            {
                this._t_sale_payway = value;
            }
        }

        private List<t_takeout_flow_Model> _t_takeout_flow;
        public List<t_takeout_flow_Model> t_takeout_flow
        {
            get
            {
                return this._t_takeout_flow;
            }
            set
            {
                this._t_takeout_flow = value;
            }
        }
        
        public UploadSaleBillModel()
        {
        }

        /// <summary>
        /// The master is added to the list before master.id is read, so a null master is accepted
        /// by Add and then throws NullReferenceException on the id read.
        /// </summary>
        public UploadSaleBillModel(t_sale_master_Model master, List<t_sale_detail_Model> detailList, List<t_sale_payway_Model> paywayList,List<t_takeout_flow_Model> takoutList)
        {
            this.t_sale_master = new List<t_sale_master_Model>();
            this.t_sale_master.Add(master);
            // Example: a master whose id is 42 gives id 42 here and a t_sale_master list whose
            // only element is that master.
            this.id = master.id;
            this.t_sale_detail = detailList;
            this.t_sale_payway = paywayList;
            this.t_takeout_flow = takoutList;
        }
    }
}
