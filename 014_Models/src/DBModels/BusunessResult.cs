/*
 * Carries the outcome of an operation as a success flag, a message, an int return value and
 * loosely typed payloads. The fields are filled by whichever constructor overload matches the
 * arguments. All fields are public and can still be written after construction.
 */
namespace Models.DBModels
{
    public class BusunessResult
    {
        public bool Success;
        public object Data;
        public object Data2;
        public object[] ArrayData;
        public string Message = "";
        /// <summary>
        /// Stays -1 unless a constructor that takes an int sets it, and Message likewise stays ""
        /// unless a message is passed.
        /// </summary>
        public int iRetValue = -1;

        public BusunessResult() { }
        public BusunessResult(bool success, string message, object data)
        {
            Success = success;
            Message = message;
            Data = data;
        }
        public BusunessResult(bool success, string message, object data, object data2)
        {
            Success = success;
            Message = message;
            Data = data;
            Data2 = data2;
        }
        public BusunessResult(bool success)
        {
            Success = success;
        }
        /// <summary>
        /// Overload choice decides which field is filled: (true, "ok", x) fills Data, two objects
        /// fill Data and Data2, and three or more fill ArrayData. An int as the third argument goes
        /// to iRetValue, as in (true, "ok", 5).
        /// </summary>
        public BusunessResult(bool success, string message, params object[] array)
        {
            Success = success;
            Message = message;
            ArrayData = array;
        }
        public BusunessResult(bool success, string message)
        {
            Success = success;
            Message = message;
        }
        public BusunessResult(bool success, string message, int iretvalue)
        {
            Success = success;
            Message = message;
            iRetValue = iretvalue;
        }
        public BusunessResult(bool success, string message, int iretvalue, object data)
        {
            Success = success;
            Message = message;
            iRetValue = iretvalue;
            Data = data;
        }

    }
}
