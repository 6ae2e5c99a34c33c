namespace Jaldara
{
    /// <summary>
    /// Kinds of booking screen, read from the intent extra "booking_type".
    /// </summary>
    public enum BookingTypes
    {
        Appointment = 0,
        Inhibition = 1
    }

    /// <summary>
    /// Written into the same "booking_type" extra by the lists a booking is tapped in, so each
    /// value equals its BookingTypes counterpart.
    /// </summary>
    public enum BookingDetailType
    {
        Internal = BookingTypes.Appointment,
        External = BookingTypes.Inhibition
    }
}
