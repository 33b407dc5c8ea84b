// Stand-in for VALNEVIK's Core Services API: serves the invitation and user endpoints from memory.
using CoreServicesApi;

var prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:5080/";
using var server = new CoreServicesApiServer(prefix);
Console.WriteLine($"Core Services API stand-in listening on {prefix}");
Thread.Sleep(Timeout.Infinite);
