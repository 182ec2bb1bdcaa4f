/*
 * Main shell window of a point-of-sale program. The constructor picks the first menu label from
 * the catering and dinner settings, publishes the window and grid through PublicResources, binds
 * the order and bill flyouts and adds a hidden floating keyboard. On Loaded it shows the page for
 * that label, loads the avatar, may open a second-screen window, starts the socket, the readers
 * and two endless print threads, and loads the print templates. select is the single navigation
 * point: the counter, table and member pages live in fixed content controls switched by
 * visibility, and the other labels are built by GetDisplay and shown in display. The two print
 * threads share the static lists of PrintDataObject: ThreadStartA feeds failed jobs back to the
 * head of PrintDataList, and ThreadStartB sends jobs from that list to idle printers, refilling it
 * from CKBLL when it is empty.
 */
using Selvania.BLL;
using Selvania.IBLL;
using Selvania.Model.Map;
using MelveLor.Card;
using MelveLor.Counter;
using MelveLor.FloatingWindow;
using MelveLor.Member;
using MelveLor.NegativeScreen;
using MelveLor.OutOfSomething;
using MelveLor.Player;
using MelveLor.Printer;
using MelveLor.View;
using MelveLor.View.Bill;
using MelveLor.View.Commen;
using MelveLor.View.Controls;
using MelveLor.View.Minqing;
using MelveLor.View.More;
using MelveLor.View.Print;
using MelveLor.ViewModel.Bill;
using MelveLor.ViewModel.Card;
using MelveLor.ViewModel.Orders;
using MahApps.Metro;
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using TabControl = System.Windows.Controls.TabControl;
using Timer = System.Timers.Timer;
using MelveLor.ViewModel.Order;
using MelveLor.View.Order;
using Selvania.Model;
using Model;
using MelveLor.Member.modle;
using MelveLor.Common;
using MelveLor.Member.ViewModel;
using MelveLor.TouristPanel;
using MelveLor.View.InteriorBuyProduct;
using Selvania.Common;
using MelveLor.View.ZhongCan;
using MelveLor.ExpressChoose;

