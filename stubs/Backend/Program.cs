// Stand-in for the backend, which cannot be had here: run with `--urls http://127.0.0.1:PORT`.
namespace Solnonex.Stubs.Backend;

public static class Program
{
    public static Task Main(string[] args) => BackendStandIn.Build(args).RunAsync();
}
