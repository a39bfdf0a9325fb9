// Gives each test the world of a fresh start: a clean engine, the game's statics as they are
// before anything runs, an empty save folder and the example's scenes registered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class TestWorld
{
    static List<KeyValuePair<FieldInfo, object>> statics;
    static bool registered;

    // A first start on a new device: nothing saved, nothing live.
    public static void Fresh()
    {
        string dir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", dir);
        com.shephertz.app42.paas.sdk.csharp.App42Server.Reset();
        Restart();
    }

    // A restart of the program: what was saved stays, everything live and static is gone.
    public static void Restart()
    {
        Host.Reset();
        RestoreStatics();
        if (!registered)
        {
            Scenes.RegisterAll();
            registered = true;
        }
    }

    public static void BootToLobby()
    {
        Fresh();
        Assert.True(Scenes.Boot(), "the lobby did not come up: " + Application.loadedLevelName);
    }

    static void RestoreStatics()
    {
        if (statics == null)
        {
            statics = new List<KeyValuePair<FieldInfo, object>>();
            var types = new HashSet<Type>();
            // The outside libraries' stand-ins keep statics too (ads' events, the store's answer);
            // the engine and the backend are reset by their own calls.
            var stubs = typeof(Vungle).Assembly.GetTypes().Where(x => x.Namespace != "UnityEngine"
                && x.Namespace != "UnityEngine.SceneManagement" && !(x.Namespace ?? "").StartsWith("com.shephertz"));
            foreach (Type t in typeof(TableMgr).Assembly.GetTypes().Concat(stubs))
            {
                // Singleton<T> and its kind keep their statics in the closed base types.
                for (Type b = t; b != null && b.Assembly == t.Assembly; b = b.BaseType)
                {
                    if (!b.IsGenericTypeDefinition)
                        types.Add(b);
                }
            }
            foreach (Type t in types)
            {
                RuntimeHelpers.RunClassConstructor(t.TypeHandle);
                foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!f.IsLiteral && !f.IsInitOnly)
                        statics.Add(new KeyValuePair<FieldInfo, object>(f, f.GetValue(null)));
                }
            }
        }
        foreach (var s in statics)
            s.Key.SetValue(null, Copy(s.Value));
    }

    // A new copy of a start value, so what one test fills is not seen by the next.
    static object Copy(object v)
    {
        if (v == null || v is string || v.GetType().IsValueType)
            return v;
        if (v is Array a)
            return a.Clone();
        Type t = v.GetType();
        if (v is IEnumerable && t.Namespace != null && t.Namespace.StartsWith("System.Collections"))
            return Activator.CreateInstance(t, ((ICollection)v).Count == 0 ? null : new object[] { v });
        if (t.Assembly == typeof(TableMgr).Assembly && !(v is UnityEngine.Object))
            return Activator.CreateInstance(t, true);
        return v;
    }
}
