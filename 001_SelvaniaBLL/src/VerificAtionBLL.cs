/*
 * Stores and reads verification codes keyed by mobile number, rejecting blank input before it
 * reaches the injected IVerificAtionDAL.
 */
using Selvania.IBLL;
using Selvania.IDAL;
using Selvania.Model;
using System;

namespace Selvania.BLL
{
    public class VerificAtionBLL : IVerificAtionBLL
    {
         IVerificAtionDAL dal;
         public VerificAtionBLL(IVerificAtionDAL idal)
        {
            this.dal = idal;
        }
        /// <summary>
        /// 新增或修改验证码
        /// </summary>
        /// <param name="moble">moble</param>
        /// <param name="code">code</param>
        public bool createCade(string moble, string code)
        {
            // Both values must be non-blank. Otherwise false is returned without calling the data
            // layer, so false can mean rejected input or a failed store.
            if (!String.IsNullOrWhiteSpace(moble) && !String.IsNullOrWhiteSpace(code))
            {
                return dal.createCade(moble, code);
            }
            return false;
        }

        /// <summary>
        /// 检查验证信息是否过期
        /// </summary>
        /// <param name="moble">moble</param>
        public mc_codeModel GetVmodel(string moble)
        {
            // A blank mobile returns null without calling the data layer.
            if (!String.IsNullOrWhiteSpace(moble))
            {
              return  dal.GetVmodel(moble);
            }
            return null;
        }
    }
}
