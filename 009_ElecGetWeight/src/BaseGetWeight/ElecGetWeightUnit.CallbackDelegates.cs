/*
 * Declares the callback signatures that the unit's partial class uses to receive progress, scale
 * state and received data, plus a struct that groups four PLU values.
 */
using ElecGetWeight.IBaseGetWeight;
using Models;
using Newtonsoft.Json;
using System;
using System.Runtime.InteropServices;

namespace ElecGetWeight.BaseGetWeight
{
    public partial class ElecGetWeightUnit : IElecGetWeightUnit
    {
        /// <summary>
        /// StdCall lets an unmanaged caller invoke this through a function pointer that is
        /// marshaled from a delegate of this type.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void TASSDKOnProgressEvent(uint nErrorCode, uint Index, uint Total, IntPtr lpUserData);
        /// <summary>
        /// Same signature as the delegate above but a distinct type, so each can be bound and
        /// marshaled separately.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void TASSDKOnProgressEventYiJia(uint nErrorCode, uint Index, uint Total, IntPtr lpUserData);
        private delegate int ScaleStateCallback(string sScaleIP, int ScaleID, int nState, string sData);

        public delegate int deleRecvEvent(string ScaleIP, int ScaleID, int Result, int TransType, int DataType, int ScaleModel, string Data);

        public delegate int deleStateEvent(string ScaleIP, int ScaleID, int nState, string Data);

        /// <summary>
        /// A struct defaults to sequential layout, so if it is marshaled these four fields keep
        /// their declared order.
        /// </summary>
        private struct PluClusterData
        {
            public ElecGetWeightUnit.PLU FirstItem;
            public ElecGetWeightUnit.PLU SecondItem;
            public ElecGetWeightUnit.PLU ThirdItem;
            public ElecGetWeightUnit.PLU FourthItem;
        }

        private delegate int ScaleReceiveCallback(string sScaleIP, int nScaleID, int nResult, int nTransType, int nDataType, int nScaleModel, string sData);
    }

}
