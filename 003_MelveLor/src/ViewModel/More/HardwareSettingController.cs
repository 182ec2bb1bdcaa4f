/*
 * Drives a hardware settings screen covering an IC card reader, a customer display, an electronic
 * scale, second-screen slideshow images and several cashier switches. LoadedExecute reads every
 * value from the user config store through DataHelper into bindable properties, and each command
 * receives a string key from the view that a switch routes to a per-device Save, Switch,
 * Initialize, Test, Add or Reset method. Most write paths show a Loading overlay, call
 * LoginService with the session token on a worker thread, then marshal back through
 * DispatcherHelper to close the overlay, report the result and, only on success, update the bound
 * property. Serial port choices are held as indexes into ComList, where -1 means no match. The
 * second-screen methods share the files, hasImages and isClear fields, so Add and Reset prepare
 * what Save later uploads and persists.
 */
#region

using BarcodeLib;
using Selvania.Common;
using Selvania.DAL;
using Selvania.Model;
using MelveLor.Command;
using MelveLor.View.Controls;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Image = System.Drawing.Image;
using MessageBox = System.Windows.MessageBox;
using OpenFileDialog = System.Windows.Forms.OpenFileDialog;

#endregion

namespace MelveLor.ViewModel.More
{
    /// <summary>
    /// Holds all screen state as properties raised through the base Set helper, so the view can
    /// bind to them directly; nothing is persisted until a Save or Switch handler succeeds on the
    /// server.
    /// </summary>
    public sealed class HardwareSettingController : ViewModelBase
    {
        /// <summary>
        /// Each command takes its parameter as a string key naming the device or switch; a key that
        /// no case matches shows a prompt containing the key instead of throwing.
        /// </summary>
        public ICommand SaveCommand { get; private set; }
        public ICommand SwitchCommand { get; private set; }
        public ICommand InitializeCommand { get; private set; }
        public ICommand TestCommand { get; private set; }
        public ICommand AddCommand { get; private set; }
        public ICommand ResetCommand { get; private set; }


        /// <summary>
        /// Calls the base first so whatever the base class sets up stays in place, then assigns the
        /// six commands this screen binds.
        /// </summary>
        protected override void InitCommand()
        {
            base.InitCommand();
            SaveCommand = new DelegateCommand(obj => SaveExecute(obj));
            SwitchCommand = new DelegateCommand(obj => SwitchExecute(obj));
            SwitchCommand = new DelegateCommand(obj => SwitchExecute(obj));
            InitializeCommand = new DelegateCommand(obj => InitializeExecute(obj));
            TestCommand = new DelegateCommand(obj => TestExecute(obj));
            //添加二屏图片
            AddCommand = new DelegateCommand(obj => AddExecute(obj));
            //重置二屏图片
            ResetCommand = new DelegateCommand(obj => ResetExecute(obj));
        }



        /// <summary>
        /// Rebuilds every device section from the user config store each time the view loads, so
        /// unsaved edits from an earlier visit are discarded.
        /// </summary>
        protected override void LoadedExecute(object obj)
        {
            base.LoadedExecute(obj);
            //------IC卡------
            ComList = ComHelper.GetComList();
            // Entry positions in this list are the CardType values that TestOfIC and
            // InitializeOfIC switch on: 0, 1 and 2.
            ICCardTypes = new List<string>()
            {
                "明华URF-R330 感应式IC（M1芯片）",
                "接触式IC卡（4442芯片）-URD-R310 USB读卡器",
                "接触式IC卡（4442芯片）-串口读卡器",
            };
            // The IC section's on/off state is the enable flag of the port detail;
            // SwitchOfICChanging writes the same flag to port, type and password together, so any
            // one of them represents the group.
            SwitchOfIC = DataHelper.GetUserConfigIsEnable("SetTardware", "SetTardware_port");
            // IndexOf gives -1 when the stored port name is not in the current list, for example
            // when that port is no longer present; SaveOfIC and TestOfIC treat -1 as no port
            // chosen.
            ComOfIC = ComList.IndexOf(DataHelper.GetUserConfigValue("SetTardware", "SetTardware_port"));
            // The "-1" default makes a missing type parse to -1, the same sentinel the save, test
            // and initialize paths check for.
            CardType = DataHelper.GetUserConfigValue("SetTardware", "SetTardware_type", "-1").ToObject<int>();
            PwdOfIC = DataHelper.GetUserConfigValue("SetTardware", "SetTardware_pwd");
            //------客显------
            SwitchOfGuestDisplay = DataHelper.GetUserConfigIsEnable("Set_Hardware_CusDisplay", "Set_Hardware_CusDisplay_Port");
            ComOfGuestDisplay = ComList.IndexOf(DataHelper.GetUserConfigValue("Set_Hardware_CusDisplay", "Set_Hardware_CusDisplay_Port"));
            BaudOfGuestDisplay = DataHelper.GetUserConfigValue("Set_Hardware_CusDisplay", "Set_Hardware_CusDisplay_Baud").ToObject<int>();
            //------电子秤------
            ScalesTypes = new List<string>()
            {
                "顶尖",
                "大华ACS-15A-b",
            };
            // The scale switch is the enable flag stored on the Type detail, matching what
            // SwitchOfScalesChanging writes.
            SwitchOfScales = DataHelper.GetUserConfigIsEnable("Set_Hareware_Scale", "Set_Hareware_Scale_Type");
            SwitchOfScalesAutomaticDetermine = DataHelper.GetUserConfigIsEnable("WeighingStableAutomaticDetermine", "WeighingStableAutomaticDetermine");
            ComOfScales = ComList.IndexOf(DataHelper.GetUserConfigValue("Set_Hareware_Scale", "Set_Hareware_Scale_Port"));
            ScalesType = DataHelper.GetUserConfigValue("Set_Hareware_Scale", "Set_Hareware_Scale_Type", "-1").ToObject<int>();
            BaudOfScales = DataHelper.GetUserConfigValue("Set_Hareware_Scale", "Set_Hareware_Scale_Baud").ToObject<int>();
            //------二屏展示------
            SwitchOfSecondScreen = DataHelper.GetUserConfigIsEnable("Set_Hardware_SecondScreen", "Set_Hardware_SecondScreen_URL");
            // Image loading only starts here; ImagesOfSecondScreen fills in later as each download
            // completes on the UI thread.
            LoadImagesOfSecondScreen();
            //------设置类------
            SwitchOfCategoryIsMoreLine = DataHelper.GetUserConfigIsEnable("ReceptionCashierSet", "ProductCategoryIsMoreLine");
            SwitchOfAlertClearTable = DataHelper.GetUserConfigIsEnable("ReceptionCashierSet", "IsAlertClearTable");
        }

