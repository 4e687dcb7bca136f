using UnityEngine;
using System.IO;

/// <summary>
/// Save files, by name, in the persistent data folder.
/// </summary>
public static class FileManager
{
    static string GetPath(string Name)
    {
        return Path.Combine(Application.persistentDataPath, Name);
    }

    // Null when the file was never written.
    public static string ReadFile(string Name)
    {
        return File.Exists(GetPath(Name)) ? File.ReadAllText(GetPath(Name)) : null;
    }

    public static void WriteFile(string Name, string Content)
    {
        File.WriteAllText(GetPath(Name), Content);
    }

    public static void DeleteFile(string Name)
    {
        File.Delete(GetPath(Name));
    }
}
