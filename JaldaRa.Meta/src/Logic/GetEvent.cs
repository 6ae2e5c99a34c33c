/*
 * Fetches one event by id into SimpleCultureManager.CurrentEvent and reports through OnFinished.
 * WebExceptions go to HandleWebException.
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
    public class GetEvent : LogicBase
    {
        private string eventId;

        public GetEvent(string eventId)
        {
            this.eventId = eventId;
        }

        public override void Execute()
        {
            try
            {
                var eventResult = JaldaRaApi.Instance.GetEvent(eventId);
                SimpleCultureManager.CurrentEvent = eventResult;
                OnFinished("Got Event", true);
            }
            catch (System.Net.WebException e)
            {
                HandleWebException(e);
            }
            catch (Exception e)
            {
                // Unlike the sibling fetch operations, the failure text here appends the
                // exception's message after "No data loaded: ".
                OnFinished("No data loaded: " + e.Message, false);
            }
        }
    }
}
