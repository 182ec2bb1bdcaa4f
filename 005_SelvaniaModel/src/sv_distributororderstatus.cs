namespace Selvania.Model
{
    ///<summary>
    ///订单状态
    ///</summary> 
    public class sv_distributororderstatus
    {

        ///<summary>
        ///状态
        ///</summary> 
        public int orderstatus_id { get; set; }

        ///<summary>
        ///订单状态
        ///</summary> 
        public string sv_dos_name { get; set; }

    }
}
