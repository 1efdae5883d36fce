/*
 * Starts Unity Gaming Services for a named environment, signs in anonymously when no session
 * exists, then runs the analytics consent check, publishing the outcome through static flags and
 * callbacks. Initialize is async void, so callers cannot await it and learn the result only from
 * OnBaseInitialized and OnAnalyticsInitialized. Those callbacks must be attached before the call
 * finishes. A consent failure keeps base services on but analytics off.
 */
using System;
using Unity.Services.Analytics;
using Unity.Services.Authentication;
using Unity.Services.Core;
using Unity.Services.Core.Environments;
using UnityEngine;

namespace Fennelia.Analytics
{
    //https://docs.unity.com/ugs/en-us/manual/analytics/manual/implementation-guide
    public static class UnityCloud
    {
        public static string EnvironmentName { get; private set; }
        public static string EnvironmentId { get; private set; }

        public static Action OnBaseInitialized { get; set; }
        public static bool IsBaseInitialized { get; private set; }
        public static Action OnAnalyticsInitialized { get; set; }
        public static bool IsAnalyticsInitialized
        {
            get
            {
                // Passing the consent check alone is not enough; this reads false whenever
                // services are not in the Initialized state.
                if (UnityServices.State != ServicesInitializationState.Initialized)
                    return false;
                return _isAnalyticsInitialized;
            }
        }

        private static bool _isAnalyticsInitialized = false;

        public static async void Initialize(string environmentName, string environmentId)
        {
            EnvironmentName = environmentName;
            EnvironmentId = environmentId;

            var initializationOptions = new InitializationOptions()
                    .SetEnvironmentName(environmentName);

            try
            {
                // Only the environment name reaches the services; EnvironmentId is just stored.
                await UnityServices.InitializeAsync(initializationOptions);

                // Skipping sign-in when already signed in lets a repeated Initialize call reuse
                // the existing session.
                if (!AuthenticationService.Instance.IsSignedIn)
                {
                    await AuthenticationService.Instance.SignInAnonymouslyAsync();
                }

                // Set before the consent check so a consent failure cannot undo it.
                IsBaseInitialized = true;
                try
                {
                    await AnalyticsService.Instance.CheckForRequiredConsents();
                    _isAnalyticsInitialized = true;
                }
                catch (ConsentCheckException e)
                {
                    // Something went wrong, check e.Reason and e.Message
                    Debug.Log(string.Format("Something went wrong when checking the GeoIP, check the e.Reason and handle appropriately: {0} - {1}", e.Reason, e.Message));
                    _isAnalyticsInitialized = false;
                }
            }
            catch (Exception e)
            {
                Debug.LogWarning("Failed to Initialize/Sign in Unity Services: " + e.GetType().Name + "\n" + e.Message);
                IsBaseInitialized = false;
            }
            // Each callback fires at most once per call, and only for a flag that ended up true.
            if (IsBaseInitialized)
                OnBaseInitialized?.Invoke();
            if (IsAnalyticsInitialized)
                OnAnalyticsInitialized?.Invoke();
        }
    }
}
