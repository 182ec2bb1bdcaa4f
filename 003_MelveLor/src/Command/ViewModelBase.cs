/*
 * Base class for view models. The constructor calls the overridable InitCommand. Property setters
 * go through Set, which compares with EqualityComparer<T>.Default and raises PropertyChanged only
 * when the value really changes. RunInBackground runs a job that returns a ResultInfo on a worker
 * thread. It then returns to the dispatcher to close the loading box and either show the failure
 * message or pass Data to the callback.
 */
using Selvania.Common;
using Selvania.Model;
using MelveLor.View.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Dynamic;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Input;

namespace MelveLor.Command
{
    /// <summary>
    /// 视图模型基类
    /// </summary>
    public abstract class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected ViewModelBase()
        {
            // InitCommand is virtual and runs from the base constructor, so an override runs
            // before the derived constructor body and must not depend on fields that body assigns.
            InitCommand();
        }

        /// <summary>
        /// 视图加载完成
        /// </summary>
        public ICommand LoadedCommand { get; private set; }

        /// <summary>
        /// 初始化命令
        /// </summary>
        protected virtual void InitCommand()
        {
            // An override that does not call the base leaves LoadedCommand null.
            LoadedCommand = new DelegateCommand(LoadedExecute);
        }

        /// <summary>
        /// 视图加载完成时执行
        /// </summary>
        protected virtual void LoadedExecute(object obj)
        {
        }

        /// <summary>
        /// 通知属性已改变
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// 设置字段的值, 值改变时通知属性已改变
        /// </summary>
        /// <returns>值是否改变</returns>
        protected bool Set<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            // An equal value returns false without notifying, so assigning the same value again
            // raises no PropertyChanged; with the default comparer, null replaced by null counts
            // as unchanged.
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        /// <summary>
        /// 设置字段的值, 值改变时通知 property 所指的属性已改变 (如 q => q.Name)
        /// </summary>
        /// <returns>值是否改变</returns>
        protected bool Set<T>(ref T field, T value, Func<dynamic, object> property)
        {
            // The lambda, e.g. q => q.Name, is invoked on a dynamic recorder; the member read goes
            // to TryGetMember, which stores "Name", and that string becomes the notified property
            // name.
            var name = new PropertyNameReader();
            property(name);
            return Set(ref field, value, name.Name);
        }

        /// <summary>
        /// 设置字段的值, 值改变时通知属性已改变
        /// </summary>
        /// <returns>值是否改变</returns>
        protected bool SetWithNotify<T>(T value, ref T field, [CallerMemberName] string propertyName = null)
        {
            // Same as Set with the arguments in the other order, value first and then field.
            return Set(ref field, value, propertyName);
        }

        /// <summary>
        /// 在后台线程执行 work, 完成后回到界面线程报告: 失败时提示 result.Msg, 成功时以 result.Data 执行 succeed
        /// </summary>
        /// <param name="work">后台执行的操作</param>
        /// <param name="succeed">成功后在界面线程执行</param>
        /// <param name="showLoading">是否显示加载框（加载框被取消后不再报告）</param>
        /// <param name="errorMsg">work 发生异常时提示的信息; 为 null 时不捕获异常</param>
        protected void RunInBackground<T>(Func<ResultInfo<T>> work, Action<T> succeed, bool showLoading = true, string errorMsg = null)
        {
            Loading loading = null;
            if (showLoading)
            {
                loading = new Loading();
                loading.Show();
            }
            ThreadHelper.CreateThread(() =>
            {
                ResultInfo<T> result;
                // With errorMsg null, an exception from work is not caught on the worker thread;
                // otherwise it is logged and turned into a failed result whose Msg is errorMsg.
                if (errorMsg == null)
                {
                    result = work();
                }
                else
                {
                    try
                    {
                        result = work();
                    }
                    catch (Exception ex)
                    {
                        AppLogger.Error(ex.Message, ex);
                        result = new ResultInfo<T> { Msg = errorMsg };
                    }
                }
                DispatcherHelper.Invoke(() =>
                {
                    if (loading != null)
                    {
                        // If the user cancelled the loading box, the result is dropped: no prompt
                        // is shown and succeed is not called.
                        if (loading.IsCancel) return;
                        loading.Close();
                    }
                    if (!result.IsSucc)
                    {
                        TextPrompt.Show(result.Msg, 1000);
                        return;
                    }
                    succeed(result.Data);
                });
            }, ThreadPriority.Normal);
        }

        /// <summary>
        /// 读出 q => q.Name 中的属性名
        /// </summary>
        private sealed class PropertyNameReader : DynamicObject
        {
            public string Name { get; private set; }

            public override bool TryGetMember(GetMemberBinder binder, out object result)
            {
                // Records the name of whichever member is read and returns null, so the lambda may
                // touch any member name.
                Name = binder.Name;
                result = null;
                return true;
            }
        }
    }
}
