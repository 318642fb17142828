// CFriend param State
public enum eILSFriendState
{
	Ready,
	Request,
	Receive,
	Complete
}
