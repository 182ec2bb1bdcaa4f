/*
 * Adds the old category name, the new name and a display sequence to the request fields inherited
 * from MeiTuanBaseModel.
 */
namespace Selvania.Model
{
    public class MeiTuanFoodCategoryModel:MeiTuanBaseModel
    {
        public string oldcatname { get; set; }//原始菜品名
        public string catname { get; set; }//修改后名字
        public int sequence { get; set; }//排序sequence：添加菜品中序号，非必填。按数字升序展示，数字相同会根据类目创建时间戳升序展示。不传值或传0则根据类目创建时间戳升序展示。
    }
}
