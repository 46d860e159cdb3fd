// Stand-in for the device-side runtime, another program of this product that is not in this
// repository. It only shows that a package arrives whole and that the I/O files work: started in
// its folder, it loads the package CompileImage.Compile wrote (the folder "pi" of a test run, else
// package.zip), lists each page with its items in output.txt, and answers each new input.txt text
// with a line in output.txt. It ends on the input "quit", after five idle minutes, or when the
// package is written anew.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Threading;

static class TomateRun
{
    static void Main()
    {
        string dir = AppDomain.CurrentDomain.BaseDirectory;
        string output = Path.Combine(dir, "output.txt"), input = Path.Combine(dir, "input.txt");
        string package = Path.Combine(dir, Directory.Exists(Path.Combine(dir, "pi")) ? "pi" : "package.zip");
        DateTime stamp = File.GetLastWriteTimeUtc(package);
        var files = new Dictionary<string, byte[]>();
        if (Directory.Exists(package))
            foreach (string f in Directory.GetFiles(package)) files[Path.GetFileName(f)] = File.ReadAllBytes(f);
        else
            using (var zip = ZipFile.OpenRead(package))
                foreach (var e in zip.Entries)
                    using (var s = new MemoryStream()) { e.Open().CopyTo(s); files[e.FullName] = s.ToArray(); }

        string Text(string name) => files.TryGetValue(name, out var b) ? new StreamReader(new MemoryStream(b)).ReadToEnd() : "";
        string[] Lines(string name) => Text(name).Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
        var sb = new StringBuilder($"loaded {files.Count} files\n");
        foreach (string page in Lines("pages.tmp"))
        {
            string[] p = page.Split(new[] { ':' }, 2);
            sb.Append($"page {p[1]} ({p[0]}.png {(files.ContainsKey(p[0] + ".png") ? "ok" : "missing")})\n");
            foreach (string item in Lines(p[0] + ".tmp")) sb.Append("  " + item + "\n");
        }
        foreach (string part in new[] { "PAD", "MSG", "SEL" })
            if (files.ContainsKey(part + ".tmp"))
            {
                sb.Append($"{part}\n");
                foreach (string item in Lines(part + ".tmp")) sb.Append("  " + item + "\n");
            }
        sb.Append($"variables: {Lines("var.tmp").Length} lines; options: {string.Join(" ", Lines("option.tmp"))}\n");
        File.WriteAllText(output, sb.ToString());

        File.Delete(input);
        string seen = "";
        DateTime idle = DateTime.Now;
        // A newer package means a newer runtime has started: this one steps aside.
        while (DateTime.Now - idle < TimeSpan.FromMinutes(5) && File.GetLastWriteTimeUtc(package) == stamp)
        {
            Thread.Sleep(200);
            try
            {
                if (!File.Exists(input)) continue;
                string text = File.ReadAllText(input).Trim(), key = File.GetLastWriteTimeUtc(input).Ticks + text;
                if (key == seen) continue;
                if (text != "") { File.AppendAllText(output, $"input: {text}\n"); idle = DateTime.Now; }
                seen = key;
                if (text == "quit") return;
            }
            catch (IOException) { }
        }
    }
}
