/*
 * Extension methods that let any thread read or change an ObservableCollection<T> by doing the
 * work on the WPF application's dispatcher thread. Each method first asks
 * ApplicationExt.IsUIThread whether it is already on that thread. If so, it acts on the collection
 * directly. Otherwise it wraps itself in a matching private delegate and passes that to
 * Application.Current.Dispatcher.Invoke, which runs the same method again on the dispatcher and
 * blocks the caller until it finishes. Results come back from Invoke as object and are cast to the
 * declared return type, and queries return arrays or single values rather than live sequences.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

namespace JSON.GTA
{
    /// <summary>
    /// ObservableCollection 的AOP方法类
    /// </summary>
    public static class ObservableCollectionExt
    {
        #region 多线程委托
        /// <summary>
        /// Dispatcher.Invoke takes an untyped Delegate, so a generic method group can only be
        /// passed by wrapping it in a concrete delegate type with the same signature. Each of these
        /// types is used by exactly one public method below.
        /// </summary>
        private delegate void InsertOrReplaceThreadDelegate1<T>(ObservableCollection<T> items, T item);
        private delegate void InsertOrReplaceThreadDelegate2<T>(ObservableCollection<T> items, T item, Func<T, T, bool> predicate);
        private delegate void AddOfForThreadDelegate1<T>(ObservableCollection<T> items, T item);
        private delegate void ClearOfForThreadDelegate1<T>(ObservableCollection<T> items);
        private delegate void InsertForThreadDelegate1<T>(ObservableCollection<T> items, int index, T item);
        private delegate void InsertForThreadDelegate2<T>(ObservableCollection<T> items, int index, T item, Func<T, T, bool> predicate);
        private delegate bool RemoveForThreadDelegate1<T>(ObservableCollection<T> items, T item);
        private delegate int RemoveForThreadDelegate2<T>(ObservableCollection<T> items, Func<T, bool> predicate);
        private delegate int CountForThreadDelegate<T>(ObservableCollection<T> items, Func<T, bool> predicate);
        private delegate void RemoveAtForThreadDelegate<T>(ObservableCollection<T> items, int index);
        private delegate int RemoveAllForThreadDelegate<T>(ObservableCollection<T> items, Func<T, bool> predicate);
        private delegate T[] WhereForThreadDelegate<T>(ObservableCollection<T> items, Func<T, bool> predicate);
        private delegate T FirstOrDefaultForThreadDelegate<T>(ObservableCollection<T> items, Func<T, bool> predicate);
        private delegate int IndexOfForThreadDelegate1<T>(ObservableCollection<T> items, T item);
        private delegate int IndexOfForThreadDelegate2<T>(ObservableCollection<T> items, Func<T, bool> predicate);
        private delegate T[] TakeForThreadDelegate<T>(ObservableCollection<T> items, int count);
        private delegate bool InsertOrIgnoreForThreadDelegate<T>(ObservableCollection<T> items, T item, Func<T, T, bool> predicate);
        #endregion

        /// <summary>
        /// 线程安全的InsertOrReplace操作
        /// </summary>
        /// <param name="items"></param>
        /// <param name="item"></param>
        public static void InsertOrReplaceForThread<T>(this ObservableCollection<T> items, T item)
        {
            if (ApplicationExt.IsUIThread(Application.Current))
            {
                // The collection's own IndexOf compares by equality, so an element equal to item
                // (not necessarily the same instance) is found and swapped for the new instance at
                // the same position.
                int index = items.IndexOf(item);

                if (index != -1)
                {
                    // Removing and reinserting at one index keeps the position but raises a Remove
                    // notification followed by an Add, not a single Replace as the predicate
                    // overload's indexer assignment does.
                    items.RemoveAt(index);
                    items.Insert(index, item);
                }
                else
                {
                    // No equal element exists, so item is appended at the end.
                    items.Add(item);
                }
            }
            else
            {
                // Invoke blocks until the dispatcher has run this same method; there the UI-thread
                // check takes the direct branch and does the work.
                Application.Current.Dispatcher.Invoke(new InsertOrReplaceThreadDelegate1<T>(InsertOrReplaceForThread<T>), items, item);
            }
        }

        /// <summary>
        /// 线程安全的InsertOrReplace操作
        /// </summary>
        /// <param name="items"></param>
        /// <param name="item"></param>
        /// <param name="predicate"></param>
        public static void InsertOrReplaceForThread<T>(this ObservableCollection<T> items, T item, Func<T, T, bool> predicate)
        {
            if (ApplicationExt.IsUIThread(Application.Current))
            {
                // predicate receives the existing element first and the new item second; the
                // matching index, or -1 for none, decides between replacing and appending.
                int index = items.IndexOf(i => predicate(i, item));

                if (index != -1)
                {
                    // Indexer assignment keeps the position and raises a single Replace
                    // notification.
                    items[index] = item;
                }
                else
                {
                    items.Add(item);
                }
            }
            else
            {
                Application.Current.Dispatcher.Invoke(new InsertOrReplaceThreadDelegate2<T>(InsertOrReplaceForThread<T>), items, item, predicate);
            }
        }

        /// <summary>
        /// 线程安全的InserOrIgnoreForThread操作
        /// </summary>
        /// <param name="items"></param>
        /// <param name="item"></param>
        /// <param name="predicate"></param>
        /// <returns></returns>
        public static bool InsertOrIgnoreForThread<T>(this ObservableCollection<T> items, T item, Func<T, T, bool> predicate)
        {
            if (ApplicationExt.IsUIThread(Application.Current))
            {
                int index = items.IndexOf(i => predicate(i, item));
                if (index == -1)
                {
                    items.Add(item);
                    // true means item was appended; false means a matching element already existed
                    // and the collection is unchanged.
                    return true;
                }
                return false;
            }
            else
            {
                // The bool comes back boxed from Dispatcher.Invoke and is unboxed here; every
                // value-returning method in this class follows the same pattern.
                return (bool)Application.Current.Dispatcher.Invoke(new InsertOrIgnoreForThreadDelegate<T>(InsertOrIgnoreForThread<T>), items, item, predicate);
            }
        }

        /// <summary>
        /// 线程安全的Add操作
        /// </summary>
        /// <param name="items"></param>
        /// <param name="item"></param>
        public static void AddForThread<T>(this ObservableCollection<T> items, T item)
        {
            if (ApplicationExt.IsUIThread(Application.Current))
            {
                items.Add(item);
            }
            else
            {
                Application.Current.Dispatcher.Invoke(new AddOfForThreadDelegate1<T>(AddForThread<T>), items, item);
            }
        }

        /// <summary>
        /// 线程安全的Clear操作
        /// </summary>
        /// <param name="items"></param>
        public static void ClearForThread<T>(this ObservableCollection<T> items)
        {
            if (ApplicationExt.IsUIThread(Application.Current))
            {
                items.Clear();
            }
            else
            {
                Application.Current.Dispatcher.Invoke(new ClearOfForThreadDelegate1<T>(ClearForThread<T>), items);
            }
        }

        /// <summary>
        /// 线程安全的插入操作
        /// </summary>
        /// <returns></returns>
        public static void InsertForThread<T>(this ObservableCollection<T> items, int index, T item)
        {
            if (ApplicationExt.IsUIThread(Application.Current))
            {
                // An existing element equal to item is removed first, so the call moves item
                // instead of duplicating it. Example: [a, b, c] with InsertForThread(0, c) removes
                // c at 2, giving [a, b], then inserts at 0, giving [c, a, b].
                int n2 = items.IndexOf(item);

                if (n2 != -1)
                {
                    items.RemoveAt(n2);
                }

                // index applies to the collection after that removal and must lie between 0 and
                // the reduced Count. For [a, b, c], InsertForThread(3, a) leaves two elements
                // after removing a, so Insert throws ArgumentOutOfRangeException.
                items.Insert(index, item);
            }
            else
            {
                Application.Current.Dispatcher.Invoke(new InsertForThreadDelegate1<T>(InsertForThread<T>), items, index, item);
            }
        }

        /// <summary>
        /// 线程安全的插入操作
        /// </summary>
        /// <param name="items"></param>
        /// <param name="index"></param>
        /// <param name="item"></param>
        /// <returns></returns>
        public static void InsertForThread<T>(this ObservableCollection<T> items, int index, T item, Func<T, T, bool> predicate)
        {
            if (ApplicationExt.IsUIThread(Application.Current))
            {
                // Same move behaviour, but the element removed is the one matched by
                // predicate(existing, item), which need not be equal to item.
                int n1 = items.IndexOf(i => predicate(i, item));

                if (n1 != -1)
                {
                    items.RemoveAt(n1);
                }

                items.Insert(index, item);
            }
            else
            {
                Application.Current.Dispatcher.Invoke(new InsertForThreadDelegate2<T>(InsertForThread<T>), items, index, item, predicate);
            }
        }

        /// <summary>
        /// 线程安全的移除操作
        /// </summary>
        /// <returns></returns>
        public static bool RemoveForThread<T>(this ObservableCollection<T> items, T item)
        {
            if (ApplicationExt.IsUIThread(Application.Current))
            {
                // Only the first equal element is removed; false means no equal element was
                // present.
                return items.Remove(item);
            }
            else
            {
                return (bool)Application.Current.Dispatcher.Invoke(new RemoveForThreadDelegate1<T>(RemoveForThread<T>), items, item);
            }
        }

        /// <summary>
        /// 线程安全的移除操作
        /// </summary>
        /// <returns></returns>
        public static int RemoveForThread<T>(this ObservableCollection<T> items, Func<T, bool> predicate)
        {
            if (ApplicationExt.IsUIThread(Application.Current))
            {
                // The scan stops at the first match, so only one element is removed and its former
                // index is returned. Example: [a, b, c] with a predicate matching b and c removes
                // b and returns 1; -1 means nothing matched.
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
                return (int)Application.Current.Dispatcher.Invoke(new RemoveForThreadDelegate2<T>(RemoveForThread<T>), items, predicate);
            }
        }

        /// <summary>
        /// 线程安全的移除操作
        /// </summary>
        /// <returns></returns>
        public static void RemoveAtForThread<T>(this ObservableCollection<T> items, int index)
        {
            if (ApplicationExt.IsUIThread(Application.Current))
            {
                // index must be within 0..Count-1 when the dispatcher runs this call. An index
                // obtained by an earlier, separate call may have shifted if other changes ran in
                // between.
                items.RemoveAt(index);
            }
            else
            {
                Application.Current.Dispatcher.Invoke(new RemoveAtForThreadDelegate<T>(RemoveAtForThread<T>), items, index);
            }
        }

        /// <summary>
        /// 线程安全的移除操作
        /// </summary>
        /// <returns></returns>
        public static int RemoveAllForThread<T>(this ObservableCollection<T> items, Func<T, bool> predicate)
        {
            if (ApplicationExt.IsUIThread(Application.Current))
            {
                // Matches are collected first and removed afterwards, because removing during the
                // forward scan would shift later elements under the loop index.
                List<int> indexs = new List<int>();

                for (int i = 0; i < items.Count; i++)
                {
                    if (predicate(items[i]))
                    {
                        indexs.Add(i);
                    }
                }

                // Removing from the highest recorded index down keeps the remaining indexes valid.
                // Example: with matches at 1 and 3 in five elements, removing 3 and then 1 hits
                // both. Removing 1 first would move the old element 3 to position 2, so
                // RemoveAt(3) would take the old element 4.
                for (int i = indexs.Count - 1; i >= 0; i--)
                {
                    items.RemoveAt(indexs[i]);
                }

                // Returns how many elements were removed, 0 when none matched.
                return indexs.Count;
            }
            else
            {
                return (int)Application.Current.Dispatcher.Invoke(new RemoveAllForThreadDelegate<T>(RemoveAllForThread<T>), items, predicate);
            }
        }

        /// <summary>
        /// 线程安全的Where操作
        /// </summary>
        /// <returns></returns>
        public static T[] WhereForThread<T>(this ObservableCollection<T> items, Func<T, bool> predicate)
        {
            if (ApplicationExt.IsUIThread(Application.Current))
            {
                // ToArray runs the filter on the dispatcher thread and returns a snapshot.
                // Returning the lazy Where sequence would let the caller enumerate the live
                // collection later from its own thread.
                return items.Where(predicate).ToArray();
            }
            else
            {
                return (T[])Application.Current.Dispatcher.Invoke(new WhereForThreadDelegate<T>(WhereForThread<T>), items, predicate);
            }
        }

        /// <summary>
        /// 线程安全的FirstOrDefaultForThread操作
        /// </summary>
        /// <returns></returns>
        public static T FirstOrDefaultForThread<T>(this ObservableCollection<T> items, Func<T, bool> predicate)
        {
            if (ApplicationExt.IsUIThread(Application.Current))
            {
                // Returns default(T) when nothing matches, so for a value-type T a real match
                // equal to the default looks the same as no match.
                return items.FirstOrDefault(predicate);
            }
            else
            {
                return (T)Application.Current.Dispatcher.Invoke(new FirstOrDefaultForThreadDelegate<T>(FirstOrDefaultForThread<T>), items, predicate);
            }
        }

        /// <summary>
        /// 线程安全的IndexOf操作
        /// </summary>
        /// <returns></returns>
        public static int IndexOfForThread<T>(this ObservableCollection<T> items, T item)
        {
            if (ApplicationExt.IsUIThread(Application.Current))
            {
                return items.IndexOf(item);
            }
            else
            {
                return (int)Application.Current.Dispatcher.Invoke(new IndexOfForThreadDelegate1<T>(IndexOfForThread<T>), items, item);
            }
        }

        /// <summary>
        /// 线程安全的IndexOf操作
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="items"></param>
        /// <param name="predicate"></param>
        /// <returns></returns>
        public static int IndexOfForThread<T>(this ObservableCollection<T> items, Func<T, bool> predicate)
        {
            if (ApplicationExt.IsUIThread(Application.Current))
            {
                // The first matching position wins; -1 means no element matched.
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
                return (int)Application.Current.Dispatcher.Invoke(new IndexOfForThreadDelegate2<T>(IndexOfForThread<T>), items, predicate);
            }
        }

        /// <summary>
        /// 线程安全的Take操作
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="items"></param>
        /// <returns></returns>
        public static T[] TakeForThread<T>(this ObservableCollection<T> items, int count)
        {
            if (ApplicationExt.IsUIThread(Application.Current))
            {
                // A count larger than the collection yields every element, and zero or a negative
                // count yields an empty array.
                return items.Take(count).ToArray();
            }
            else
            {
                return (T[])Application.Current.Dispatcher.Invoke(new TakeForThreadDelegate<T>(TakeForThread<T>), items, count);
            }
        }

        /// <summary>
        /// 线程安全的CountForThread操作
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="items"></param>
        /// <param name="predicate"></param>
        /// <returns></returns>
        public static int CountForThread<T>(this ObservableCollection<T> items, Func<T, bool> predicate)
        {
            if (ApplicationExt.IsUIThread(Application.Current))
            {
                // This predicate, like every predicate passed to these methods, runs on the
                // dispatcher thread while the caller waits, so it must not itself block on that
                // thread.
                return items.Count(predicate);
            }
            else
            {
                return (int)Application.Current.Dispatcher.Invoke(new CountForThreadDelegate<T>(CountForThread<T>), items, predicate);
            }
        }
    }
}