        /// <summary>
        /// Routes the Save button by key; only these four sections have a save step, while the
        /// cashier switches persist immediately when toggled.
        /// </summary>
        private void SaveExecute(object obj)
        {
            // A parameter that is not a string becomes null and falls through to the default
            // prompt.
            var key = obj as string;
            switch (key)
            {
                case "IC卡":
                    SaveOfIC();
                    break;
                case "GuestDisplay":
                    SaveOfGuestDisplay();
                    break;
                case "Scales":
                    SaveOfScales();
                    break;
                case "Screen":
                    SaveOfScreen();
                    break;
                default: TextPrompt.Show("@开发者：无此配置" + key, 1000); break;
            }
        }
        /// <summary>
        /// Every switch case toggles one boolean in the remote config; the local property flips
        /// only after the server confirms, so a failed call leaves the bound toggle at its previous
        /// value.
        /// </summary>
        private void SwitchExecute(object obj)
        {
            var key = obj as string;
            switch (key)
            {
                case "IC卡":
                    SwitchOfICChanging();
                    break;
                case "GuestDisplay":
                    SwitchOfGuestDisplayChanging();
                    break;
                case "Scales":
                    SwitchOfScalesChanging();
                    break;
                case "ScalesAutomaticDetermine":
                    SwitchOfScalesAutomaticDetermineChanging();
                    break;
                case "Screen":
                    SwitchOfScreenChanging();
                    break;
                case "CategoryIsMoreLine":
                    SwitchOfCategoryIsMoreLineChanging();
                    break;
                case "AlertClearTable":
                    SwitchOfAlertClearTableChanging();
                    break;
                case "WithoutImage":
                    SwitchOfWithoutImageChanging();
                    break;
                default: TextPrompt.Show("@开发者：无此开关" + key, 1000); break;
            }
        }
        /// <summary>
        /// Only the IC reader supports an initialize step.
        /// </summary>
        private void InitializeExecute(object obj)
        {
            var key = obj as string;
            switch (key)
            {
                case "IC卡":
                    InitializeOfIC();
                    break;
                default: TextPrompt.Show("@开发者：无此配置" + key, 1000); break;
            }
        }
        /// <summary>
        /// The four customer display keys carry the field after the bar, so splitting "客显|总计" and
        /// taking index 1 yields "总计", which TestOfGuestDisplay maps to display type 2.
        /// </summary>
        private void TestExecute(object obj)
        {
            var key = obj as string;
            switch (key)
            {
                case "IC卡":
                    TestOfIC();
                    break;
                case "客显|单价":
                case "客显|总计":
                case "客显|收款":
                case "客显|找零":
                    TestOfGuestDisplay(key.Split('|')[1]);
                    break;
                default: TextPrompt.Show("@开发者：无此配置" + key, 1000); break;
            }
        }

        /// <summary>
        /// 添加图片
        /// </summary>
        /// <param name="obj"></param>
        private void AddExecute(object obj)
        {
            var key = obj as string;
            switch (key)
            {
                case "Screen":
                    AddOfScreen();
                    break;
                default: TextPrompt.Show("@开发者：无此配置" + key, 1000); break;
            }
        }

        /// <summary>
        /// 重置图片
        /// </summary>
        /// <param name="obj"></param>
        private void ResetExecute(object obj)
        {
            var key = obj as string;
            switch (key)
            {
                case "Screen":
                    ResetOfScreen();
                    break;
                default: TextPrompt.Show("@开发者：无此配置" + key, 1000); break;
            }
        }




        #region IC卡

        /// <summary>
        /// Serial port names shared by the IC, customer display and scale sections; ComOfIC,
        /// ComOfGuestDisplay and ComOfScales are positions in this list, so replacing it changes
        /// what those indexes point at.
        /// </summary>
        private List<string> comList;
        public List<string> ComList { get { return comList; } set { this.Set(ref comList, value, q => q.ComList); } }
        private bool switchOfIC;
        public bool SwitchOfIC { get { return switchOfIC; } set { this.Set(ref switchOfIC, value, q => q.SwitchOfIC); } }
        private int comOfIC;
        /// <summary>
        /// Selected position in ComList, or -1 when the saved port was not found.
        /// </summary>
        public int ComOfIC { get { return comOfIC; } set { this.Set(ref comOfIC, value, q => q.ComOfIC); } }
        private List<string> iCCardTypes;
        public List<string> ICCardTypes { get { return iCCardTypes; } set { this.Set(ref iCCardTypes, value, q => q.ICCardTypes); } }
        private int cardType;
        /// <summary>
        /// Position in ICCardTypes, or -1 when no type is saved.
        /// </summary>
        public int CardType { get { return cardType; } set { this.Set(ref cardType, value, q => q.CardType); } }
        private string pwdOfIC;
        public string PwdOfIC { get { return pwdOfIC; } set { this.Set(ref pwdOfIC, value, q => q.PwdOfIC); } }

