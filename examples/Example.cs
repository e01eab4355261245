/*
 * Feeds command-line arguments, parsed as start times, to the timer-job validation outside an
 * anonymous context, and prints its status and message.
 */
#:project ../src/Briretro.BLL.csproj
using System;
using System.Collections.Generic;
using System.Linq;
using Briretro.BLL.EnvironmentValidation;
using Briretro.BLL.Timerjobs;

var result = new ValidateTimerjobsAreRunning(new Repository(args)).Run(false);
Console.WriteLine($"{result.Status}: {result.Message}");

class Repository(string[] starts) : IMeldeviaTimerJobRepository
{
    public IEnumerable<TimerJobInformation> GetInformations() =>
        starts.Select(s => new TimerJobInformation(DateTimeOffset.Parse(s)));
}
