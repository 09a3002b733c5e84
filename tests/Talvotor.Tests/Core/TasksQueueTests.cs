/*
 * Checks TasksQueueService ordering: work appended in a row runs strictly one item after another,
 * so the 50 ms delay of "a" does not let "b" start early. A throwing item and one whose token is
 * already cancelled fail only their own tasks; "c" never runs, and "d" still runs after them.
 */
using Talvotor.Core.Services.TasksQueue;

namespace Talvotor.Tests.Core;

public class TasksQueueTests
{
    [Fact]
    public async Task Appended_work_runs_one_at_a_time_in_order_past_failures_and_cancellations()
    {
        var queue = new TasksQueueService();
        var log = new List<string>();
        async Task Work(string name, int delay)
        {
            log.Add(name + "+");
            await Task.Delay(delay);
            log.Add(name + "-");
        }

        var first = queue.Append(() => Work("a", 50));
        var second = queue.Append(async () => { await Work("b", 0); return 2; });
        var failing = queue.Append(() => throw new InvalidOperationException());
        var cancelled = queue.Append(() => Work("c", 0), new CancellationToken(true));
        var last = queue.Append(() => Work("d", 0));

        await first;
        Assert.Equal(2, await second);
        await Assert.ThrowsAsync<InvalidOperationException>(() => failing);
        await Assert.ThrowsAnyAsync<OperationCanceledException>(() => cancelled);
        await last;
        Assert.Equal(new[] { "a+", "a-", "b+", "b-", "d+", "d-" }, log);
    }
}
