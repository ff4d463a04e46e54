using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;

namespace Sytevo.CommonLib.Performance
{
    /// <summary>
    /// Process-wide singleton that measures CPU load by sampling processor time across a sleep of
    /// Step milliseconds. The lazy creation is not locked, so two threads calling at once can each
    /// create an instance.
    /// </summary>
    public class PerformanceHelper
	{
        public const int Step = 100;
		protected static PerformanceHelper _instance;
		public static PerformanceHelper GetInstance()
		{
			if (_instance == null)
				_instance = new PerformanceHelper();
			return _instance;
		}

		//tính cpu current process
		Stack<double> currentCpuStack = new Stack<double>(5);
		/// <summary>
		/// Blocks the calling thread for Step ms on every call.
		/// </summary>
		public double GetCurrentProcessUsage(bool cache=true)
		{

			var startTime = Process.GetCurrentProcess().TotalProcessorTime;
			System.Threading.Thread.Sleep(Step);
			var endTime = Process.GetCurrentProcess().TotalProcessorTime;
			var totalTime = (endTime - startTime).TotalMilliseconds;
			// Example: with 4 cores and Step 100, 400 ms of CPU time is possible; 100 ms consumed
			// gives 25%.
			var totalPossibleTimeInSleep = (Environment.ProcessorCount * Step);
			var usage = totalTime / totalPossibleTimeInSleep;
			var usagePercentage = usage * 100;

			if (cache)
			{
				// Samples are never popped; the 5 is only the initial capacity, so the average
				// spans every cached call so far.
				currentCpuStack.Push(usagePercentage);
				return currentCpuStack.Average();
			}
			 
			return usagePercentage;
		}

		//tính cpu all process
		Stack<double> allCpuStack = new Stack<double>(5);
		public double GetTotalProcessUsage(bool cache=true)
		{
			// Only processes with SessionId above 0 are summed.
			var allProcesses = Process.GetProcesses().Where(p => p.SessionId > 0);
            try
            {
				var startTime = allProcesses.Sum(p => p.TotalProcessorTime.TotalMilliseconds);

				System.Threading.Thread.Sleep(Step);

				var endTime = allProcesses.Sum(p => p.TotalProcessorTime.TotalMilliseconds);

				var totalTime = endTime - startTime;

				var totalPossibleTimeInSleep = (Environment.ProcessorCount * Step);

				var usage = totalTime / totalPossibleTimeInSleep;
				var usagePercentage = usage * 100;



				if (cache)
				{
					allCpuStack.Push(usagePercentage);
					return allCpuStack.Average();
				}

				return usagePercentage;
			}
			catch(Exception ex)
            {
				// Any exception while reading process times reports 0 instead of throwing.
				return 0;
            }
			
		}
	}
}
