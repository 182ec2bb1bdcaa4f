using Selvania.Model;
using MelveLor.Command;
using MelveLor.View.Member;
using System.Collections.Generic;
using System.Windows.Input;

namespace MelveLor.ViewModel.Member
{
    /// <summary>
    /// 会员选择控制器
    /// </summary>
    public sealed class MemberPickerController : ViewModelBase
    {
        #region Fields

        private MemberPicker element;
        private string search;
        private List<MemberRegisterModel> members = new List<MemberRegisterModel>();

        #endregion

        #region Constructors

        public MemberPickerController(MemberPicker element)
        {
            this.element = element;
        }

        #endregion

        #region ICommand

        /// <summary>
        /// 搜索命令
        /// </summary>
        public ICommand SearchCommand { get; private set; }

        /// <summary>
        /// 选择命令 (参数为会员)
        /// </summary>
        public ICommand PickCommand { get; private set; }

        /// <summary>
        /// 关闭命令
        /// </summary>
        public ICommand CloseCommand { get; private set; }

        /// <summary>
        /// 初始化命令
        /// </summary>
        protected override void InitCommand()
        {
            base.InitCommand();

            SearchCommand = new DelegateCommand(obj => element.Search());
            PickCommand = new DelegateCommand(obj => PickExecute(obj as MemberRegisterModel));
            CloseCommand = new DelegateCommand(obj => element.Close());
        }

        #endregion

        #region Command Method

        /// <summary>
        /// 选择命令执行
        /// </summary>
        private void PickExecute(MemberRegisterModel member)
        {
            if (member == null) return;
            element.Close();
            element.Picked?.Invoke(member);
        }

        #endregion

        #region Properties

        /// <summary>
        /// 搜索关键字 (卡号、姓名、手机)
        /// </summary>
        public string Search
        {
            get { return search; }
            set { SetWithNotify(value, ref search); }
        }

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
