/*
 * Initializes with the environment name and id taken from the first two command-line arguments,
 * then prints the environment and both initialization flags.
 */
#:project ../src/Packages/UnityCloud/UnityCloud.csproj
using Fennelia.Analytics;

UnityCloud.OnBaseInitialized = () => Console.WriteLine("Base initialized");
UnityCloud.OnAnalyticsInitialized = () => Console.WriteLine("Analytics initialized");
// A missing argument becomes an empty string.
UnityCloud.Initialize(args.ElementAtOrDefault(0) ?? "", args.ElementAtOrDefault(1) ?? "");
Console.WriteLine($"{UnityCloud.EnvironmentName} {UnityCloud.EnvironmentId} " +
    $"base: {UnityCloud.IsBaseInitialized} analytics: {UnityCloud.IsAnalyticsInitialized}");
