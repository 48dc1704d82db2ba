using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: AssemblyTitle("RenreZa")]
[assembly: AssemblyProduct("RenreZa")]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: InternalsVisibleTo("RenreZa.Tests")]
