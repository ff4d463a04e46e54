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
		Queue<double> currentCpuSamples = new Queue<double>(5);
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
				// The average spans the last 5 cached calls; older samples are dropped.
				currentCpuSamples.Enqueue(usagePercentage);
				if (currentCpuSamples.Count > 5) currentCpuSamples.Dequeue();
				return currentCpuSamples.Average();
			}
			 
			return usagePercentage;
		}

		//tính cpu all process
		Queue<double> allCpuSamples = new Queue<double>(5);
		public double GetTotalProcessUsage(bool cache=true)
		{
			// Only processes with SessionId above 0 are summed; one that ends or can't be read
			// during the sample is left out of the sum.
			var processes = Process.GetProcesses();
			var allProcesses = processes.Where(p => p.SessionId > 0);
            try
            {
				var startTimes = allProcesses.ToDictionary(p => p, ProcessorTime);

				System.Threading.Thread.Sleep(Step);

				var totalTime = startTimes.Sum(p => ProcessorTime(p.Key) - p.Value).Value;

				var totalPossibleTimeInSleep = (Environment.ProcessorCount * Step);

				var usage = totalTime / totalPossibleTimeInSleep;
				var usagePercentage = usage * 100;



				if (cache)
				{
					allCpuSamples.Enqueue(usagePercentage);
					if (allCpuSamples.Count > 5) allCpuSamples.Dequeue();
					return allCpuSamples.Average();
				}

				return usagePercentage;
			}
			catch(Exception ex)
            {
				// Any other exception while reading process times reports 0 instead of throwing.
				return 0;
            }
			finally
			{
				foreach (var process in processes) process.Dispose();
			}
		}

		static double? ProcessorTime(Process process)
		{
			try { return process.TotalProcessorTime.TotalMilliseconds; }
			catch { return null; }
		}
	}
}
