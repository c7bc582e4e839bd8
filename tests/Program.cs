namespace ServiceTool.Data.ProductImage.Tests
{
	/// <summary>
	/// Runs xUnit's in-process runner. Its last step queues a wait on a timer; under Mono, starting
	/// the timer thread for it while the process exits aborts the run, so the thread starts first.
	/// </summary>
	internal static class Program
	{
		private static int Main( string[] args )
		{
			System.Threading.Tasks.Task.Delay( 1 ).Wait();
			return Xunit.Runner.InProc.SystemConsole.ConsoleRunner.Run( args ).GetAwaiter().GetResult();
		}
	}
}
