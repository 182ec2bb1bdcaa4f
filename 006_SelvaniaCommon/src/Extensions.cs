/*
 * Small extension helpers: day arithmetic on DateTime within the week and month, get-or-add on
 * Dictionary, and WPF tree searches. The downward search walks both logical and visual children,
 * and the upward search follows templated, visual or logical parents.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace Selvania.Common
{
    /// <summary>
    /// DateTime 扩展
    /// </summary>
    public static class DateTimeEx
    {
        /// <summary>
        /// 所在周 (周一至周日) 中指定星期几的日期
        /// </summary>
        public static DateTime ToWeekDay(this DateTime date, DayOfWeek day)
        {
            // Shifts DayOfWeek so Monday is 0 and Sunday is 6. A Sunday gives offset 6, so asking
            // for Monday (target 0) moves back 6 days.
            var offset = ((int)date.DayOfWeek + 6) % 7;
            var target = ((int)day + 6) % 7;
            return date.AddDays(target - offset);
        }

        /// <summary>
        /// 所在月的指定日
        /// </summary>
        public static DateTime ToMonthDay(this DateTime date, int day)
        {
            // Keeps the time of day. A day past the month's end rolls over: the 10th of a 30-day
            // month with day 31 adds 21 days and lands on the 1st of the next month.
            return date.AddDays(day - date.Day);
        }
    }

    /// <summary>
    /// Dictionary 扩展
    /// </summary>
    public static class DictionaryEx
    {
        /// <summary>
        /// 取值, 不存在时由 factory 创建并加入
        /// </summary>
        public static TValue GetOrAdd<TKey, TValue>(this Dictionary<TKey, TValue> dict, TKey key, Func<TKey, TValue> factory)
        {
            TValue value;
            if (!dict.TryGetValue(key, out value))
            {
                // factory runs only when the key is missing, and its result is stored even if it
                // is null.
                value = factory(key);
                dict[key] = value;
            }
            return value;
        }
    }

    /// <summary>
    /// 可视树 / 逻辑树扩展
    /// </summary>
    public static class TreeEx
    {
        /// <summary>
        /// 所有 T 类型的子孙元素
        /// </summary>
        public static List<T> FindChildren<T>(this DependencyObject parent) where T : DependencyObject
        {
            var result = new List<T>();
            // The logical and visual trees overlap, so the visited set stops the same child from
            // being collected or walked twice.
            var visited = new HashSet<DependencyObject>();
            var stack = new Stack<DependencyObject>();
            stack.Push(parent);
            while (stack.Count > 0)
            {
                var current = stack.Pop();
                var children = LogicalTreeHelper.GetChildren(current).OfType<DependencyObject>().ToList();
                // Visual children are read only for Visual or Visual3D nodes, because
                // VisualTreeHelper rejects other types.
                if (current is Visual || current is System.Windows.Media.Media3D.Visual3D)
                {
                    for (int i = 0; i < VisualTreeHelper.GetChildrenCount(current); i++) children.Add(VisualTreeHelper.GetChild(current, i));
                }
                foreach (var child in children)
                {
                    if (!visited.Add(child)) continue;
                    if (child is T) result.Add((T)child);
                    // Children are popped from a stack, so results come out in depth-first stack
                    // order, not document order.
                    stack.Push(child);
                }
            }
            return result;
        }

        /// <summary>
        /// 向上查找第一个 T 类型的模板父元素或可视父元素, 找不到时返回 null
        /// </summary>
        public static T FindTemplatedParent<T>(this FrameworkElement element) where T : DependencyObject
        {
            DependencyObject current = element;
            while (current != null)
            {
                // The starting element is skipped even when it is a T, so only ancestors can be
                // returned.
                if (current is T && current != element) return (T)current;
                var fe = current as FrameworkElement;
                // Prefers TemplatedParent, so inside a control template the search jumps straight
                // to the templated control. Otherwise it climbs the visual parent, or the logical
                // parent for non-visual nodes.
                current = fe?.TemplatedParent ?? (current is Visual ? VisualTreeHelper.GetParent(current) : LogicalTreeHelper.GetParent(current));
            }
            return null;
        }
    }
}
