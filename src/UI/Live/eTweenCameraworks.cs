// The camera works of ILSTweenCamera
public enum eTweenCameraworks
{
	Init,
	Intro,
	Around,
	Home_GoalKick,
	Away_GoalKick
}
