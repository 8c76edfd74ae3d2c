using log4net;
using log4net.Appender;
using log4net.Layout;
using log4net.Repository.Hierarchy;
using System;
using System.IO;
using System.Text;

namespace SeviceLayer
{
    /// <summary>
    /// 日志服务（log4net）：程序目录下 Log\ 按天一个文件
    /// NotesToFile → Log\yyyy-MM-dd.log；NotesToFile2/NotesToFile3（电子秤通讯）→ Log\Elec\；ErrorLog → Log\Error\
    /// </summary>
    public static class Log4NetService
    {
        private const string RepositoryName = "SeviceLayer";

        private static readonly ILog loginfo;
        private static readonly ILog logelec;
        private static readonly ILog logerror;

        static Log4NetService()
        {
            Hierarchy hierarchy = (Hierarchy)LogManager.CreateRepository(RepositoryName);
            string logDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");
            loginfo = CreateLogger(hierarchy, "loginfo", logDir);
            logelec = CreateLogger(hierarchy, "logelec", Path.Combine(logDir, "Elec"));
            logerror = CreateLogger(hierarchy, "logerror", Path.Combine(logDir, "Error"));
            hierarchy.Configured = true;
        }

        private static ILog CreateLogger(Hierarchy hierarchy, string name, string dir)
        {
            PatternLayout layout = new PatternLayout("%date{yyyy-MM-dd HH:mm:ss,fff} [%thread] %message%newline");
            layout.ActivateOptions();

            RollingFileAppender appender = new RollingFileAppender();
            appender.Name = name;
            //文件名按日期：Log\2024-01-31.log
            appender.File = dir + Path.DirectorySeparatorChar;
            appender.AppendToFile = true;
            appender.RollingStyle = RollingFileAppender.RollingMode.Date;
            appender.DatePattern = "yyyy-MM-dd'.log'";
            appender.StaticLogFileName = false;
            appender.Encoding = Encoding.UTF8;
            //每次写完即释放文件，其它程序可同时读取日志
            appender.LockingModel = new FileAppender.MinimalLock();
            appender.Layout = layout;
            appender.ActivateOptions();

            Logger logger = (Logger)hierarchy.GetLogger(name);
            logger.Additivity = false;
            logger.Level = log4net.Core.Level.All;
            logger.AddAppender(appender);
            return LogManager.GetLogger(RepositoryName, name);
        }

        /// <summary>
        /// 写运行日志
        /// </summary>
        public static void NotesToFile(string msg)
        {
            loginfo.Info(msg);
        }

        /// <summary>
        /// 写电子秤通讯日志
        /// </summary>
        public static void NotesToFile2(string msg)
        {
            logelec.Info(msg);
        }

        /// <summary>
        /// 写电子秤通讯日志，开关（ElectronicParam.ElecComLog）为"是"时才写
        /// </summary>
        public static void NotesToFile3(string msg, string flag)
        {
            if (flag == "是")
            {
                logelec.Info(msg);
            }
        }

        /// <summary>
        /// 写错误日志
        /// </summary>
        public static void ErrorLog(string msg)
        {
            logerror.Error(msg);
        }
    }
}
