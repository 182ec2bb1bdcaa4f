/*
 * Holds the weight and unit price of a weighed product as bindable properties. Each setter raises
 * PropertyChanged only when the new value differs from the stored one.
 */
using MelveLor.Command;

namespace MelveLor.ViewModel.Counter
{
    /// <summary>
    /// 称重商品对应的控制器
    /// </summary>
    public sealed class AddWeightController : ViewModelBase
    {
        #region Fields

        private double weight;
        private decimal unitPrice;

        #endregion

        #region Properties

        /// <summary>
        /// 重量（手输或电子秤读取）
        /// </summary>
        public double Weight
        {
            get { return weight; }
            set { SetWithNotify(value, ref weight); }
        }

        /// <summary>
        /// 单价
        /// </summary>
        public decimal UnitPrice
        {
            get { return unitPrice; }
            set { SetWithNotify(value, ref unitPrice); }
        }

        #endregion
    }
}
