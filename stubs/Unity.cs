// Stand-ins for the Unity engine's Debug log and Unity Gaming Services (Core, Environments,
// Authentication, Analytics): no server, static state, every call answers at once.
using System;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        /// <summary>
        /// Both levels print to standard output in this stub, while Unity sends them to its own
        /// console and log, with LogWarning marked as a warning.
        /// </summary>
        public static void LogWarning(object message) => Console.WriteLine(message);
    }
}

namespace Unity.Services.Core
{
    public enum ServicesInitializationState { Uninitialized, Initialized }

    public class InitializationOptions { internal string EnvironmentName; }

    public static class UnityServices
    {
        public static ServicesInitializationState State { get; private set; }

        public static Task InitializeAsync(InitializationOptions options)
        {
            if (string.IsNullOrEmpty(options.EnvironmentName))
                throw new ArgumentException("Empty environment name.");
            State = ServicesInitializationState.Initialized;
            return Task.CompletedTask;
        }
    }
}

namespace Unity.Services.Core.Environments
{
    public static class EnvironmentsOptionsExtensions
    {
        public static InitializationOptions SetEnvironmentName(this InitializationOptions options, string name)
        {
            options.EnvironmentName = name;
            return options;
        }
    }
}

namespace Unity.Services.Authentication
{
    public class AuthenticationService
    {
        public static AuthenticationService Instance { get; } = new();
        public bool IsSignedIn { get; private set; }

        public Task SignInAnonymouslyAsync()
        {
            if (IsSignedIn)
                throw new InvalidOperationException("Already signed in.");
            IsSignedIn = true;
            return Task.CompletedTask;
        }
    }
}

namespace Unity.Services.Analytics
{
    public class ConsentCheckException : Exception { public string Reason { get; } }

    public class AnalyticsService
    {
        public static AnalyticsService Instance { get; } = new();
        // No GeoIP look-up here: no consent needed.
        public Task CheckForRequiredConsents() => Task.CompletedTask;
    }
}
