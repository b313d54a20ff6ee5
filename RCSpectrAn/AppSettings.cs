/*
 * Stores one boolean, showLicenceSplash, in a binary file at filePath. LoadFromFile reads it back
 * from the start of the file, and SaveToFile rewrites the file with it. Both methods swallow every
 * exception, so a missing or unreadable file leaves the in-memory value as it was.
 */
using System;
using System.IO;

namespace RCSpectrAn
{
    class AppSettings
    {
	public static bool showLicenceSplash = true;
	private static string local_filePath = "options.op";

	public static string filePath {
		set {
			local_filePath = value;
		}

		get {
			return local_filePath;
		}
	}

	private AppSettings() {
	}

	public static void LoadFromFile() {
		BinaryReader co = null;
		FileInfo fo = null;

		try {
			co = new BinaryReader(File.Open(local_filePath, FileMode.Open));
			fo = new FileInfo(local_filePath);

			if (0 < local_filePath.Length) {
				showLicenceSplash = co.ReadBoolean();
			}
		} catch (Exception) {
		} finally {
			// When File.Open fails, co is still null, and the inner catch absorbs the exception
			// that Close raises, so the finally block itself never throws.
			try {co.Close();} catch (Exception) {}
		}
	}
        
	public static void SaveToFile() {

		BinaryWriter co = null;

		try {
			// FileMode.Create truncates any existing file, so afterwards the file holds only this
			// one boolean.
			co = new BinaryWriter(File.Open(local_filePath, FileMode.Create));

			co.Write(showLicenceSplash);
		} catch (Exception) {
		} finally {
			try {co.Close();} catch (Exception) {}
		}
	}
    }
}
