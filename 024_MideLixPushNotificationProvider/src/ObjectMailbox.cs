/*
 * Queues one project's messages and runs them one at a time, in arrival order, on a thread pool
 * task. Enqueue, MarkReady and the worker all coordinate through one lock over the queue and three
 * flags. Complete stops all further intake.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using MideLix.PushNotificationProvider.Messages;

namespace MideLix.PushNotificationProvider;

/// <summary>
/// The messages of one project: held until the project is marked ready, then processed one at a time
/// in the order they arrived, off the connection's receive path. Complete drops what is still waiting.
/// </summary>
public class ObjectMailbox
{
    private readonly ILogger<ObjectMailbox> _logger;
    private readonly Queue<MessageEnvelope> _queue = new();
    private readonly object _lock = new();
    private bool _ready;
    private bool _completed;
    /// <summary>
    /// True while a ProcessQueueAsync loop runs, so at most one worker exists and message order is
    /// kept.
    /// </summary>
    private bool _processing;

    public ObjectMailbox(ILogger<ObjectMailbox> logger)
    {
        _logger = logger;
    }

    public void Enqueue(MessageEnvelope envelope)
    {
        lock (_lock)
        {
            if (_completed)
            {
                _logger.LogInformation($"Mailbox completed, dropping message {envelope.Message.Key}");
                return;
            }

            _queue.Enqueue(envelope);
        }

        StartProcessing();
    }

    public void MarkReady()
    {
        lock (_lock)
        {
            _ready = true;
        }

        StartProcessing();
    }

    public void Complete()
    {
        lock (_lock)
        {
            // A running loop stops at its next check, after the message already in progress
            // finishes.
            _completed = true;
            _queue.Clear();
        }
    }

    private void StartProcessing()
    {
        lock (_lock)
        {
            // Messages that arrive before MarkReady only wait. MarkReady then starts draining
            // them.
            if (!_ready || _completed || _processing || _queue.Count == 0)
                return;

            _processing = true;
        }

        Task.Run(ProcessQueueAsync);
    }

    private async Task ProcessQueueAsync()
    {
        while (true)
        {
            MessageEnvelope envelope;
            lock (_lock)
            {
                // The flag is cleared under the same lock Enqueue uses. A message added after this
                // point therefore finds _processing false and starts a new loop.
                if (_completed || _queue.Count == 0)
                {
                    _processing = false;
                    return;
                }

                envelope = _queue.Dequeue();
            }

            try
            {
                await envelope.Message.ProcessAsync(envelope.Payload);
            }
            catch (Exception exception)
            {
                // A failing message is logged and the loop moves on to the next one.
                _logger.LogError(exception, $"Error while processing message {envelope.Message.Key}");
            }
        }
    }
}
