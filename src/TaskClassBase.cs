/// <summary>
/// Task lists that are requested on their own (TaskListRequest.tasktype).
/// </summary>
public static class TaskClassBase {
    public const int TrackRandomDaily = (int)TaskType.Random;
    public const int TrackDailyBanquet = (int)TaskType.Dinner;
}
