namespace Talvotor.Core.Services.TasksQueue;

/// <summary>
/// Runs appended work one task at a time, in the order it was appended.
/// </summary>
public interface ITasksQueueService
{
    Task Append(Func<Task> task);
    Task Append(Func<Task> task, CancellationToken ct);
    Task<T> Append<T>(Func<Task<T>> task);
    Task<T> Append<T>(Func<Task<T>> task, CancellationToken ct);
}
