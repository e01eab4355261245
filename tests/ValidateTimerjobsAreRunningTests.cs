/*
 * Tests the timer-job validation with the test class itself as its repository, seeded with two
 * minimum-date starts, and checks the status and message for several ages of the newest start.
 */
using System;
using System.Collections.Generic;
using Briretro.BLL.EnvironmentValidation;
using Briretro.BLL.Timerjobs;
using Xunit;

namespace Briretro.BLL.Tests
{
    public class ValidateTimerjobsAreRunningTests : IMeldeviaTimerJobRepository
    {
        /// <summary>
        /// xUnit builds a new instance per case, so each case starts from just these two entries.
        /// </summary>
        private readonly List<TimerJobInformation> _informations = new() { new(DateTimeOffset.MinValue), new(DateTimeOffset.MinValue) };

        public IEnumerable<TimerJobInformation> GetInformations() => _informations;

        [Theory]
        [InlineData(null, EnvironmentValidationStatus.Failed, "Timerjobs has never run")]
        [InlineData(2.5, EnvironmentValidationStatus.Success, "Last timerjob run 2 minutes ago")]
        [InlineData(30.5, EnvironmentValidationStatus.Warning, "Last timerjob run 30 minutes ago")]
        [InlineData(90.5, EnvironmentValidationStatus.Failed, "Timerjobs has not been running for 90 minutes")]
        public void ReportsLatestStart(double? minutesAgo, EnvironmentValidationStatus status, string message)
        {
            // Inserting mid-list shows the newest start is found regardless of position; 2.5
            // minutes ago is expected to read as 2.
            if (minutesAgo.HasValue)
                _informations.Insert(1, new(DateTimeOffset.UtcNow.AddMinutes(-minutesAgo.Value)));

            var result = new ValidateTimerjobsAreRunning(this).Run(false);

            Assert.Equal(new EnvironmentValidationResult(status, message), result);
        }
    }
}
