using System;

namespace Shared.Business.Components.Account
{
    public class AccountItemInfo
    {
        /// <summary>
        /// 点击动作
        /// </summary>
        public Action Action { get; set; }
        /// <summary>
        /// 列表item名称
        /// </summary>
        public string TitleName { get; set; }
        /// <summary>
        /// 左侧图标
        /// </summary>
        public string IconName { get; set; }
        public string ImageSource { get; set; }
        /// <summary>
        /// 右侧显示文字
        /// </summary>
        public string RightText { get; set; }

        public int Index { get; set; }
    }
}
