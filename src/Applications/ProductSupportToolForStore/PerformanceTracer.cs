/*
 * Times named actions for a trace category T: BeginTracing starts a stopwatch and pushes it onto a
 * shared list, and EndTracing stops the newest entry with that name, removes it and writes the
 * elapsed time through Tracer<T>. Calls to both compile away unless PERFORMANCE_TRACE is defined.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Nokia.TeltaLor.Diagnostics;

namespace Nokia.TeltaLor.Applications.ProductSupportToolForStore
{
	internal static class PerformanceTracer<T>
	{
		/// <summary>
		/// Each closed type T gets its own list, with the newest entries first, and the list itself
		/// is the lock.
		/// </summary>
		private static readonly LinkedList<PerformanceTracerInternal> tracers = new LinkedList<PerformanceTracerInternal>();

		[Conditional("PERFORMANCE_TRACE")]
		public static void BeginTracing(string actionName)
		{
			PerformanceTracerInternal tracer = PerformanceTracerInternal.StartNew(actionName);

			lock (tracers)
			{
				tracers.AddFirst(tracer);
			}
		}

		[Conditional("PERFORMANCE_TRACE")]
		public static void EndTracing(string actionName)
		{
			lock (tracers)
			{
				for (LinkedListNode<PerformanceTracerInternal> node = tracers.First; node != null; node = node.Next)
				{
					PerformanceTracerInternal tracer = node.Value;
					// Because the search starts at the front, nested traces that share a name end
					// newest first; a name with no entry is ignored.
					if (tracer.ActionName.Equals(actionName, StringComparison.Ordinal))
					{
						Stopwatch stopwatch = tracer.Stopwatch;
						stopwatch.Stop();

						tracers.Remove(node);

						Tracer<T>.WriteInformation("{0} time was {1}.", actionName, stopwatch.Elapsed);

						break;
					}
				}
			}
		}

		private sealed class PerformanceTracerInternal
		{
			private readonly string actionName;
			private readonly Stopwatch stopwatch;

			private PerformanceTracerInternal(string actionName, Stopwatch stopwatch)
			{
				this.actionName = actionName;
				this.stopwatch = stopwatch;
			}

			public Stopwatch Stopwatch
			{
				get { return stopwatch; }
			}

			public string ActionName
			{
				get { return actionName; }
			}

			public static PerformanceTracerInternal StartNew(string actionName)
			{
				// The stopwatch starts here, before BeginTracing takes the lock.
				return new PerformanceTracerInternal(actionName, Stopwatch.StartNew());
			}
		}
	}
}
