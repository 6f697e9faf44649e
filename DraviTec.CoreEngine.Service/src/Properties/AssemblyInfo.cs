using System.Runtime.CompilerServices;

// The tests start the engine as Program does (WCFServiceHost and Program are internal).
[assembly: InternalsVisibleTo("DraviTec.CoreEngine.Service.Tests")]
