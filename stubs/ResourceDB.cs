// Replacement for the ResourceDB asset index: finds an asset under Assets/Resources by its name
// (the file name without extension) and gives its path for Resources.Load.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

public class ResourceItem
{
    public ResourceItem(string resourcesPath)
    {
        ResourcesPath = resourcesPath;
    }

    /// <summary>The path under Assets/Resources, without extension, as Resources.Load takes it.</summary>
    public string ResourcesPath { get; private set; }
}

public static class ResourceDB
{
    /// <summary>The asset of that name (of that type, when one is given), or null.</summary>
    public static ResourceItem GetAsset(string name, Type type = null)
    {
        if (string.IsNullOrEmpty(name) || !Directory.Exists(Resources.Root))
            return null;
        string file = Directory.EnumerateFiles(Resources.Root, "*", SearchOption.AllDirectories)
            .OrderBy(f => f, StringComparer.Ordinal)
            .FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == name && (type == null || type.IsInstanceOfType(LoadFile(f, type))));
        if (file == null)
            return null;
        string relative = Path.GetRelativePath(Resources.Root, file).Replace('\\', '/');
        return new ResourceItem(relative.Substring(0, relative.Length - Path.GetExtension(relative).Length));
    }

    static UnityEngine.Object LoadFile(string file, Type type)
    {
        string relative = Path.GetRelativePath(Resources.Root, file);
        return Resources.Load(relative.Substring(0, relative.Length - Path.GetExtension(relative).Length), type);
    }
}
