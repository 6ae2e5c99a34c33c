/*
 * Runs a contact search with the given query and replaces SimpleCultureManager.Contacts with the
 * result. This operation does not write the list to local storage, and failures report as in the
 * other fetch operations.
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
	public class GetContacts : LogicBase
	{
		private readonly string query;

		public GetContacts (string query)
		{
			this.query = query;
		}

        public override void Execute ()
		{
			try
			{
				var contacts = JaldaRaApi.Instance.GetContacts (query);
				SimpleCultureManager.Contacts = contacts;
				OnFinished ("Got Calendars", true);
			}
			catch (System.Net.WebException e)
			{
				HandleWebException (e);
			}
			catch (Exception)
			{
				OnFinished ("No data loaded", false);
			}
		}
	}
}