        /// <summary>
        /// 保存
        /// </summary>
        private void SaveOfIC()
        {
            // Both selections are checked before anything is sent, so a save never writes an empty
            // port or a -1 type.
            if (ComOfIC == -1)
            {
                TextPrompt.Show("请选择Com口", 1000);
                return;
            }
            if (CardType == -1)
            {
                TextPrompt.Show("请选择 IC卡（4442芯片）-串口读卡器", 1000);
                return;
            }
            // The port name and type string are taken on the UI thread before the worker starts.
            var port = comList[ComOfIC];
            var type = CardType.ToString();
            var loading = new Loading();
            loading.Show();
            // The network call runs off the UI thread so the overlay stays responsive while the
            // server is contacted.
            ThreadHelper .CreateThread(() =>
            {
                var items = new List<Tuple<string, string, string>>();
                items.Add(new Tuple<string, string, string>("SetTardware", "SetTardware_port", port));
                items.Add(new Tuple<string, string, string>("SetTardware", "SetTardware_type", type));
                items.Add(new Tuple<string, string, string>("SetTardware", "SetTardware_pwd", PwdOfIC));
                // All three IC details are written in one batch call and succeed or fail together
                // as one result.
                var result = LoginService.UpdateUserConfigsValue(Global.Setting.Token, items);
                DispatcherHelper.Invoke(() =>
                {
                    // If the user cancelled the overlay, the result is dropped without closing or
                    // prompting, because the cancelled overlay has already gone.
                    if (loading.IsCancel) return;
                    loading.Close();
                    if (!result.IsSucc)
                        TextPrompt.Show(result.Msg, 1000);
                    else
                        TextPrompt.Show(string.Empty, 1000);
                }, DispatcherPriority.Normal);
            });
        }

