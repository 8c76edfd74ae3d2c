/*
 * Declares one parameterless void operation for implementers to supply.
 */
namespace ComBusinessLayer.IBaseBusiness
{
    public interface ICashBoxBusiness
    {
        void PushCashBoxHandle();
    }
}
