/*
 * Member list screen. On load it checks the view permission, builds the tab menu, sizes rows to
 * the list panel and queries page 1. Every query goes through load(), which fetches one page of
 * members plus summary statistics on a worker thread. Back on the UI thread, loadBase() fills a
 * pool of reused row controls and LoadUserCoutnt() fills the statistics labels. The shared fields
 * currPage, birthday and the search text decide what each query returns, and every handler sets
 * them before reloading. Row selection stores SelectMemberRegisterModel and relabels the fourth
 * tab, which menu_Select then uses to choose between loss report and card reissue.
 */
using Selvania.BLL;
using Selvania.Common;
using Selvania.IBLL;
using Selvania.Model;
using MelveLor.CommonControl;
using MelveLor.View.Member;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Newtonsoft.Json;
using MelveLor.View.Controls;

namespace MelveLor.Member
{
    /// <summary>
    /// MemberHome.xaml 的交互逻辑
    /// 会员列表
    /// </summary>
    public partial class MemberHome : UserControl
    {
        /// <summary>
        /// Filled through the out parameter of GetMemberList on the worker thread, then handed
        /// unchanged to paging.TotalPage in loadBase.
        /// </summary>
        private int total = 0;

        /// <summary>
        /// Rows per page, computed once in UserControl_Loaded from the list height; it stays 0
        /// until then and is sent with every query.
        /// </summary>
        private int pagesize = 0;

        //显示页数
        private int currPage = 0;

        /// <summary>
        /// Replaced as a whole on the worker thread and read only on the UI thread in loadBase,
        /// after the dispatcher call.
        /// </summary>
        private List<MemberRegisterModel> listData = new List<MemberRegisterModel>();

        /// <summary>
        /// Pool of row controls that only grows. Rows beyond the current page's data are hidden
        /// rather than removed, so they can be reused on the next page.
        /// </summary>
        private List<MemberListItem> listItemControl = new List<MemberListItem>();

        /// <summary>
        /// Starts at 40 and is widened once in UserControl_Loaded so that pagesize rows fill the
        /// panel exactly.
        /// </summary>
        private double itemHeight = 40;

        long down = 0;

        /// <summary>
        /// Used for both the paged member query and the statistics query.
        /// </summary>
        IMemberBLL imemberBLL = new BLL.Member.MemberBLL();

        /// <summary>
        /// Used only by MemberChecks to set a member's status.
        /// </summary>
        IMemberRegisterBLL imemberRegisterBLL = new MemberRegisterBLL();

        //选择的会员
        public MemberRegisterModel SelectMemberRegisterModel = null;

        public MemberHome()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            withoutPermission.Visibility = Visibility.Hidden;

            // A null permission object skips the check, so the screen stays accessible; otherwise
            // a missing "Member.MemberList" flag shows the overlay.
            if (Global.Setting.Salesclerk.Permission != null)
            {
                //1.判断是否有查看菜单权限
                if (!JsonEx.GetValue<bool>(Global.Setting.Salesclerk.Permission, "Member.MemberList")) { withoutPermission.Visibility = Visibility.Visible; }
            }


            Search.text.Focus();

            // The tab titles are the strings menu_Select compares its sender with. The first tab
            // starts selected.
            TabMenuItem t1 = new TabMenuItem("pack://application:,,,/MelveLor;component/image/member/会员列表2.png", "会员列表");
            menu.Add(t1);
            t1.Set_Select();

            menu.Add(new TabMenuItem("pack://application:,,,/MelveLor;component/image/member/新增会员1.png", "新增会员"));
            menu.Add(new TabMenuItem("pack://application:,,,/MelveLor;component/image/member/会员充值1.png", "会员充值"));
            // tabChecks keeps the fourth tab so its label can later switch between the loss-report
            // and reissue texts.
            tabChecks = new TabMenuItem("pack://application:,,,/MelveLor;component/image/member/会员挂失1.png", "会员挂失");
            menu.Add(tabChecks);
            // Integer rows per page. For example, an ActualHeight of 430 gives (int)430 / 40 = 10.
            pagesize = (int)(this.list.ActualHeight) / 40;

            //每行显示后大小不一致问题
            itemHeight += (this.list.ActualHeight % itemHeight) / pagesize;


            //默认查询第一页数据
            currPage = 1;
            LoadData("");

