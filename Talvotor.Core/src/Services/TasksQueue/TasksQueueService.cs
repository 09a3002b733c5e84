/*
 * Runs async delegates one at a time. A single-slot semaphore shared by all four Append overloads
 * makes each call wait until the previous delegate's task completes. The slot is released in
 * finally, even when the delegate throws.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Talvotor.Core.Services.TasksQueue;

public class TasksQueueService : ITasksQueueService
{
    private SemaphoreSlim _semaphore = new(1);

    public async Task Append(Func<Task> task)
    {
        await _semaphore.WaitAsync();

        try
        {
            await task();
        }
        finally
        {
            _semaphore.Release();
        }
    }

    public async Task Append(Func<Task> task, CancellationToken ct)
    {
        await _semaphore.WaitAsync();

        try
        {
            // The token is checked only after the slot is acquired: a cancelled caller still waits
            // its turn, then throws without running the task.
            ct.ThrowIfCancellationRequested();
            await task();
        }
        finally
        {
            _semaphore.Release();
        }
    }

    public async Task<T> Append<T>(Func<Task<T>> task)
    {
        await _semaphore.WaitAsync();

        try
        {
            return await task();
        }
        finally
        {
            _semaphore.Release();
        }
    }

    public async Task<T> Append<T>(Func<Task<T>> task, CancellationToken ct)
    {
        await _semaphore.WaitAsync();

        try
        {
            ct.ThrowIfCancellationRequested();
            return await task();
        }
        finally
        {
            _semaphore.Release();
        }
    }
}
