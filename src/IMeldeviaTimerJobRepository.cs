/*
 * Supplies the recorded start time of each timer-job run for validation.
 */
using System;
using System.Collections.Generic;

namespace Briretro.BLL.Timerjobs
{
    public interface IMeldeviaTimerJobRepository
    {
        IEnumerable<TimerJobInformation> GetInformations();
    }

    public record TimerJobInformation(DateTimeOffset Started);
}
