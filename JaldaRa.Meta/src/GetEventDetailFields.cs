/*
 * Fetches the detail tabs of one event from the API, stores them in
 * SimpleCultureManager.TabsOfCurrentEvent and reports success through OnFinished. WebExceptions go
 * to the base class's HandleWebException, and any other exception reports failure with "No data
 * loaded".
 */
using System;
using GalreRa.Local;
using GalreRa.Logic;
using GalreRa.Model.KkApi;
using Newtonsoft.Json;
using GalreRa.Service;
using JaldaRa.Meta.Service;

namespace JaldaRa.Meta
{
    public class GetEventDetailFields : LogicBase
    {
        private string eventId;

        public GetEventDetailFields(string eventId)
        {
            this.eventId = eventId;
        }

        public override void Execute()
        {
            try
            {
                var tabs = JaldaRaApi.Instance.GetDetailFields(eventId);
                SimpleCultureManager.TabsOfCurrentEvent = tabs;
                OnFinished("Got Tabs", true);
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