namespace MelveLor
{                  
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : MetroWindow
    {
        /// <summary>
        /// Sequential layout keeps the fields in declaration order for native interop; lpData is
        /// marshalled as a pointer to an ANSI, null-terminated string.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct COPYDATASTRUCT
        {
            public uint dwData;
            public uint cbData;
            [MarshalAs(UnmanagedType.LPStr)]
            public string lpData;
        }

        /// <summary>
        /// The alias at the top makes this a System.Timers.Timer, constructed here with a 1000 ms
        /// interval.
        /// </summary>
        Timer t = new Timer(1000);
         
        /// <summary>
        /// Both print threads poll this object for pending and failed print jobs and call
        /// UpdatePrintLogListStatus on it to reset stored job status.
        /// </summary>
        private ICateringKitchenPrinterBLL CKBLL = new CateringKitchenPrinterBLL();

        private IProductBLL PBll = new ProductBLL();

        /// <summary>
        /// select and Countermain_Z_Return call GetUserPage on this from worker threads to read the
        /// serial-number setting that becomes countermain.OrderNum.
        /// </summary>
        private IProductBLL _productbll = new ProductBLL();

        /// <summary>
        /// 右侧表的 4 7 8 9个子页面
        /// </summary>
        private Dictionary<string, FrameworkElement> ctrls = new Dictionary<string, FrameworkElement>();
        /// <summary>
        /// Created once in the constructor and then only shown or hidden, so its state lasts for
        /// the life of the window.
        /// </summary>
        private MelveLor.FloatingWindow.FloatingKeyboard floatingkeyboard;

        /// <summary>
        /// Built lazily by whichever runs first, select with a counter label or a table return,
        /// when contentControl8 is empty; both paths then reuse this one instance.
        /// </summary>
        public CounterMain countermain;

        public MainWindow()
        {
            // Must run before any named element such as menuitem1 or maingrid is touched below.
            InitializeComponent();

            this.Title = Selvania.Common.Global.Title;

            // Other code reaches the main grid and window through these static members, so they
            // are set as soon as the controls exist.
            PublicResources.MainGrid = maingrid;
            PublicResources.ParentWindow = this;



            // The menu text chosen here is the page opened at load, because MetroWindow_Loaded
            // passes it to select: catering without dinner gives 点餐, dinner gives 餐台, and
            // non-catering gives 收银 and removes tabGuqin.
            if (Selvania.Common.Global.Setting.IsCatering)
            {
                if( !Selvania.Common.Global.Setting.IsDinner )   this.menuitem1.Text = "点餐";
                else                  this.menuitem1.Text = "餐台";
            }
            else
            {
                this.menuitem1.Text = "收银";
                PublicResources.remove(this.tabGuqin);
            }


            #region 订单界面

            OderMessage.DataContext = null;
            BillMessage.DataContext = null;

            // Both flyouts bind to process-wide singleton controllers, so any other code using
            // Instance shares the same state.
            OderMessage.DataContext = MelveLor.ViewModel.Order.OrderFlyoutController.Instance;
            BillMessage.DataContext = MelveLor.ViewModel.Bill.BillFlyoutController.Instance;

            #endregion

            // Added to maingridParent rather than maingrid and starts collapsed; OpenKey and
            // ToggleButton_Keyboard_Click only flip its Visibility.
            floatingkeyboard = new MelveLor.FloatingWindow.FloatingKeyboard();
            floatingkeyboard.Visibility=System.Windows.Visibility.Collapsed;
            this.maingridParent.Children.Add(floatingkeyboard);

        }

        private void MetroWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Uses the label set in the constructor, so the starting page follows the catering
            // settings.
            select(this.menuitem1.Text);
            GetUserHeader();
            // ?? falls back to the account code name only when the clerk name is null, not when it
            // is empty.
            this.name.Text = Global.Setting.Salesclerk.SalesclerkName ?? Global.Setting.UserInfo.sv_code_Name;
            // The second-screen window opens only with more than one monitor attached and the user
            // setting enabled; the setting defaults to false when absent.
            if (System.Windows.Forms.Screen.AllScreens.Length > 1&& DataHelper.GetUserConfigIsEnable("Set_Hardware_SecondScreen", "Set_Hardware_SecondScreen_URL",false) )
            {  
            	new NegativeScreenWindows().Show();
            }
            PublicResources.InitSocket();
            View.Controls.ScalesReader.Instance.Start();
            View.Controls.WithoutReader.Instance.Start();
            // Starts the two print threads; they loop forever and nothing here stops them.
            GetPrinterStatusInfoEvent();
            GetPrintTemplate();

        }

        /// <summary>
        /// 获取当前用户头像
        /// </summary>
        private void GetUserHeader()
        {
            // No logo path means nothing to load, and the default image stays.
            if (string.IsNullOrEmpty(Global.Setting.UserInfo.sv_us_logo))
                return;

            // Download and resize to 45×45 run on a pool thread; only the result is marshalled
            // back, because ImageSource must be set on the UI thread.
            System.Threading.ThreadPool.QueueUserWorkItem(a => 
            { 
                var result = Selvania.Common.ImageHelper.LoadImage(Global.ImagesUrl + Global.Setting.UserInfo.sv_us_logo, stream => Selvania.Common.ImageHelper.ResizeImage(stream, 45, 45));
                Selvania.Common.DispatcherHelper.Invoke(() => 
                { 
                    // A failed load shows the returned message in a prompt instead of changing the
                    // image.
                    if (!result.IsSucc)
                        MelveLor.View.Controls.TextPrompt.Show("获取用户头像失败：" + result.Msg);
                    else
                        this.img_header.ImageSource = new System.Windows.Media.Imaging.BitmapImage(result.Data);
                });
            });


           
        }

