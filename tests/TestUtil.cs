using System.Reflection;

// Tests share the program's static state (Info, TaskStack, ScriptExe), so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tomate.Tests
{
    /// <summary>Reaches the program's private fields and handlers, the way its own controls do.</summary>
    static class TestUtil
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        // Program.Main creates the settings folder before the main window; the tests do it before any test runs.
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void CreateAppFolder() => Directory.CreateDirectory(Info.AppFolder);

        public static object Call(object target, string method, params object[] args)
        {
            var t = target as Type ?? target.GetType();
            var m = t.GetMethods(All).First(x => x.Name == method && x.GetParameters().Length == args.Length);
            return m.Invoke(target is Type ? null : target, args);
        }

        public static T Get<T>(object target, string field)
        {
            var t = target as Type ?? target.GetType();
            var f = t.GetField(field, All);
            return (T)f.GetValue(target is Type ? null : target);
        }

        // Runs act; answer works each window of that class name that act opens, as the user would.
        public static void Answering(string form, Action<Form> answer, Action act)
        {
            using var t = new System.Windows.Forms.Timer { Interval = 100 };
            t.Tick += (s, e) =>
            {
                foreach (Form m in Application.OpenForms.Cast<Form>().Where(m => m.GetType().Name == form).ToList())
                    answer(m);
            };
            t.Start();
            act();
            t.Stop();
        }

        public static void Set(object target, string field, object value)
        {
            var t = target as Type ?? target.GetType();
            t.GetField(field, All).SetValue(target is Type ? null : target, value);
        }
    }
}

// net48 lacks the attribute; the compiler recognises it by name.
namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method)]
    sealed class ModuleInitializerAttribute : Attribute { }
}
