// The times of one tournament in the TourSchedule table
public enum eTourScheduleState
{
	COUNT = 12
}
