namespace Selvania.Model
{
    /// <summary>
    /// Holds the enums for transfer and shop state. The numbers are the stored values, so they must
    /// not be changed or reused.
    /// </summary>
    public class UserIndustryRelationEnum
    {
        /// <summary>
        /// 调货状态：0为待处理，1为相互调货，2为单向调货
        /// </summary>
        public enum deliverywayenum
        {
            /// <summary>
            /// 待处理
            /// </summary>
            待处理 = 0,
            /// <summary>
            /// 相互调货
            /// </summary>
            相互调货 = 1,
            /// <summary>
            /// 单向调货
            /// </summary>
            单向调货 = 2
        }


        /// <summary>
        /// Uses the same number scheme as deliverywayenum: 0 is pending, 1 is enabled and 2 is
        /// cancelled.
        /// </summary>
        public enum shopstateenum
        {
            /// <summary>
            /// 待处理
            /// </summary>
            待处理 = 0,
            /// <summary>
            /// 启用
            /// </summary>
            启用 = 1,
            /// <summary>
            /// 取消
            /// </summary>
            取消 = 2
        }
    }
}
