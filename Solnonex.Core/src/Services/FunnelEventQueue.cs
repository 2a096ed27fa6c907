namespace Solnonex.Core.Services;

using System.Linq;
using Solnonex.Core.Platform;

/// <summary>
/// Delivery queue for one-time acquisition funnel events. Each event name is queued once and moves from
/// pending to sent after a successful send; a crash between the two store writes can only re-send the event
/// on the next launch. The platform supplies the send; this class owns retry, ordering, and dedup.
/// </summary>
public sealed class FunnelEventQueue
{
    public const string PendingKey = "SOLNONEX_FUNNEL_PENDING_V1";
    public const string SentKey = "SOLNONEX_FUNNEL_SENT_V1";

    private readonly KeyValueStore store;
    private readonly TimeSpan[] retryDelays;
    private readonly Func<string, Task<bool>> send;
    private readonly object gate = new();
    private bool isDraining;

    public FunnelEventQueue(KeyValueStore store, TimeSpan[] retryDelays, Func<string, Task<bool>> send)
    {
        this.store = store;
        this.retryDelays = retryDelays;
        this.send = send;
    }

    /// <summary>Queues an event name once; already-queued or already-sent names are ignored.</summary>
    public void Enqueue(string eventName)
    {
        lock (this.gate)
        {
            var pending = this.store.GetStringArray(PendingKey);
            // Checking both lists keeps an event from being queued again after it has been sent.
            if (pending.Contains(eventName) || this.store.GetStringArray(SentKey).Contains(eventName))
            {
                return;
            }

            pending.Add(eventName);
            this.store.SetStringArray(PendingKey, pending);
        }
    }

    /// <summary>
    /// Drains pending events strictly in order. The head event gets one attempt plus one retry per configured
    /// delay before the drain stops. Single-flight: overlapping drains skip.
    /// </summary>
    public async Task DrainAsync()
    {
        lock (this.gate)
        {
            // A second caller returns at once and does not wait, so events enqueued during a drain
            // are picked up by the running loop or by the next drain.
            if (this.isDraining)
            {
                return;
            }

            this.isDraining = true;
        }

        var released = false;
        try
        {
            while (true)
            {
                string eventName;
                lock (this.gate)
                {
                    var current = this.store.GetStringArray(PendingKey);
                    if (current.Count == 0)
                    {
                        // Released under the same lock that found the queue empty, so an event
                        // enqueued after this point starts a drain of its own instead of skipping.
                        this.isDraining = false;
                        released = true;
                        return;
                    }

                    // Only the head is read under the lock; the send runs outside it so Enqueue is
                    // never blocked by network waits.
                    eventName = current[0];
                }

                if (!await AttemptAsync(this.retryDelays, () => this.send(eventName)).ConfigureAwait(false))
                {
                    // A head that fails every retry halts the queue so later events are never sent
                    // ahead of it; it is tried again on the next drain.
                    return;
                }

                lock (this.gate)
                {
                    // Sent is written before pending is trimmed. A crash between the two writes
                    // leaves the event in both lists, and it is sent again rather than lost.
                    var sent = this.store.GetStringArray(SentKey);
                    sent.Add(eventName);
                    this.store.SetStringArray(SentKey, sent);
                    // Pending is re-read here because Enqueue may have appended while the send
                    // ran; only the sent head is removed.
                    this.store.SetStringArray(PendingKey, this.store.GetStringArray(PendingKey).Skip(1));
                }
            }
        }
        finally
        {
            lock (this.gate)
            {
                if (!released)
                {
                    this.isDraining = false;
                }
            }
        }
    }

    /// <summary>One attempt plus one retry after each of the given delays.</summary>
    public static async Task<bool> AttemptAsync(TimeSpan[] retryDelays, Func<Task<bool>> send)
    {
        if (await send().ConfigureAwait(false))
        {
            return true;
        }

        // An empty delay array means exactly one attempt; delays {1s, 5s} mean up to three
        // attempts with about 6s of waiting.
        foreach (var retryDelay in retryDelays)
        {
            await Task.Delay(retryDelay).ConfigureAwait(false);
            if (await send().ConfigureAwait(false))
            {
                return true;
            }
        }

        return false;
    }
}