        /// <summary>
        /// PublicResources.print_template=默认模板。本地的设置都存在本地，没有先用默认的模板，在给接口赋值
        /// </summary>
        private void GetPrintTemplate()
        {
            // Runs on a worker thread, so print_template may still be unset for a short time after
            // the window has loaded.
            ThreadHelper.QueueUserWorkItem(() =>
                {
                    ///成功了情况获取接口的数据
                    string tempString = DataHelper.GetUserConfigValue("PrintTheTemplate", "PrintTheTemplate", "");
                    // A stored template wins and replaces print_template outright; the file merge
                    // below runs only when the config value is empty.
                    if (!string.IsNullOrEmpty(tempString))
                        PublicResources.print_template = JsonConvert.DeserializeObject<List<PublicResources.Dic<string, List<Printer.HeadDataLine>>>>(tempString);
                    else   ///没接口的数据就要走一次本地默认的数据
                    {
                        List<PublicResources.Dic<string, List<Printer.HeadDataLine>>> data = null;
                        // Without a stored value, the default template file in the working
                        // directory is read and each entry is appended only when
                        // PublicResources.Being returns false for its key.
                        if (File.Exists("AcquiescencePrintTemplate.Deke"))                 //并且打开本地模板（默认模板），合并
                        {
                            string Ftemp = File.ReadAllText("AcquiescencePrintTemplate.Deke");
                            if (data == null && Ftemp != null)
                            {
                                data = JsonConvert.DeserializeObject<List<PublicResources.Dic<string, List<Printer.HeadDataLine>>>>(Ftemp);
                                // Guarantees a list exists before the Add calls in the merge loop.
                                if (PublicResources.print_template == null) PublicResources.print_template = new List<PublicResources.Dic<string, List<Printer.HeadDataLine>>>();
                                foreach (PublicResources.Dic<string, List<Printer.HeadDataLine>> temp in data)
                                {
                                    if (!PublicResources.Being(temp.key))
                                    {
                                        PublicResources.print_template.Add(temp);
                                    }
                                }
                            }
                        }
                    }
                });

        }


        /// <summary>
        /// 获取打印机的状态信息事件
        /// </summary>
        private void GetPrinterStatusInfoEvent()
        {
            // Two long-lived threads at below-normal priority, so normal-priority threads, the UI
            // among them, are scheduled first.
            ThreadHelper.CreateThread(ThreadStartA, ThreadPriority.BelowNormal);
            ThreadHelper.CreateThread(ThreadStartB, ThreadPriority.BelowNormal);
        }

        /// <summary>
        /// Loop for failed print jobs: while PrintFailDataList holds items they are requeued into
        /// PrintDataList, otherwise it is refilled from the database.
        /// </summary>
        private void ThreadStartA()
        {
            while (true)
            {
                try
                {
                    #region  新逻辑
                    if (PrintDataObject.PrintFailDataList != null && PrintDataObject.PrintFailDataList.Count > 0)
                    {
                        // Each step takes and removes the head of the list, so a job is handled at
                        // most once per removal.
                        for (int i = 0; i < PrintDataObject.PrintFailDataList.Count; i++)
                        {
                            PrinterData fdata = PrintDataObject.PrintFailDataList[0];
                            PrintDataObject.PrintFailDataList.RemoveAt(0);

                            // Jobs whose printer IP is marked broken in BreakPrinterList are
                            // removed and not requeued.
                            if (PrintDataObject.BreakPrinterList != null && (PrintDataObject.BreakPrinterList.Any(m => m.Ip == fdata.Ip && m.IsBreak)))
                            {
                                //掉线打印机队列掉线的打印数据不处理
                            }
                            else
                            {
                                //不是打印成功状态的else检查不在计划列表中的计划id
                                if (!PrintDataObject.PrinterSuccessIdList.Contains(fdata.Id) && !PrintDataObject.PrintDataList.Any(m => m.Id == fdata.Id) && !PrintDataObject.PrintFailDataList.Any(m => m.Id == fdata.Id) && PrintDataObject.PrinterIdList.All(m => m != fdata.Id) && !PrintDataObject.PrinterSuccessIdList.Contains(fdata.Id))
                                {
                                    // A job is requeued only if it has not succeeded, is not
                                    // already pending, has no duplicate left in the fail list and
                                    // is not in flight; it then counts one more failure and goes
                                    // to index 0 so ThreadStartB tries it first.
                                    fdata.FailCount = fdata.FailCount + 1;
                                    fdata.LastTime = DateTime.Now;
                                    PrintDataObject.PrintDataList.Insert(0, fdata);//插入计划列表
                                }
                            }
                        }
                    }
                    else            //走数据库
                    {
                        //数据库取数据PrintDataList 状态为待打印，且状态为打印失败的信息 成功状态限定  10-待打印，1-打印失败一次  2-打印失败二次  10001成功
                        PrintDataObject.PrintFailDataList = CKBLL.GetPendingPrintData(2, 1);
                        if (PrintDataObject.PrintFailDataList != null && PrintDataObject.PrintFailDataList.Count > 0)
                        {
                            //排除队列中正在掉线打印机且未打印成功的单子 （成功的单子用户期货+id不再提取到计划队列避免重复打印）
                            PrintDataObject.PrintFailDataList = PrintDataObject.PrintFailDataList.Where(m => !PrintDataObject.PrinterIdList.Contains(m.Id)).ToList();

                            // Also drops jobs for each printer currently marked broken, matched by
                            // IP.
                            if (PrintDataObject.BreakPrinterList != null && PrintDataObject.BreakPrinterList.Count > 0)        //排除掉线打印机的失败打印计划
                            {
                                foreach (var item in PrintDataObject.BreakPrinterList)
                                {
                                    if (item.IsBreak)
                                    {
                                        PrintDataObject.PrintFailDataList = PrintDataObject.PrintFailDataList.Where(m => m.Ip != item.Ip).ToList();
                                    }
                                }
                            }
                            // One second when failed jobs were found, five seconds when none; the
                            // requeue branch above has no pause of its own.
                            Thread.Sleep(1000);
                        }
                        else
                        {
                            Thread.Sleep(5000);
                        }
                    }
                    #endregion 
                }
                catch (Exception ex)
                {
                    // An exception is logged and the loop carries on with the next pass.
                    AppLogger.Error("线程 失败打印列表处理 异常，err=" + ex.Message, ex);
                }
            }

        }

