/*
 * A lock-free FIFO linked list: _head points at a dummy node whose Next holds the first item, and
 * _tail points at the last node or one behind it. Enqueue links a node after the tail by
 * compare-and-swap, then advances _tail. TryDequeue moves _head to the next node, which becomes
 * the new dummy. A thread that finds _tail lagging moves it forward before retrying.
 */
using System.Threading;

public class ThreadSafeQueue<T>
{
    private class Node<K>
    {
        public Node(K item, Node<K> next)
        {
            Item = item;
            Next = next;
        }

        internal K Item;
        internal Node<K> Next;
    }

    Node<T> _head;
    Node<T> _tail;

    public ThreadSafeQueue()
    {
        _head = new Node<T>(default(T), null);
        _tail = _head;
    }

    public ThreadSafeQueue(int capacity)
    {
        _head = new Node<T>(default(T), null);
        _tail = _head;
    }

    public bool IsEmpty
    {
        get
        {
            return _head.Next == null;
        }
    }

    public void EnqueueSafe(T item)
    {
        Enqueue(item);
    }

    public void Enqueue(T item)
    {
        var newNode = new Node<T>(item, null);

        while (true)
        {
            Node<T> curTail = _tail;
            Node<T> residue = curTail.Next;

            if (curTail == _tail)
            {
                if (residue == null)
                {
                    // Links only if the last node still has no successor; if another enqueuer got
                    // there first, the loop retries.
                    if (Interlocked.CompareExchange(ref curTail.Next, newNode, residue) == residue)
                    {
                        // If this fails, another thread has already advanced _tail.
                        Interlocked.CompareExchange(ref _tail, newNode, curTail);
                        break;
                    }
                }
                else
                {
                    Interlocked.CompareExchange(ref _tail, residue, curTail);
                }
            }
        }
    }
    /// <summary>
    /// Empties the queue; t ends as default because the final failed dequeue resets it.
    /// </summary>
    public void Clear (out T t)
    {
        while (TryDequeue(out t))
        {

        }
    }
    public bool TryDequeue(out T result)
    {
        //将元素初始化为null，否则当没有元素时可能产生上次的元素值
        result = default(T);
        Node<T> head;
        Node<T> tail;
        Node<T> next;

        int i = 0;
        // After 100001 attempts it logs an error and returns false, just as if empty.
        while (i <= 100000)
        {
            head = _head;
            tail = _tail;
            next = head.Next;

            if (head == _head)
            {
                if (next == null)
                {
                    result = default(T);
                    return false;
                }
                // An item is linked but _tail still lags; advancing it first keeps _head from
                // moving past _tail.
                if (head == tail)
                {
                    Interlocked.CompareExchange(ref _tail, next, tail);
                }
                else
                {
                    // Read before the swap; if another dequeuer wins, the loop retries and
                    // overwrites result.
                    result = next.Item;
                    if (Interlocked.CompareExchange(ref _head, next, head) == head)
                    {
                        return true;
                    }
                }
            }
            i++;
        }

        result = default(T);
        UnityEngine.Debug.LogError("ThreadSafeQueue TryDequeue Failed!");
        return false;
    }
}
