/*
 * Holds five private string fields that no member of the class reads or sets.
 */
namespace MelveLor.Print
{
    public class PrintDateList
    {
        private string name;
        private string count;
        private string price;
        private string total;
        private string productId;
    }
}
