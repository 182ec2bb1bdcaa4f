/*
 * Keeps the Minqing list current by fetching Minqing products through DataSynchronize and, on
 * success, calling Controller.UpdateDelay. The fetch runs once when the control loads and again
 * each time dr calls OnRefresh.
 */
using System;
using System.Linq;

using System.Windows;
using System.Windows.Controls;
using Selvania.Common;
using Selvania.ViewModel;
using MelveLor.ViewModel.Minqing;
using Selvania.DAL;
using Selvania.Model;
using System.Threading;
using MelveLor.View.More.Synchronize;
using MelveLor.View.Controls;

namespace MelveLor.View.Minqing
{
    /// <summary>
    /// MinqingLeft.xaml 的交互逻辑
    /// </summary>
    public partial class MinqingLeft : UserControl
    {
        public MinqingLeftController Controller { get; }

        public MinqingLeft()
        {
            InitializeComponent();

            // The controller is also the data context, and MinqingMain attaches its Modify, Clear,
            // ClearAll and Search delegates to it.
            DataContext = Controller = new MinqingLeftController();

            Loaded += OnLoaded;
            dr.Refresh = OnRefresh;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            ThreadHelper.CreateThread(() =>
            {
                var ret = DataSynchronize.Instance.SyncProduct.GetMinqingAndUpdate();

                DispatcherHelper.Invoke(() =>
                {
                    if (!ret.IsSucc)
                    {
                        TextPrompt.Show(ret.Msg);
                        return;
                    }

                    // The handler is removed only after a successful fetch, so a failed one is
                    // tried again the next time the control loads.
                    Loaded -= OnLoaded;
                    Controller.UpdateDelay();
                });
            }, ThreadPriority.Normal);
        }

        private ResultInfo<Tuple<int, bool>> OnRefresh()
        {
            var ret_load = new ResultInfo<Tuple<int, bool>>();

            var ret = DataSynchronize.Instance.SyncProduct.GetMinqingAndUpdate();
            ret_load.IsSucc = ret.IsSucc;
            ret_load.Msg = ret.Msg;
            if (ret.IsSucc)
                ret_load.Data = new Tuple<int, bool>(ret.Data.Count, true);

            DispatcherHelper.Invoke(() =>
            {
                if (!ret.IsSucc)
                {
                    TextPrompt.Show(ret.Msg);
                    return;
                }

                Loaded -= OnLoaded;
                Controller.UpdateDelay();
            });
            return ret_load;
        }
    }
}
