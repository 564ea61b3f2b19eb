/*
 * Checks that ActionReporting keeps reported actions in call order in Actions and raises
 * ActionReported once per report with the same message.
 */
using System.Collections.Generic;
using System.Linq;
using Nokia.TeltaLor.Reporting.ActionReporting;
using Xunit;

namespace Nokia.TeltaLor.Tests.Framework
{
    public class ActionReportingTests
    {
        [Fact]
        public void KeepsTheReportsInOrderAndTellsOfEach()
        {
            ActionReporting reporting = new ActionReporting();
            List<string> told = new List<string>();
            // Collects each message as the event delivers it, for comparison with the stored list.
            reporting.ActionReported += (sender, args) => told.Add(args.Action.Message);

            reporting.ReportAction("Read product.");
            reporting.ReportAction("Set mode.");

            Assert.Equal(new[] { "Read product.", "Set mode." }, reporting.Actions.Select(action => action.Message));
            Assert.Equal(new[] { "Read product.", "Set mode." }, told);
        }
    }
}
