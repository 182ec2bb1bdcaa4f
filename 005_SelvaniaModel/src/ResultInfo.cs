namespace Selvania.Model
{
    /// <summary>
    /// 操作结果
    /// </summary>
    /// <typeparam name="T">结果数据类型</typeparam>
    public class ResultInfo<T>
    {
        /// <summary>
        /// 是否成功
        /// </summary>
        public bool IsSucc { get; set; }

        /// <summary>
        /// 提示信息
        /// </summary>
        public string Msg { get; set; }

        /// <summary>
        /// 结果数据
        /// </summary>
        public T Data { get; set; }
    }
}
