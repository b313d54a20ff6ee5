using System;
using System.IO;
/* 
    AppSettings reads and writes application options into external file.
*/
class AppSettings
{
    // Variables that change desired behaviour of the application
    public static bool ShowLicenceSplash = true;  // when one, sowns licence splash each time the
                                                  // application is started and waits for user to 
                                                  // press ESC or ENTER. When zero, still the Licence
                                                  // splash is shown but the result of 5-second countdown
                                                  // produce sending ENTER key which exits splash and
                                                  // proceeds into next window
    public static bool DontShowHints = false;     // One means hints (tooltips) on buttons will not be shown.
    

    // Filename of file storing the application options
    private static String local_filePath = "options.op";
    public static String filePath
    {
        get { return (local_filePath); }
        set { local_filePath = value; }
    }

    /*
        Loads from file options values
    */
    public static void LoadFromFile()
    {
        BinaryReader reader = null;
        FileInfo finfo = null;
        try
        {
            // FileMode.Open throws when the file is missing; the catch below then leaves the field
            // defaults (true and false) in place.
            reader = new BinaryReader(File.Open(local_filePath, FileMode.Open));
            finfo = new FileInfo(local_filePath);
            if (local_filePath.Length > 0)
            {
                // The read order must match the write order in SaveToFile. A file shorter than two
                // bytes throws here, possibly after the first value has already been set.
                ShowLicenceSplash = reader.ReadBoolean();
                DontShowHints = reader.ReadBoolean();
            }           
        }
        catch (Exception) { }
        finally
        {
            try
            {
                // When the open failed, reader is still null; this inner catch absorbs that case
                // as well.
                reader.Close();
            }
            catch (Exception) { }
        }       
    }

    /*
        Saves options values to store file 
    */
    public static void SaveToFile()
    {
        BinaryWriter writer = null;
        try
        {
            // FileMode.Create truncates any existing file. Each bool is written as a single byte,
            // so the file is two bytes long.
            writer = new BinaryWriter(File.Open(local_filePath, FileMode.Create));

            writer.Write(ShowLicenceSplash);
            writer.Write(DontShowHints);            
        }
        catch (Exception) { }
        finally
        {
            try
            {
                writer.Close();
            }
            catch (Exception){ }
        }
    }

    private AppSettings() { }
}
