// Example of LogNCrash's API (Toast/LogNCrash): Initialize, a custom field, the user id and an error report run
// through the project's C# layer (LogNCrashManager, AndroidNativePlugin) to the stand-in of its native side, which
// keeps what it is sent.
using System;
using System.Linq;
using com.toast.android.logncrash;
using Toast.LogNCrash;
using Xunit;

[Collection("Engine")] // it sets the platform the engine stand-in reports, which the game reads
public class LogNCrashTests
{
	[Fact]
	public void ErrorReportReachesTheNativeSideWithItsCustomField()
	{
		// The C# layer starts its native plugin on Android only.
		string platform = Environment.GetEnvironmentVariable("STANDIN_PLATFORM");
		Environment.SetEnvironmentVariable("STANDIN_PLATFORM", "Android");
		try
		{
			Result result = LogNCrash.Initialize("127.0.0.1", "test-app-key", "1.0.0", LogNCrash.DEF_SERVERPORT);
			Assert.True(result.IsSuccessful, result.ToString());
		}
		finally
		{
			Environment.SetEnvironmentVariable("STANDIN_PLATFORM", platform);
		}

		LogNCrash.AddCustomField("scene", "Lobby");
		LogNCrash.SetUserId("1001");
		LogNCrash.Error("test error report");

		ToastLog.Log log = ToastLog.Sent.Last();
		Assert.Equal("ERROR", log.Level);
		Assert.Equal("test error report", log.Body);
		Assert.Equal("Lobby", log.Fields["scene"]);
		Assert.Equal("1001", log.UserId);
	}
}
