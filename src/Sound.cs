using System;
using System.Runtime.InteropServices;

namespace DD_Attack_Roller
{
/// <summary>
/// Encapsulates a sound so that it can be played.
/// </summary>
public class Sound
{
	/// <summary>
	/// Specifies parameters to PlaySound
	/// </summary>
	private enum Flags
	{
		/// <param name="SND_SYNC">
		/// play the sound synchronously, return after sound event completes
		/// </param>
		SND_SYNC = 0x0000,
		/// <param name="SND_ASYNC">
		/// play the sound asynchronously, return immediately
		/// </param>
		SND_ASYNC = 0x0001,
		/// SND_NODEFAULT			0x0002		don't use default sound
		SND_NODEFAULT = 0x0002,
		/// SND_MEMORY				0x0004		lpszSoundName points to a memory file
		SND_MEMORY = 0x0004,
		/// SND_LOOP				0x0008		loop the sound until next sndPlaySound
		SND_LOOP = 0x0008,
		/// SND_NOSTOP				0x0010		don't stop any currently playing sound
		SND_NOSTOP = 0x0010,

		/// <param name="SND_NOWAIT">
		/// don't wait if the driver is busy
		/// </param>
		SND_NOWAIT = 0x00002000,
		/// SND_ALIAS				0x00010000	name is a registry alias
		SND_ALIAS = 0x00010000,
		/// SND_ALIAS_ID			0x00110000	alias is a predefined ID
		SND_ALIAS_ID = 0x00110000,
		/// <param name="SND_FILENAME">
		/// name is file name
		/// </param>
		SND_FILENAME = 0x00020000,
		/// SND_RESOURCE			0x00040004	name is resource name or atom
		SND_RESOURCE = 0x00040004
	};

    /// <summary>
    /// The sound byte
    /// </summary>
    private byte[] m_soundBytes;

    /// <summary>
    /// The File name
    /// </summary>
    private string m_fileName;

    /// <summary>
    /// Pins the sound bytes while PlaySound may still read them
    /// </summary>
    private GCHandle m_soundHandle;

    /// <summary>
    /// Plays a sound from file.
    /// </summary>
    /// <param name="szSound">Path and Filename</param>
    /// <param name="hMod">Handle to sound</param>
    /// <param name="flags">Flags specifying how the sound is handled.</param>
    /// <returns>True if succeeded, otherwise false.</returns>
    [DllImport("CoreDll.DLL",EntryPoint="PlaySound",SetLastError=true)]
    private extern static int WCE_PlaySound(string szSound, IntPtr hMod, int flags);

    /// <summary>
    /// Plays a sound from memory.
    /// </summary>
    /// <param name="szSound">The pinned byte array to play from.</param>
    /// <param name="hMod">Handle to sound</param>
    /// <param name="flags">Flags specifying how the sound is handled.</param>
    /// <returns>True of succeeded, otherwise false.</returns>
    [DllImport("CoreDll.DLL",EntryPoint="PlaySound",SetLastError=true)]
    private extern static int WCE_PlaySoundBytes(IntPtr szSound, System.IntPtr hMod, int flags);

	// Constructors
    /// <summary>
    /// Creates a sound object for playback from file.
    /// </summary>
    /// <param name="fileName">Path and Name of file to play.</param>
    public Sound(string fileName)
    {
		// No file is opened here. The path is only handed to PlaySound on each Play, so a missing
		// file shows up only then.
		m_fileName = fileName;
	}

    /// <summary>
    /// Creates a sound object for playback from stream.
    /// </summary>
    /// <param name="stream">The stream which is read to play the wave file.</param>
    public Sound(System.IO.Stream stream)
    {
        // The whole stream is held as one byte array because memory playback passes the complete
        // wave data to PlaySound.
        m_soundBytes = new byte[stream.Length - stream.Position];
        // Reads from the stream's current position to its end, in as many calls as that takes.
        int read = 0, count;
        while (read < m_soundBytes.Length && (count = stream.Read(m_soundBytes, read, m_soundBytes.Length - read)) > 0)
            read += count;
	}

	// Methods

    /// <summary>
    /// Plays the sound asynchronously.
    /// </summary>
    public void Play()
    {
        // A file name takes precedence over bytes. Only the file constructor sets it, so an object
        // built from a stream always plays from memory.
        if (m_fileName != null)

			// Play async, free after stopped.
			WCE_PlaySound(m_fileName, IntPtr.Zero, (int)(Flags.SND_ASYNC | Flags.SND_FILENAME));
        else
        {
			// Play async, memory, free after stopped. PlaySound reads the bytes after it returns,
			// so they stay pinned until Stop.
			if (!m_soundHandle.IsAllocated)
				m_soundHandle = GCHandle.Alloc(m_soundBytes, GCHandleType.Pinned);
			WCE_PlaySoundBytes(m_soundHandle.AddrOfPinnedObject(),IntPtr.Zero, (int)(Flags.SND_ASYNC | Flags.SND_MEMORY));
        }
	}


    /// <summary>
    /// Stops the sound.
    /// </summary>
    public void Stop()
    {
		//Stop currently playing sound.
		WCE_PlaySound(null, IntPtr.Zero, (int)(Flags.SND_FILENAME));
		// Nothing plays now, so the bytes may move again.
		if (m_soundHandle.IsAllocated)
			m_soundHandle.Free();
	}

}
}
