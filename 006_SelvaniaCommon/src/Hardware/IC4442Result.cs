using System;

namespace Selvania.Common
{
    /// <summary>
    /// 读卡器操作结果
    /// </summary>
    public class IC4442Result
    {
        /// <summary>
        /// 是否成功
        /// </summary>
        public bool Success { get; set; }

        /// <summary>
        /// 提示信息; 读卡成功时为卡中数据
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// 打开读卡器, 执行操作后关闭; 出错时返回失败结果
        /// </summary>
        internal static IC4442Result Run(Func<int> open, Action<int> close, Func<int, IC4442Result> action)
        {
            int icdev = -1;
            try
            {
                icdev = open();
                if (icdev < 0) return new IC4442Result { Success = false, Message = "连接读卡器失败" };
                return action(icdev);
            }
            catch (Exception ex)
            {
                AppLogger.Error(ex.Message, ex);
                return new IC4442Result { Success = false, Message = "读卡器错误：" + ex.Message };
            }
            finally
            {
                try
                {
                    if (icdev >= 0) close(icdev);
                }
                catch (Exception ex)
                {
                    AppLogger.Error(ex.Message, ex);
                }
            }
        }
    }
}
