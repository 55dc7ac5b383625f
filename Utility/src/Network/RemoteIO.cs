/*
 * Performs file operations on a Windows network share under supplied credentials by opening a
 * temporary connection through the mpr.dll WNet API. Each public method fills a NETRESOURCE for
 * the share, cancels any connection to it, adds a new one with CONNECT_TEMPORARY, works on the UNC
 * path built from the share, then cancels the connection again. The integer codes returned by the
 * WNet calls are stored but not examined, so a connection problem shows only through the file
 * operation that follows. When that file operation throws, the closing cancel does not run and the
 * connection stays open.
 */
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

namespace Utility.Network
{
	/// <summary>
	/// Summary description for RemoteIO.
    /// https://support.microsoft.com/en-us/help/263175/considerations-when-using-path-independent-connections-to-a-remote-computer-in-visual-c
	/// </summary>
	public class RemoteIO
	{
		#region Declarations
		[DllImport("mpr.dll" )]
		private static extern int WNetAddConnection2 ( ref NETRESOURCE oNetworkResource , string sPassword , string sUserName , int iFlags ) ;

		[DllImport( "mpr.dll" )]
		private static extern int WNetCancelConnection2 ( string sLocalName , uint iFlags , bool iForce ) ;

		/// <summary>
		/// Starts at 1 and counts up, so GLOBALNET is 2, matching the Windows RESOURCE_* scope
		/// values.
		/// </summary>
		private enum ResourceScope
		{
			RESOURCE_CONNECTED		= 1 ,
			RESOURCE_GLOBALNET		,
			RESOURCE_REMEMBERED 	,
			RESOURCE_RECENT			,
			RESOURCE_CONTEXT
		} ;

		/// <summary>
		/// Counts from 0, so ANY is 0 and DISK is 1.
		/// </summary>
		private enum ResourceType
		{
			RESOURCETYPE_ANY		,
			RESOURCETYPE_DISK		,
			RESOURCETYPE_PRINT		,
			RESOURCETYPE_RESERVED
		} ;

		/// <summary>
		/// Counts from 0 through 11 in the Windows RESOURCEDISPLAYTYPE_* order.
		/// </summary>
		private enum ResourceDisplayType
		{
			RESOURCEDISPLAYTYPE_GENERIC		,
			RESOURCEDISPLAYTYPE_DOMAIN		,
			RESOURCEDISPLAYTYPE_SERVER		,
			RESOURCEDISPLAYTYPE_SHARE		,
			RESOURCEDISPLAYTYPE_FILE		,
			RESOURCEDISPLAYTYPE_GROUP		,
			RESOURCEDISPLAYTYPE_NETWORK		,
			RESOURCEDISPLAYTYPE_ROOT		,
			RESOURCEDISPLAYTYPE_SHAREADMIN	,
			RESOURCEDISPLAYTYPE_DIRECTORY	,
			RESOURCEDISPLAYTYPE_TREE		,
			RESOURCEDISPLAYTYPE_NDSCONTAINER
		} ;

		private enum ResourceUsage
		{
			RESOURCEUSAGE_CONNECTABLE	= 0x00000001 ,
			RESOURCEUSAGE_CONTAINER		= 0x00000002 ,
			RESOURCEUSAGE_NOLOCALDEVICE	= 0x00000004 ,
			RESOURCEUSAGE_SIBLING		= 0x00000008 ,
			RESOURCEUSAGE_ATTACHED		= 0x00000010 ,
		} ;
	
		/// <summary>
		/// Field order and sizes follow the native NETRESOURCE layout, since the struct is passed
		/// by reference to WNetAddConnection2; reordering or retyping fields would corrupt the
		/// call.
		/// </summary>
		private struct NETRESOURCE
		{
			public ResourceScope	oResourceScope ;
			public ResourceType		oResourceType ;
			public ResourceDisplayType	oDisplayType ;
			public ResourceUsage	oResourceUsage ;
			public string			sLocalName ;
			public string			sRemoteName ;
			public string			sComments ;
			public string			sProvider ;
		} ;

