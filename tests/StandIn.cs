using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Reflection;

// the tests share the process's default proxy and the user settings
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GalvaLor.Tests;

/// <summary>
/// Starts the stand-in from stubs/CallarexService on a free loopback port, points the default proxy at it,
/// and stops it when the tests end
/// </summary>
public sealed class StandIn : IDisposable
{
   private readonly Process _process;

   public IWebProxy Proxy { get; }

   public StandIn()
   {
      string root = AppContext.BaseDirectory;
      // Walks up from the test output folder to the folder holding GalvaLor.slnx. If no such
      // folder exists, root becomes null and Path.Combine throws.
      while (!File.Exists(Path.Combine(root, "GalvaLor.slnx")))
      {
         root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
      }
      string stub = Path.Combine(root, "stubs", "CallarexService");
      // The test build's configuration, such as Debug, selects the stub's bin folder of the same
      // name. The stub must already be built in that configuration.
      string configuration = typeof(StandIn).Assembly.GetCustomAttribute<AssemblyConfigurationAttribute>().Configuration;
      int port = FreePort();

      var start = new ProcessStartInfo("dotnet")
      {
         ArgumentList = { Path.Combine(stub, "bin", configuration, "net10.0", "CallarexService.dll"), "--urls", $"http://127.0.0.1:{port}" },
         WorkingDirectory = stub,
         RedirectStandardOutput = true,
      };
      _process = Process.Start(start);
      _process.BeginOutputReadLine();

      // Polls every 200 ms. A SocketException is swallowed only while the child is still running
      // and the 60-second deadline has not passed. After that it propagates and the constructor
      // fails.
      for (var deadline = DateTime.UtcNow.AddSeconds(60); ; Thread.Sleep(200))
      {
         try
         {
            using var probe = new TcpClient("127.0.0.1", port);
            break;
         }
         catch (SocketException) when (!_process.HasExited && DateTime.UtcNow < deadline) { }
      }
      Proxy = new WebProxy($"http://127.0.0.1:{port}");
      HttpClient.DefaultProxy = Proxy;
   }

   /// <summary>
   /// Port 0 asks the operating system for any free port. The listener is stopped right away so the
   /// port is released for the caller.
   /// </summary>
   public static int FreePort()
   {
      var listener = new TcpListener(IPAddress.Loopback, 0);
      listener.Start();
      int port = ((IPEndPoint)listener.LocalEndpoint).Port;
      listener.Stop();
      return port;
   }

   public void Dispose()
   {
      _process.Kill(entireProcessTree: true);
      _process.WaitForExit();
   }
}