        /// <summary>
        /// 获取打印信息事件
        /// </summary>
        private void ThreadStartB()
        {
            while (true)
            {
                // Writes a marker line through PrintMoinor at the start of every pass.
                Printer.NetPrintHelper.PrintMoinor("*subPrinterListTask***************************************************");
                try
                {
                    #region  新逻辑

                    if (PrintDataObject.PrintDataList != null && PrintDataObject.PrintDataList.Count > 0)
                    {
                        for (int i = 0; i < PrintDataObject.PrintDataList.Count; i++)
                        {
                            PrinterData data = PrintDataObject.PrintDataList[i];
                            #region  0.检查订单由相同ip的打印机在打印（工作中），那么跳过此商品到下一个商品
                            // Keeps exactly one PrinterWorkInfo per IP, created on first sight,
                            // holding its busy flag and last send time.
                            PrinterWorkInfo printInfo = PrintDataObject.PrinterWorkInfoList.FirstOrDefault(m => m.Ip == data.Ip);
                            if (printInfo == null)
                            {
                                printInfo = new PrinterWorkInfo() { Ip = data.Ip };
                                PrintDataObject.PrinterWorkInfoList.Add(printInfo);
                            }
                            #endregion

                            #region 1 分支是否空闲
                            // A printer counts as free if it is not working, or if no job at all
                            // is in flight, and only if it is not marked broken.
                            if ((printInfo.IsWork == false || PrintDataObject.PrinterIdList.Count == 0) && !PrintDataObject.BreakPrinterList.Any(m => m.Ip == data.Ip && m.IsBreak))
                            {
                                // Sends only jobs that are neither in flight nor already
                                // successful, which keeps the same job from printing twice.
                                if (PrintDataObject.PrinterIdList.All(m => m != data.Id) && !PrintDataObject.PrinterSuccessIdList.Contains(data.Id))
                                {
                                    // The printer is marked busy and the id recorded before the
                                    // send, so later jobs for this IP take the else branch.
                                    PrintDataObject.PrinterWorkInfoList.FirstOrDefault(m => m.Ip == data.Ip).LastTime = DateTime.Now;
                                    PrintDataObject.PrinterWorkInfoList.FirstOrDefault(m => m.Ip == data.Ip).IsWork = true;
                                    PrintDataObject.PrinterIdList.Add(data.Id);
                                    Printer.NetPrintHelper.SendSocketMsgWithStatus(data ,false);
                                }
                            }
                            else                    //忙绿就先插到前 面去等待。
                            {
                                // A busy or broken printer's job leaves the list; a broken
                                // printer's job is dropped, others go back only when more than
                                // three remain, e.g. with [a,b,c,d,e] and a busy, a is removed to
                                // give [b,c,d,e] and inserted at 3, giving [b,c,d,a,e].
                                PrintDataObject.PrintDataList.Remove(data);
                                //检查掉线  
                                if (PrintDataObject.BreakPrinterList.Any(m => m.Ip == data.Ip && m.IsBreak))
                                {
                                }
                                else
                                {
                                    if (PrintDataObject.PrintDataList.Count > 3)
                                    {
                                        PrintDataObject.PrintDataList.Insert(3, data);
                                    }
                                }
                            }
                            #endregion
                        }
                        // 200 ms between passes over a non-empty list.
                        Thread.Sleep(200);
                    }
                    else            //走数据库
                    {
                        // With nothing in flight, the success list is cleared and stored status is
                        // reset with code 10, which the comment in ThreadStartA lists as pending.
                        if (PrintDataObject.PrinterIdList != null && PrintDataObject.PrinterIdList.Count == 0)
                        {
                            PrintDataObject.PrinterSuccessIdList = new List<long>(); //每次以前的打印机内容说明都没在打印中。继续再打印。
                            CKBLL.UpdatePrintLogListStatus(10);
                        }
                        // Refills pending jobs and removes those already in flight.
                        PrintDataObject.PrintDataList = CKBLL.GetPendingPrintData(1, 1);
                        if (PrintDataObject.PrintDataList != null && PrintDataObject.PrintDataList.Count > 0)
                        {
                            PrintDataObject.PrintDataList = PrintDataObject.PrintDataList.Where(m => !PrintDataObject.PrinterIdList.Contains(m.Id)).ToList();

                            if (PrintDataObject.PrintDataList != null && PrintDataObject.PrintDataList.Count > 0)
                            {
                                // Waits two seconds before the next dispatch pass when jobs remain
                                // after filtering.
                                Thread.Sleep(2000);
                            }
                            else
                            {
                                // When every fetched job was in flight, the status reset is tried
                                // and the list fetched again only if it reports success.
                                bool isresult = CKBLL.UpdatePrintLogListStatus(10);
                                if (isresult)
                                {
                                    PrintDataObject.PrintDataList = CKBLL.GetPendingPrintData(1, 1);
                                    PrintDataObject.PrintDataList = PrintDataObject.PrintDataList.Where(m => !PrintDataObject.PrinterIdList.Contains(m.Id)).ToList();
                                }
                                Thread.Sleep(1000);
                            }
                        }
                        else
                        {
                            // Same reset-and-refetch when the query returned nothing: one second
                            // after a successful reset, five seconds otherwise.
                            bool isresult = CKBLL.UpdatePrintLogListStatus(10);
                            if (isresult)
                            {
                                PrintDataObject.PrintDataList = CKBLL.GetPendingPrintData(1, 1);
                                PrintDataObject.PrintDataList = PrintDataObject.PrintDataList.Where(m => !PrintDataObject.PrinterIdList.Contains(m.Id)).ToList();
                                Thread.Sleep(1000);
                            }
                            else
                            {
                                Thread.Sleep(5000);
                            }
                        }
                    }
                    #endregion 
                }
                catch (Exception)
                {
                    // Any exception pauses the loop for five seconds without logging, and it then
                    // resumes.
                    Thread.Sleep(5000);
                }
            }
        }

