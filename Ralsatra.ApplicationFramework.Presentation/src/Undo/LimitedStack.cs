using System.Collections;
using System.Collections.Generic;

namespace Ralsatra.ApplicationFramework.Presentation.Undo
{
    /// <summary>
    /// A stack that holds at most a given number of items: pushing onto a full stack drops the
    /// oldest item at the bottom.
    /// </summary>
    public class LimitedStack<T> : IEnumerable<T>
    {
        private readonly int limit;
        private readonly LinkedList<T> items = new LinkedList<T>();

        public LimitedStack(int limit)
        {
            this.limit = limit;
        }

        public int Count
        {
            get { return this.items.Count; }
        }

        public void Push(T item)
        {
            this.items.AddFirst(item);
            while (this.items.Count > this.limit)
            {
                this.items.RemoveLast();
            }
        }

        public T Pop()
        {
            var item = this.Peek();
            this.items.RemoveFirst();
            return item;
        }

        public T Peek()
        {
            if (this.items.Count == 0)
            {
                throw new System.InvalidOperationException();
            }

            return this.items.First.Value;
        }

        public void Clear()
        {
            this.items.Clear();
        }

        /// <summary>
        /// Enumerates from the top of the stack down.
        /// </summary>
        public IEnumerator<T> GetEnumerator()
        {
            return this.items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}
