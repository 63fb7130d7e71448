/*
 * Extension methods that let any thread read or change an ObservableCollection that is bound to
 * the WPF UI. Each method checks whether it runs on the Application dispatcher's thread. If it
 * does, it acts on the collection directly; if not, it re-invokes itself through Dispatcher.Invoke
 * with a matching delegate type and casts the boxed return value back. The second call then sees
 * the UI thread and does the work, so every change is made on that thread. The methods cover
 * insert-or-replace, positional insert, removal by item, index or predicate, and snapshot queries
 * such as Where, Take, FirstOrDefault, IndexOf and Count.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Windows;
namespace JSON.GTA.ClearSpace
{
    public static class ObservableCollectionExt
    {
        /// <summary>
        /// UI线程判断
        /// </summary>
        static bool IsUIThread(this System.Windows.Application application)
        {
            // Compares managed thread ids of the current thread and the thread that owns the
            // application's dispatcher; equal ids mean the collection can be touched directly.
            return application.Dispatcher.Thread.ManagedThreadId == Thread.CurrentThread.ManagedThreadId;
        }

        /// <summary>
        /// 插入或替换元素
        /// </summary>
        /// <typeparam name="T">集合元素类型</typeparam>
        /// <param name="items">原集合</param>
        /// <param name="item">要插入或替换的元素</param>
        public static void InsertOrReplaceForThread<T>(this ObservableCollection<T> items, T item)
        {
            // Application.Current must exist. Every method in this class reads it before doing
            // anything else.
            bool isUIThread = Application.Current.IsUIThread();
            if (isUIThread)
            {
                // An element equal to item is removed and item is inserted at the same index, so
                // the order is kept. This raises a Remove and an Add notification instead of a
                // single Replace.
                int index = items.IndexOf(item);
                if (index != -1)
                {
                    items.RemoveAt(index);
                    items.Insert(index, item);
                }
                else
                {
                    items.Add(item);
                }
            }
            else
            {
                // Dispatcher.Invoke is synchronous. The calling thread waits until the UI thread
                // has run this same method, so the change is complete on return; a thread that the
                // UI thread is itself waiting on would hang here.
                Application.Current.Dispatcher.Invoke(new InsertOrReplaceThreadDelegate1<T>(InsertOrReplaceForThread<T>), new object[] { items, item });
            }

        }

        /// <summary>
        /// 插入或替换元素
        /// </summary>
        /// <typeparam name="T">集合元素类型</typeparam>
        /// <param name="items">原集合</param>
        /// <param name="item">要插入或替换的元素</param>
        /// <param name="predicate">替换委托</param>
        public static void InsertOrReplaceForThread<T>(this ObservableCollection<T> items, T item, Func<T, T, bool> predicate)
        {
            bool isUIThread = Application.Current.IsUIThread();
            if (isUIThread)
            {
                // Matching uses the caller's predicate with each existing element as the first
                // argument and the new item as the second. A result of -1 means no match.
                int index = items.IndexOf(i => predicate(i, item));
                if (index != -1)
                {
                    // Assigning through the indexer replaces the first match in place and raises a
                    // single Replace notification.
                    items[index] = item;
                }
                else
                {
                    items.Add(item);
                }
            }
            else
            {
                Application.Current.Dispatcher.Invoke(new InsertOrReplaceThreadDelegate2<T>(InsertOrReplaceForThread<T>), new object[] { items, item, predicate });
            }
        }

        /// <summary>
        /// 插入新元素
        /// </summary>
        /// <typeparam name="T">集合元素类型</typeparam>
        /// <param name="items">原集合</param>
        /// <param name="index">指定位置</param>
        /// <param name="item">新元素</param>
        public static void InsertForThread<T>(this ObservableCollection<T> items, int index, T item)
        {
            bool isUIThread = Application.Current.IsUIThread();
            if (isUIThread)
            {
                // An existing equal element is removed first, so index refers to positions after
                // that removal. For example, with [A,B,C], inserting B at 2 removes B at 1, giving
                // [A,C], then inserts B at 2, giving [A,C,B]; an index past the new Count throws.
                int defaultIndex = items.IndexOf(item);
                if (defaultIndex != -1)
                {
                    items.RemoveAt(defaultIndex);
                }
                items.Insert(index, item);
            }
            else
            {
                Application.Current.Dispatcher.Invoke(new InsertForThreadDelegate1<T>(InsertForThread<T>), new object[] { items, index, item });
            }
        }

        /// <summary>
        /// 插入新元素(先移除符合条件的)
        /// </summary>
        /// <typeparam name="T">集合元素类型</typeparam>
        /// <param name="items">原集合</param>
        /// <param name="index">指定位置</param>
        /// <param name="item">新元素</param>
        /// <param name="predicate">移除委托</param>
        /// <returns></returns>
        public static void InsertForThread<T>(this ObservableCollection<T> items, int index, T item, Func<T, T, bool> predicate)
        {
            bool isUIThread = Application.Current.IsUIThread();
            if (isUIThread)
            {
                // Only the first element matching the predicate is removed before inserting, so
                // later matches stay in the collection.
                int defaultIndex = items.IndexOf(i => predicate(i, item));
                if (defaultIndex != -1)
                {
                    items.RemoveAt(defaultIndex);
                }
                items.Insert(index, item);
            }
            else
            {
                Application.Current.Dispatcher.Invoke(new InsertForThreadDelegate2<T>(InsertForThread<T>), new object[] { items, index, item, predicate });
            }
        }

        /// <summary>
        /// 从集合中移除元素
        /// </summary>
        /// <typeparam name="T">集合元素类型</typeparam>
        /// <param name="items">原集合</param>
        /// <param name="item">要移除的元素</param>
        public static bool RemoveForThread<T>(this ObservableCollection<T> items, T item)
        {
            bool isUIThread = Application.Current.IsUIThread();
            if (isUIThread)
            {
                // Returns false when no equal element was present, and in that case the collection
                // is unchanged.
                return items.Remove(item);
            }
            else
            {
                // Dispatcher.Invoke returns object, so the bool from the UI-thread call is unboxed
                // here. The other cross-thread branches that return a value follow the same
                // pattern.
                return (bool)Application.Current.Dispatcher.Invoke(new RemoveForThreadDelegate1<T>(RemoveForThread<T>), new object[] { items, item });
            }
        }

        /// <summary>
        /// 从集合中移除元素
        /// </summary>
        /// <typeparam name="T">集合元素类型</typeparam>
        /// <param name="items">原集合</param>
        /// <param name="predicate">移除委托</param>
        public static int RemoveForThread<T>(this ObservableCollection<T> items, Func<T, bool> predicate)
        {
            bool isUIThread = Application.Current.IsUIThread();
            if (isUIThread)
            {
                // Removes only the first element the predicate accepts and returns the index it
                // had, or -1 when nothing matched.
                for (int i = 0; i < items.Count; i++)
                {
                    if (predicate(items[i]))
                    {
                        items.RemoveAt(i);
                        return i;
                    }
                }
                return -1;
            }
            else
            {
                return (int)Application.Current.Dispatcher.Invoke(new RemoveForThreadDelegate2<T>(RemoveForThread<T>), new object[] { items, predicate });
            }
        }

        /// <summary>
        /// 从集合中移除元素
        /// </summary>
        /// <typeparam name="T">集合元素类型</typeparam>
        /// <param name="items">原集合</param>
        /// <param name="index">指定索引</param>
        public static void RemoveAtForThread<T>(this ObservableCollection<T> items, int index)
        {
            bool isUIThread = Application.Current.IsUIThread();
            if (isUIThread)
            {
                // An index outside 0..Count-1 throws, and on the cross-thread path the exception
                // surfaces through the dispatcher call.
                items.RemoveAt(index);
            }
            else
            {
                Application.Current.Dispatcher.Invoke(new RemoveAtForThreadDelegate<T>(RemoveAtForThread<T>), new object[] { items, index });
            }
        }

        /// <summary>
        /// 移除符合条件的所有元素
        /// </summary>
        /// <typeparam name="T">集合元素类型</typeparam>
        /// <param name="items">原集合</param>
        /// <param name="predicate">移除委托</param>
        public static int RemoveAllForThread<T>(this ObservableCollection<T> items, Func<T, bool> predicate)
        {
            bool isUIThread = Application.Current.IsUIThread();
            if (isUIThread)
            {
                // All matches are found first, so the predicate sees the collection before any
                // removal.
                List<int> indices = new List<int>();
                for (int i = 0; i < items.Count; i++)
                {
                    if (predicate(items[i]))
                    {
                        indices.Add(i);
                    }
                }
                // Removing from the highest index down keeps the remaining stored indices valid.
                // For example, with matches at 1 and 3 in [A,B,C,D], index 3 is removed and then
                // index 1, leaving [A,C] and returning 2.
                for (int i = indices.Count - 1; i >= 0; i--)
                {
                    items.RemoveAt(indices[i]);
                }
                return indices.Count;
            }
            else
            {
                return (int)Application.Current.Dispatcher.Invoke(new RemoveAllForThreadDelegate<T>(RemoveAllForThread<T>), new object[] { items, predicate });
            }
        }

        /// <summary>
        /// Where
        /// </summary>
        /// <typeparam name="T">集合元素类型</typeparam>
        /// <param name="items">原集合</param>
        /// <param name="predicate">过滤委托</param>
        public static T[] WhereForThread<T>(this ObservableCollection<T> items, Func<T, bool> predicate)
        {
            bool isUIThread = Application.Current.IsUIThread();
            if (isUIThread)
            {
                // ToArray evaluates the query on the UI thread and returns a separate array. The
                // caller can then iterate it on any thread while the collection keeps changing.
                return items.Where(predicate).ToArray();
            }
            else
            {
                return (T[])Application.Current.Dispatcher.Invoke(new WhereForThreadDelegate<T>(WhereForThread<T>), new object[] { items, predicate });
            }
        }

        /// <summary>
        /// FirstOrDefault
        /// </summary>
        /// <typeparam name="T">集合元素类型</typeparam>
        /// <param name="items">原集合</param>
        /// <param name="predicate">过滤委托</param>
        public static T FirstOrDefaultForThread<T>(this ObservableCollection<T> items, Func<T, bool> predicate)
        {
            bool isUIThread = Application.Current.IsUIThread();
            if (isUIThread)
            {
                // Returns default(T), such as null for reference types, when nothing matches.
                return items.FirstOrDefault(predicate);
            }
            else
            {
                return (T)Application.Current.Dispatcher.Invoke(new FirstOrDefaultForThreadDelegate<T>(FirstOrDefaultForThread<T>), new object[] { items, predicate });
            }
        }

        /// <summary>
        /// IndexOf
        /// </summary>
        /// <typeparam name="T">集合元素类型</typeparam>
        /// <param name="items">原集合</param>
        /// <param name="item">对比元素</param>
        public static int IndexOfForThread<T>(this ObservableCollection<T> items, T item)
        {
            bool isUIThread = Application.Current.IsUIThread();
            if (isUIThread)
            {
                return items.IndexOf(item);
            }
            else
            {
                return (int)Application.Current.Dispatcher.Invoke(new IndexOfForThreadDelegate1<T>(IndexOfForThread<T>), new object[] { items, item });
            }
        }

        /// <summary>
        /// IndexOf
        /// </summary>
        /// <typeparam name="T">集合元素类型</typeparam>
        /// <param name="items">原集合</param>
        /// <param name="predicate">过滤委托</param>
        public static int IndexOfForThread<T>(this ObservableCollection<T> items, Func<T, bool> predicate)
        {
            bool isUIThread = Application.Current.IsUIThread();
            if (isUIThread)
            {
                // A linear scan that returns the first position the predicate accepts, or -1 for
                // an empty collection or no match.
                for (int i = 0; i < items.Count; i++)
                {
                    if (predicate(items[i]))
                    {
                        return i;
                    }
                }
                return -1;
            }
            else
            {
                return (int)Application.Current.Dispatcher.Invoke(new IndexOfForThreadDelegate2<T>(IndexOfForThread<T>), new object[] { items, predicate });
            }
        }

        /// <summary>
        /// Take
        /// </summary>
        /// <typeparam name="T">集合元素类型</typeparam>
        /// <param name="items">原集合</param>
        /// <param name="count">获取总数</param>
        public static T[] TakeForThread<T>(this ObservableCollection<T> items, int count)
        {
            bool isUIThread = Application.Current.IsUIThread();
            if (isUIThread)
            {
                // A count larger than the collection returns all elements; zero or a negative
                // count returns an empty array.
                return items.Take(count).ToArray();
            }
            else
            {
                return (T[])Application.Current.Dispatcher.Invoke(new TakeForThreadDelegate<T>(TakeForThread<T>), new object[] { items, count });
            }
        }

        /// <summary>
        /// 新增元素
        /// </summary>
        /// <typeparam name="T">集合元素类型</typeparam>
        /// <param name="items">原集合</param>
        /// <param name="item">新元素</param>
        public static void AddForThread<T>(this ObservableCollection<T> items, T item)
        {
            bool isUIThread = Application.Current.IsUIThread();
            if (isUIThread)
            {
                // The Add notification is raised on the UI thread, which bound controls require.
                items.Add(item);
            }
            else
            {
                Application.Current.Dispatcher.Invoke(new AddOfForThreadDelegate1<T>(AddForThread<T>), new object[] { items, item });
            }
        }

        /// <summary>
        /// 清空集合
        /// </summary>
        /// <typeparam name="T">集合元素类型</typeparam>
        /// <param name="items">原集合</param>
        public static void ClearForThread<T>(this ObservableCollection<T> items)
        {
            bool isUIThread = Application.Current.IsUIThread();
            if (isUIThread)
            {
                // Clear raises a single Reset notification.
                items.Clear();
            }
            else
            {
                Application.Current.Dispatcher.Invoke(new ClearOfForThreadDelegate1<T>(ClearForThread<T>), new object[] { items });
            }
        }

        /// <summary>
        /// 插入元素
        /// </summary>
        /// <typeparam name="T">集合元素类型</typeparam>
        /// <param name="items">原集合</param>
        /// <param name="item">新元素</param>
        /// <param name="predicate">是否已经存在</param>
        public static bool InsertOrIgnoreForThread<T>(this ObservableCollection<T> items, T item, Func<T, T, bool> predicate)
        {
            bool isUIThread = Application.Current.IsUIThread();
            if (isUIThread)
            {
                // Adds the item only when the predicate finds no existing match. It returns true
                // when the item was added and false when a match was already present, leaving the
                // collection unchanged.
                int index = items.IndexOf(i => predicate(i, item));
                if (index == -1)
                {
                    items.Add(item);
                    return true;
                }

                return false;
            }
            else
            {
                return (bool)Application.Current.Dispatcher.Invoke(new InsertOrIgnoreForThreadDelegate<T>(InsertOrIgnoreForThread<T>), new object[] { items, item, predicate });
            }
        }

        /// <summary>
        /// 获取符合谓词的元素数
        /// </summary>
        /// <typeparam name="T">集合元素类型</typeparam>
        /// <param name="items">原集合</param>
        /// <param name="predicate">谓词</param>
        public static int CountForThread<T>(this ObservableCollection<T> items, Func<T, bool> predicate)
        {
            bool isUIThread = Application.Current.IsUIThread();
            if (isUIThread)
            {
                // Counts every element the predicate accepts; an empty collection gives 0.
                int count = items.Count(predicate);
                return count;
            }
            else
            {
                return (int)Application.Current.Dispatcher.Invoke(new CountForThreadDelegate<T>(CountForThread<T>), new object[] { items, predicate });
            }
        }

        #region 委托定义
        /// <summary>
        /// Dispatcher.Invoke takes an untyped Delegate plus an argument array, so each method needs
        /// a concrete delegate type whose signature matches its own. The generic method is bound to
        /// that type so the dispatcher can call back into it.
        /// </summary>
        delegate void InsertOrReplaceThreadDelegate1<T>(ObservableCollection<T> items, T item);
        delegate void InsertOrReplaceThreadDelegate2<T>(ObservableCollection<T> items, T item, Func<T, T, bool> predicate);
        delegate void InsertForThreadDelegate1<T>(ObservableCollection<T> items, int index, T item);
        delegate void InsertForThreadDelegate2<T>(ObservableCollection<T> items, int index, T item, Func<T, T, bool> predicate);
        delegate bool RemoveForThreadDelegate1<T>(ObservableCollection<T> items, T item);
        delegate int RemoveForThreadDelegate2<T>(ObservableCollection<T> items, Func<T, bool> predicate);
        delegate void RemoveAtForThreadDelegate<T>(ObservableCollection<T> items, int index);
        delegate int RemoveAllForThreadDelegate<T>(ObservableCollection<T> items, Func<T, bool> predicate);
        delegate T[] WhereForThreadDelegate<T>(ObservableCollection<T> items, Func<T, bool> predicate);
        delegate T FirstOrDefaultForThreadDelegate<T>(ObservableCollection<T> items, Func<T, bool> predicate);
        delegate int IndexOfForThreadDelegate1<T>(ObservableCollection<T> items, T item);
        delegate int IndexOfForThreadDelegate2<T>(ObservableCollection<T> items, Func<T, bool> predicate);
        delegate T[] TakeForThreadDelegate<T>(ObservableCollection<T> items, int count);
        delegate void AddOfForThreadDelegate1<T>(ObservableCollection<T> items, T item);
        delegate void ClearOfForThreadDelegate1<T>(ObservableCollection<T> items);
        delegate bool InsertOrIgnoreForThreadDelegate<T>(ObservableCollection<T> items, T item, Func<T, T, bool> predicate);
        delegate int CountForThreadDelegate<T>(ObservableCollection<T> items, Func<T, bool> predicate);
        #endregion
    }
}