        /// <summary>
        /// 声音播报
        /// </summary>
        public void Mp3Player()
        {
            // Dispatcher.Invoke runs the player on the UI thread and blocks the caller until it
            // returns, so this may be called from background threads.
            this.Dispatcher.Invoke(new Action(() =>
            {
                Mp3Player mp3Player = new Mp3Player();
                mp3Player.Play("meituan.mp3");
            }));
        }

        /// <summary>
        /// Same as Mp3Player but plays a different sound file.
        /// </summary>
        public void Mp3PlayerJiedan()
        {
            this.Dispatcher.Invoke(new Action(() =>
            {
                Mp3Player mp3Player = new Mp3Player();
                mp3Player.Play("jiedan_old.mp3");
            }));
        }


        /// <summary>
        /// Subscribed to HomePageTable.Z_Return in select; sender is the table model rather than a
        /// control, and only that case loads the counter.
        /// </summary>
        private void Countermain_Z_Return(object sender, EventArgs e)
        {
            if (sender is CateringTableModel)
            {
                CateringTableModel cateringTable = sender as CateringTableModel;
                // Same lazy creation as in select, so both paths share one CounterMain.
                if (contentControl8.Content == null)
                {
                    countermain = new CounterMain();
                    countermain.Name = "ReceivingSilver";
                    this.contentControl8.Content = countermain;
                }
                countermain.Number = cateringTable.sv_table_use_number;
                countermain.TotalNumber = cateringTable.sv_table_number;
                countermain.Taiwan = cateringTable.sv_table_name;
                countermain.CateringTableModel = cateringTable;
                // A table without an open date uses the current time; either way it is formatted
                // as yyyy-MM-dd HH:mm:ss.
                countermain.OpenDateTime = !cateringTable.sv_table_opendate.HasValue ? DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") : Convert.ToDateTime(cateringTable.sv_table_opendate).ToString("yyyy-MM-dd HH:mm:ss");
                countermain.LoadWithOutListS();
                // The loading window stays up while the config is fetched; finally closes it on
                // the UI thread even if GetUserPage throws.
                var loginIng = new Loading();
                loginIng.Show();
                ThreadHelper.CreateThread(() =>
                {
                    sv_userconfig config = null;
                    try
                    {
                        config = _productbll.GetUserPage();
                    }
                    catch (Exception ex)
                    {
                        AppLogger.Error(ex.Message, ex);
                    }
                    finally
                    {
                        DispatcherHelper.Invoke(() =>
                        {
                            loginIng.Close();
                            if (config != null && config.sv_uc_serialnumberset != null)
                            {
                                // OrderNum is set only when the config and its serial-number
                                // setting both exist.
                                PointtoCashSetModel item = JsonConvert.DeserializeObject<PointtoCashSetModel>(config.sv_uc_serialnumberset.ToString());
                                countermain.OrderNum = item.nomber;
                            }

                        });
                    }
                });
            }
            // Hides every other page before showing the counter.
            ClearSelectedItem();
            contentControl8.Visibility = Visibility.Visible;
            //后厨模式单跳转到点单界面
            if(sender is CateringTableModel && (sender as CateringTableModel).orderDishes)
            {
                countermain.Grid_MouseDown(null, null);
            }
        }

    

