/*
 * Declares the contract for an environment check: its name, dependent check types, context rules,
 * an optional fix, and a Run that yields a status plus message.
 */
using System;
using System.Collections.Generic;

namespace Briretro.BLL.EnvironmentValidation
{
    public interface IEnvironmentValidation
    {
        IEnumerable<Type> DependentValidations { get; }
        string TestName { get; }
        bool AnonymousContextAllowed { get; }
        bool ShouldRunInThisContext { get; }
        Func<IssueFixResult> FixIssue { get; }
        EnvironmentValidationResult Run(bool isAnonymousContext);
    }

    /// <summary>
    /// Being a record, it compares by value, which the tests' Assert.Equal relies on.
    /// </summary>
    public record EnvironmentValidationResult(EnvironmentValidationStatus Status, string Message);

    public enum EnvironmentValidationStatus { Success, Warning, Failed }

    public class IssueFixResult { }
}
