/*
 * Makes native libraries in the vtk and thirdparty folders beside the executable findable by
 * appending those folders to this process's PATH variable. Register finds the folder with
 * GetExecutableDirectory and passes each path to AddToEnvironmentPath, which rewrites PATH through
 * AppendToPath. Only the current process environment changes.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace GeoSigmaDrawLib;

/// <summary>
/// Registers native library directories at runtime.
/// </summary>
public static class NativeLibraryPathRegistrar
{
    private const string VtkDirectory = "vtk";
    private const string ThirdPartyDirectory = "thirdparty";
    private const string EnvPath = "PATH";

    /// <summary>
    /// Registers vtk and thirdparty folders from the executable directory.
    /// </summary>
    public static void Register()
    {
        string exeDir = GetExecutableDirectory();
        AddToEnvironmentPath(Path.Combine(exeDir, VtkDirectory));
        AddToEnvironmentPath(Path.Combine(exeDir, ThirdPartyDirectory));
    }

    /// <summary>
    /// Adds a directory to the process PATH.
    /// </summary>
    /// <param name="directory">Directory to add.</param>
    public static void AddToEnvironmentPath(string directory)
    {
        // Blank input leaves PATH untouched.
        if (string.IsNullOrWhiteSpace(directory))
        {
            return;
        }

        string current = Environment.GetEnvironmentVariable(EnvPath);
        string updated = AppendToPath(current, directory);
        Environment.SetEnvironmentVariable(EnvPath, updated);
    }

    /// <summary>
    /// Gets the executable directory.
    /// </summary>
    /// <returns>Executable directory.</returns>
    public static string GetExecutableDirectory()
    {
        var mainModule = Process.GetCurrentProcess().MainModule;
        string exePath = mainModule?.FileName;
        // When MainModule or its file name is unavailable, the app domain's base directory is used
        // instead.
        if (string.IsNullOrWhiteSpace(exePath))
        {
            return AppDomain.CurrentDomain.BaseDirectory;
        }

        // GetDirectoryName yields null for a root path, and that case is reported as an exception.
        return Path.GetDirectoryName(exePath) ?? throw new InvalidOperationException("可执行文件路径无效。");
    }

    private static string AppendToPath(string current, string directory)
    {
        if (string.IsNullOrWhiteSpace(directory))
        {
            return current ?? string.Empty;
        }

        if (string.IsNullOrWhiteSpace(current))
        {
            return directory;
        }

        char separator = Path.PathSeparator;
        // Empty segments are dropped, so on Windows "C:\a;;C:\b" plus "C:\c" becomes
        // "C:\a;C:\b;C:\c".
        var paths = current.Split(separator).Where(p => !string.IsNullOrWhiteSpace(p)).ToList();
        // Matching ignores case but not spelling, so a trailing slash counts as a different entry.
        // On a match the original PATH comes back unchanged, empty segments included.
        if (paths.Contains(directory, StringComparer.OrdinalIgnoreCase))
        {
            return current;
        }

        // Appending last keeps the existing entries ahead in the search order.
        paths.Add(directory);
        return string.Join(separator, paths);
    }
}
