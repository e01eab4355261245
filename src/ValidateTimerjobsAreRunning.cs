/*
 * Checks how recently any timer job started and reports Success, Warning or Failed depending on
 * how long ago that was. The constructor takes the repository, and Run reads it afresh on each
 * call.
 */
using System;
using System.Linq;
using Briretro.BLL.Timerjobs;

namespace Briretro.BLL.EnvironmentValidation
{
    public class ValidateTimerjobsAreRunning : IEnvironmentValidation
    {
        private readonly IMeldeviaTimerJobRepository _meldeviaTimerJobRepository;

        public ValidateTimerjobsAreRunning(IMeldeviaTimerJobRepository meldeviaTimerJobRepository)
        {
            _meldeviaTimerJobRepository = meldeviaTimerJobRepository;
        }

        public System.Collections.Generic.IEnumerable<Type> DependentValidations => null;
        public string TestName => "Are timerjobs running";
        public bool AnonymousContextAllowed => true;
        bool IEnvironmentValidation.ShouldRunInThisContext => true;
        public Func<IssueFixResult> FixIssue { get; }

        public EnvironmentValidationResult Run(bool isAnonymousContext)
        {
            // Only the newest start across all jobs counts, so one recently started job is enough
            // for the check to pass.
            var lastmodifed = _meldeviaTimerJobRepository.GetInformations().Max(t => t.Started);
            // A maximum equal to MinValue means no job has a recorded start, so it is reported as
            // never run.
            if (lastmodifed == DateTimeOffset.MinValue)
                return new EnvironmentValidationResult(EnvironmentValidationStatus.Failed, "Timerjobs has never run");
            if (DateTime.UtcNow - lastmodifed < TimeSpan.FromMinutes(5))
                return new EnvironmentValidationResult(EnvironmentValidationStatus.Success,
                    $"Last timerjob run {(int)(DateTime.UtcNow - lastmodifed).TotalMinutes} minutes ago");
            // From 5 minutes up to under 60 the result is a warning; for example, 12.7 elapsed
            // minutes gives "12 minutes ago", because the int cast truncates.
            if (DateTime.UtcNow - lastmodifed < TimeSpan.FromMinutes(60))
                return new EnvironmentValidationResult(EnvironmentValidationStatus.Warning,
                    $"Last timerjob run {(int)(DateTime.UtcNow - lastmodifed).TotalMinutes} minutes ago");
            return new EnvironmentValidationResult(EnvironmentValidationStatus.Failed,
                $"Timerjobs has not been running for {(int)(DateTime.UtcNow - lastmodifed).TotalMinutes} minutes");
        }
    }
}
