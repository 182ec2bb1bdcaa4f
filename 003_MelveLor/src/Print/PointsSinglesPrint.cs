/*
 * Declares an empty class whose constructor takes nothing and does nothing.
 */
namespace MelveLor.Print
{
    /// <summary>
    /// 积分流水条据打印
    /// </summary>
    public class PointsSinglesPrint
    {
        public PointsSinglesPrint()
        {

        }
        
    }
}