        /// <summary>
        /// 是否启用
        /// </summary>
        private void SwitchOfICChanging()
        {
            // The target value is computed on the UI thread before the worker starts, so a second
            // click while the first call is still running computes from the same unchanged value.
            var isEnable = !SwitchOfIC;
            var loading = new Loading();
            loading.Show();
            ThreadHelper.CreateThread(() =>
            {
                var items = new List<Tuple<string, string, bool>>();
                // The same flag goes to all three IC details, keeping them in step with the port
                // flag that LoadedExecute reads back.
                items.Add(new Tuple<string, string, bool>("SetTardware", "SetTardware_port", isEnable));
                items.Add(new Tuple<string, string, bool>("SetTardware", "SetTardware_type", isEnable));
                items.Add(new Tuple<string, string, bool>("SetTardware", "SetTardware_pwd", isEnable));
                var result = LoginService.UpdateUserConfigsIsEnable(Global.Setting.Token, items);
                DispatcherHelper.Invoke(() =>
                {
                    if (loading.IsCancel) return;
                    loading.Close();
                    if (!result.IsSucc)
                    {
                        TextPrompt.Show(result.Msg, 1000);
                        return;
                    }
                    TextPrompt.Show(string.Empty, 1000);
                    // Assigned only after the server succeeds, which is what keeps the toggle from
                    // showing a state that was never stored.
                    SwitchOfIC = isEnable;
                }, DispatcherPriority.Normal);
            });
        }
        /// <summary>
        /// 测试
        /// </summary>
        private void TestOfIC()
        {
            // The test uses the current on-screen selections, so unsaved changes can be tried
            // before saving.
            if (ComOfIC == -1)
            {
                TextPrompt.Show("请选择Com口", 1000);
                return;
            }
            var portText = ComList[ComOfIC];
            // Rejects entries that are not COM names before the numeric part is parsed.
            if (!portText.StartsWith("COM", StringComparison.OrdinalIgnoreCase))
            {
                TextPrompt.Show("请选择正确的COM口", 1000);
                return;
            }
            // Strips the prefix to get the port number, for example "com3" becomes "COM3", then
            // "3", then 3 as a short.
            var port = portText.ToUpper().Replace("COM", string.Empty).ToObject<short>();
            // Type 0 only checks that the reader answers, type 1 reads a card number and asks for
            // a password only when PwdOfIC is not empty, type 2 falls through to the "not
            // provided" prompt below, and any other value returns silently; the baud rate is fixed
            // at 9600.
            switch (CardType)
            {
                case -1:
                    TextPrompt.Show("请选择卡类型", 1000);
                    return;
                case 0:
                    CheckICDevice(port, 9600);
                    return;
                case 1:
                    ReadICCardNoWithPwd(PwdOfIC, !string.IsNullOrEmpty(PwdOfIC), port, 9600);
                    return;
                case 2:
                    break;
                default: return;
            }
            TextPrompt.Show("暂不提供", 1000);
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void InitializeOfIC()
        {
            // Unlike the test, the type check comes first; the port is only validated for type 1.
            switch (CardType)
            {
                case -1:
                    TextPrompt.Show("请选择卡类型", 1000);
                    break;
                case 0:
                    // Type 0 passes PwdOfIC with port 1 and 9600 baud directly, without consulting
                    // ComOfIC.
                    URFResetICCard(PwdOfIC, 1, 9600);
                    break;
                case 1:
                    if (ComOfIC == -1)
                    {
                        TextPrompt.Show("请选择Com口", 1000);
                        return;
                    }
                    var portText = ComList[ComOfIC];
                    if (!portText.StartsWith("COM", StringComparison.OrdinalIgnoreCase))
                    {
                        TextPrompt.Show("请选择正确的COM口", 1000);
                        return;
                    }
                    var port = portText.ToUpper().Replace("COM", string.Empty).ToObject<short>();
                    // Type 1 initializes the card by writing an empty card number with an empty
                    // password through the selected port.
                    WriteICCardNoWithPwd(string.Empty, string.Empty, port, 9600);
                    break;
                case 2:
                    TextPrompt.Show("暂不提供", 1000);
                    break;
            }
        }




        #region API Utility
        /// <summary>
        /// 复位（初始化）IC卡
        /// </summary>
        /// <param name="pwd"></param>
        /// <param name="port"></param>
        /// <param name="baud"></param>
        private void URFResetICCard(string pwd = "FFFFFFFFFFFF", short port = (short)1, int baud = 9600)
        {
            // The four helpers below share one pattern: show an overlay, call the device helper on
            // a worker thread, log any exception and replace it with a fixed message, then report
            // from a finally block so the overlay is closed on success and on failure alike.
            var loading = new Loading();
            loading.Show();
            ThreadHelper.CreateThread(() =>
            {
                string msg = null;
                try
                {
                    var result = URFHelper.URFResetICCard(pwd, port, baud);
                    // The helper's own Message is shown as is, whether the device call succeeded
                    // or not.
                    msg = result.Message;
                }
                catch (Exception ex)
                {
                    AppLogger.Error(ex.Message, ex);
                    msg = "IC卡初始化期间，应用程序发生错误";
                }
                finally
                {
                    // Running in finally means an exception still reaches the UI with the
                    // replacement message instead of leaving the overlay open.
                    DispatcherHelper.Invoke(() =>
                    {
                        if (loading.IsCancel) return;
                        loading.Close();
                        TextPrompt.Show(msg, 1000);
                    }, DispatcherPriority.Normal);
                }
            });
        }

        /// <summary>
        /// 写IC卡号
        /// </summary>
        /// <param name="cardNo"></param>
        /// <param name="pwd"></param>
        /// <param name="port"></param>
        /// <param name="baud"></param>
        private void WriteICCardNoWithPwd(string cardNo, string pwd, short port = 0, int baud = 9600)
        {
            // Same overlay, worker and finally pattern as URFResetICCard; InitializeOfIC calls
            // this with an empty card number and password.
            var loading = new Loading();
            loading.Show();
            ThreadHelper.CreateThread(() =>
            {
                string msg = null;
                try
                {
                    var result = ICHelper.WriteICCardNo(cardNo, pwd, port, baud);
                    msg = result.Message;
                }
                catch (Exception ex)
                {
                    AppLogger.Error(ex.Message, ex);
                    msg = "IC卡初始化期间，应用程序发生错误";
                }
                finally
                {
                    DispatcherHelper.Invoke(() =>
                    {
                        if (loading.IsCancel) return;
                        loading.Close();
                        TextPrompt.Show(msg, 1000);
                    }, DispatcherPriority.Normal);
                }
            });
        }

        /// <summary>
        /// 检查IC卡连接设备
        /// </summary>
        /// <param name="port"></param>
        /// <param name="baud"></param>
        private void CheckICDevice(short port = 0, int baud = 9600)
        {
            // Only probes the reader on the given port and baud; no card data is read.
            var loading = new Loading();
            loading.Show();
            ThreadHelper.CreateThread(() =>
            {
                string msg = null;
                try
                {
                    var result = ICHelper.CheckICDevice(port, baud);
                    msg = result.Message;
                }
                catch (Exception ex)
                {
                    AppLogger.Error(ex.Message, ex);
                    msg = "检查IC卡连接设备，应用程序发生错误";
                }
                finally
                {
                    DispatcherHelper.Invoke(() =>
                    {
                        if (loading.IsCancel) return;
                        loading.Close();
                        TextPrompt.Show(msg, 1000);
                    }, DispatcherPriority.Normal);
                }
            });
        }

        /// <summary>
        /// 读IC卡号
        /// </summary>
        /// <param name="port"></param>
        /// <param name="baud"></param>
        private void ReadICCardNoWithPwd(string pwd, bool needpwd = false, short port = 0, int baud = 9600)
        {
            // needpwd tells the helper whether pwd must be used; TestOfIC sets it from whether
            // PwdOfIC is empty.
            var loading = new Loading();
            loading.Show();
            ThreadHelper.CreateThread(() =>
            {
                string msg = null;
                try
                {
                    var result = ICHelper.ReadICCardNo(pwd, needpwd, port, baud);
                    msg = result.Message;
                }
                catch (Exception ex)
                {
                    AppLogger.Error(ex.Message, ex);
                    msg = "检查IC卡连接设备，应用程序发生错误";
                }
                finally
                {
                    DispatcherHelper.Invoke(() =>
                    {
                        if (loading.IsCancel) return;
                        loading.Close();
                        TextPrompt.Show(msg, 1000);
                    }, DispatcherPriority.Normal);
                }
            });
        }
        #endregion
        #endregion

        #region 客显
        /// <summary>
        /// The customer display's on/off state is the enable flag of its port detail, as written by
        /// SwitchOfGuestDisplayChanging.
        /// </summary>
        private bool switchOfGuestDisplay;
        public bool SwitchOfGuestDisplay { get { return switchOfGuestDisplay; } set { this.Set(ref switchOfGuestDisplay, value, q => q.SwitchOfGuestDisplay); } }
        private int comOfGuestDisplay;
        public int ComOfGuestDisplay { get { return comOfGuestDisplay; } set { this.Set(ref comOfGuestDisplay, value, q => q.ComOfGuestDisplay); } }
        private int baudOfGuestDisplay;
        public int BaudOfGuestDisplay { get { return baudOfGuestDisplay; } set { this.Set(ref baudOfGuestDisplay, value, q => q.BaudOfGuestDisplay); } }
        /// <summary>
        /// The four amounts are test values typed on screen; TestOfGuestDisplay sends one of them
        /// to the display and none is saved.
        /// </summary>
        private double unitPriceOfGuestDisplay;
        public double UnitPriceOfGuestDisplay { get { return unitPriceOfGuestDisplay; } set { this.Set(ref unitPriceOfGuestDisplay, value, q => q.UnitPriceOfGuestDisplay); } }
        private double totalOfGuestDisplay;
        public double TotalOfGuestDisplay { get { return totalOfGuestDisplay; } set { this.Set(ref totalOfGuestDisplay, value, q => q.TotalOfGuestDisplay); } }
        private double receiptOfGuestDisplay;
        public double ReceiptOfGuestDisplay { get { return receiptOfGuestDisplay; } set { this.Set(ref receiptOfGuestDisplay, value, q => q.ReceiptOfGuestDisplay); } }
        private double changeOfGuestDisplay;
        public double ChangeOfGuestDisplay { get { return changeOfGuestDisplay; } set { this.Set(ref changeOfGuestDisplay, value, q => q.ChangeOfGuestDisplay); } }


        /// <summary>
        /// 是否启用客显
        /// </summary>
        private void SwitchOfGuestDisplayChanging()
        {
            // Port and baud flags are toggled together so the pair stays consistent with the port
            // flag read at load.
            var isEnable = !SwitchOfGuestDisplay;
            var loading = new Loading();
            loading.Show();
            ThreadHelper.CreateThread(() =>
            {
                var items = new List<Tuple<string, string, bool>>();
                items.Add(new Tuple<string, string, bool>("Set_Hardware_CusDisplay", "Set_Hardware_CusDisplay_Port", isEnable));
                items.Add(new Tuple<string, string, bool>("Set_Hardware_CusDisplay", "Set_Hardware_CusDisplay_Baud", isEnable));
                var result = LoginService.UpdateUserConfigsIsEnable(Global.Setting.Token, items);
                DispatcherHelper.Invoke(() =>
                {
                    if (loading.IsCancel) return;
                    loading.Close();
                    if (!result.IsSucc)
                    {
                        TextPrompt.Show(result.Msg, 1000);
                        return;
                    }
                    TextPrompt.Show(string.Empty, 1000);
                    SwitchOfGuestDisplay = isEnable;
                }, DispatcherPriority.Normal);
            });
        }
        /// <summary>
        /// 保存客显
        /// </summary>
        private void SaveOfGuestDisplay()
        {
            // Only the port is checked; the baud is saved as whatever number is bound at the time
            // the worker runs.
            if (ComOfGuestDisplay == -1)
            {
                TextPrompt.Show("请选择客显口", 1000);
                return;
            }
            var port = comList[ComOfGuestDisplay];
            var loading = new Loading();
            loading.Show();
            ThreadHelper.CreateThread(() =>
            {
                var items = new List<Tuple<string, string, string>>();
                items.Add(new Tuple<string, string, string>("Set_Hardware_CusDisplay", "Set_Hardware_CusDisplay_Port", port));
                items.Add(new Tuple<string, string, string>("Set_Hardware_CusDisplay", "Set_Hardware_CusDisplay_Baud", BaudOfGuestDisplay.ToString()));
                var result = LoginService.UpdateUserConfigsValue(Global.Setting.Token, items);
                DispatcherHelper.Invoke(() =>
                {
                    if (loading.IsCancel) return;
                    loading.Close();
                    if (!result.IsSucc)
                        TextPrompt.Show(result.Msg, 1000);
                    else
                        TextPrompt.Show(string.Empty, 1000);
                }, DispatcherPriority.Normal);
            });
        }
        /// <summary>
        /// 测试客显
        /// </summary>
        /// <param name="key"></param>
        private void TestOfGuestDisplay(string key)
        {
            // Runs synchronously on the UI thread, without the overlay and worker used by the
            // other test paths.
            if (ComOfGuestDisplay == -1)
            {
                TextPrompt.Show("请选择客显口", 1000);
                return;
            }
            var port = comList[ComOfGuestDisplay];
            // Maps the field name to the display type code, for example "收款" gives type 3 and
            // sends ReceiptOfGuestDisplay as text; an unknown name prompts and returns before
            // anything is sent.
            var type = 0;
            string msg = null;
            switch (key)
            {
                case "单价": type = 1; msg = UnitPriceOfGuestDisplay.ToString(); break;
                case "总计": type = 2; msg = TotalOfGuestDisplay.ToString(); break;
                case "收款": type = 3; msg = ReceiptOfGuestDisplay.ToString(); break;
                case "找零": type = 4; msg = ChangeOfGuestDisplay.ToString(); break;
                default:
                    TextPrompt.Show("@开发者：无此配置" + key, 1000);
                    return;
            }
            // Sends to the port by name with the bound baud; the other two arguments are passed as
            // given.
            new EventHelper().CustomerDisplay(port, BaudOfGuestDisplay, "One", 8, type, msg);
            // The prompt is shown right after the call returns, without checking any outcome.
            TextPrompt.Show(string.Empty, 1000);
        }
        #endregion

        #region 电子秤
        /// <summary>
        /// The scale's on/off state is the enable flag on its Type detail.
        /// </summary>
        private bool switchOfScales;
        public bool SwitchOfScales { get { return switchOfScales; } set { this.Set(ref switchOfScales, value, q => q.SwitchOfScales); } }
        private bool switchOfScalesAutomaticDetermine;
        public bool SwitchOfScalesAutomaticDetermine { get { return switchOfScalesAutomaticDetermine; } set { this.Set(ref switchOfScalesAutomaticDetermine, value, q => q.SwitchOfScalesAutomaticDetermine); } }
        private List<string> scalesTypes;
        public List<string> ScalesTypes { get { return scalesTypes; } set { this.Set(ref scalesTypes, value, q => q.ScalesTypes); } }
        private int scalesType;
        public int ScalesType { get { return scalesType; } set { this.Set(ref scalesType, value, q => q.ScalesType); } }
        private int comOfScales;
        public int ComOfScales { get { return comOfScales; } set { this.Set(ref comOfScales, value, q => q.ComOfScales); } }
        private int baudOfScales;
        public int BaudOfScales { get { return baudOfScales; } set { this.Set(ref baudOfScales, value, q => q.BaudOfScales); } }

        /// <summary>
        /// 保存电子秤
        /// </summary>
        private void SaveOfScales()
        {
            // Only the port is validated; ScalesType is saved as it stands, including -1.
            if (ComOfScales == -1)
            {
                TextPrompt.Show("请选择Com口", 1000);
                return;
            }
            var port = ComList[ComOfScales];

            var loading = new Loading();
            loading.Show();
            ThreadHelper.CreateThread(() =>
            {
                var items = new List<Tuple<string, string, string>>();
                items.Add(new Tuple<string, string, string>("Set_Hareware_Scale", "Set_Hareware_Scale_Type", ScalesType.ToString()));
                items.Add(new Tuple<string, string, string>("Set_Hareware_Scale", "Set_Hareware_Scale_Port", port));
                items.Add(new Tuple<string, string, string>("Set_Hareware_Scale", "Set_Hareware_Scale_Baud", BaudOfScales.ToString()));
                var result = LoginService.UpdateUserConfigsValue(Global.Setting.Token, items);
                DispatcherHelper.Invoke(() =>
                {
                    if (loading.IsCancel) return;
                    loading.Close();
                    if (!result.IsSucc)
                    {
                        TextPrompt.Show(result.Msg, 1000);
                        return;
                    }
                    TextPrompt.Show(string.Empty, 1000);
                    // The shared reader is started only after a successful save; a failed or
                    // cancelled save leaves it as it was.
                    ScalesReader.Instance.Start();
                }, DispatcherPriority.Normal);
            });
        }
        /// <summary>
        /// 是否启用电子秤
        /// </summary>
        private void SwitchOfScalesChanging()
        {
            // Only the Type detail's flag is toggled, which is the one LoadedExecute reads back
            // for this switch.
            var isEnable = !SwitchOfScales;
            var loading = new Loading();
            loading.Show();
            ThreadHelper.CreateThread(() =>
            {
                var result = LoginService.UpdateUserConfigIsEnable(Global.Setting.Token, "Set_Hareware_Scale", "Set_Hareware_Scale_Type", isEnable);
                DispatcherHelper.Invoke(() =>
                {
                    if (loading.IsCancel) return;
                    loading.Close();
                    if (!result.IsSucc)
                    {
                        TextPrompt.Show(result.Msg, 1000);
                        return;
                    }
                    TextPrompt.Show(string.Empty, 1000);
                    SwitchOfScales = isEnable;
                    // The shared reader is started or stopped to match the new state only after
                    // the server accepts it.
                    if (isEnable)
                        ScalesReader.Instance.Start();
                    else
                        ScalesReader.Instance.Stop();
                }, DispatcherPriority.Normal);
            });
        }
        /// <summary>
        /// 是否启用电子秤自动判断是否称重稳定
        /// </summary>
        private void SwitchOfScalesAutomaticDetermineChanging()
        {
            // Controls whether weighing stability is judged automatically; its config group and
            // item share one name.
            var isEnable = !SwitchOfScalesAutomaticDetermine;
            var loading = new Loading();
            loading.Show();
            ThreadHelper.CreateThread(() =>
            {
                var result = LoginService.UpdateUserConfigIsEnable(Global.Setting.Token, "WeighingStableAutomaticDetermine", "WeighingStableAutomaticDetermine", isEnable);
                DispatcherHelper.Invoke(() =>
                {
                    if (loading.IsCancel) return;
                    loading.Close();
                    if (!result.IsSucc)
                    {
                        TextPrompt.Show(result.Msg, 1000);
                        return;
                    }
                    TextPrompt.Show(string.Empty, 1000);
                    SwitchOfScalesAutomaticDetermine = isEnable;
                    // The reader keeps running while either switch is on and stops only when both
                    // are off; for example, turning this off while SwitchOfScales is still on
                    // calls Start again rather than Stop.
                    if (isEnable || SwitchOfScales)
                        ScalesReader.Instance.Start();
                    else
                        ScalesReader.Instance.Stop();
                }, DispatcherPriority.Normal);
            });
        }
        #endregion

        #region 二屏展示
        /// <summary>
        /// The on/off state is the enable flag of the URL detail, while the image list itself is
        /// stored under a separate config entry.
        /// </summary>
        private bool switchOfSecondScreen;
        public bool SwitchOfSecondScreen { get { return switchOfSecondScreen; } set { this.Set(ref switchOfSecondScreen, value, q => q.SwitchOfSecondScreen); } }
        /// <summary>
        /// Replaced with a new list rather than changed in place, so the setter always receives a
        /// different instance from the one currently bound.
        /// </summary>
        private List<ImageSource> imagesOfSecondScreen = new List<ImageSource>();
        public List<ImageSource> ImagesOfSecondScreen { get { return imagesOfSecondScreen; } set { this.Set(ref imagesOfSecondScreen, value, q => q.ImagesOfSecondScreen); } }
        /// <summary>
        /// True once at least one stored image has loaded, or after a save leaves images on screen;
        /// SaveOfScreen uses it to allow a reset-only save.
        /// </summary>
        private bool hasImages;
        /// <summary>
        /// Set by ResetOfScreen and cleared after a successful save; it tells SaveOfScreen to drop
        /// the stored URLs instead of appending to them.
        /// </summary>
        private bool isClear;
        /// <summary>
        /// 加载图片
        /// </summary>
        private void LoadImagesOfSecondScreen()
        {
            // The stored value is a comma-separated list of image paths relative to
            // Global.ImagesUrl.
            var url = DataHelper.GetUserConfigValue("WpfShufflingFigure", "WpfShufflingFigure");
            if (string.IsNullOrWhiteSpace(url))
            {
                ImagesOfSecondScreen = new List<ImageSource>();
            }
            else
            {
                var images = new List<ImageSource>();
                // RemoveEmptyEntries drops blanks, so "a,,b" yields two paths.
                var urls = url.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (var item in urls)
                {
                    // Each image downloads on its own work item, so they may finish and be added
                    // in a different order from the stored list.
                    ThreadHelper.QueueUserWorkItem(() =>
                    {
                        var result = ImageHelper.LoadImage(Global.ImagesUrl + item, null);
                        DispatcherHelper.Invoke(() =>
                        {
                            // A failed download is skipped silently; the remaining images still
                            // appear.
                            if (!result.IsSucc) return;
                            images.Add(new BitmapImage(result.Data));
                            // A fresh copy is assigned after every arrival so the bound list grows
                            // one image at a time.
                            ImagesOfSecondScreen = images.ToList();
                            hasImages = true;
                        }, DispatcherPriority.Normal);
                    });
                }
            }
        }
        /// <summary>
        /// 开关
        /// </summary>
        private void SwitchOfScreenChanging()
        {
            // Only the on/off flag is saved here; the image list is saved separately through
            // SaveOfScreen.
            var isEnable = !SwitchOfSecondScreen;
            var loading = new Loading();
            loading.Show();
            ThreadHelper.CreateThread(() =>
            {
                var result = LoginService.UpdateUserConfigIsEnable(Global.Setting.Token, "Set_Hardware_SecondScreen", "Set_Hardware_SecondScreen_URL", isEnable);
                DispatcherHelper.Invoke(() =>
                {
                    if (loading.IsCancel) return;
                    loading.Close();
                    if (!result.IsSucc)
                    {
                        TextPrompt.Show(result.Msg, 1000);
                        return;
                    }
                    TextPrompt.Show(string.Empty, 1000);
                    SwitchOfSecondScreen = isEnable;
                }, DispatcherPriority.Normal);
            });
        }

        /// <summary>
        /// 添加图片
        /// </summary>
        private void AddOfScreen()
        {
            // Multiselect lets several images be added in one pass; the filter limits the dialog
            // to the four listed extensions.
            var dialog = new OpenFileDialog
            {
                Multiselect = true,
                Title = "请选择图片",
                Filter = "图片|*.jpg;*.png;*.jpeg;*.bmp",
            };
            // Cancelling the dialog returns before any overlay is shown.
            if (dialog.ShowDialog() != DialogResult.OK) return;
            var loading = new Loading();
            loading.Show();
            ThreadHelper.QueueUserWorkItem(() =>
            {
                var result = new ResultInfo<List<ImageSource>>();
                try
                {
                    var list = new List<ImageSource>();
                    foreach (var item in dialog.FileNames)
                    {
                        // Paths already added since the last save or reset are skipped, so picking
                        // the same files again adds nothing.
                        if (files.Contains(item)) continue;
                        list.Add(ImageHelper.LoadImageFromFile(item));
                        files.Add(item);
                    }
                    // When every selected file was a duplicate, the user gets the "already added"
                    // message instead of a silent no-op.
                    if (list.Count == 0)
                    {
                        result.Msg = "已重复添加";
                        // Returning inside try still runs the finally block, so the overlay is
                        // closed and the message shown.
                        return;
                    }
                    result.Data = list;
                    result.IsSucc = true;
                }
                catch (Exception ex)
                {
                    AppLogger.Error(ex.Message, ex);
                    result.Msg = "加载图片出错，请确认图片是否正确！";
                }
                finally
                {
                    DispatcherHelper.Invoke(() =>
                    {
                        if (loading.IsCancel) return;
                        loading.Close();
                        if (!result.IsSucc)
                        {
                            TextPrompt.Show(result.Msg, 1000);
                        }
                        else
                        {
                            // Existing images are inserted in front of the new ones, so additions
                            // appear at the end of the slideshow.
                            result.Data.InsertRange(0, ImagesOfSecondScreen);
                            ImagesOfSecondScreen = result.Data;
                        }
                    }, DispatcherPriority.Normal);
                }
            });
        }
        /// <summary>
        /// 重置
        /// </summary>
        private void ResetOfScreen()
        {
            // Clears only the screen and the pending files; the stored list is untouched until
            // SaveOfScreen runs with isClear set.
            ImagesOfSecondScreen = new List<ImageSource>();
            files = new List<string>();
            isClear = true;
        }

        /// <summary>
        /// Local paths chosen since the last save or reset; SaveOfScreen uploads exactly these and
        /// AddOfScreen uses them to skip duplicates.
        /// </summary>
        private List<string> files = new List<string>();
        /// <summary>
        /// 保存
        /// </summary>
        private void SaveOfScreen()
        {
            // Saving proceeds when new files are pending, or when a reset was made while stored
            // images existed; for example, with nothing added and no reset the prompt is shown,
            // and after a reset of an already empty screen it is shown too.
            if (files.Count == 0 && (!hasImages || !isClear))
            {
                TextPrompt.Show("未添加图片或未重置", 1000);
                return;
            }
            var loading = new Loading();
            loading.Show();
            ThreadHelper.CreateThread(() =>
            {
                var result = new ResultInfo<bool>();
                try
                {
                    // Fetches the config detail, creating it if needed, so the value can be
                    // written even on first use.
                    var model = DataHelper.GetOrCreateUserConfigDetail("WpfShufflingFigure", "WpfShufflingFigure");
                    if (model == null)
                    {
                        result.Msg = "读取用户功能配置失败";
                        return;
                    }
                    // With no pending files the only way here is a reset, so the stored list is
                    // emptied and saved without any upload.
                    if (files.Count == 0)
                    {
                        model.sv_detail_value = string.Empty;
                        result = LoginService.SaveUserConfigs(Global.Setting.Token,
                            new List<UserModuleConfigdetailModel>() { model });
                        return;
                    }
                    // After a reset the new uploads replace the stored list instead of being
                    // appended to it.
                    if (isClear)
                        model.sv_detail_value = string.Empty;
                    var urlItems = new List<string>();
                    foreach (var file in files)
                    {
                        var j = new JObject();
                        // The extension loses its dot, so "a.png" gives "png", and the upload name
                        // becomes a new GUID plus ".png".
                        var type = Path.GetExtension(file).Remove(0, 1);
                        j.Add("FileName", string.Join(".", Guid.NewGuid(), type));
                        j.Add("UploadFileType", type);
                        j.Add("UserId", Global.Setting.UserInfo.user_id);
                        // Json.NET writes the byte array as a base64 string in the posted JSON.
                        j.Add("ImagesBytes", File.ReadAllBytes(file));
                        var http = new HttpHelper { BaseUrl = Global.ImagesUrl };
                        var imagesResult = http.HttpPost<string>("api/UploadImg/UpLoadKindeditorImgStream", JsonConvert.SerializeObject(j));
                        // The first failed upload stops the loop; files uploaded before it are not
                        // recorded because the config is never saved on this path.
                        if (!imagesResult.IsSucc)
                        {
                            result.Msg = string.Format("{0}上传失败，错误信息：{1}", file, imagesResult.Msg);
                            return;
                        }
                        urlItems.Add(imagesResult.Data);
                    }
                    // Stored paths stay at the front unless cleared above, so "u1,u2" plus a new
                    // upload "u3" becomes "u1,u2,u3".
                    if (!string.IsNullOrEmpty(model.sv_detail_value))
                        urlItems.Insert(0, model.sv_detail_value);
                    model.sv_detail_value = string.Join(",", urlItems);
                    result = LoginService.SaveUserConfigs(Global.Setting.Token,
                        new List<UserModuleConfigdetailModel>() { model });
                }
                finally
                {
                    // Reporting happens in finally, so the overlay closes on every return from the
                    // try block above.
                    DispatcherHelper.Invoke(() =>
                    {
                        if (loading.IsCancel) return;
                        loading.Close();
                        if (!result.IsSucc)
                        {
                            TextPrompt.Show(result.Msg, 1000);
                        }
                        else
                        {
                            // After a successful save the pending files and reset flag start over,
                            // and hasImages follows what is now on screen.
                            files = new List<string>();
                            isClear = false;
                            hasImages = ImagesOfSecondScreen.Count > 0;
                            TextPrompt.Show(string.Empty, 1000);
                        }
                    }, DispatcherPriority.Normal);
                }
            });
        }
        #endregion


        #region 设置
        /// <summary>
        /// Both cashier flags live under the same config group and are persisted as soon as they
        /// are toggled.
        /// </summary>
        private bool switchOfCategoryIsMoreLine;
        public bool SwitchOfCategoryIsMoreLine { get { return switchOfCategoryIsMoreLine; } set { this.Set(ref switchOfCategoryIsMoreLine, value, q => q.SwitchOfCategoryIsMoreLine); } }
        private bool switchOfAlertClearTable;
        public bool SwitchOfAlertClearTable { get { return switchOfAlertClearTable; } set { this.Set(ref switchOfAlertClearTable, value, q => q.SwitchOfAlertClearTable); } }

        /// <summary>
        /// 是否启用单品类分行
        /// </summary>
        private void SwitchOfCategoryIsMoreLineChanging()
        {
            // Same toggle pattern as the other switches: compute the new value, store it remotely,
            // then update the property only on success.
            var isEnable = !SwitchOfCategoryIsMoreLine;
            var loading = new Loading();
            loading.Show();
            ThreadHelper.CreateThread(() =>
            {
                var result = LoginService.UpdateUserConfigIsEnable(Global.Setting.Token, "ReceptionCashierSet", "ProductCategoryIsMoreLine", isEnable);
                DispatcherHelper.Invoke(() =>
                {
                    if (loading.IsCancel) return;
                    loading.Close();
                    if (!result.IsSucc)
                    {
                        TextPrompt.Show(result.Msg, 1000);
                        return;
                    }
                    TextPrompt.Show(string.Empty, 1000);
                    SwitchOfCategoryIsMoreLine = isEnable;
                }, DispatcherPriority.Normal);
            });
        }

        /// <summary>
        /// 是否启用只显示文字版收银
        /// </summary>
        private void SwitchOfWithoutImageChanging()
        {
            // This flag is read from and written to Global.Setting rather than a property of this
            // class, so the new value is seen outside this screen once saved.
            var isEnable = !Global.Setting.WithoutImage;
            var loading = new Loading();
            loading.Show();
            ThreadHelper.CreateThread(() =>
            {
                var result = LoginService.UpdateUserConfigIsEnable(Global.Setting.Token, "ReceptionCashierSet", "Set_Not_Image_sell", isEnable);
                DispatcherHelper.Invoke(() =>
                {
                    if (loading.IsCancel) return;
                    loading.Close();
                    if (!result.IsSucc)
                    {
                        TextPrompt.Show(result.Msg, 1000);
                        return;
                    }
                    TextPrompt.Show(string.Empty, 1000);
                    Global.Setting.WithoutImage = isEnable;
                }, DispatcherPriority.Normal);
            });
        }
        /// <summary>
        /// 是否启用弹出清台确认
        /// </summary>
        private void SwitchOfAlertClearTableChanging()
        {
            // Controls whether a confirmation is shown before clearing a table; updated locally
            // only when the server accepts the change.
            var isEnable = !SwitchOfAlertClearTable;
            var loading = new Loading();
            loading.Show();
            ThreadHelper.CreateThread(() =>
            {
                var result = LoginService.UpdateUserConfigIsEnable(Global.Setting.Token, "ReceptionCashierSet", "IsAlertClearTable", isEnable);
                DispatcherHelper.Invoke(() =>
                {
                    if (loading.IsCancel) return;
                    loading.Close();
                    if (!result.IsSucc)
                    {
                        TextPrompt.Show(result.Msg, 1000);
                        return;
                    }
                    TextPrompt.Show(string.Empty, 1000);
                    SwitchOfAlertClearTable = isEnable;
                }, DispatcherPriority.Normal);
            });
        }


        #endregion
    }
}