        /// <summary>
        /// Environment.Exit ends the process at once, without the normal window close sequence.
        /// </summary>
        private void Confirm_continueFun()
        {
            //WPF的退出
            System.Environment.Exit(0);
        }
        /// <summary>
        /// Switches to the 交接 page and triggers the tab's own mouse-down handler with null
        /// arguments.
        /// </summary>
        private void Confirm_canceFun()
        {
            select("交接");
            this.tabConnect.image_MouseDown(null, null);
        }

        /// <summary>
        /// Flips the keyboard's visibility only; unlike ToggleButton_Keyboard_Click it leaves
        /// txt_keyboard unchanged.
        /// </summary>
        private void OpenKey()
        {
            if (this.floatingkeyboard.Visibility == Visibility.Visible)
            {
                this.floatingkeyboard.Visibility = Visibility.Collapsed;
            }
            else
            {
                this.floatingkeyboard.Visibility = Visibility.Visible;
                         
            }
        }

        /// <summary>
        /// The sender is expected to be an element that was added directly to maingrid.
        /// </summary>
        private void Key_Close(object sender, EventArgs e)
        {
            this.maingrid.Children.Remove(sender as UIElement);
        }
        private void SplitButton_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var index = (sender as SplitButton).SelectedIndex;
            var item = (sender as SplitButton).SelectedItem;
            var value = (sender as SplitButton).SelectedValue;
        }

        /// <summary>
        /// The menu item's text is the key for select, so labels must match the strings select and
        /// GetDisplay compare.
        /// </summary>
        private void MainMenuItem_MouseDown(object sender, MouseButtonEventArgs e)
        {
            var item = sender as MainMenuItem;
            select(item.Text);
        }

        /// <summary>
        /// 点击折叠左侧的菜单 右侧页面跟着切换
        /// </summary>
        /// <param name="Text"></param>
        public void select(string Text)
        {
            // When the secondary window exists it is cleared, and a fukuan element at child index
            // 1 is removed from it.
            if (PublicResources.Windows2 != null)
            {
                PublicResources.Windows2.clear();
                if (PublicResources.Windows2.content.Children.Count > 1 && PublicResources.Windows2.content.Children[1] is MelveLor.NegativeScreen.fukuan)
                {
                    PublicResources.remove(PublicResources.Windows2.content.Children[1] as MelveLor.NegativeScreen.fukuan);
                }
            }
            // Collapses the fixed pages and empties display before the chosen page is shown.
            ClearSelectedItem();

            // The counter is created once but reset on every visit: cart, pending list, button
            // text and orderDishes are all cleared.
            if ("点餐".Equals(Text) || "收银".Equals(Text))
            {
                if (contentControl8.Content == null)
                {
                    countermain = new CounterMain();
                    countermain.Name = "ReceivingSilver";
                    this.contentControl8.Content = countermain;
                }
                countermain.ReceivingSilver.Content = null;
                countermain.withOutList = null;
                countermain.clearShoppingCart();
                countermain.button.Text = "";
                countermain.orderDishes = false;
                this.contentControl8.Visibility = Visibility.Visible;

                // The order number is fetched off the UI thread; this path has no try/catch around
                // GetUserPage.
                ThreadHelper.CreateThread(() =>
                {
                    var config = _productbll.GetUserPage();
                    DispatcherHelper.Invoke(() =>
                    {
                        if (config != null && config.sv_uc_serialnumberset != null)
                        {
                            PointtoCashSetModel item = JsonConvert.DeserializeObject<PointtoCashSetModel>(config.sv_uc_serialnumberset.ToString());
                            countermain.OrderNum = item.nomber;
                        }
                    });
                });
            }
            else if ("餐台".Equals(Text))
            {
                // The table page and its Z_Return subscription are created together only once, so
                // the handler is never attached twice; Load runs on every visit.
                if (this.contentControl1.Content == null)
                {
                    var controlClass = new HomePageTable();
                    PublicResources.homePageTable = controlClass;
                    controlClass.Z_Return += Countermain_Z_Return;
                    this.contentControl1.Content = controlClass;
                }
                PublicResources.homePageTable.Load();
                this.contentControl1.Visibility = Visibility.Visible;

            }
            else if ("会员".Equals(Text))
            {
                if (contentControl4.Content == null)
                    contentControl4.Content = new MemberHome();
                contentControl4.Visibility = Visibility.Visible;
            }

            else if ("打印".Equals(Text))
            {
                // Permission is checked only when the clerk has a permission object; with null
                // permissions the page opens.
                if (Global.Setting.Salesclerk.Permission != null)
                {
                    if (!JsonEx.GetValue<bool>(Global.Setting.Salesclerk.Permission, "SystemManage.PrintSet"))
                    {
                        MelveLor.View.Controls.TextPrompt.Show("您没有配置打印机相关的权限，请联系管理员");
                        return;
                    }
                }
                // GetDisplay builds the page for a label and is handed to GetOrAdd on ctrls as the
                // factory.
                display.Content = ctrls.GetOrAdd(Text, GetDisplay);
            }
            else
                display.Content = ctrls.GetOrAdd(Text, GetDisplay);
        }

        private FrameworkElement GetDisplay(string key)
        {
            // Every label that reaches the last branch of select must be listed here; any other
            // label throws KeyNotFoundException.
            switch (key)
            {
                case "交接":
                    return new Connect();
                case "订单":
                    return new OrderMain();
                case "账单":
                    return new BillMain();
                case "打印":
                    return new PrintMain();
                case "更多":
                    return new MoreMain();
                case "打印商品标签":
                    return new OutOfRightBlock(true);
                case "沽清":
                    return new MinqingMain();
                default:
                    throw new KeyNotFoundException("@开发者：不存在模板[" + key + "]");
            }
        }

        private void ClearSelectedItem()
        {
            // The foreach casts each child of views to ContentControl, so every child must be one;
            // display is skipped so only its content is cleared.
            foreach (ContentControl cc in this.views.Children)
            {
                if (cc == this.display)
                    continue;

                cc.Visibility = Visibility.Collapsed;
            }

            display.Content = null;
        }

        /// <summary>
        /// Parameter format: groups separated by '|', codes in a group joined by '+', each code in
        /// hex, e.g. "11+41|0D" makes two SendAscii calls with {17,65} and then {13}.
        /// </summary>
        private void Keys_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            string key = e.Parameter as string;
            if (string.IsNullOrEmpty(key))
                return;

            string[] keys = key.Split('|');
            foreach (string str in keys)
            {
                string[] inputs = str.Split('+');
                List<short> list = new List<short>();
                foreach (string input in inputs)
                {
                    // Text that is not valid hex throws FormatException from Convert.ToInt16.
                    list.Add(Convert.ToInt16(input, 16));
                }
                SendInputHelper.SendAscii(list.ToArray());
            }
        }

        /// <summary>
        /// Each character is sent as its UTF-16 code unit cast to short, so code units above 0x7FFF
        /// become negative values.
        /// </summary>
        private void UnicodeKey_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            string key = e.Parameter as string;
            if (string.IsNullOrEmpty(key))
                return;

            foreach (char c in key)
            {
                SendInputHelper.SendUnicode((short)c);
            }
        }

        /// <summary>
        /// 点击页面头部左上角的头像事件
        /// </summary>
        private void Btn_Logo_Click(object sender, RoutedEventArgs e)
        {
            this.popup_logo.IsOpen = true;
        }

        /// <summary>
        /// Checked restores a normal window with title bar and taskbar and offers 全屏显示; unchecked
        /// maximizes without window style over the taskbar and offers 退出全屏.
        /// </summary>
        private void ToggleButton_FullScreen_Click(object sender, RoutedEventArgs e)
        {
            this.popup_logo.IsOpen = false;
            var button = sender as ToggleButton;
            if (button.IsChecked.Value)
            {
                this.txt_full_screen.Text = "全屏显示";
                this.WindowState = WindowState.Normal;
                this.UseNoneWindowStyle = false;
                this.ShowTitleBar = true;
                this.IgnoreTaskbarOnMaximize = false;
            }
            else
            {
                this.txt_full_screen.Text = "退出全屏";
                this.WindowState = WindowState.Maximized;
                this.UseNoneWindowStyle = true;                          
                    this.IgnoreTaskbarOnMaximize = true;
            }
        }

        /// <summary>
        /// This process exits only after ProcessHelper.StartApp reports success; otherwise it stays
        /// open and shows a prompt.
        /// </summary>
        private void Button_User_Click(object sender, RoutedEventArgs e)
        {
            this.popup_logo.IsOpen = false;

            if (!Selvania.Common.ProcessHelper.StartApp())
                MelveLor.View.Controls.TextPrompt.Show("@开发者：程序未启动");
            else
                Environment.Exit(0);

        }

        /// <summary>
        /// Exits immediately, without any confirmation.
        /// </summary>
        private void Button_Exit_Click(object sender, RoutedEventArgs e)
        {
            Environment.Exit(0);
        }

        private void Button_Lock_Click(object sender, RoutedEventArgs e)
        {
            this.popup_logo.IsOpen = false;
            // Shown without blocking, so this handler returns at once.
            new MelveLor.LockApply().Show();
        }
        private void Button_Change_PWD_Click(object sender, RoutedEventArgs e)
        {
            this.popup_logo.IsOpen = false;
            // The password form is added as a child of maingrid, shown over the current page.
            var ss = new UpdatePass();
            this.maingrid.Children.Add(ss);
        }

        /// <summary>
        /// 打开关闭软键盘
        /// </summary>
        private void ToggleButton_Keyboard_Click(object sender, RoutedEventArgs e)
        {
            // Unlike OpenKey, this also updates the button text to match the new state.
            this.popup_logo.IsOpen = false;
            if (this.floatingkeyboard.Visibility == Visibility.Visible)
            {
                this.txt_keyboard.Text = "打开键盘";
                this.floatingkeyboard.Visibility = Visibility.Collapsed;
            }
            else
            {
                this.txt_keyboard.Text = "关闭键盘";
                this.floatingkeyboard.Visibility = Visibility.Visible;
            }
        }
        private void Button_Min_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
        }

    }
}
