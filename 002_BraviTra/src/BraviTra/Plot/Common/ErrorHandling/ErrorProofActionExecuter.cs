using System;
using System.Reflection;
using log4net;

namespace BraviTra.Plot.Common.ErrorHandling
{
	/// <summary>
	/// runs code the way VB6 runs it under "On Error Resume Next"
	/// </summary>
	internal static class ErrorProofActionExecuter
	{
		private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// Runs the action; an exception ends it and is only logged.
		/// </summary>
		public static void ExecuteAndIgnoreErrors(Action action)
		{
			try
			{
				action();
			}
			catch (Exception error)
			{
				Log.Debug($"Error ignored: {error}");
			}
		}

		/// <summary>
		/// Evaluates an If condition as VB6 does under "On Error Resume Next": when the condition
		/// fails with an error, execution resumes with the next statement, which is the first one
		/// inside the If block, so the result is true.
		/// </summary>
		public static bool ExecuteAsOnErrorResumeNext(Func<bool> condition)
		{
			try
			{
				return condition();
			}
			catch (Exception error)
			{
				Log.Debug($"Error resumed: {error}");
				return true;
			}
		}
	}
}
