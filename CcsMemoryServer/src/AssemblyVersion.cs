using System.Reflection;
[assembly: AssemblyVersion("1.0.2652.5929")]
