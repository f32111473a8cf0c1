using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

// The game's state is static, as in the engine: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the program as a new run would (static fields back to their first values) and reads
/// the scene that example/ built.
/// </summary>
static class Game
{
    static Dictionary<FieldInfo, object> first;

    public static string Start(params string[] args)
    {
        if (first == null)
        {
            first = new Dictionary<FieldInfo, object>();
            foreach (Type type in new[] { typeof(Mover), typeof(GameObject), typeof(Host) }.SelectMany(a => a.Assembly.GetTypes()).Where(t => !t.IsGenericTypeDefinition && !t.Name.Contains("<")))
            {
                RuntimeHelpers.RunClassConstructor(type.TypeHandle);
                foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsLiteral && !f.IsInitOnly))
                {
                    first[f] = f.GetValue(null);
                }
            }
        }
        // The collections start empty: each run gets new ones.
        foreach (KeyValuePair<FieldInfo, object> field in first)
        {
            field.Key.SetValue(null, field.Value is ICollection ? Activator.CreateInstance(field.Value.GetType()) : field.Value);
        }
        return Host.Start(args);
    }

    /// <summary>
    /// A component of the named object, active or not.
    /// </summary>
    public static T Get<T>(string name)
    {
        return GameObject.all.Find(g => g.name == name).GetComponent<T>();
    }

    public static bool Active(string name)
    {
        return GameObject.Find(name) != null;
    }

    /// <summary>
    /// Runs frames, one at least, until DONE.
    /// </summary>
    public static void RunUntil(Func<bool> done)
    {
        int frames = 0;
        do
        {
            Engine.Frame();
        }
        while (!done() && ++frames < 20000);
        Assert.True(done());
    }

    /// <summary>
    /// Loads the engine's dice: the rolls show FACES, in turn, over and over.
    /// </summary>
    public static void Dice(params int[] faces)
    {
        typeof(UnityEngine.Random).GetField("random", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, new Loaded(faces));
    }

    class Loaded : System.Random
    {
        int[] faces;
        int rolled;

        public Loaded(int[] faces)
        {
            this.faces = faces;
        }

        public override int Next(int min, int max)
        {
            return faces[rolled++ % faces.Length] - 1;
        }
    }
}