            // Search.IsReadCard is turned on only when the reader port setting is enabled, the
            // same setting RedCard checks.
            if (DataHelper.GetUserConfigIsEnable("SetTardware", "SetTardware_port"))
            {
                Search.IsReadCard = true;
            }
        }

        private void LoadUserCoutnt(Member_statistics m)
        {
            // The three name labels and three amount labels are cleared first, so when fewer than
            // three top users come back the unused ranks show blank.
            label10.Text = string.Empty;
            label12.Text = string.Empty;
            label13.Text = string.Empty;
            label14.Text = string.Empty;
            label15.Text = string.Empty;
            label16.Text = string.Empty;
            BirthdayCount.Text = m.bircount.ToString();
            BirthdayCount2.Text = m.mbircount.ToString();
            Average.Text = m.average.ToString();
            Ordercount.Text = m.ordercount.ToString();
            Usercount.Text = m.usercount.ToString();
            ReceivableCount.Text = m.receivable_count.ToString();

            // Number of days, with fractions, between now and a fixed start date in the code.
            // ExecDateDiff returns it as text, and it is parsed back to decimal here.
            decimal num1 = decimal.Parse(ExecDateDiff(DateTime.Now, Convert.ToDateTime("2017-02-01")));
            // Average new members per day, with two decimals. For example, 201 members over 100.5
            // days gives 2.00.
            m.averageUser = ((decimal)m.usercount / num1).ToString("F2");
            AverageUser.Text = m.averageUser.ToString();
            Usercount.Text = m.usercount.ToString();
            UserCount.Text = m.usercount.ToString();



            // Only indexes 0 to 2 are shown, with rank prefixes 1、 2、 3、 and a ¥ before the
            // amount; later entries are ignored.
            if (m.topUser != null && m.topUser.Count > 0)
            {
                for (int i = 0; i < m.topUser.Count; i++)
                {

                    if (i == 0)
                    {
                        label10.Text = "1、" + m.topUser[i].sv_mr_name;
                        label14.Text = "¥" + m.topUser[i].sv_mw_sumamount;
                    }
                    else if (i == 1)
                    {
                        label12.Text = "2、" + m.topUser[i].sv_mr_name;
                        label15.Text = "¥" + m.topUser[i].sv_mw_sumamount;
                    }
                    else if (i == 2)
                    {
                        label13.Text = "3、" + m.topUser[i].sv_mr_name;
                        label16.Text = "¥" + m.topUser[i].sv_mw_sumamount;
                    }
                }
            }

        }

        public static string ExecDateDiff(DateTime dateBegin, DateTime dateEnd)
        {
            // Building TimeSpans from raw ticks and calling Duration makes the result absolute, so
            // the order of the two dates does not matter.
            TimeSpan ts1 = new TimeSpan(dateBegin.Ticks);
            TimeSpan ts2 = new TimeSpan(dateEnd.Ticks);
            TimeSpan ts = ts1.Subtract(ts2).Duration();
            return ts.TotalDays.ToString();
        }


        /// <summary>
        /// 查询数据表格数据
        /// </summary>
        private void LoadData(string type)
        {

            // The type argument is never read. What gets queried depends only on currPage,
            // birthday and the search text.
            load();
        }

        /// <summary>
        /// 加载会员类表数据
        /// </summary>
        private void loadBase()
        {
            // An empty or null result shows a prompt and hides every pooled row, but the pool
            // itself is kept.
            if ((this.listData == null) || (this.listData.Count == 0))
            {
                //提示用户无数据
                View.Controls.TextPrompt.Show("", 1000);
                this.paging.TotalPage = this.total;
                this.listItemControl.ForEach(item => item.Visibility = Visibility.Hidden);
            }
            else
            {
                this.paging.TotalPage = this.total;
                //重复使用行项控件
                //如果已保存行项控件数大于传入的行项数据 只复制相应数据就可以
                for (int i = 0; i < this.listData.Count; i++)
                {
                    // Row i is reused when the pool already has it. For example, with a pool of 10
                    // and 4 results, rows 0–3 get new entities and rows 4–9 are hidden below. With
                    // an empty pool and 10 results, all ten are created.
                    if (this.listItemControl.Count >= i + 1)
                    {
                        this.listItemControl[i].Entity = this.listData[i];
                        this.listItemControl[i].Visibility = Visibility.Visible;
                    }
                    else
                    {
                        // Handlers are attached only when a row is created. Reused rows keep them,
                        // so no handler is added twice.
                        MemberListItem it2 = new MemberListItem(this.listData[i]);
                        it2.MouseDown += this.UserControl_MouseDown;
                        it2.seleteItem += It2_seleteItem;
                        it2.Delete += It2_Delete;
                        it2.Height = this.itemHeight;
                        this.listItemControl.Add(it2);
                        // Rows are added to the panel in pool order, so the panel's row i is
                        // always listItemControl[i].
                        this.list.Children.Add(this.listItemControl[i]);
                    }
                }
                //如果已保存的行项数据大于传入的行项数据将剩余项影藏
                if (this.listItemControl.Count > this.listData.Count)
                {
                    for (int i = this.listData.Count; i < this.listItemControl.Count; i++)
                    {
                        this.listItemControl[i].Visibility = Visibility.Hidden;
                    }
                }
            }


        }


