/*
 * Declares one lookup returning an int for a type string, with an optional date.
 */
using Models.DBModels;
using System;

namespace ComBusinessLayer.IBaseBusiness
{
    public interface IGenSNService
    {
        int GetSN(string gettype, DateTime? getsndate = null);
    }
}