        /// <summary>
        /// CONNECT_TEMPORARY, the flag passed by every method below, keeps Windows from remembering
        /// the connection for later logons.
        /// </summary>
        private const int CONNECT_UPDATE_PROFILE = 0x00000001;
        private const int CONNECT_TEMPORARY = 0x00000004;
        private const int CONNECT_INTERACTIVE = 0x00000008;
        private const int CONNECT_PROMPT = 0x00000010;
        private const int CONNECT_REDIRECT = 0x00000080;
        private const int CONNECT_COMMANDLINE = 0x00000800;
        private const int CONNECT_CMD_SAVECRED = 0x00001000;
		#endregion

		/// <summary>
		/// Copies the file to the specified remote location, using the supplied credentials.
		/// </summary>
		public static void CopyFile(
			string localFilename ,
            string remoteShare ,
            string remoteFolder ,
			string remoteFilename ,
			string username ,
			string password )
		{
			NETRESOURCE	oNetworkResource ;
			oNetworkResource				= new NETRESOURCE() ;
			oNetworkResource.oResourceScope	= ResourceScope.RESOURCE_GLOBALNET ;
			oNetworkResource.oResourceUsage	= ResourceUsage.RESOURCEUSAGE_CONNECTABLE ;
			oNetworkResource.oResourceType	= ResourceType.RESOURCETYPE_ANY ;
			// No local device name: the share is connected without a drive letter and reached only
			// through its UNC path.
			oNetworkResource.sLocalName		= null ;
            oNetworkResource.sRemoteName = remoteShare;
			oNetworkResource.sProvider		= null ;

            // Forcibly drops any existing connection to the share first, even with open files, so
            // the credentials given below are the ones used.
            int result = WNetCancelConnection2(remoteShare, 0, true);

			result = WNetAddConnection2 ( ref oNetworkResource ,
                password ,
				username ,
                CONNECT_TEMPORARY);

            // Example: share "\\srv\data" and folder "out\x" give "\\srv\data\out\x".
            string path = remoteShare + "\\" + remoteFolder;
            // CreateDirectory also creates missing parent folders; the two-second pause gives the
            // new remote folder time to appear before the copy.
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
                // Wait for the folder to exist
                Thread.Sleep(2000);
            }

			// Overwrites a remote file of the same name.
			File.Copy ( localFilename , path + "\\" + remoteFilename , true ) ;
			result = WNetCancelConnection2 ( remoteShare , 0 , true ) ;
		}

		/// <summary>
		/// Determines if the supplied file exists in the given remote folder
		/// </summary>
		public static bool FileExists(
            string remoteShare,
			string remoteFilename ,
			string username ,
			string password )
		{ 
			NETRESOURCE	oNetworkResource ;
			oNetworkResource				= new NETRESOURCE() ;
			oNetworkResource.oResourceScope	= ResourceScope.RESOURCE_GLOBALNET ;
			oNetworkResource.oResourceUsage	= ResourceUsage.RESOURCEUSAGE_CONNECTABLE ;
			oNetworkResource.oResourceType	= ResourceType.RESOURCETYPE_ANY ;
			oNetworkResource.sLocalName		= null ;
            oNetworkResource.sRemoteName = remoteShare;
			oNetworkResource.sProvider		= null ;

			int result = WNetCancelConnection2 ( remoteShare , 0 , true ) ;

			result = WNetAddConnection2 ( ref oNetworkResource ,
				password,
				username, 
				CONNECT_TEMPORARY ) ;
			
			bool result2 = false;
			// remoteFilename may include subfolders below the share; File.Exists returns false
			// instead of throwing when the path is bad or cannot be reached.
			string path = remoteShare + "\\" + remoteFilename;
			if ( File.Exists(path) ) {
				result2 = true;
			}
			result = WNetCancelConnection2 ( remoteShare , 0 , true ) ;
			return result2;
		}

