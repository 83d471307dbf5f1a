// STAND-IN: the shader catalogue server (a git host's API listing a repository's tree, and its
// raw-file host) can't be had here. This stand-in serves the same two requests over HTTP on
// 127.0.0.1 from a folder that holds <owner>/<name>/… repositories:
//   GET {ApiBase}/repos/<owner>/<name>/git/trees/<ref>?recursive=1  → { "tree": [ { "path", "type" } ], "truncated": false }
//   GET {RawBase}/<owner>/<name>/<ref>/<path>                       → the file's bytes, or 404
// Every ref serves the folder as it is. The shaders mod reaches it when its settings
// "mods.shaders.api" and "mods.shaders.raw" hold ApiBase and RawBase.
using System.Net;
using System.Net.Sockets;
using System.Text.Json;

/// <summary>Serves the repositories in a folder the way the shader catalogue's hosts do, on this machine only.</summary>
public sealed class CatalogServer : IDisposable
{
    private readonly HttpListener listener = new();
    private readonly string folder;

    public CatalogServer(string folder)
    {
        this.folder = Path.GetFullPath(folder);
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        Root = $"http://127.0.0.1:{port}";
        listener.Prefixes.Add(Root + "/");
        listener.Start();
        _ = Task.Run(Serve);
    }

    private string Root { get; }
    public string ApiBase => Root + "/api";
    public string RawBase => Root + "/raw";

    public void Dispose() => listener.Close();

    private async Task Serve()
    {
        while (listener.IsListening)
        {
            HttpListenerContext context;
            try { context = await listener.GetContextAsync(); }
            catch (Exception e) when (e is HttpListenerException or ObjectDisposedException or InvalidOperationException) { return; }
            try { Answer(context); }
            catch (Exception e) { Console.Error.WriteLine($"[catalog] {context.Request.Url}: {e.Message}"); context.Response.StatusCode = 500; }
            finally { context.Response.Close(); }
        }
    }

    private void Answer(HttpListenerContext context)
    {
        var parts = context.Request.Url!.AbsolutePath.Split('/', StringSplitOptions.RemoveEmptyEntries).Select(Uri.UnescapeDataString).ToArray();
        var response = context.Response;
        // api/repos/<owner>/<name>/git/trees/<ref>
        if (parts is ["api", "repos", var owner, var name, "git", "trees", _] && Directory.Exists(Repository(owner, name)))
        {
            var root = Repository(owner, name);
            var tree = Directory.GetFileSystemEntries(root, "*", SearchOption.AllDirectories).Order(StringComparer.Ordinal).Select(entry => new
            {
                path = Path.GetRelativePath(root, entry).Replace(Path.DirectorySeparatorChar, '/'),
                type = Directory.Exists(entry) ? "tree" : "blob",
            });
            Write(response, 200, "application/json", JsonSerializer.SerializeToUtf8Bytes(new { tree, truncated = false }));
            return;
        }
        // raw/<owner>/<name>/<ref>/<path…>
        if (parts.Length > 4 && parts[0] == "raw")
        {
            var root = Repository(parts[1], parts[2]);
            var file = Path.GetFullPath(Path.Combine(root, Path.Combine(parts[4..])));
            if (file.StartsWith(root + Path.DirectorySeparatorChar, StringComparison.Ordinal) && File.Exists(file))
            {
                Write(response, 200, "application/octet-stream", File.ReadAllBytes(file));
                return;
            }
        }
        Write(response, 404, "application/json", """{"message":"Not Found"}"""u8.ToArray());
    }

    private string Repository(string owner, string name) => Path.GetFullPath(Path.Combine(folder, owner, name));

    private static void Write(HttpListenerResponse response, int status, string type, byte[] body)
    {
        response.StatusCode = status;
        response.ContentType = type;
        response.ContentLength64 = body.Length;
        response.OutputStream.Write(body);
    }
}
