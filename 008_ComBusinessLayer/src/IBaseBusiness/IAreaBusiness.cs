/*
 * Declares one generic area query; callers choose the list's element type.
 */
using Models.DBModels;
using System.Collections.Generic;

namespace ComBusinessLayer.IBaseBusiness
{
    public interface IAreaBusiness
    {
        List<T> QueryAreaList<T>();
    }
}