        private void load()
        {
            // The loading indicator is opened on the UI thread and closed in the finally block
            // below, whatever the queries do.
            Loading logining = new Loading();
            logining.Show();
            // The search text is read on the UI thread before the worker starts, so the query uses
            // the text as it was at that moment.
            string seckKey = Search.Str;

            ThreadHelper.CreateThread(() =>
            {
                Member_statistics m = null;
                try
                {
                    // Writes total straight into the field through out, and passes the birthday
                    // filter and current page along with pagesize.
                    this.listData = this.imemberBLL.GetMemberList(null, null, null, seckKey, null, null
                                , birthday, null, 0, 0, this.currPage, this.pagesize, out this.total, "");
                    #region 获取会员统计信息
                    // Runs after the list query. If either call throws, m stays null.
                    m = this.imemberBLL.GetUser_Coutnt("");
                    #endregion
                }
                catch (Exception ex)
                {
                    Selvania.Common.AppLogger.Error(ex.Message);
                }
                finally
                {
                    // Back on the UI thread, the screen is refreshed only when statistics arrived.
                    // When m is null, the old rows and labels remain even if listData was already
                    // replaced.
                    DispatcherHelper.Invoke(() =>
                    {
                        logining.Close();
                        if (m != null)
                        {
                            loadBase();
                            LoadUserCoutnt(m);
                        }
                    }
                    , System.Windows.Threading.DispatcherPriority.Normal);

                }
            }, System.Threading.ThreadPriority.Normal);
        }

