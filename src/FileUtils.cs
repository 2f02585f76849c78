using System.IO;

public static class FileUtils
{
    /// <summary>
    /// The text of a file, or null when it does not exist.
    /// </summary>
    public static string readFile(string path)
    {
        if (!File.Exists(path))
        {
            return null;
        }
        return File.ReadAllText(path);
    }
}
