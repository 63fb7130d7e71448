/*
 * Runs a function over every item on thread-pool tasks, with a semaphore capping how many run the
 * function at once. All tasks start in the constructor. WaitAll blocks until they finish and
 * rethrows the first failure. Dispose waits quietly, then releases the semaphore.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;

namespace JSON.GTA.Ali.API
{
    /// <summary>
    /// 对每一项执行 action，同时执行的不超过 maxCount 个；WaitAll 等待全部完成，有执行出错时抛出第一个错误
    /// </summary>
    internal sealed class Multitask<T, R> : IDisposable
    {
        private readonly SemaphoreSlim _semaphore;
        private readonly Task<R>[] _tasks;

        public Multitask(int maxCount, IEnumerable<T> items, Func<T, R> action)
        {
            _semaphore = new SemaphoreSlim(maxCount);
            // ToArray starts every task right away; without it the lazy Select would start none
            // until something enumerated it.
            _tasks = items.Select(item => Task.Run(async () =>
            {
                await _semaphore.WaitAsync();
                try
                {
                    return action(item);
                }
                finally
                {
                    _semaphore.Release();
                }
            })).ToArray();
        }

        public void WaitAll()
        {
            try
            {
                Task.WaitAll(_tasks);
            }
            catch (AggregateException ex)
            {
                // Rethrowing the first inner exception through ExceptionDispatchInfo keeps its
                // original stack trace instead of surfacing the AggregateException.
                ExceptionDispatchInfo.Capture(ex.InnerExceptions[0]).Throw();
            }
        }

        public void Dispose()
        {
            try
            {
                // Waiting first means no task can still be using the semaphore when it is
                // disposed; failures are ignored here.
                Task.WaitAll(_tasks);
            }
            catch (AggregateException)
            {
            }

            _semaphore.Dispose();
        }
    }
}
