/*
 * Shapes the response for a single face record: the inherited code and msg, plus a FaceData
 * payload. The payload holds age range, arrival count, creation and last-arrival times, face id,
 * gender, group and name. It is a plain holder with no conversions or checks.
 */
namespace Models.SunmiModels
{
    public class MemberFaceInfoReuslt : ResultRootBase
    {
        /// <summary>
        /// data is null until assigned.
        /// </summary>
        private FaceData _data;
        public FaceData data
        {
            get { return _data; }
            set { _data = value; }
        }
    }

    public class FaceData
    {
        /// <summary>
        /// age_range and gender are raw ints, and no mapping to labels is defined here.
        /// </summary>
        private int _age_range;
        public int age_range
        {
            get { return _age_range; }
            set { _age_range = value; }
        }

        private int _arrival_count;
        public int arrival_count
        {
            get { return _arrival_count; }
            set { _arrival_count = value; }
        }

        /// <summary>
        /// create_time and last_arrival_time are kept as raw ints, with no conversion to DateTime.
        /// </summary>
        private int _create_time;
        public int create_time
        {
            get { return _create_time; }
            set { _create_time = value; }
        }

        private string _face_id;
        public string face_id
        {
            get { return _face_id; }
            set { _face_id = value; }
        }

        private int _gender;
        public int gender
        {
            get { return _gender; }
            set { _gender = value; }
        }

        /// <summary>
        /// group_id and group_name have the same names and types as the fields in Group_list.
        /// </summary>
        private string _group_id;
        public string group_id
        {
            get { return _group_id; }
            set { _group_id = value; }
        }
    
        private string _group_name;
        public string group_name
        {
            get { return _group_name; }
            set { _group_name = value; }
        }

        private int _last_arrival_time;
        public int last_arrival_time
        {
            get { return _last_arrival_time; }
            set { _last_arrival_time = value; }
        }

        private string _name;
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
    }
}
