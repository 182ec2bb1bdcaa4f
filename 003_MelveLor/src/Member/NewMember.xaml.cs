/*
 * Builds a member form for opening a card, replacing a card or editing a member, checks the input,
 * optionally uploads an avatar and writes the card number to an IC card reader, then saves through
 * the member business layer. On load it fills choice lists from the global user configuration and
 * fetches employees on a worker thread, then adds input rows to block on the UI thread. The set of
 * rows depends on whether Entity was set beforehand. Submit walks those same rows by control type
 * and Name, copies their values into Entity or a new model, and stops at the first invalid field.
 * The upload, card write and save run on a worker thread behind a Loading window, and on success
 * the control raises Addmemberregister and removes itself.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using Selvania.Model;
using MelveLor.Counter;
using Selvania.IBLL;
using Selvania.BLL;
using System.Text.RegularExpressions;
using System.Configuration;
using Selvania.Common;
using System.Net;
using System.IO;
using Newtonsoft.Json;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using MelveLor.View.Controls;
using System.Xml;
using Microsoft.Win32;

namespace MelveLor.Member
{
    /// <summary>
    /// NewMember.xaml 的交互逻辑
    /// </summary>
    public partial class NewMember : UserControl
    {
        /// <summary>
        /// Member being edited. When it is null the form runs in new-member mode, and submit builds
        /// a fresh model instead of changing this one.
        /// </summary>
        private MemberRegisterModel entity; //会员实体
        private IMemberRegisterBLL imemberBLL = new MemberRegisterBLL(); //会员逻辑
        private IEmployeeBLL iEmployeeBLL = new EmployeeBLL();

        /// <summary>
        /// Set from ImageTypes.xml in the constructor. It is null when that file does not exist.
        /// </summary>
        private List<string> imageTypes = new List<string>();  //上传图片类型

        private Imemberrechargerecord memberrechargerecord = new memberrechargerecord();

        /// <summary>
        /// Local path of the avatar picked in image_MouseDown. An empty string means no new avatar
        /// is to be uploaded on submit.
        /// </summary>
        private string addressImage = string.Empty;

        /// <summary>
        /// Upload payload built on submit from addressImage. The worker thread uploads it whenever
        /// it is not null.
        /// </summary>
        private FormUpload.FileParameter file = null;

        /// <summary>
        /// Read when the form is built, to enable the card-number field only for 2, and when
        /// saving, where 2 sends the model to Replacecardno and also triggers the card write.
        /// </summary>
        public int operType = 1; // 操作类型 1：开卡  2：补卡 3：修改

        /// <summary>
        /// Items for the payment-method dropdown, filled with four fixed entries in
        /// BlockList_Loaded.
        /// </summary>
        private ObservableCollection<ItemObject> payTypeObject = new ObservableCollection<ItemObject>();
        /// <summary>
        /// Level items whose Value is memberlevel_id as text. Submit searches this list to find the
        /// matching sv_ml_name.
        /// </summary>
        private ObservableCollection<ItemObject> userLevelObject = new ObservableCollection<ItemObject>();
        private ObservableCollection<ItemObject> membergroupObject = new ObservableCollection<ItemObject>();
        private ObservableCollection<ItemObject> sv_membertagObject = new ObservableCollection<ItemObject>();
        private ObservableCollection<ItemObject> sv_uc_callnameListObject = new ObservableCollection<ItemObject>();

        public NewMember()
        {
            InitializeComponent();
            // Loads the list relative to the process working directory.
            imageTypes = GetImageTypes("ImageTypes.xml");
        }

        /// <summary>
        /// Returns the non-empty inner text of each direct child of the XML root, in document
        /// order. If the file does not exist it returns null, not an empty list.
        /// </summary>
        private List<string> GetImageTypes(string url)
        {
            var imageTypes = new List<string>();
            if (File.Exists(url))
            {
                var doc = new XmlDocument();
                doc.Load(url);

                var root = doc.DocumentElement;

                for (int i = 0; i < root.ChildNodes.Count; i++)
                {
                    // Skips child nodes with empty text so that blank entries do not become types.
                    if (root.ChildNodes[i] != null && root.ChildNodes[i].InnerText != string.Empty)
                    {
                        imageTypes.Add(root.ChildNodes[i].InnerText);
                    }
                }

                return imageTypes;
            }


            return null;
        }

        /// <summary>
        /// Must be assigned before the control's Loaded event fires, because BlockList_Loaded reads
        /// the field to decide between the edit form and the new-member form.
        /// </summary>
        public MemberRegisterModel Entity
        {
            get { return entity; }
            set { entity = value; }
        }

        void Tool_MouseDown(object sender, EventArgs e)
        {
            // Raised by the phone row's tool link. It only shows a one-second prompt with the
            // link's caption.
            MelveLor.PublicResources.MainGrid.Children.Add(new TextPrompt("欢迎短信", 1000));
        }

        // 取消会员
        private void button1_Click(object sender, RoutedEventArgs e)
        {
            // Closes the form without saving by removing this control through PublicResources.
            MelveLor.PublicResources.remove(this);
        }

        private void BlockList_Loaded(object sender, RoutedEventArgs e)
        {
            // Fills the choice lists only when a logged-in user with a configuration exists.
            // Otherwise the level and title dropdowns stay empty and the rows are built with no
            // choices.
            if (Selvania.Common.Global.Setting.UserInfo != null && Selvania.Common.Global.Setting.UserInfo.userconfig != null)
            {
                //初始化会员等级
                if (Selvania.Common.Global.Setting.UserInfo.userconfig.GetUserLevel != null && Selvania.Common.Global.Setting.UserInfo.userconfig.GetUserLevel.Count > 0)
                {
                    foreach (sv_memberlevel item in Selvania.Common.Global.Setting.UserInfo.userconfig.GetUserLevel)
                    {
                        // The level id is stored as text because dropdown values are strings.
                        // Submit converts it back with Convert.ToInt32.
                        userLevelObject.Add(new ItemObject(item.sv_ml_name, item.memberlevel_id.ToString()));
                    }
                }
                //初始化会员组别
                if (Selvania.Common.Global.Setting.UserInfo.userconfig.GetMembergroup != null && Selvania.Common.Global.Setting.UserInfo.userconfig.GetMembergroup.Count > 0)
                {
                    membergroupObject.Add(new ItemObject("Item1", "Item1"));
                }
                //初始化会员标签
                if (Selvania.Common.Global.Setting.UserInfo.userconfig.GetSv_membertag != null && Selvania.Common.Global.Setting.UserInfo.userconfig.GetSv_membertag.Count > 0)
                {
                    sv_membertagObject.Add(new ItemObject("Item1", "Item1"));
                }
                //初始化称谓
                if (Selvania.Common.Global.Setting.UserInfo.userconfig.sv_uc_callnameList != null && Selvania.Common.Global.Setting.UserInfo.userconfig.sv_uc_callnameList.Count > 0)
                {
                    foreach (var item in Selvania.Common.Global.Setting.UserInfo.userconfig.sv_uc_callnameList)
                    {
                        // Titles use the same string for display text and value, so the saved
                        // sv_mr_nick is the visible text.
                        sv_uc_callnameListObject.Add(new ItemObject(item.Value, item.Value));
                    }
                }
            }
            // Payment methods also use identical text and value, and submit stores the chosen text
            // in sv_mrr_payment.
            payTypeObject.Add(new ItemObject("现金", "现金"));
            payTypeObject.Add(new ItemObject("银行卡", "银行卡"));
            payTypeObject.Add(new ItemObject("支付宝", "支付宝"));
            payTypeObject.Add(new ItemObject("微信", "微信"));
            // The employee list is fetched off the UI thread. All row creation waits for that call
            // and then runs inside DispatcherHelper.Invoke, so block starts out empty while the
            // fetch is running.
            ThreadHelper.CreateThread(() =>
                {
                    List<ItemObject> employeeObject = new List<ItemObject>();
                    List<EmployeeModel> LEE_Model = iEmployeeBLL.GetEmployeePageList();
                    DispatcherHelper.Invoke(() =>
                    {
                        // A null or empty employee list leaves the commission-employee dropdown
                        // empty. Submit then falls back to the current clerk or user.
                        if (LEE_Model != null && LEE_Model.Count > 0)
                        {
                            foreach (var item in LEE_Model)
                            {
                                employeeObject.Add(new ItemObject(item.sv_employee_name, item.sv_employee_id.ToString()));
                            }
                        }
                        // Edit mode. Its rows have no opening amount, gift amount, employee or
                        // payment fields, so submit never changes those values on an edited
                        // member.
                        if (entity != null)
                        {
                            label.Text = "修改会员";
                            List<string> itemList = new List<string>();
                            itemList.Add("现金");
                            itemList.Add("银行卡");
                            itemList.Add("支付宝");
                            itemList.Add("微信");
                            //会员卡号 会员姓名 手机号 会员密码 会员称谓 会员等级 会员生日 过期时间
                            block.Add(new AddMemberItem() { TitleContent = "会员卡号:", Name = "sv_mr_cardno", IsRequired = true, IsEnabled = operType == 2 ? true : false, InputValue = entity.sv_mr_cardno });
                            block.Add(new AddMemberItem() { TitleContent = "会员姓名:", Name = "sv_mr_name", IsRequired = true, InputValue = entity.sv_mr_name });
                            AddMemberItem1 phone = new AddMemberItem1() { TitleContent = "手机号码:", ToolContent = "欢迎短信", Name = "sv_mr_mobile", IsRequired = true, InputValue = entity.sv_mr_mobile };
                            phone.Tool_MouseDown += new EventHandler(Tool_MouseDown);
                            block.Add(phone);
                            // The password cannot be edited here. It only shows a fixed mask, and
                            // saving keeps the member's own password.
                            block.Add(new AddMemberItem() { TitleContent = "会员密码:", Name = "sv_mr_pwd", IsEnabled = false, InputValue = "*********" });
                            AddMemberItem2 user = new AddMemberItem2() { TitleContent = "会员称谓:", Name = "sv_mr_nick", ListItemObject = sv_uc_callnameListObject, InputValue = entity.sv_mr_nick };
                            block.Add(user);
                            // Pre-selects the member's current level by its id as text. This
                            // matches the Value strings in userLevelObject.
                            AddMemberItem2 userLevel = new AddMemberItem2() { TitleContent = "会员等级:", Name = "memberlevel_id", ListItemObject = userLevelObject, InputValue = entity.memberlevel_id.ToString() };
                            block.Add(userLevel);
                            // The stored dates are shown through DateTime.ToString(), and submit
                            // parses the row text back with Convert.ToDateTime.
                            AddMemberItem3 birthday = new AddMemberItem3() { TitleContent = "会员生日:", Name = "sv_mr_birthday", InputValue = entity.sv_mr_birthday.ToString(), IsShortDate = true  };
                            block.Add(birthday);
                            AddMemberItem3 deadline = new AddMemberItem3() { TitleContent = "过期时间:", Name = "sv_mr_deadline", InputValue = entity.sv_mr_deadline.ToString() };
                            block.Add(deadline);
                            // 加载头像
                            if (!string.IsNullOrEmpty(entity.sv_mr_headimg))
                            {
                                // The avatar address is the images base URL joined directly to the
                                // stored relative path, with no separator added.
                                Uri uri = new Uri(Selvania.Common.Global.ImagesUrl + entity.sv_mr_headimg);
                                BitmapImage bmImage = new BitmapImage(uri);
                                image.Source = bmImage;
                            }
                            // Sets a fixed form height for edit mode, which has fewer rows than
                            // the new-member form.
                            borderMain.Height = 330;
                        }
                        else
                        {
                            label.Text = "新增会员";
                            block.Add(new AddMemberItem() { TitleContent = "会员卡号:", Name = "sv_mr_cardno", IsRequired = true });
                            block.Add(new AddMemberItem() { TitleContent = "会员姓名:", Name = "sv_mr_name", IsRequired = true });
                            AddMemberItem1 phone = new AddMemberItem1() { TitleContent = "手机号码:", ToolContent = "欢迎短信", Name = "sv_mr_mobile", IsRequired = true };
                            phone.Tool_MouseDown += new EventHandler(Tool_MouseDown);
                            block.Add(phone);
                            // IsPassword is true only in this new-member row. Submit reads
                            // sv_mr_pwd only from a row with that flag.
                            block.Add(new AddMemberItem() { TitleContent = "会员密码:", Name = "sv_mr_pwd", IsPassword = true });
                            block.Add(new AddMemberItem2() { TitleContent = "会员称谓:", Name = "sv_mr_nick", ListItemObject = sv_uc_callnameListObject });
                            // The level defaults to the first configured level, or to an empty
                            // string when none exist. Submit skips an empty level and leaves
                            // memberlevel_id unchanged.
                            string sv_ml_id = "";
                            if (userLevelObject.Count > 0)
                            {
                                sv_ml_id = userLevelObject[0].Value;
                            }
                            block.Add(new AddMemberItem2() { TitleContent = "会员等级:", Name = "memberlevel_id", ListItemObject = userLevelObject, InputValue = sv_ml_id });
                            block.Add(new AddMemberItem() { TitleContent = "开卡金额:", Name = "sv_mrr_money" });
                            block.Add(new AddMemberItem() { TitleContent = "赠送金额:", Name = "sv_mrr_present" });
                            // A new collection is built from the employee list gathered on the
                            // worker thread, each item pairing a name with an id as text.
                            block.Add(new AddMemberItem2() { TitleContent = "开卡员工:", Name = "sv_commissionemployes", ListItemObject = new ObservableCollection<ItemObject>(employeeObject) });
                            block.Add(new AddMemberItem2() { TitleContent = "支付方式:", Name = "payType", ListItemObject = payTypeObject, InputValue = "现金" });
                            block.Add(new AddMemberItem3() { TitleContent = "会员生日:", Name = "sv_mr_birthday", IsShortDate = true });
                            AddMemberItem3 deadline = new AddMemberItem3() { TitleContent = "过期时间:", Name = "sv_mr_deadline" };
                            // A new member expires ten years after the form was built. For
                            // example, a form opened today starts with a date ten years from now.
                            deadline.InputValue = DateTime.Now.AddYears(10).ToString();
                            block.Add(deadline);
                        }
                    });
                });
        }

        /// <summary>
        /// Raised on the UI thread after a successful save, just before the control removes itself.
        /// It passes the click's RoutedEventArgs.
        /// </summary>
        public event EventHandler Addmemberregister; //新增会员

        //提交保存
        public void button_Click(object sender, RoutedEventArgs e)
        {
            // In edit mode the values are written straight into Entity, so fields are already
            // changed even if a later check fails or the save is rejected.
            MemberRegisterModel memberRegisterModel = null;
            if (entity == null)
            {
                memberRegisterModel = new MemberRegisterModel();
            }
            else
            {
                memberRegisterModel = entity;
            }

            // Rows are checked in the order they were added to block. The first failing row shows
            // a prompt, takes focus and ends the handler before anything is saved.
            foreach (var item in block.GetChildren())
            {
                if (item is AddMemberItem)
                {
                    AddMemberItem additem = item as AddMemberItem;
                    if (additem.IsRequired && string.IsNullOrWhiteSpace(additem.InputValue))
                    {
                        MelveLor.PublicResources.MainGrid.Children.Add(new TextPrompt(additem.TitleContent + "必须填写！", 1000));
                        additem.SetFocus();
                        return;
                    }
                    if (additem.Name == "sv_mr_cardno")
                    {
                        // The card number must be digits only. "00123" passes and keeps its
                        // leading zeros, while "12A" is rejected. An empty value never reaches
                        // this check, because the row is required.
                        if (Regex.IsMatch(additem.InputValue, @"^\d*$"))
                        {
                            memberRegisterModel.sv_mr_cardno = additem.InputValue;
                        }
                        else
                        {
                            MelveLor.PublicResources.MainGrid.Children.Add(new TextPrompt("会员卡号只能是纯数字！", 1000));
                            additem.SetFocus();
                            return;
                        }
                    }
                    else if (additem.Name == "sv_mr_name")
                    {
                        memberRegisterModel.sv_mr_name = additem.InputValue;
                    }
                    else if (additem.Name == "sv_mr_pwd" && additem.IsPassword)
                    {
                        memberRegisterModel.sv_mr_pwd = additem.password.Password;
                    }
                    else if (additem.Name == "sv_mrr_money")
                    {
                        // Accepts an empty value, whole numbers or decimals such as "100", "100.",
                        // "100.5" and ".5". A minus sign or a second dot is rejected, so no
                        // negative amount can pass. An empty value is saved as 0.
                        if (Regex.IsMatch(additem.InputValue, @"^(\d+[.]?\d*|[.]\d+)?$"))
                        {
                            memberRegisterModel.sv_mrr_money = string.IsNullOrEmpty(additem.InputValue) ? 0 : Convert.ToDecimal(additem.InputValue);
                        }
                        else
                        {
                            MelveLor.PublicResources.MainGrid.Children.Add(new TextPrompt("开卡金额必须是正数！", 1000));
                            additem.SetFocus();
                            return;
                        }
                    }
                    else if (additem.Name == "sv_mrr_present")
                    {
                        if (Regex.IsMatch(additem.InputValue, @"^(\d+[.]?\d*|[.]\d+)?$"))
                        {
                            memberRegisterModel.sv_mrr_present = string.IsNullOrEmpty(additem.InputValue) ? 0 : Convert.ToDecimal(additem.InputValue);
                        }
                        else
                        {
                            MelveLor.PublicResources.MainGrid.Children.Add(new TextPrompt("赠送金额必须是正数！", 1000));
                            additem.SetFocus();
                            return;
                        }
                    }
                }
                else if (item is AddMemberItem1)
                {
                    AddMemberItem1 additem = item as AddMemberItem1;
                    if (additem.IsRequired && string.IsNullOrWhiteSpace(additem.InputValue))
                    {
                        MelveLor.PublicResources.MainGrid.Children.Add(new TextPrompt(additem.TitleContent + "必须填写！", 1000));
                        additem.SetFocus();
                        return;
                    }
                    if (additem.Name == "sv_mr_mobile")
                    {
                        // Accepts three forms: 11 digits starting with 1 whose second digit is 3
                        // to 8; 8 digits starting with 6, 9 or a literal "|"; or 7 digits starting
                        // with 6 followed by 8, 6 or "|". The "|" inside the brackets is a literal
                        // character. For example, "13812345678" passes and "12812345678" fails.
                        if (Regex.IsMatch(additem.InputValue, @"^[1][3-8]\d{9}$|^([6|9])\d{7}$|^[6]([8|6])\d{5}$"))
                        {
                            memberRegisterModel.sv_mr_mobile = additem.InputValue;
                        }
                        else
                        {
                            MelveLor.PublicResources.MainGrid.Children.Add(new TextPrompt("请输入正确手机号码！", 1000));
                            additem.SetFocus();
                            return;
                        }
                    }
                }
                else if (item is AddMemberItem2)
                {
                    AddMemberItem2 additem = item as AddMemberItem2;
                    // An empty level choice is skipped, which keeps the model's existing
                    // memberlevel_id. The name is copied from the first level whose Value matches.
                    if (additem.Name == "memberlevel_id" && !string.IsNullOrEmpty(additem.InputValue))
                    {
                        memberRegisterModel.memberlevel_id = Convert.ToInt32(additem.InputValue);
                        foreach (var level in userLevelObject)
                        {
                            if (level.Value == additem.InputValue)
                            {
                                memberRegisterModel.sv_ml_name = level.Text;
                                break;
                            }
                        }
                    }
                    else if (additem.Name == "sv_mr_nick")
                    {
                        memberRegisterModel.sv_mr_nick = additem.InputValue;
                    }
                    else if (additem.Name == "sv_commissionemployes")
                    {
                        //  销售员工业绩
                        if (additem.InputValue != string.Empty)
                        {
                            memberRegisterModel.sv_commissionemployes = additem.InputValue;
                        }
                        else
                        {
                            memberRegisterModel.sv_commissionemployes = Selvania.Common.Global.Setting.Salesclerk.SalesclerkId ?? Selvania.Common.Global.Setting.UserInfo.user_id;
                        }
                    }
                    else if (additem.Name == "payType")
                    {
                        memberRegisterModel.sv_mrr_payment = additem.InputValue;
                    }
                }
                else if (item is AddMemberItem3)
                {
                    AddMemberItem3 additem = item as AddMemberItem3;
                    if (additem.Name == "sv_mr_birthday")
                    {
                        // An empty birthday becomes the current moment. Text that is not empty but
                        // cannot be parsed makes Convert.ToDateTime throw on the UI thread.
                        memberRegisterModel.sv_mr_birthday = additem.InputValue != string.Empty ? Convert.ToDateTime(additem.InputValue) : DateTime.Now;
                    }
                    else if (additem.Name == "sv_mr_deadline")
                    {
                        // An empty expiry date falls back to ten years from now, the same default
                        // the new-member form uses.
                        memberRegisterModel.sv_mr_deadline = !string.IsNullOrEmpty(additem.InputValue) ? Convert.ToDateTime(additem.InputValue) : DateTime.Now.AddYears(10);
                    }
                    // This runs once for each date row, not once per save. It sets the operator to
                    // the salesclerk id, or to the user id when there is none.
                    memberRegisterModel.sv_operator = Selvania.Common.Global.Setting.Salesclerk.SalesclerkId ?? Selvania.Common.Global.Setting.UserInfo.user_id;
                }
            }

            // Every save, including an edit, sets the status to 0 and the owner to the logged-in
            // user.
            memberRegisterModel.sv_mr_status = 0;
            memberRegisterModel.user_id = Selvania.Common.Global.Setting.UserInfo.user_id;
            // Final checks on the collected model. They catch rows that were never found, so a
            // required field missing from block still blocks the save.
            if (string.IsNullOrEmpty(memberRegisterModel.sv_mr_cardno))
            {
                MelveLor.PublicResources.MainGrid.Children.Add(new TextPrompt("请输入正确会员卡号!", 1000));
                return;
            }
            else if (string.IsNullOrEmpty(memberRegisterModel.sv_mr_mobile))
            {
                MelveLor.PublicResources.MainGrid.Children.Add(new TextPrompt("没有输入手机号码!", 1000));
                return;
            }
            else if (string.IsNullOrEmpty(memberRegisterModel.sv_mr_name))
            {
                MelveLor.PublicResources.MainGrid.Children.Add(new TextPrompt("没有输入会员名字!", 1000));
                return;
            }
            else
            {
                // Reads the picked file into memory on the UI thread, before the worker starts. An
                // empty or unreadable file leaves file unchanged.
                if (addressImage != string.Empty)
                {
                    image.Source = null;
                    byte[] data = GetImageToByteTooms.GetPictureData(addressImage);// image 文件路径
                    if (data != null && data.Length > 0)
                    {
                        file = new FormUpload.FileParameter(data, addressImage);
                        // The MIME type comes from the file extension. For example,
                        // "C:\a\face.png" gives "image/png" and "face.jpeg" gives "image/jpeg".
                        file.ContentType = "image/" + file.FileName.Substring(file.FileName.LastIndexOf('.') + 1);//文件类型
                    }
                }
                Loading loading = new Loading();
                loading.Show();
                // Everything below runs on a worker thread. result starts with IsSucc false, so
                // every early return or exception ends with the error prompt shown in finally.
                ThreadHelper.CreateThread(() =>
                    {
                        ResultInfo<bool> result = new ResultInfo<bool> { };
                        var UploadState = string.Empty;
                        try
                        {
                            if (file != null)
                            {
                                // The multipart form carries the file under its own name as the
                                // key, plus userId, uploadFileType and isCompress="false", posted
                                // to /api/UploadImg/CommonImg on the images host.
                                Dictionary<string, object> fileParamsDictionary = new Dictionary<string, object>();
                                fileParamsDictionary.Add(file.FileName, file);
                                fileParamsDictionary.Add("userId", Selvania.Common.Global.Setting.UserInfo.user_id);
                                fileParamsDictionary.Add("uploadFileType", file.ContentType);
                                fileParamsDictionary.Add("isCompress", "false");
                                HttpWebResponse webResponse = FormUpload.MultipartFormDataPost(Selvania.Common.Global.ImagesUrl + "/api/UploadImg/CommonImg", "", fileParamsDictionary);//进行上传文件
                                if (webResponse.StatusCode == HttpStatusCode.OK)//HttpStatusCode.OK 等价于200
                                {
                                    //读取请求状态
                                    CheckResult uploadResult = this.GetSteamToString(webResponse);
                                    // On success the returned values become the member's avatar
                                    // path. Any upload failure is kept in UploadState and the
                                    // member is still saved without a new avatar.
                                    if (uploadResult != null && uploadResult.values != null && uploadResult.succeed)
                                    {

                                        memberRegisterModel.sv_mr_headimg = uploadResult.values.ToString(); //头像地址
                                    }
                                    else
                                    {
                                        UploadState = uploadResult.errmsg?.ToString();
                                        
                                    }
                                }
                                else
                                {
                                    UploadState = "上传头像服务返回错误";
                                }
                            }

                            var g_ic4442Result = new IC4442Result();

                            //开卡的时候写卡
                            if (entity == null || operType == 2)
                            {
                                if (DataHelper.GetUserConfigIsEnable("SetTardware", "SetTardware_port", false))
                                {
                                    // Checks for the reader on port 0 at 115200 baud. If that
                                    // fails, the save stops and the reader's message becomes the
                                    // error prompt.
                                    g_ic4442Result = Selvania.Common.URFHelper.URFCheckICDevice(0, 115200);
                                    if (!g_ic4442Result.Success)//连接读卡器失败
                                    {
                                        result.Msg = g_ic4442Result.Message;
                                        return;
                                    }
                                    else
                                    {
                                        // The written string is the card-number length, then the
                                        // number, then a trailing "0" when the length is odd, so
                                        // the total is always an even number of digits. For
                                        // example, "12345" gives "05" + "12345" + "0" =
                                        // "05123450", and a 12-digit number gives "12" followed by
                                        // the 12 digits.
                                        var length = memberRegisterModel.sv_mr_cardno.Length;
                                        if (length > 0 && length < 10)
                                        {
                                            // Lengths below 10 get a leading zero, so the length
                                            // prefix is always two digits.
                                            var temp1 = "0" + length;
                                            if (length % 2 != 0)
                                            {
                                                // 长度小于10 且是 单数 末尾加1个0 补齐一个单词
                                                g_ic4442Result = Selvania.Common.URFHelper.URFWriteCardNo(temp1 + memberRegisterModel.sv_mr_cardno + 0, DataHelper.GetUserConfigValue("SetTardware", "SetTardware_pwd", ""), 0, 115200);
                                            }
                                            else
                                            {
                                                //长度小于10 且是 双数 末尾不加0 
                                                g_ic4442Result = Selvania.Common.URFHelper.URFWriteCardNo(temp1 + memberRegisterModel.sv_mr_cardno, DataHelper.GetUserConfigValue("SetTardware", "SetTardware_pwd", ""), 0, 115200);
                                            }
                                        }
                                        else
                                        {
                                            // This branch handles lengths of 10 or more, where the
                                            // length itself already has two digits. For example,
                                            // an 11-digit number "12345678901" is written as
                                            // "11123456789010".
                                            if (length % 2 != 0)
                                            {
                                                //长度不小于10 且是 单数 末尾加1个0 补齐一个单词
                                                g_ic4442Result = Selvania.Common.URFHelper.URFWriteCardNo(length + memberRegisterModel.sv_mr_cardno + 0, DataHelper.GetUserConfigValue("SetTardware", "SetTardware_pwd", ""), 0, 115200);
                                            }
                                            else
                                            {
                                                //长度不小于10 且是 双数 末尾不加0 
                                                g_ic4442Result = Selvania.Common.URFHelper.URFWriteCardNo(length + memberRegisterModel.sv_mr_cardno, DataHelper.GetUserConfigValue("SetTardware", "SetTardware_pwd", ""), 0, 115200);
                                            }
                                        }
                                        // A failed write stops the save, so no member is created
                                        // for a card that was not written.
                                        if (!g_ic4442Result.Success)
                                        {
                                            result.Msg = g_ic4442Result.Message;
                                            return;
                                        }
                                    }
                                }
                            }

                            var checkResult = new CheckResult();
                            int statu = 0;
                            // Card replacement takes its message from checkResult.values and does
                            // not use ToErrorMsg.
                            if (operType == 2) { checkResult = imemberBLL.Replacecardno(memberRegisterModel, out statu); result.Msg = checkResult.values?.ToString(); }
                            else
                            {
                                // 本地会员号为空的时候 执行 添加会员 成员号不为空 执行更新会员信息
                                if (string.IsNullOrEmpty(memberRegisterModel.Sv_offlineId) && string.IsNullOrEmpty(((sv_memberpointrecord)memberRegisterModel).member_id))
                                    checkResult = imemberBLL.Addmemberregister(memberRegisterModel);
                                else
                                    checkResult = imemberBLL.Updatememberregister(memberRegisterModel);
                                // Each error message that parses as a PublicEnum.UserMenber value
                                // is replaced by the enum's name. Any other text is kept as it is.
                                result.Msg = checkResult.ToErrorMsg(m => { PublicEnum.UserMenber code; return Enum.TryParse(m, out code) ? code.ToString() : m; });
                            }
                            result.IsSucc = checkResult.succeed;
                        }
                        catch (Exception ex)
                        {
                            // Any exception, including a failed upload request or a parse error,
                            // is logged and shown as a general save error. The control stays open.
                            AppLogger.Error(ex.Message, null);
                            result.Msg = "保存会员期间，程序发生错误";
                        }
                        finally
                        {
                            // Runs on the UI thread after every outcome, so the Loading window is
                            // always closed.
                            DispatcherHelper.Invoke(() =>
                                {
                                    loading.Close();
                                    if (!result.IsSucc)
                                    {
                                        TextPrompt.Show(result.Msg, 1000);
                                        return;
                                    }
                                    else
                                    {
                                        // Listeners are notified before the control is removed.
                                        // The success prompt is then added to MainGrid, appending
                                        // the avatar upload message when there was one.
                                        if (Addmemberregister != null)
                                            Addmemberregister(this, e);
                                        MelveLor.PublicResources.remove(this);


                                        if (!string.IsNullOrEmpty(UploadState))
                                        {
                                            MelveLor.PublicResources.MainGrid.Children.Add(new TextPrompt("操作会员基本信息成功,"+UploadState, 1000));
                                        }
                                        else
                                        {
                                            MelveLor.PublicResources.MainGrid.Children.Add(new TextPrompt("操作会员基本信息成功", 1000));
                                        }
                                    }
                                });
                        }

                    });//调取会员接口开卡

            }
        }

        
        /// <summary>
        /// Reads the whole response body as UTF-8 and deserializes it into a CheckResult. The
        /// result can be null when the body is the JSON literal null.
        /// </summary>
        private CheckResult GetSteamToString(HttpWebResponse response)
        {
            Stream stream = response.GetResponseStream();
            StreamReader streamReader = new StreamReader(stream, Encoding.GetEncoding("UTF-8"));
            string stringResponse = streamReader.ReadToEnd();
            streamReader.Close();
            stream.Close();
            CheckResult model = JsonConvert.DeserializeObject<CheckResult>(stringResponse);
            return model;
        }

        private bool CheckCardAndPhone(string card,string phone)
        {

            return false;
        }


        // 上传头像图片 
        private void image_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Lets the user pick a PNG or JPEG file and previews it at once. Cancelling clears
            // addressImage, so no avatar is uploaded, but the preview currently shown is left in
            // place.
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "png图片|*.png|jpeg图片|*.jpeg";
            if (openFileDialog.ShowDialog() == true)
            {
                if (!string.IsNullOrEmpty(openFileDialog.FileName))
                {
                    addressImage = openFileDialog.FileName;
                    image.Source = new BitmapImage(new Uri(openFileDialog.FileName));
                }
            }
            else
            {
                addressImage = string.Empty;
            }
        }

        private void Grid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Clicking this grid closes the form without saving, the same way as button1_Click.
            PublicResources.remove(this);
        }
    }
}
