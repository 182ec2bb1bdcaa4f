// Stand-in for the System.Windows.Interactivity package, which is not served here: only what the client uses.
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/expression/2010/interactivity", "System.Windows.Interactivity")]

namespace System.Windows.Interactivity
{
    /// <summary>
    /// 行为：附加到一个元素上，附加时挂上处理，分离时取下
    /// </summary>
    public abstract class Behavior
    {
        internal DependencyObject Target { get; private set; }

        /// <summary>
        /// 附加到元素，然后调用 OnAttached
        /// </summary>
        public void Attach(DependencyObject dependencyObject)
        {
            // Attaching to a second element here just retargets and calls OnAttached again without
            // detaching; the library's Behavior throws instead.
            if (Target == dependencyObject) return;
            Target = dependencyObject;
            OnAttached();
        }

        /// <summary>
        /// 调用 OnDetaching，然后脱离元素
        /// </summary>
        public void Detach()
        {
            if (Target == null) return;
            OnDetaching();
            Target = null;
        }

        protected virtual void OnAttached() { }

        protected virtual void OnDetaching() { }
    }

    /// <summary>
    /// 只能附加到 T 类型元素的行为
    /// </summary>
    public abstract class Behavior<T> : Behavior where T : DependencyObject
    {
        /// <summary>
        /// 行为所附加的元素，未附加时为 null
        /// </summary>
        protected T AssociatedObject => (T)Target;
    }

    /// <summary>
    /// 元素的行为集合：加入的行为附加到该元素
    /// </summary>
    public sealed class BehaviorCollection : Collection<Behavior>
    {
        private readonly DependencyObject owner;

        internal BehaviorCollection(DependencyObject owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// Only insertion is handled, so a removed or cleared behavior stays attached, while the
        /// library's collection detaches removed items.
        /// </summary>
        protected override void InsertItem(int index, Behavior item)
        {
            base.InsertItem(index, item);
            item.Attach(owner);
        }
    }

    /// <summary>
    /// 附加属性 Interaction.Behaviors
    /// </summary>
    public static class Interaction
    {
        private static readonly DependencyProperty BehaviorsProperty =
            DependencyProperty.RegisterAttached("ShadowBehaviors", typeof(BehaviorCollection), typeof(Interaction));

        /// <summary>
        /// 元素的行为集合，第一次取时建立
        /// </summary>
        public static BehaviorCollection GetBehaviors(DependencyObject obj)
        {
            var behaviors = (BehaviorCollection)obj.GetValue(BehaviorsProperty);
            if (behaviors == null)
            {
                behaviors = new BehaviorCollection(obj);
                obj.SetValue(BehaviorsProperty, behaviors);
            }
            return behaviors;
        }

        private static readonly DependencyProperty TriggersProperty =
            DependencyProperty.RegisterAttached("ShadowTriggers", typeof(TriggerCollection), typeof(Interaction));

        /// <summary>
        /// 元素的触发器集合，第一次取时建立
        /// </summary>
        public static TriggerCollection GetTriggers(DependencyObject obj)
        {
            var triggers = (TriggerCollection)obj.GetValue(TriggersProperty);
            if (triggers == null)
            {
                triggers = new TriggerCollection(obj);
                obj.SetValue(TriggersProperty, triggers);
            }
            return triggers;
        }
    }
}
