// Stand-in for the System.Windows.Interactivity package, which is not served here: the triggers the client's XAML uses
// (Interaction.Triggers, EventTrigger, InvokeCommandAction).
using System.Collections.Specialized;
using System.Reflection;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace System.Windows.Interactivity
{
    /// <summary>
    /// 动作：触发器触发时调用 Invoke
    /// </summary>
    public abstract class TriggerAction : Animatable
    {
        /// <summary>
        /// 执行动作
        /// </summary>
        protected abstract void Invoke(object parameter);

        internal void CallInvoke(object parameter)
        {
            // Invokes unconditionally: this stub has no IsEnabled, which the library checks before
            // invoking an action.
            Invoke(parameter);
        }
    }

    /// <summary>
    /// 只能附加到 T 类型元素的动作
    /// </summary>
    public abstract class TriggerAction<T> : TriggerAction where T : DependencyObject
    {
    }

    /// <summary>
    /// 动作集合
    /// </summary>
    public sealed class TriggerActionCollection : FreezableCollection<TriggerAction>
    {
        protected override Freezable CreateInstanceCore()
        {
            return new TriggerActionCollection();
        }
    }

    /// <summary>
    /// 触发器：附加到元素，条件满足时依次调用其动作
    /// </summary>
    [System.Windows.Markup.ContentProperty("Actions")]
    public abstract class TriggerBase : Animatable
    {
        private static readonly DependencyPropertyKey ActionsPropertyKey =
            DependencyProperty.RegisterReadOnly("Actions", typeof(TriggerActionCollection), typeof(TriggerBase), new PropertyMetadata(null));

        /// <summary>
        /// 动作集合
        /// </summary>
        public static readonly DependencyProperty ActionsProperty = ActionsPropertyKey.DependencyProperty;

        protected TriggerBase()
        {
            SetValue(ActionsPropertyKey, new TriggerActionCollection());
        }

        public TriggerActionCollection Actions => (TriggerActionCollection)GetValue(ActionsProperty);

        /// <summary>
        /// 触发器所附加的元素，未附加时为 null
        /// </summary>
        protected DependencyObject AssociatedObject { get; private set; }

        /// <summary>
        /// This stub has no Detach, and actions are never attached to the element, unlike the
        /// library's trigger, which attaches and detaches its actions with itself.
        /// </summary>
        internal void Attach(DependencyObject dependencyObject)
        {
            if (AssociatedObject == dependencyObject) return;
            AssociatedObject = dependencyObject;
            OnAttached();
        }

        protected virtual void OnAttached() { }

        /// <summary>
        /// 依次调用动作
        /// </summary>
        protected void InvokeActions(object parameter)
        {
            foreach (var action in Actions)
                action.CallInvoke(parameter);
        }
    }

    /// <summary>
    /// 事件触发器：元素的 EventName 事件发生时触发
    /// </summary>
    public class EventTrigger : TriggerBase
    {
        public static readonly DependencyProperty EventNameProperty =
            DependencyProperty.Register("EventName", typeof(string), typeof(EventTrigger), new PropertyMetadata("Loaded"));

        public string EventName
        {
            get { return (string)GetValue(EventNameProperty); }
            set { SetValue(EventNameProperty, value); }
        }

        protected override void OnAttached()
        {
            // The event is always looked up on the attached element; the library's EventTrigger
            // can also listen on SourceObject or SourceName.
            var eventInfo = AssociatedObject.GetType().GetEvent(EventName);
            if (eventInfo == null)
                throw new ArgumentException("不存在事件：" + EventName);
            var method = typeof(EventTrigger).GetMethod(nameof(OnEvent), BindingFlags.NonPublic | BindingFlags.Instance);
            eventInfo.AddEventHandler(AssociatedObject, Delegate.CreateDelegate(eventInfo.EventHandlerType, this, method));
        }

        private void OnEvent(object sender, EventArgs eventArgs)
        {
            InvokeActions(eventArgs);
        }

        protected override Freezable CreateInstanceCore()
        {
            return new EventTrigger();
        }
    }

    /// <summary>
    /// 触发器集合：加入的触发器附加到所属元素
    /// </summary>
    public sealed class TriggerCollection : FreezableCollection<TriggerBase>
    {
        internal TriggerCollection() { }

        /// <summary>
        /// Only added triggers are handled here; removed ones stay attached and subscribed to their
        /// event, where the library detaches them.
        /// </summary>
        internal TriggerCollection(DependencyObject owner)
        {
            ((INotifyCollectionChanged)this).CollectionChanged += (s, e) =>
            {
                if (e.NewItems == null) return;
                foreach (TriggerBase item in e.NewItems)
                    item.Attach(owner);
            };
        }

        protected override Freezable CreateInstanceCore()
        {
            return new TriggerCollection();
        }
    }

    /// <summary>
    /// 执行命令的动作
    /// </summary>
    public sealed class InvokeCommandAction : TriggerAction<DependencyObject>
    {
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.Register("Command", typeof(ICommand), typeof(InvokeCommandAction), new PropertyMetadata(null));

        public static readonly DependencyProperty CommandParameterProperty =
            DependencyProperty.Register("CommandParameter", typeof(object), typeof(InvokeCommandAction), new PropertyMetadata(null));

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        public object CommandParameter
        {
            get { return GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }

        protected override void Invoke(object parameter)
        {
            var command = Command;
            if (command != null && command.CanExecute(CommandParameter))
                command.Execute(CommandParameter);
        }

        protected override Freezable CreateInstanceCore()
        {
            return new InvokeCommandAction();
        }
    }
}
