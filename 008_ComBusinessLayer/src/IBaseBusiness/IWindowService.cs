/*
 * Supplies a WPF Window for callers to use as an owner.
 */
using System.Windows;

namespace ComBusinessLayer.IBaseBusiness
{
   public interface IWindowService
   {
       Window GetOwnerWindow();
   }
}
