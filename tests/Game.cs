using System.Reflection;
using System.Runtime.Loader;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One run of the program: the host, the game and the engine stand-in loaded afresh, as a new
/// process would, with PlayerPrefs in a test file that a restart keeps. Every line fails the test
/// if a script throws.
/// </summary>
public sealed class Game
{
    static readonly string prefs = Path.Combine(Path.GetTempPath(), "fps-shooter-tests.txt");
    readonly Context context = new Context();
    readonly MethodInfo run;
    readonly List<string> errors;

    /// <summary>userFile: PlayerPrefs in the per-user file, as the program keeps them.</summary>
    public Game(bool restart = false, bool userFile = false)
    {
        if (!restart) File.Delete(prefs);
        var host = Type("Host");
        errors = (List<string>)Type("UnityEngine.Engine").GetField("errors").GetValue(null);
        host.GetMethod("Start").Invoke(null, new object[] { userFile ? null : prefs, 0 });
        run = host.GetMethod("Do");
    }

    Type Type(string name) => new[] { "Host", "Game", "Stubs" }.Select(a => context.LoadFromAssemblyName(new AssemblyName(a)).GetType(name)).First(t => t != null);

    /// <summary>Carries out each line; returns what they printed.</summary>
    public string Do(params string[] lines)
    {
        string printed = string.Concat(lines.Select(l => (string)run.Invoke(null, new object[] { l })));
        Assert.Empty(errors);
        Assert.DoesNotContain("cannot do", printed);
        return printed;
    }

    public string Look => Do("look");

    /// <summary>Calls a public static method, or one of the type's Instance.</summary>
    public object Call(string type, string method, params object[] args)
    {
        var t = Type(type);
        var m = t.GetMethod(method, args.Select(a => a.GetType()).ToArray());
        return m.Invoke(m.IsStatic ? null : t.GetProperty("Instance").GetValue(null), args);
    }

    public int Pref(string key) => (int)Call("UnityEngine.PlayerPrefs", "GetInt", key, 0);

    public object Get(string type, string field) => Type(type).GetField(field).GetValue(null);

    /// <summary>The first active component of the type, as FindObjectOfType gives it.</summary>
    public dynamic Find(string type) => Type("UnityEngine.Object").GetMethod("FindObjectOfType").MakeGenericMethod(Type(type)).Invoke(null, null);

    /// <summary>From the menu, through the shop and level selection, to the play screen of a level.</summary>
    public Game Play(int level = 0)
    {
        if (Pref("UnlockLevel") <= level) Call("UnityEngine.PlayerPrefs", "SetInt", "UnlockLevel", level + 1);
        Do("click btnPlay", "click btnSelect", "click Level" + level, level == 3 ? "click btnContinue" : "", "click btnGo", "wait 0.1");
        return this;
    }

    sealed class Context : AssemblyLoadContext
    {
        protected override Assembly Load(AssemblyName name) => name.Name is "Host" or "Game" or "Stubs"
            ? LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, name.Name + ".dll")) : null;
    }
}
