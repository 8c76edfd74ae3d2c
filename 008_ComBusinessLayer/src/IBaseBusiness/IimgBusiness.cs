using System.Collections.Generic;
using Models.DBModels;
using Models.DtoModels;

namespace ComBusinessLayer.IBaseBusiness
{
    /// <summary>
    /// Downloads and removes product and advertising images.
    /// </summary>
    public interface IimgBusiness
    {

    }
}
