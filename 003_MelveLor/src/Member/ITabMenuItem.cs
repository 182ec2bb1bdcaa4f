using System;

namespace MelveLor.Member
{
    /// <summary>
    /// 选项卡菜单项接口
    /// </summary>
    public interface ITabMenuItem
    {
        /// <summary>
        /// 选中事件
        /// </summary>
        event EventHandler Select;

        /// <summary>
        /// 设置选中
        /// </summary>
        void Set_Select();

        /// <summary>
        /// 设置未选中
        /// </summary>
        void Set_Un_Select();

        /// <summary>
        /// 得到名称
        /// </summary>
        string Get_Name();
    }
}
