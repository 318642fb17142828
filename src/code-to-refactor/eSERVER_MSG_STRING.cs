// Keys of the "serverMsg" strings
public enum eSERVER_MSG_STRING
{
	failed_union_already_max_level_item = 134
}
