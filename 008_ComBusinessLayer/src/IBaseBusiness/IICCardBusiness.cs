using Models.DBModels;

namespace ComBusinessLayer.IBaseBusiness
{
    /// <summary>
    /// Card-reader contract for member IC cards.
    /// </summary>
    public interface IICCardBusiness
    {
    }
}
