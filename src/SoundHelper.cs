using System;
using System.IO;
using System.Runtime.InteropServices;

namespace HAL9000
{
	public sealed class SoundHelper
	{
		private SoundHelper() {}

		private static GCHandle playing;

		[DllImport( "CoreDll.DLL", EntryPoint = "PlaySound", SetLastError = true )]    
		private static extern int WCE_PlaySound( String szSound, IntPtr hMod,
			int flags );

		/// <summary>
		/// This uses the same PlaySound entry as above, declared with a byte array so the sound can
		/// be passed from memory.
		/// </summary>
		[DllImport( "CoreDll.DLL", EntryPoint = "PlaySound", SetLastError = true )]    
		private static extern int WCE_PlaySoundBytes( byte[] szSound, 
			IntPtr hMod, int flags );

		public static int PlaySound( Stream stream )
		{
			// The whole stream is copied into one buffer because SND_MEMORY expects the complete
			// WAV image.
			byte[] b = new byte[stream.Length];
			stream.Read( b, 0, (int)stream.Length );
			// The device reads the buffer while the sound plays, after the call returns, so it stays
			// pinned until the next sound has stopped it.
			GCHandle previous = playing;
			playing = GCHandle.Alloc( b, GCHandleType.Pinned );
			// SND_ASYNC | SND_MEMORY is 0x0005, which returns at once and treats the buffer as the
			// sound data.
			int result = WCE_PlaySoundBytes( b, IntPtr.Zero, (int)( Flags.SND_ASYNC | Flags.SND_MEMORY ) );
			if ( previous.IsAllocated )
			{
				previous.Free();
			}
			return result;
		}

		private enum Flags
		{
			SND_SYNC           = 0x0000,  // play synchronously (default)
			SND_ASYNC          = 0x0001,  // play asynchronously
			SND_NODEFAULT      = 0x0002,  // silence (!default) if sound not found
			SND_MEMORY         = 0x0004,  // pszSound points to a memory file
			SND_LOOP           = 0x0008,  // loop the sound until next sndPlaySound
			SND_NOSTOP         = 0x0010,  // don’t stop any currently playing sound
			SND_NOWAIT         = 0x00002000, // don’t wait if the driver is busy
			SND_ALIAS          = 0x00010000, // name is a WIN.INI [sounds] entry
			SND_ALIAS_ID       = 0x00110000, // name is a WIN.INI [sounds] entry identifier
			SND_FILENAME       = 0x00020000, // name is a file name
			SND_RESOURCE       = 0x00040004, // name is a resource name or atom

		}
	}
}
