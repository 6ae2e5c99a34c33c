using System;

namespace GalreRa.Model.KkApi
{
    /// <summary>
    /// What the month calendar draws: a span, a colour as fractions 0..1, and a title.
    /// DisplaySubtle marks a day-wide entry such as a holiday that colours the whole day.
    /// </summary>
    public interface IAppointment
    {
        DateTime Start { get; }

        DateTime End { get; }

        float R { get; }

        float G { get; }

        float B { get; }

        bool DisplaySubtle { get; }

        string Description { get; }
    }
}
