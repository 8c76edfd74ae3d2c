/*
 * Defines response shapes that pair the code and msg from ResultRootBase with a data payload.
 * AddGroupReuslt carries a Data holding one group_id. GroupListResult carries a GroupData whose
 * list holds one Group_list per group. All are plain property bags with no validation, and the
 * property names are kept exactly as written, since any name-based mapping depends on them.
 */
using System.Collections.Generic;

namespace Models.SunmiModels
{
    public class AddGroupReuslt : ResultRootBase
    {
        /// <summary>
        /// data is null until assigned, so the group_id must be read only after checking it.
        /// </summary>
        private Data _data;
        public Data data
        {
            get { return _data; }
            set { _data = value; }
        }
    }

    /// <summary>
    /// Data holds only the identifier of a single group.
    /// </summary>
    public class Data
    {
        private string _group_id;
        public string group_id
        {
            get { return _group_id; }
            set { _group_id = value; }
        }
    }


    public class GroupListResult : ResultRootBase
    {
        private GroupData _data;
        public GroupData data
        {
            get { return _data; }
            set { _data = value; }
        }
    }

    public class GroupData
    {
        /// <summary>
        /// No list is created here, so group_list stays null until assigned and must be checked
        /// before iterating.
        /// </summary>
        private List<Group_list> _group_list;
        public List<Group_list> group_list
        {
            get { return _group_list; }
            set { _group_list = value; }
        }

    }

    public class Group_list
    {
        private string _group_id;
        public string group_id
        {
            get { return _group_id; }
            set { _group_id = value; }
        }
    
        private int _type;
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// count and capacity are separate ints, and nothing here keeps count at or below capacity.
        /// </summary>
        private int _count;
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }

        private int _capacity;
        public int capacity
        {
            get { return _capacity; }
            set { _capacity = value; }
        }
    
        /// <summary>
        /// last_modified_time is kept as a raw int, with no conversion to DateTime in this class.
        /// </summary>
        private int _last_modified_time;
        public int last_modified_time
        {
            get { return _last_modified_time; }
            set { _last_modified_time = value; }
        }
    
        private string _group_name;
        public string group_name
        {
            get { return _group_name; }
            set { _group_name = value; }
        }
    
        private string _description;
        public string description
        {
            get { return _description; }
            set { _description = value; }
        }
     
        /// <summary>
        /// customer_key1 through customer_key5 are five free string slots that this code gives no
        /// meaning.
        /// </summary>
        private string _customer_key1;
        public string customer_key1
        {
            get { return _customer_key1; }
            set { _customer_key1 = value; }
        }
   
        private string _customer_key2;
        public string customer_key2
        {
            get { return _customer_key2; }
            set { _customer_key2 = value; }
        }
  
        private string _customer_key3;
        public string customer_key3
        {
            get { return _customer_key3; }
            set { _customer_key3 = value; }
        }
    
        private string _customer_key4;
        public string customer_key4
        {
            get { return _customer_key4; }
            set { _customer_key4 = value; }
        }
    
        private string _customer_key5;
        public string customer_key5
        {
            get { return _customer_key5; }
            set { _customer_key5 = value; }
        }
    }
}
