using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Dynamic;
using System.Runtime.CompilerServices;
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
            return Set(ref field, value, propertyName);
        }

        /// <summary>
        /// 读出 q => q.Name 中的属性名
        /// </summary>
        private sealed class PropertyNameReader : DynamicObject
        {
            public string Name { get; private set; }

            public override bool TryGetMember(GetMemberBinder binder, out object result)
            {
                Name = binder.Name;
                result = null;
                return true;
            }
        }
    }
}
