using System;
using System.Windows;
using System.Windows.Media;
using ComBusinessLayer.BaseBusiness;

namespace NorleRio.ViewModels
{
    /// <summary>
    /// 皮肤：按编号替换界面的主色（资源 SkinBrush）
    /// </summary>
    public static class SkinService
    {
        /// <summary>
        /// 0 蓝 1 绿 2 橙 3 灰
        /// </summary>
        private static readonly string[] SkinColors = { "#FF2D7BD8", "#FF2AA876", "#FFE9812B", "#FF5A6270" };

        /// <summary>
        /// 按保存的系统风格加载皮肤
        /// </summary>
        public static void InitSkinByVersion()
        {
            string style = CommBusiness.GetSystemStyle();
            int skinNum = 0;
            if (!int.TryParse(style, out skinNum) || skinNum < 0 || skinNum >= SkinColors.Length)
            {
                skinNum = 0;
            }
            ChangeSkin(skinNum);
            Program.SystemStyle = skinNum.ToString();
        }

        /// <summary>
        /// 换肤，编号超出范围时抛出异常
        /// </summary>
        public static void ChangeSkin(int skinNum)
        {
            if (skinNum < 0 || skinNum >= SkinColors.Length)
            {
                throw new ArgumentOutOfRangeException("skinNum", "没有编号为" + skinNum + "的皮肤");
            }
            Application.Current.Resources["SkinBrush"] = new SolidColorBrush((Color)ColorConverter.ConvertFromString(SkinColors[skinNum]));
        }
    }
}
