/*
 * Pairs an untyped auto value with the whether flag.
 */
namespace Selvania.Model {
    //零售卖0设置
    public class sv_uc_saletozeroset {
        public object auto { get; set; }
        public bool whether { get; set; }
    }
}
