/*
 * Reads and writes store records in the local SQLite sys_store table through DbHelper. The
 * sys_store lookups return only rows with status 1. They are scoped either by the current spid
 * from CommBusiness or by an account or id string whose single quotes SqlSafe doubles before it is
 * spliced into the SQL text. UpdateSysStore is the only writer: it passes the model to
 * LeshuaBusiness first, then writes every column in one REPLACE statement with named parameters.
 * GetStockStoreList reads the separate t_sys_stock_store table by an integer sid.
 */
using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using System.Collections.Generic;
using SeviceLayer.DbService;
using System;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// Holds no fields, so each call depends only on its arguments and the CommBusiness values it
    /// reads, and each method issues exactly one DbHelper call.
    /// </summary>
    public class StoreBusiness : IStoreBusiness
    {
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlSafe(string value)
        {
            // Doubling each single quote keeps it inside a quoted SQL literal, e.g. it's becomes
            // it''s. A null input returns null, and when callers concatenate that null, C# treats
            // it as an empty string, so the query compares against ''.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 查询门店列表
        /// </summary>
        public List<T> QueryStoreList<T>()
        {
            List<T> list = new List<T>();
            // GetSPID is formatted into the SQL without quotes, so spid is compared as a number;
            // only rows with status 1 come back, mapped to whatever type T the caller asks for.
            list=DbHelper.ExecuteList<T>(string.Format("select * From sys_store where status=1 and spid = {0}",CommBusiness.GetSPID()));
            return list;
        }
        /// <summary>
        /// 更新门店列表
        /// </summary>
        public void UpdateSysStore(sys_store_Model model)
        {
            // Must run before the parameter array is built, because the parameters read the
            // model's fields afterwards, including terminalkey; whatever that call leaves on the
            // model is what gets stored.
            LeshuaBusiness.encryptTerminalKey(model);

            // SQLite's REPLACE deletes any existing row that clashes on the primary key or a
            // unique constraint and then inserts this one, so the same statement both adds a new
            // store and overwrites a stored one in full. The column list and the values list must
            // keep the same order and length.
            string sqlStr = @"replace into sys_store ( id,spid,dbid,dbname,account,code,name,daprovince,dacity,dacounty,areaid,linkman,linkaddr,linkmobile,distprice,distpricerate,mobilepay,paytype,vendorcode,acctype,terminalsn,terminalkey,stopflag,vertype,registtime,validtime,priceflag,joinflag,vipflag,invitecode,advertid,trade,fax,email,status,createtime,updatetime,operid,opername,accept,addproductflag,storestockflag,addvipflag,shoppaytype,shopcustpaytype,miniverflag,wholesaleflag,shopid,termmaxnum,pointflag,wholesaleflag,sendsid,dhspid,storevipflag,VipPackageflag,wechatvipstatus, faceappid,faceapikey,facesecretkey,faceenddate,custflag,supflag,itemtypeprv,vendorname,signkey ) values ( @id,@spid,@dbid,@dbname,@account,@code,@name,@daprovince,@dacity,@dacounty,@areaid,@linkman,@linkaddr,@linkmobile,@distprice,@distpricerate,@mobilepay,@paytype,@vendorcode,@acctype,@terminalsn,@terminalkey,@stopflag,@vertype,@registtime,@validtime,@priceflag,@joinflag,@vipflag,@invitecode,@advertid,@trade,@fax,@email,@status,@createtime,@updatetime,@operid,@opername,@accept,@addproductflag,@storestockflag,@addvipflag,@shoppaytype,@shopcustpaytype,@miniverflag,@wholesaleflag,@shopid,@termmaxnum,@pointflag,@wholesaleflag,@sendsid,@dhspid,@storevipflag,@VipPackageflag,@wechatvipstatus,  @faceappid,@faceapikey,@facesecretkey,@faceenddate,@custflag,@supflag,@itemtypeprv,@vendorname,@signkey)";

            // Parameters are matched to placeholders by name, not by position, so each placeholder
            // in the statement needs an entry here with exactly the same name.
            System.Data.SQLite.SQLiteParameter[] parameters = new System.Data.SQLite.SQLiteParameter[]
	        {
	            new System.Data.SQLite.SQLiteParameter("@id", model.id),
                new System.Data.SQLite.SQLiteParameter("@spid", model.spid),
                new System.Data.SQLite.SQLiteParameter("@dbid", model.dbid),
                new System.Data.SQLite.SQLiteParameter("@dbname",model.dbname),
                new System.Data.SQLite.SQLiteParameter("@account", model.account),
                new System.Data.SQLite.SQLiteParameter("@code", model.code),
                new System.Data.SQLite.SQLiteParameter("@name", model.name),
                new System.Data.SQLite.SQLiteParameter("@daprovince", model.daprovince),
                new System.Data.SQLite.SQLiteParameter("@dacity", model.dacity),
                new System.Data.SQLite.SQLiteParameter("@dacounty", model.dacounty),
                new System.Data.SQLite.SQLiteParameter("@areaid", model.areaid),
                new System.Data.SQLite.SQLiteParameter("@linkman",model.linkman),
                new System.Data.SQLite.SQLiteParameter("@linkaddr", model.linkaddr),
                new System.Data.SQLite.SQLiteParameter("@linkmobile", model.linkmobile),
                new System.Data.SQLite.SQLiteParameter("@distprice", model.distprice),
                new System.Data.SQLite.SQLiteParameter("@distpricerate", model.distpricerate),
                new System.Data.SQLite.SQLiteParameter("@mobilepay", model.mobilepay),
                new System.Data.SQLite.SQLiteParameter("@paytype", model.paytype),
                new System.Data.SQLite.SQLiteParameter("@vendorcode", model.vendorcode),
                new System.Data.SQLite.SQLiteParameter("@acctype", model.acctype),
                new System.Data.SQLite.SQLiteParameter("@terminalsn", model.terminalsn),
                new System.Data.SQLite.SQLiteParameter("@terminalkey", model.terminalkey),
                new System.Data.SQLite.SQLiteParameter("@stopflag", model.stopflag),
                new System.Data.SQLite.SQLiteParameter("@vertype", model.vertype),
                new System.Data.SQLite.SQLiteParameter("@registtime", model.registtime),
                new System.Data.SQLite.SQLiteParameter("@validtime", model.validtime),
                new System.Data.SQLite.SQLiteParameter("@priceflag", model.priceflag),
                new System.Data.SQLite.SQLiteParameter("@joinflag", model.joinflag),
                new System.Data.SQLite.SQLiteParameter("@vipflag", model.vipflag),
                new System.Data.SQLite.SQLiteParameter("@invitecode", model.invitecode),
                new System.Data.SQLite.SQLiteParameter("@advertid",model.advertid),
                new System.Data.SQLite.SQLiteParameter("@trade",model.trade),
                new System.Data.SQLite.SQLiteParameter("@fax", model.fax),
                new System.Data.SQLite.SQLiteParameter("@email", model.email),
                new System.Data.SQLite.SQLiteParameter("@status", model.status),
                new System.Data.SQLite.SQLiteParameter("@createtime", model.createtime),
                new System.Data.SQLite.SQLiteParameter("@updatetime", model.updatetime),
                new System.Data.SQLite.SQLiteParameter("@operid", model.operid),
                new System.Data.SQLite.SQLiteParameter("@opername", model.opername),
                new System.Data.SQLite.SQLiteParameter("@accept", model.accept),
                new System.Data.SQLite.SQLiteParameter("@addproductflag", model.addproductflag),
                new System.Data.SQLite.SQLiteParameter("@storestockflag", model.storestockflag),
                new System.Data.SQLite.SQLiteParameter("@addvipflag", model.addvipflag),
                new System.Data.SQLite.SQLiteParameter("@shoppaytype", model.shoppaytype),
                new System.Data.SQLite.SQLiteParameter("@shopcustpaytype", model.shopcustpaytype),
                new System.Data.SQLite.SQLiteParameter("@miniverflag", model.miniverflag),
                new System.Data.SQLite.SQLiteParameter("@wholesaleflag", model.wholesaleflag),
                new System.Data.SQLite.SQLiteParameter("@shopid", model.shopid),
                new System.Data.SQLite.SQLiteParameter("@termmaxnum", model.termmaxnum),
                new System.Data.SQLite.SQLiteParameter("@pointflag", model.pointflag),
                new System.Data.SQLite.SQLiteParameter("@wholesaleflag", model.wholesaleflag),
                new System.Data.SQLite.SQLiteParameter("@sendsid", model.sendsid),
                new System.Data.SQLite.SQLiteParameter("@dhspid", model.dhspid),
                new System.Data.SQLite.SQLiteParameter("@storevipflag", model.storevipflag),
                new System.Data.SQLite.SQLiteParameter("@VipPackageflag", model.VipPackageflag),
                new System.Data.SQLite.SQLiteParameter("@wechatvipstatus", model.wechatvipstatus),
                new System.Data.SQLite.SQLiteParameter("@faceappid",model.faceappid),
                new System.Data.SQLite.SQLiteParameter("@faceapikey",model.faceapikey),
                new System.Data.SQLite.SQLiteParameter("@facesecretkey", model.facesecretkey),
                new System.Data.SQLite.SQLiteParameter("@faceenddate", model.faceenddate),
                new System.Data.SQLite.SQLiteParameter("@custflag", model.custflag),
                new System.Data.SQLite.SQLiteParameter("@supflag", model.supflag),
                new System.Data.SQLite.SQLiteParameter("@itemtypeprv", model.itemtypeprv),
                new System.Data.SQLite.SQLiteParameter("@vendorname", model.vendorname),
                new System.Data.SQLite.SQLiteParameter("@signkey", model.signkey),
	        };
            // Nothing here catches errors, so any exception from DbHelper reaches the caller.
            DbHelper.ExecuteSql(sqlStr, parameters);
        }
        /// <summary>
        /// 查询门店信息
        /// </summary>
        public sys_store_Model QueryStoreInfo(string account)
        {
            // The account is escaped and compared as an exact string literal; because only status
            // 1 rows qualify, a store whose status is not 1 looks the same to the caller as an
            // unknown account.
            return DbHelper.ExecuteObject<sys_store_Model>("select * from sys_store where account ='" + SqlSafe(account) + "' and status = 1 ");
        }
          /// <summary>
        /// 根据门店ID查询门店信息
        /// </summary>
        public sys_store_Model QueryStoreInfoByID(string storeID)
        {
            // Same shape as QueryStoreInfo but keyed on id; the id arrives as a string and is
            // quoted, e.g. storeID 12 produces id ='12'.
            return DbHelper.ExecuteObject<sys_store_Model>("select * from sys_store where id ='" + SqlSafe(storeID) + "' and status = 1 ");
        }
        /// <summary>
        /// 根据门店ID查询仓库门店列表
        /// </summary>
        public List<t_sys_stock_store_Model> GetStockStoreList(int sid)
        {
            // sid is an int, so it needs no escaping, but it is still wrapped in quotes, e.g. 7
            // yields sid ='7'. Unlike the sys_store queries, there is no status filter, so every
            // row for that sid is returned.
            return DbHelper.ExecuteList<t_sys_stock_store_Model>("select * from t_sys_stock_store where sid ='" + sid + "' ");
        }
        
    }
}
