/*
 * Loads the allocations of one booking through the API into SimpleCultureManager.Allocations and
 * reports through OnFinished, with the same failure handling as the other fetch operations.
 */
using System;
using GalreRa.Logic;
using GalreRa.Model.KkApi;
using GalreRa.Service;
using JaldaRa.Meta.Service;

namespace JaldaRa.Meta.Logic
{
	public class GetAllocations : LogicBase
	{
		string bookingId;

		public GetAllocations (string bookingId)
		{
			this.bookingId = bookingId;
		}

        public override void Execute ()
		{
			try
			{
				var allocations = JaldaRaApi.Instance.GetAllocations (bookingId);
				SimpleCultureManager.Allocations = allocations;
				OnFinished ("Got Allocations", true);
			}
			catch (System.Net.WebException e)
			{
				// This operation alone also writes a WebException's stack trace to the console
				// before the base handling.
				System.Console.WriteLine("WEBEXCEPTION: " + e.StackTrace);
				HandleWebException (e);
			}
			catch (Exception)
			{
				OnFinished ("No data loaded", false);
			}
		}
	}
}
