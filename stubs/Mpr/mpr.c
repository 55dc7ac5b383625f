/*
 * Stand-in for Windows' mpr.dll (the network-connection manager), built as libmpr.so for Mono.
 * Only the two functions Utility.Network.RemoteIO calls. There is no SMB here: a share is a
 * local folder, so "connecting" and "disconnecting" it do nothing and succeed (NO_ERROR);
 * RemoteIO's own file work then runs on that folder.
 */

/* WNetAddConnection2(ref NETRESOURCE, password, user, flags): the share is already reachable. */
int WNetAddConnection2(void *netResource, const char *password, const char *userName, int flags)
{
	return 0;
}

/* WNetCancelConnection2(name, flags, force): nothing was connected, so nothing to drop. */
int WNetCancelConnection2(const char *name, unsigned int flags, int force)
{
	return 0;
}
