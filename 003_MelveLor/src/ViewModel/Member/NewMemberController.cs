/*
 * Runs the new-member registration dialog. Property setters keep a MemberRegisterModel in step
 * with the form: the level and amount setters recompute any top-up bonus, and the referrer setter
 * copies the referrer's id and name. Confirm validates the form, copies the password, amounts and
 * operator into the model, and registers on a background thread. That thread may first write the
 * card number to an IC card and upload a chosen photo, then calls the member service. The outcome
 * is reported back on the UI thread, and a recharge receipt may be printed. The password box is
 * found only when the view loads, so registration depends on LoadedExecute having run.
 */
using Selvania.Common;
using Selvania.Common.ExpressionExt;
using Selvania.Common.IO;
using Selvania.Common.URF;
using Selvania.DAL;
using Selvania.Model;
using MelveLor.Command;
using MelveLor.Print;
using MelveLor.View;
using MelveLor.View.Controls;
using MelveLor.View.Member;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace MelveLor.ViewModel.Member
{
    /// <summary>
    /// 新会员控制器
    /// </summary>
    public sealed class NewMemberController : ViewModelBase
    {
        #region Fields

        private MemberRegisterModel referrer;
        private sv_memberlevel memberLevel;
        /// <summary>
        /// Top-up amount typed by the user; null means no top-up, and registration sends 0.
        /// </summary>
        private decimal? amount;
        /// <summary>
        /// Cash bonus derived in OnAmountChanged; it is null whenever the bonus is points or there
        /// is no bonus.
        /// </summary>
        private decimal? amountOfGive;
        private List<string> paymethods;
        private BitmapImage image;
        private Employee employee;
        private string tips;

        private NewMember element;
        private PasswordBox passwordBox;
        /// <summary>
        /// Path of the selected photo; the file is read and uploaded only during registration, not
        /// on selection.
        /// </summary>
        private string filePathOfImage;
        /// <summary>
        /// Bonus points derived in OnAmountChanged; it is never set at the same time as
        /// AmountOfGive.
        /// </summary>
        private int? integral;

        #endregion

        #region Constructors

        public NewMemberController(NewMember element)
        {
            this.element = element;

            var now = DateTime.Now;
            // Birthday defaults to today and expiry to ten years ahead, so the expiry check in
            // Verify passes unless the user changes it. "现金" matches the first entry of
            // Paymethods.
            RegisterModel = new MemberRegisterModel
            {
                sv_mr_birthday = now.Date,
                sv_mr_deadline = now.AddYears(10),
                sv_mrr_payment = "现金"
            };

            Paymethods = new List<string> { "现金", "银行卡", "微信", "支付宝" };
        }

        #endregion

        #region ICommand

        /// <summary>
        /// 关闭命令
        /// </summary>
        public ICommand CloseCommand { get; private set; }

        /// <summary>
        /// 确定命令
        /// </summary>
        public ICommand ConfirmCommand { get; private set; }

        /// <summary>
        /// 图像命令
        /// </summary>
        public ICommand ImageCommand { get; private set; }

        /// <summary>
        /// 员工命令
        /// </summary>
        public ICommand EmployeeCommand { get; private set; }

        /// <summary>
        /// 推荐人命令
        /// </summary>
        public ICommand ReferrerCommand { get; private set; }

        /// <summary>
        /// 清除命令
        /// </summary>
        public ICommand ClearCommand { get; private set; }

        /// <summary>
        /// 初始化命令
        /// </summary>
        protected override void InitCommand()
        {
            base.InitCommand();

            CloseCommand = new DelegateCommand(obj => CloseExecute());
            ConfirmCommand = new DelegateCommand(obj => ConfirmExecute());
            ImageCommand = new DelegateCommand(obj => ImageExecute());
            EmployeeCommand = new DelegateCommand(obj => EmployeeExecute());
            ReferrerCommand = new DelegateCommand(obj => ReferrerExecute());
            ClearCommand = new DelegateCommand(obj => ClearExecute(obj));
        }

        #endregion

        #region Override

        /// <summary>
        /// 窗口初始完成时执行
        /// </summary>
        protected override void LoadedExecute(object obj)
        {
            base.LoadedExecute(obj);

            // The password is read straight from this control at registration, because
            // PasswordBox.Password does not support data binding.
            passwordBox = LogicalTreeHelper.FindLogicalNode(element, "Part_PasswordBox") as PasswordBox;
        }

        #endregion

        #region Command Method

        /// <summary>
        /// 关闭命令执行
        /// </summary>
        private void CloseExecute()
        {
            element.Close();
        }

        /// <summary>
        /// 确定命令执行
        /// </summary>
        private void ConfirmExecute()
        {
            if (!Verify()) return;

            Rigister();
        }

        /// <summary>
        /// 图像命令执行
        /// </summary>
        private void ImageExecute()
        {
            AddImage();
        }

        /// <summary>
        /// 员工命令执行
        /// </summary>
        private void EmployeeExecute()
        {
            new EmployeePicker
            {
                // The picker reports back through a callback instead of a return value.
                Picked = employee => { Employee = employee; }
            }.Show();
        }


        /// <summary>
        /// 清除命令执行
        /// </summary>
        /// <param name="obj"></param>
        private void ClearExecute(object obj)
        {
            // The command parameter names which selection to clear; an unrecognised key only shows
            // a developer prompt.
            var key = obj as string;
            switch (key)
            {
                case "employee":
                    Employee = null;
                    break;
                case "referrer":
                    Referrer = null;
                    break;
                default:
                    TextPrompt.Show("@开发者：不存在key：" + key, 1000);
                    break;
            }
        }

        /// <summary>
        /// 推荐人命令执行
        /// </summary>
        private void ReferrerExecute()
        {
            new MemberPicker
            {
                Picked = member => { Referrer = member; }
            }.Show();
        }

        #endregion

        #region Method

        /// <summary>
        /// 添加图片
        /// </summary>
        private void AddImage()
        {
            // The previous selection is cleared before the dialog opens, so cancelling the dialog
            // leaves the member with no photo.
            Image = null;
            filePathOfImage = null;

            var openFileDialog = new System.Windows.Forms.OpenFileDialog
            {
                Title = "请选择图片",
                Filter = "图片|*.jpg;*.png;*.jpeg;*.bmp",
            };
            if (openFileDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;

            filePathOfImage = openFileDialog.FileName;
            Image = new BitmapImage(new Uri(filePathOfImage, UriKind.Absolute));
        }

        /// <summary>
        /// 验证信息
        /// </summary>
        /// <returns></returns>
        private bool Verify()
        {
            // The card number must be non-empty, which also lets the card-writing code assume a
            // length of at least 1.
            if (string.IsNullOrEmpty(RegisterModel.sv_mr_cardno))
            {
                TextPrompt.Show("请输入会员卡号", 1000);
                return false;
            }
            // Unlike the other text fields, a whitespace-only name counts as empty.
            if (string.IsNullOrWhiteSpace(RegisterModel.sv_mr_name))
            {
                TextPrompt.Show("请输入会员姓名", 1000);
                return false;
            }
            if (string.IsNullOrEmpty(RegisterModel.sv_mr_mobile))
            {
                TextPrompt.Show("请输入会员手机", 1000);
                return false;
            }
            if (!RegexHelper.IsMatch(RegisterModel.sv_mr_mobile, RegularType.IsCellPhone))
            {
                TextPrompt.Show("会员手机格式不正确", 1000);
                return false;
            }
            // An expiry date, if set, must lie strictly in the future; a null expiry passes.
            if (RegisterModel.sv_mr_deadline.HasValue && RegisterModel.sv_mr_deadline.Value <= DateTime.Now)
            {
                TextPrompt.Show("有效期不正确", 1000);
                return false;
            }
            // Email is optional and is only format-checked when present.
            if (!string.IsNullOrEmpty(RegisterModel.sv_mr_email))
            {
                if (!RegexHelper.IsMatch(RegisterModel.sv_mr_email, RegularType.IsEmail))
                {
                    TextPrompt.Show("电子邮件格式不正确", 1000);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 当金额发生更改
        /// </summary>
        private void OnAmountChanged()
        {
            // Runs whenever the level or the amount changes. A bonus applies only if the level has
            // an enabled "TopUpGiving" rule with a positive value and the amount is positive and
            // at least the rule's threshold.
            bool isSend = false;
            UserModuleConfigdetailModel config = null;

            if (MemberLevel != null)
            {
                // The level id and name are copied into the model here, so they only reach the
                // server through this handler.
                RegisterModel.memberlevel_id = MemberLevel.memberlevel_id;
                RegisterModel.sv_ml_name = MemberLevel.sv_ml_name;

                var configs = DataHelper.GetUserConfigDetails("Preferential", "TopUpGiving");
                if (configs != null && configs.Count > 0)
                {
                    // The first rule whose level type equals the chosen level id is used; any
                    // others are ignored.
                    config = configs.FirstOrDefault(q => q.sv_user_leveltype_id == MemberLevel.memberlevel_id);
                    if (config != null && config.sv_detail_is_enable
                        && config.sv_detail_value.ToObject<decimal>() > 0
                        && Amount.HasValue && Amount.Value > 0
                        && Amount.Value >= config.sv_detali_proportionalue)
                        isSend = true;
                }
            }

            if (!isSend)
            {
                // With no bonus, every derived value is reset, so a bonus from an earlier amount
                // or level does not carry over.
                AmountOfGive = null;
                Tips = null;
                integral = null;
                RegisterModel.sv_user_givingtype = 0;
                RegisterModel.sv_detail_value = 0;
            }
            else
            {
                var amount = Amount.Value;
                var baseNumber = config.sv_detail_value.ToObject<decimal>();
                var result = baseNumber;

                // Commission type 1 treats the rule value as a percentage of the amount; any other
                // type gives it as a fixed figure. For example, value 10 with amount 200 gives 20,
                // while a fixed value of 10 gives 10.
                if (config.sv_p_commissiontype == 1)
                    result = baseNumber * amount / 100;     // percentage

                // Giving type 1 grants points and truncates them to whole numbers, for example
                // 12.5 becomes 12 points. Any other giving type grants cash.
                if (config.sv_user_givingtype == 1)         // integral
                {
                    integral = (int)result;

                    AmountOfGive = null;
                    if (config.sv_p_commissiontype == 1)
                        Tips = $"活动充值满{config.sv_detali_proportionalue.ToString("0.##")}元，赠送{baseNumber.ToString("0.#")}%积分，合计充值{amount.ToString("0.##")}元，获得{result.ToString("0.##")}积分";
                    else
                        Tips = $"活动充值满{config.sv_detali_proportionalue.ToString("0.##")}元，赠送{result.ToString("0.##")}积分";
                }
                else                                        // cash
                {
                    AmountOfGive = result;

                    integral = null;
                    if (config.sv_p_commissiontype == 1)
                        Tips = $"活动充值满{config.sv_detali_proportionalue.ToString("0.##")}元，赠送{baseNumber.ToString("0.#")}%现金，合计充值{amount.ToString("0.##")}元，获得{result.ToString("0.##")}现金";
                    else
                        Tips = $"活动充值满{config.sv_detali_proportionalue.ToString("0.##")}元，赠送{result.ToString("0.##")}现金";
                }

                RegisterModel.sv_user_givingtype = config.sv_user_givingtype;
                // The server field is also an int, so a cash bonus of 12.5 is sent here as 12,
                // while sv_mrr_present keeps 12.5.
                RegisterModel.sv_detail_value = (int)result;
            }
        }

        /// <summary>
        /// 当推荐人发生更改
        /// </summary>
        private void OnReferrerChanged()
        {
            if (Referrer == null)
            {
                RegisterModel.sv_recommended_peopleid = null;
                RegisterModel.sv_recommended_peoplename = null;
            }
            else
            {
                RegisterModel.sv_recommended_peopleid = Referrer.member_id;
                RegisterModel.sv_recommended_peoplename = Referrer.sv_mr_name;
            }
        }

        /// <summary>
        /// 会员注册
        /// </summary>
        private void Rigister()
        {
            // This throws if the view never loaded, because passwordBox is only set in
            // LoadedExecute.
            RegisterModel.sv_mr_pwd = passwordBox.Password;
            RegisterModel.sv_mrr_money = Amount.HasValue ? Amount.Value : 0;
            RegisterModel.sv_mrr_present = AmountOfGive.HasValue ? AmountOfGive.Value : 0;
            // The operator is the current salesclerk, or the logged-in user when no salesclerk id
            // is set.
            RegisterModel.sv_operator = Selvania.Common.Global.Setting.Salesclerk.SalesclerkId ?? Global.Setting.UserInfo.user_id;
            // Commission goes to the chosen salesperson, or else to the operator set on the line
            // above, which is why these two lines stay in this order.
            RegisterModel.sv_commissionemployes = Employee != null ? Employee.OnlineId.ToString() : RegisterModel.sv_operator;     //NOTE 提成业绩的用户会员的注册人员
            RegisterModel.sv_mr_status = (int)MemberStatus.Normal;
            RegisterModel.user_id = Global.Setting.UserInfo.user_id;
            RegisterModel.memberuserName = Global.Setting.UserInfo.sv_us_name;

            var loading = new Loading("正在注册...");
            loading.Show();
            ThreadHelper.CreateThread(() =>
            {
                // Each early return below leaves this fresh result carrying only a message; the
                // finally block still runs and reports it on the UI thread.
                var result = new ResultInfo<bool>();
                try
                {
                    #region 写入会员卡号

                    // The card is written only when the hardware setting is enabled. Device and
                    // write failures stop registration before the photo upload or the server call.
                    if (DataHelper.GetUserConfigIsEnable("SetTardware", "SetTardware_port", false))
                    {
                        var r = URFHelper.URFCheckICDevice();
                        if (!r.Success)
                        {
                            result.Msg = r.Message;
                            return;
                        }

                        // The written string is the length, then the number, padded to an even
                        // count of characters. For "12345", that is "05" + "12345" + "0". For a
                        // 12-digit number, it is "12" followed by the number with no padding.
                        var cardnoLength = RegisterModel.sv_mr_cardno.Length;
                        if (cardnoLength > 0 && cardnoLength < 10)
                        {
                            var prefix = "0" + cardnoLength;
                            if (cardnoLength % 2 != 0)
                                r = URFHelper.URFWriteCardNo($"{prefix}{RegisterModel.sv_mr_cardno}0", DataHelper.GetUserConfigValue("SetTardware", "SetTardware_pwd", ""));
                            else
                                r = URFHelper.URFWriteCardNo($"{prefix}{RegisterModel.sv_mr_cardno}", DataHelper.GetUserConfigValue("SetTardware", "SetTardware_pwd", ""));
                        }
                        else
                        {
                            if (cardnoLength % 2 != 0)  //奇偶处理
                                r = URFHelper.URFWriteCardNo($"{cardnoLength}{RegisterModel.sv_mr_cardno}0", DataHelper.GetUserConfigValue("SetTardware", "SetTardware_pwd", ""));
                            else
                                r = URFHelper.URFWriteCardNo($"{cardnoLength}{RegisterModel.sv_mr_cardno}", DataHelper.GetUserConfigValue("SetTardware", "SetTardware_pwd", ""));
                        }

                        if (!r.Success)
                        {
                            result.Msg = r.Message;
                            return;
                        }
                    }

                    #endregion

                    #region 处理图片

                    if (filePathOfImage != null)
                    {
                        var jobject = new JObject();
                        // Path.GetExtension includes the leading dot, which Remove(0, 1) drops, so
                        // ".png" becomes "png".
                        var extension = Path.GetExtension(filePathOfImage).Remove(0, 1);
                        // A new GUID as the file name keeps uploads with the same original name
                        // from overwriting each other.
                        jobject.Add("FileName", string.Join(".", Guid.NewGuid().ToString(), extension));    // 避免相同文件被覆盖
                        jobject.Add("UploadFileType", extension);
                        jobject.Add("UserId", Selvania.Common.Global.Setting.UserInfo.user_id);
                        // Json.NET serializes the byte array as a base64 string inside the request
                        // body.
                        jobject.Add("ImagesBytes", File.ReadAllBytes(filePathOfImage));

                        var http = new HttpHelper { BaseUrl = Selvania.Common.Global.ImagesUrl };
                        var ri = http.HttpPost<string>("api/UploadImg/UpLoadKindeditorImgStream", JsonConvert.SerializeObject(jobject));

                        if (!ri.IsSucc)
                        {
                            result.Msg = $"{filePathOfImage}上传失败，错误信息：{ri.Msg}";
                            return;
                        }

                        // The upload returns the stored image reference, and that reference is
                        // what the member record saves.
                        RegisterModel.sv_mr_headimg = ri.Data;
                    }

                    #endregion

                    result = MemberService.Addmemberregister(Global.Setting.Token, RegisterModel);
                }
                catch (Exception ex)
                {
                    // Only the exception message is logged; the user sees a generic registration
                    // error.
                    AppLogger.Error(ex.Message);
                    result.Msg = "注册会员期间，应用程序发生错误";
                }
                finally
                {
                    DispatcherHelper.Invoke(() =>
                    {
                        // A cancelled loading overlay drops the outcome entirely, including the
                        // success prompt and the receipt.
                        if (loading.IsCancel) return;
                        loading.Close();

                        if (!result.IsSucc)
                        {
                            TextPrompt.Show(result.Msg, 1000);
                        }
                        else
                        {
                            TextPrompt.Show("注册成功", 1000);
                            element.Close();

                            // A receipt prints only if recharge printing is enabled and some
                            // top-up, cash bonus or points value exists. An amount of 0 still
                            // counts as present.
                            if (Global.Setting.PrintOfRecharge && (Amount.HasValue || AmountOfGive.HasValue || integral.HasValue))
                                Pirnt();
                        }
                    });
                }
            });
        }

        /// <summary>
        /// 打印
        /// </summary>
        private void Pirnt()
        {
            // Type 0 marks the record as a top-up made at registration; it is built only for
            // printing.
            var model = new sv_memberrechargerecord
            {
                memberuserName = RegisterModel.memberuserName,
                sv_mrr_type = 0,    // 会员注册充值
                sv_mrr_date = DateTime.Now,
                sv_mrr_desc = RegisterModel.sv_mr_remark,
                sv_mrr_payment = RegisterModel.sv_mrr_payment,
            };
            // Only the values that exist are copied, so the record's other amounts keep their
            // defaults.
            if (Amount.HasValue) model.sv_mrr_money = Amount.Value;
            if (AmountOfGive.HasValue) model.sv_mrr_present = AmountOfGive.Value;
            if (integral.HasValue) model.sv_detail_value = integral.Value;

            var data = model.ToMemberTemplateData(RegisterModel);
            var topUpTemplete = data.ToTopUpTemplete(false);
            PrintEn.Print(topUpTemplete, PrinterTemplateType.Yuejie);
        }

        #endregion

        #region Properties

        /// <summary>
        /// 注册会员模型
        /// </summary>
        public MemberRegisterModel RegisterModel { get; }

        /// <summary>
        /// 推荐人
        /// </summary>
        public MemberRegisterModel Referrer
        {
            get { return referrer; }
            set { if (SetWithNotify(value, ref referrer)) OnReferrerChanged(); }
        }

        /// <summary>
        /// 会员等级
        /// </summary>
        public sv_memberlevel MemberLevel
        {
            get { return memberLevel; }
            // Changing the level re-runs the bonus calculation because rules are chosen per level.
            set { if (SetWithNotify(value, ref memberLevel)) OnAmountChanged(); }
        }

        /// <summary>
        /// 会员分组
        /// </summary>
        public sv_membergroup MemberGroup { get; set; }

        /// <summary>
        /// 金额
        /// </summary>
        public decimal? Amount
        {
            get { return amount; }
            // Each edit to the amount recomputes the bonus and the Tips text immediately.
            set { if (SetWithNotify(value, ref amount)) OnAmountChanged(); }
        }

        /// <summary>
        /// 赠送金额
        /// </summary>
        public decimal? AmountOfGive
        {
            get { return amountOfGive; }
            set { SetWithNotify(value, ref amountOfGive); }
        }

        /// <summary>
        /// 支付方式
        /// </summary>
        public List<string> Paymethods
        {
            get { return paymethods; }
            set { SetWithNotify(value, ref paymethods); }
        }

        /// <summary>
        /// 图像
        /// </summary>
        public BitmapImage Image
        {
            get { return image; }
            set { SetWithNotify(value, ref image); }
        }

        /// <summary>
        /// 营销员
        /// </summary>
        public Employee Employee
        {
            // The salesperson chosen here receives the commission; when none is chosen,
            // registration falls back to the operator.
            get { return employee; }
            set { SetWithNotify(value, ref employee); }
        }

        /// <summary>
        /// 提示信息
        /// </summary>
        public string Tips
        {
            // Bonus description built by OnAmountChanged, and null when no bonus applies.
            get { return tips; }
            set { SetWithNotify(value, ref tips); }
        }

        #endregion
    }
}