		/// <summary>
		/// Returns the sub folders of the given remote folder
		/// </summary>
		public static string[] GetDirectories(
			string remoteShare, string remoteFolder,
			string username ,
			string password )
		{ 
			NETRESOURCE	oNetworkResource ;
			oNetworkResource				= new NETRESOURCE() ;
			oNetworkResource.oResourceScope	= ResourceScope.RESOURCE_GLOBALNET ;
			oNetworkResource.oResourceUsage	= ResourceUsage.RESOURCEUSAGE_CONNECTABLE ;
			oNetworkResource.oResourceType	= ResourceType.RESOURCETYPE_ANY ;
			oNetworkResource.sLocalName		= null ;
			oNetworkResource.sRemoteName = remoteShare;
			oNetworkResource.sProvider		= null ;
			
			int result = WNetCancelConnection2 ( remoteShare , 0 , true ) ;
			result = WNetAddConnection2 ( ref oNetworkResource ,
				password,
				username, 
				CONNECT_TEMPORARY ) ;
			
			string path = remoteShare + "\\" + remoteFolder;
			// Returns the full UNC paths of the immediate subfolders, not bare names; a missing
			// folder throws.
			string[] folders = Directory.GetDirectories(path);
			result = WNetCancelConnection2 ( remoteShare , 0 , true ) ;
			return folders;
		}

        /// <summary>
        /// Gets multiple files from a remote location, given a wildcard including the path a file name
        /// must not contain any directories
        /// </summary>
        /// <param name="localFolder"></param>
        /// <param name="remoteShare"></param>
        /// <param name="remoteFolder"></param>
        /// <param name="remoteFile">File name or wildcard only, do not include a folder</param>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public static int GetFiles(
            string localFolder,
            string remoteShare, string remoteFolder,
            string remoteFile,
            string username ,
            string password)
        {
            int numFilesCopied = 0;
	
			NETRESOURCE	oNetworkResource ;
			oNetworkResource				= new NETRESOURCE() ;
			oNetworkResource.oResourceScope	= ResourceScope.RESOURCE_GLOBALNET ;
			oNetworkResource.oResourceUsage	= ResourceUsage.RESOURCEUSAGE_CONNECTABLE ;
			oNetworkResource.oResourceType	= ResourceType.RESOURCETYPE_ANY ;
			oNetworkResource.sLocalName		= null ;
			oNetworkResource.sRemoteName = remoteShare;
			oNetworkResource.sProvider		= null ;
			
			int result = WNetCancelConnection2 ( remoteShare , 0 , true ) ;
			result = WNetAddConnection2 ( ref oNetworkResource ,
				password,
				username, 
				CONNECT_TEMPORARY ) ;
			
			string path = remoteShare + "\\" + remoteFolder;
			// remoteFile is a search pattern such as "*.log" matched only in remoteFolder itself,
			// not in its subfolders; a missing folder throws.
			string[] files = Directory.GetFiles(path, remoteFile);
            foreach (string fn in files)
            {
                // A file that fails to copy is skipped and not counted, so the result can be lower
                // than the number of matches.
                try
                {
					string shortFilename = Path.GetFileName(fn);
                    // Overwrites a local file of the same name; localFolder must already exist or
                    // every copy fails.
                    File.Copy(fn, localFolder + "\\" + shortFilename, true);
                    numFilesCopied++;
                }
                catch
                {
                }
            }
			result = WNetCancelConnection2 ( remoteShare , 0 , true ) ;
            return numFilesCopied;
        }

		/// <summary>
		/// Deletes the supplied folder on the given remote share
		/// </summary>
		public static void DeleteFolder(
            string remoteShare,
			string remoteFolder ,
			string username ,
			string password )
		{ 
			NETRESOURCE	oNetworkResource ;
			oNetworkResource				= new NETRESOURCE() ;
			oNetworkResource.oResourceScope	= ResourceScope.RESOURCE_GLOBALNET ;
			oNetworkResource.oResourceUsage	= ResourceUsage.RESOURCEUSAGE_CONNECTABLE ;
			oNetworkResource.oResourceType	= ResourceType.RESOURCETYPE_ANY ;
			oNetworkResource.sLocalName		= null ;
            oNetworkResource.sRemoteName = remoteShare;
			oNetworkResource.sProvider		= null ;

			int result = WNetCancelConnection2 ( remoteShare , 0 , true ) ;

			result = WNetAddConnection2 ( ref oNetworkResource ,
					password,
					username, 
					CONNECT_TEMPORARY ) ;

            string path = remoteShare + "\\" + remoteFolder;
            // A missing folder is left alone; otherwise the folder and everything under it are
            // deleted, then the method waits two seconds for the removal to finish before
            // disconnecting.
            if (Directory.Exists(path))
            {
                Directory.Delete(path, true);
                Thread.Sleep(2000);
            }

			result = WNetCancelConnection2 ( remoteShare , 0 , true ) ;
		}
	}
}
