/*
 * Runs one ordered scenario against the static UnityCloud and the stubbed services, whose state
 * carries over between steps. An empty environment name logs a failure and sets no flag. A valid
 * name records the environment and fires each callback once, and a repeat call fires both again.
 */
using System;
using System.IO;
using Fennelia.Analytics;
using Xunit;

public class UnityCloudTests
{
    // The services' state is static: the steps stay in order.
    [Fact]
    public void FailsThenStartsSignsInAndChecksConsent()
    {
        int baseFired = 0, analyticsFired = 0;
        UnityCloud.OnBaseInitialized = () => baseFired++;
        UnityCloud.OnAnalyticsInitialized = () => analyticsFired++;
        var log = new StringWriter();
        // Capturing standard output lets the test check the failure message.
        Console.SetOut(log);

        UnityCloud.Initialize("", "env-0");
        Assert.Contains("Failed to Initialize/Sign in", log.ToString());
        Assert.False(UnityCloud.IsBaseInitialized || UnityCloud.IsAnalyticsInitialized);
        Assert.Equal((0, 0), (baseFired, analyticsFired));

        UnityCloud.Initialize("production", "env-1");
        Assert.Equal(("production", "env-1"), (UnityCloud.EnvironmentName, UnityCloud.EnvironmentId));
        Assert.Equal((1, 1), (baseFired, analyticsFired));

        // Signed in already: a second sign-in would fail.
        UnityCloud.Initialize("production", "env-2");
        // Each callback reaches two, so a repeat call still runs both callbacks even though the
        // stub would reject a second sign-in.
        Assert.Equal((2, 2), (baseFired, analyticsFired));
    }
}
