/*
 * Wraps a non-generic Queue of process requests so that Enqueue skips any request equal to one
 * already waiting, while Peek and Dequeue hand back typed requests in arrival order.
 */
using System;
using System.Collections;

namespace Vector.PopupList.Data {

	internal class SymbolListProcessEventArgsQueue : ICollection {
		private Queue mInnerQueue;

		public SymbolListProcessEventArgsQueue() {
			mInnerQueue = new Queue();
		}

		public SymbolListProcessEventArgsQueue(ICollection col) {
			// Copies the collection as given; duplicates in it are not removed.
			mInnerQueue = new Queue(col);
		}

		#region ICollection Member

		public int Count {
			get { return mInnerQueue.Count; }
		}

		public bool IsSynchronized {
			get { return mInnerQueue.IsSynchronized; }
		}

		public object SyncRoot {
			get { return mInnerQueue.SyncRoot; }
		}

		public void CopyTo(Array array, int index) {
			mInnerQueue.CopyTo(array, index);
		}

		#endregion

		#region IEnumerable Member

		public IEnumerator GetEnumerator() {
			return mInnerQueue.GetEnumerator();
		}

		#endregion

		public void Clear() {
			mInnerQueue.Clear();
		}

		public bool Contains(SymbolListProcessEventArgs item) {
			return (mInnerQueue.Contains(item));
		}

		/// <summary>
		/// Peek and Dequeue throw InvalidOperationException on an empty queue, so callers should
		/// check Count first.
		/// </summary>
		public SymbolListProcessEventArgs Peek() {
			return (SymbolListProcessEventArgs)mInnerQueue.Peek();
		}

		public SymbolListProcessEventArgs Dequeue() {
			return (SymbolListProcessEventArgs)mInnerQueue.Dequeue();
		}

		public void Enqueue(SymbolListProcessEventArgs item) {
			// Queue.Contains scans every waiting item and calls Equals, so each enqueue costs time
			// in proportion to the queue length.
			if (mInnerQueue.Contains(item)) { return; }
			mInnerQueue.Enqueue(item);
		}
	}

}
