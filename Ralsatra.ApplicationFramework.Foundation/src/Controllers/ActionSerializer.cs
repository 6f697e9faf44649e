/*
 * Runs scheduled tasks one at a time, in the order they were scheduled, on one background worker.
 * Schedule enqueues under queueLock and then calls ExecuteTasks, which starts a worker only if
 * isWorking is false. The worker dequeues each task, starts it and waits for it until the queue is
 * empty. It then clears isWorking and restarts itself if a task arrived in the meantime. Tasks
 * must arrive unstarted, because the worker calls Start on them.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Ralsatra.ApplicationFramework.Foundation.Controllers
{
    /// <summary>
    /// Schedules new tasks in a serialized manner
    /// </summary>
    internal class ActionSerializer
    {
        /// <summary>
        /// Adds a new task to the queue
        /// </summary>
        /// <remarks>
        /// The validity of the task is not checked
        /// </remarks>
        /// <param name="task">The task to schedule</param>
        public void Schedule(Task task)
        {
            // Every read and write of the queue and of isWorking goes through this same lock,
            // because Schedule can run on any thread.
            lock (queueLock)
            {
                tasks.Enqueue(task);
            }
            ExecuteTasks();
        }

        /// <summary>
        /// Send all tasks to the executing queue
        /// </summary>
        private void ExecuteTasks()
        {
            lock (queueLock)
            {
                // A worker is already draining the queue and will reach the task just enqueued, so
                // a second worker is not started.
                if (isWorking)
                {
                    return;
                }

                isWorking = true;
            }

            // The loop runs on a thread-pool thread, so Schedule returns without waiting for any
            // task.
            Task.Factory.StartNew(() =>
                                  {
                                      while (tasks.Count > 0)
                                      {
                                          Task currentTask;
                                          lock (queueLock)
                                          {
                                              currentTask = tasks.Dequeue();
                                          }

                                          // A faulted task rethrows at Wait as an
                                          // AggregateException; it is ignored here so the rest of
                                          // the queue still runs, and continuations attached by
                                          // the caller still see the fault.
                                          try
                                          {
                                              // Waiting before dequeuing the next task is what
                                              // serializes them: task N+1 starts only after task N
                                              // has finished or faulted.
                                              currentTask.Start();
                                              currentTask.Wait();
                                          }
                                          catch (Exception)
                                          {
                                          }
                                      }

                                      bool pending;
                                      // Clearing the flag and rechecking the queue under one lock
                                      // covers a Schedule that enqueued after the loop ended but
                                      // still saw isWorking as true and returned.
                                      lock (queueLock)
                                      {
                                          isWorking = false;
                                          pending = tasks.Count > 0;
                                      }

                                      if (pending)
                                      {
                                          // Either claims the flag again and starts a new worker,
                                          // or returns if another Schedule already did.
                                          ExecuteTasks();
                                      }
                                  });
        }

        private readonly Queue<Task> tasks = new Queue<Task>();
        private readonly Object queueLock = new Object();
        private bool isWorking;
    }
}
