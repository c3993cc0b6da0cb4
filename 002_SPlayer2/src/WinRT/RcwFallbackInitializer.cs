/*
 * An empty module initializer keeps UWPColors' non-public constructors from being trimmed when the
 * module loads.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using MicaWPFRuntimeComponent;

namespace WinRT;

internal static class RcwFallbackInitializer
{
	[ModuleInitializer]
	[DynamicDependency(DynamicallyAccessedMemberTypes.NonPublicConstructors, typeof(UWPColors))]
	public static void InitializeRcwFallback()
	{
	}
}
