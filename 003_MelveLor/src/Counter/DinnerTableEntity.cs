namespace MelveLor.Counter
{
    public class DinnerTableEntity
    {
        public int size;            //大小
        public string number;       //桌号
        public string money;        //金额
        public string date;         //日期
        /// <summary>
        /// The same codes pick which imageN Redraw shows, e.g. 2 shows image2.
        /// </summary>
        public int pic;             //0=空闲 1=点菜 2=已使用 5=清台
        public int[] clazz;         //商品分类
    }
}
