/*
 * Member picker that keeps no member data of its own. Searching asks the MemberPicker view to load
 * again from page one using Search, and the list shown is held in Members.
 */
using Selvania.Model;
using MelveLor.View.Member;
using System.Collections.Generic;

namespace MelveLor.ViewModel.Member
{
    /// <summary>
    /// 会员选择控制器
    /// </summary>
    public sealed class MemberPickerController : PickerControllerBase<MemberRegisterModel>
    {
        #region Fields

        /// <summary>
        /// Kept so that SearchExecute can call back into the view.
        /// </summary>
        private MemberPicker element;
        private List<MemberRegisterModel> members = new List<MemberRegisterModel>();

        #endregion

        #region Constructors

        public MemberPickerController(MemberPicker element)
            : base(element.Close, () => element.Picked)
        {
            this.element = element;
        }

        #endregion

        #region Command Method

        /// <summary>
        /// 搜索命令执行: 界面按 Search 从第一页重新读取
        /// </summary>
        protected override void SearchExecute()
        {
            // The view runs the query itself; this controller only forwards the command.
            element.Search();
        }

        #endregion

        #region Properties

        /// <summary>
        /// 会员
        /// </summary>
        public List<MemberRegisterModel> Members
        {
            get { return members; }
            set { SetWithNotify(value, ref members); }
        }

        #endregion
    }
}
