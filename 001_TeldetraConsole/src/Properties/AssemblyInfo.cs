using System.Reflection;

// The console's own attributes, read by the About box (SplashScreenForm) and the full copyright
// notice (SplashCopyrightForm).
[assembly: AssemblyTitle("Lodestar Console")]
[assembly: AssemblyProduct("Lodestar Console")]
[assembly: AssemblyCompany("Example Instruments Co.")]
[assembly: AssemblyCopyright("Copyright © Example Instruments Co.")]
[assembly: AssemblyVersion("1.0.0.0")]
