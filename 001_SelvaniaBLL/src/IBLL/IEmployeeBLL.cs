using System.Collections.Generic;
using Selvania.Model;

namespace Selvania.IBLL
{
    /// <summary>
    /// 员工业务接口
    /// </summary>
    public interface IEmployeeBLL
    {
        /// <summary>
        /// 设置员工
        /// </summary>
        /// <returns></returns>
        List<EmployeeModel> GetEmployeePageList();
    }
}
