/*
 * Fetches one booking by id, stores it as SimpleCultureManager.CurrentBooking and reports through
 * OnFinished. Network failures go to HandleWebException, and other exceptions report "No data
 * loaded".
 */
using System;
using GalreRa.Local;
using GalreRa.Logic;
using GalreRa.Model.KkApi;
using Newtonsoft.Json;
using GalreRa.Service;
using JaldaRa.Meta.Service;

namespace JaldaRa.Meta.Logic
{
	public class GetBooking : LogicBase
	{
		private readonly string bookingId;

        public GetBooking(string bookingId)
        {
            this.bookingId = bookingId;
        }

        public override void Execute()
		{
			try
			{
				var booking = JaldaRaApi.Instance.GetOneBooking(bookingId);
				// The booking is stored before OnFinished, so a Finished handler already sees it.
				SimpleCultureManager.CurrentBooking = booking;
				OnFinished("Got Calendars", true);
			}
			catch (System.Net.WebException e)
			{
                HandleWebException(e);
			}
            catch (Exception)
            {
                OnFinished("No data loaded", false);
            }
		}
	}
}
