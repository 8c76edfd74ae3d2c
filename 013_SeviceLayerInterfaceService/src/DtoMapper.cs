using AutoMapper;
using System.Collections.Generic;

namespace SeviceLayer.InterfaceService
{
    /// <summary>
    /// 自动实体映射
    /// </summary>
    public static class DtoMapper
    {
        /// <summary>
        /// source 为 dest 的父类，且属性一致
        /// </summary>
        /// <typeparam name="S"></typeparam>
        /// <typeparam name="T"></typeparam>
        /// <param name="source"></param>
        /// <returns></returns>
        public static T Convert<S,T>(this S source) where S : class where T : class
        {
            // Uses the static Mapper, so a map from S to T must be configured before the first
            // call or AutoMapper throws. Type arguments must be written out, because T cannot be
            // inferred.
            return Mapper.Map<S, T>(source);
        }

        /// <summary>
        /// source 为 dest 的父类，且属性一致
        /// </summary>
        /// <typeparam name="S"></typeparam>
        /// <typeparam name="T"></typeparam>
        /// <param name="source"></param>
        /// <returns></returns>
        public static List<T> Convert<S, T>(this List<S> source) where S : class where T : class
        {
            // Elements are mapped with the same S-to-T configuration, so no separate list map is
            // needed.
            return Mapper.Map<List<S>,List<T>>(source);
        }
    }
}
