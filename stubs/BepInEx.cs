// Stand-in for the BepInEx plug-in loader.
using System.Reflection;
using UnityEngine;

namespace BepInEx;

public class BepInPlugin(string guid, string name, string version) : Attribute
{
    public string GUID = guid, Name = name, Version = version;
}

public class BepInDependency : Attribute
{
    /// <summary>
    /// Both arguments are dropped here, while BepInEx keeps them and enforces the dependency.
    /// </summary>
    public BepInDependency(string dependencyGUID, DependencyFlags flags)
    {
    }

    public enum DependencyFlags
    {
        HardDependency = 1
    }
}

public class BaseUnityPlugin : MonoBehaviour
{
    protected ManualLogSource Logger => new(GetType().GetCustomAttribute<BepInPlugin>().Name);
}

public class ManualLogSource(string sourceName)
{
    public void LogInfo(object data) => Console.WriteLine($"[Info   :{sourceName}] {data}");
}
