using System.Reflection;

[assembly: AssemblyTitle("ASP Cloud Installer")]
[assembly: AssemblyCompany("Velrarex")]
[assembly: AssemblyProduct("ASP Cloud Installer")]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