        /// <summary>
        /// 封装行项选中方法
        /// </summary>
        /// <param name="entity"></param>
        private void It2_seleteItem(MemberRegisterModel entity)
        {
            SelectMemberRegisterModel = entity;

            if (entity != null)
            {
                // Status 1 is the state MemberChecks writes. Selecting such a member relabels the
                // tab to the reissue text, and menu_Select has a branch for that text.
                if (entity.sv_mr_status == 1)
                {
                    tabChecks.LabelContent = "补卡";
                }
                else
                {
                    tabChecks.LabelContent = "会员挂失";
                }

            }
            else
                tabChecks.LabelContent = "会员挂失";

        }
        /// <summary>
        /// A deleted row sends the list back to page 1 with the current filters.
        /// </summary>
        private void It2_Delete(object sender, EventArgs e)
        {
            //默认查询第一页数据
            currPage = 1;
            LoadData("");
        }
        private void UserControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Opens the detail overlay with member_id, or with Sv_offlineId when member_id is null
            // or empty.
            PublicResources.MainGrid.Children.Add(new MemberInfo(!string.IsNullOrEmpty((sender as MemberListItem).Entity.member_id) ? (sender as MemberListItem).Entity.member_id : (sender as MemberListItem).Entity.Sv_offlineId));
        }

        private TabMenuItem tabChecks = null;
        private void menu_Select(object sender, EventArgs e)
        {
            // sender is the tab title text. Each branch checks its own permission key first, and a
            // null permission object lets every action through.
            if ("新增会员".Equals(sender))
            {
                if (Global.Setting.Salesclerk.Permission != null)
                {
                    if (!JsonEx.GetValue<bool>(Global.Setting.Salesclerk.Permission, "Member.AddMember"))
                    { View.Controls.TextPrompt.Show("", 1000); return; }
                }
                new View.Member.NewMember().Show();

            }
            else if ("会员充值".Equals(sender))
            {
                if (Global.Setting.Salesclerk.Permission != null)
                {
                    if (!JsonEx.GetValue<bool>(Global.Setting.Salesclerk.Permission, "Member.MemberRecharge"))
                    {
                        View.Controls.TextPrompt.Show("", 1000);
                        return;
                    }
                }
                // A member with status 1 cannot be recharged. With no selection, MemberPrepaid
                // receives null.
                if (SelectMemberRegisterModel != null && SelectMemberRegisterModel.sv_mr_status == 1)
                {
                    PublicResources.MainGrid.Children.Add(new TextPrompt("此卡以挂失"));
                    return;
                }
                var menberPrepaid = new MemberPrepaid(SelectMemberRegisterModel);
                // A finished recharge updates the matching row in place through Member_select,
                // without requerying the list.
                menberPrepaid.select += Member_select;

                PublicResources.MainGrid.Children.Add(menberPrepaid);
                Search.Focus();
            }
            else if ("会员导入".Equals(sender))
            {//----------导表

                PublicResources.MainGrid.Children.Add(new MemberImport());

            }
            else if ("会员挂失".Equals(sender))
            {
                if (Global.Setting.Salesclerk.Permission != null)
                {
                    if (!JsonEx.GetValue<bool>(Global.Setting.Salesclerk.Permission, "Member.MemberReport"))
                    { View.Controls.TextPrompt.Show("", 1000); return; }
                }
                // A member_id of "0" counts as no selection.
                if (SelectMemberRegisterModel == null || SelectMemberRegisterModel.member_id == "0")
                {
                    PublicResources.MainGrid.Children.Add(new TextPrompt("请选择需要挂失的会员"));
                    return;
                }

                Confirm confirm = new Confirm();
                // MemberChecks runs only if the user confirms the dialog.
                confirm.Confirmed = MemberChecks;
                confirm.Msg = "您确认要挂失该会员吗？卡号：" + SelectMemberRegisterModel.sv_mr_cardno;
                confirm.Show();


            }
            else if ("补卡".Equals(sender))
            {
                if (Global.Setting.Salesclerk.Permission != null)
                {
                    if (!JsonEx.GetValue<bool>(Global.Setting.Salesclerk.Permission, "Member.ChangingTheCard"))
                    { View.Controls.TextPrompt.Show("", 1000); return; }
                }
                if (SelectMemberRegisterModel == null || SelectMemberRegisterModel.member_id == "0")
                {
                    PublicResources.MainGrid.Children.Add(new TextPrompt("请选择需要挂失的会员"));
                    return;
                }
                ReissueACard();

                // The selection is cleared right after the reissue form gets it. Clearing this
                // field does not undo the value already assigned to the form's Entity property.
                SelectMemberRegisterModel = null;
            }
            else if ("会员列表".Equals(sender))
            {
                if (Global.Setting.Salesclerk.Permission != null)
                {
                    if (!JsonEx.GetValue<bool>(Global.Setting.Salesclerk.Permission, "Member.MemberList"))
                    { View.Controls.TextPrompt.Show("", 1000); return; }
                }
                //默认查询第一页数据
                currPage = 1;
                // Clears the search text and birthday filter so the list tab shows page 1
                // unfiltered.
                Search.Str = "";
                birthday = 0;
                LoadData("");
            }
        }

        private void Member_select(MemberRegisterModel memberRegisterModel)
        {

            if (this.listItemControl != null && this.listItemControl.Count > 0)
            {
                foreach (var item in this.listItemControl)
                {
                    // The first row, visible or hidden, whose member_id matches gets the new
                    // points and available amount copied in and is redrawn; the loop then stops.
                    if (item.Entity.member_id == (memberRegisterModel).member_id)
                    {
                        (item.Entity).sv_mw_sumpoint = (memberRegisterModel).sv_mw_sumpoint;
                        (item.Entity).sv_mw_availableamount = (memberRegisterModel).sv_mw_availableamount;
                        item.SetControlContent();
                        break;
                    }

                }
            }

        }

        /// <summary>
        /// 补卡
        /// </summary>
        private void ReissueACard()
        {
            var fNewGoods = new NewMember();
            // Opens NewMember with operType 2 and the selected member. Its Addmemberregister event
            // reloads page 1.
            fNewGoods.operType = 2;
            fNewGoods.Entity = SelectMemberRegisterModel;
            fNewGoods.Addmemberregister += Member_Addmemberregister;
            PublicResources.MainGrid.Children.Add(fNewGoods);
        }

        /// <summary>
        /// 挂失
        /// </summary>
        private void MemberChecks()
        {
            ThreadHelper.CreateThread(() =>
            {
                // Sets sv_mr_status to 1 on the worker thread, reading SelectMemberRegisterModel
                // at that moment.
                bool b = imemberRegisterBLL.Updatememberregister("sv_mr_status", 1, SelectMemberRegisterModel.member_id);


                DispatcherHelper.Invoke(() =>
                {
                    if (b)
                    {
                        // On success the list reloads and the tab switches to the reissue text,
                        // matching the status just written.
                        LoadData("");
                        tabChecks.LabelContent = "补卡";
                        PublicResources.MainGrid.Children.Add(new TextPrompt("挂失成功"));
                    }
                    else
                    { PublicResources.MainGrid.Children.Add(new TextPrompt("挂失失败"));
                    }
                }
                , System.Windows.Threading.DispatcherPriority.Normal);
            }, System.Threading.ThreadPriority.Normal);
        }
        /// <summary>
        /// 添加会员成功事件处理
        /// </summary>
        private void Member_Addmemberregister(object sender, EventArgs e)
        {
            //默认查询第一页数据
            currPage = 1;
            LoadData("");
        }

        private void paging_Select(object sender, EventArgs e)
        {
            // The paging control passes the page number as sender, converted with Convert.ToInt32.
            this.currPage = Convert.ToInt32(sender);
            this.LoadData("");
        }

        /// <summary>
        /// Birthday filter passed to GetMemberList: 0 is set by the search and reset paths, 3 by
        /// label2_MouseDown and 1 by lbl_MouseDown.
        /// </summary>
        int birthday = 0;
        private void label2_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.currPage = 1;
            this.birthday = 3;
            this.LoadData("month");
        }

        private void label5_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.currPage = 1;
            this.birthday = 0;
            this.LoadData("");
        }

        private void lbl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.currPage = 1;
            this.birthday = 1;
            this.LoadData("day");
        }
        #region 会员数据查询
        private void textBox_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter runs a fresh search: page 1, birthday filter cleared.
            if (e.Key == Key.Return)
            {
                this.currPage = 1;
                this.birthday = 0;
                this.LoadData("");
            }

        }
        //删除按钮
        private void Delete_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Only clears the text; no query runs until the next search.
            Search.Str = "";
        }
        private void Search_Search(object sender, EventArgs e)
        {
            this.currPage = 1;
            this.birthday = 0;
            this.LoadData("");
        }
        #endregion

        //读卡
        private void UserControl_KeyDown(object sender, KeyEventArgs e)
        {
            // F2 starts a card read into the search box.
            if (Key.F2 == e.Key)
            {
                RedCard();
            }
        }
        private void RedCard()
        {
            // Nothing happens unless the card reader setting is enabled. The device check and the
            // read use the same two numeric arguments.
            if (DataHelper.GetUserConfigIsEnable("SetTardware", "SetTardware_port"))
            {
                IC4442Result result = URFHelper.URFCheckICDevice(0, 115200);
                if (result.Success)
                {
                    string cardpwd = DataHelper.GetUserConfigValue("SetTardware", "SetTardware_pwd");
                    result = URFHelper.URFReadCardNo(cardpwd, 0, 115200);
                    if (result.Success && !string.IsNullOrEmpty(result.Message))
                    {
                        if (result.Message.Length > 0)
                        {
                            // The first two characters give the decimal length of the card number
                            // that follows. For example, "03123" gives Len 3 and a search text of
                            // "123". A non-numeric prefix makes Convert.ToInt32 throw, and a
                            // message shorter than 2 + Len makes Substring throw.
                            int Len = Convert.ToInt32(result.Message.Substring(0, 2));
                            Search.Str = result.Message.Substring(2, Len);
                            this.currPage = 1;
                            this.birthday = 0;
                            // Calls load() directly, which is the same work LoadData would do.
                            load();
                        }
                    }
                    else
                    {
                        // A failed or empty read shows the reader's own message.
                        PublicResources.MainGrid.Children.Add(new TextPrompt(result.Message, 1000));
                    }
                }
                else
                {
                    PublicResources.MainGrid.Children.Add(new TextPrompt(result.Message, 1000));
                }
            }
        }
    }
}
