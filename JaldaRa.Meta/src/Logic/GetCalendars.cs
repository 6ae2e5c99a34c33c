/*
 * Loads the calendar list into SimpleCultureManager.Calendars, picks a current calendar from it
 * and reports through OnFinished.
 */
using System;
using GalreRa.Local;
using GalreRa.Logic;
using GalreRa.Model.KkApi;
using Newtonsoft.Json;
using GalreRa.Service;
using JaldaRa.Meta.Service;
using System.Linq;

namespace JaldaRa.Meta.Logic
{
	public class GetCalendars : LogicBase
	{
        public GetCalendars()
        { }

        public override void Execute()
		{
			try
			{
                var calendars = JaldaRaApi.Instance.GetCalendars();
				SimpleCultureManager.Calendars = calendars;
				// The first calendar flagged Default wins, otherwise the first in the list. An
				// empty list makes calendars[0] throw, which ends in "No data loaded".
				SimpleCultureManager.CurrentCalendar = calendars.FirstOrDefault(calendar => calendar.Default) ?? calendars[0];
				OnFinished ("Got Calendars", true);
			}
			catch (System.Net.WebException e)
			{
				HandleWebException (e);
			}
			catch (Exception)
			{
				OnFinished("No data loaded", false);
			}
		}
	}
}
