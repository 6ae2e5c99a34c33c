/*
 * Fetches one contact by id into SimpleCultureManager.CurrentContact, which FullContactName reads,
 * and reports through OnFinished. WebExceptions go to HandleWebException, and any other exception
 * reports "No data loaded".
 */
using GalreRa.Local;
using GalreRa.Logic;
using GalreRa.Model.KkApi;
using Newtonsoft.Json;
using GalreRa.Service;
using JaldaRa.Meta.Service;

namespace JaldaRa.Meta.Logic
{
	public class GetContact : LogicBase
	{
		private readonly string contactId;

		public GetContact (string contactId)
		{
			this.contactId = contactId;
		}

        public override void Execute()
		{
			try
			{
                var contact = JaldaRaApi.Instance.GetOneContact(contactId);
                SimpleCultureManager.CurrentContact = contact;
				OnFinished ("Got Calendars", true);
			}
			catch (System.Net.WebException e)
			{
				HandleWebException (e);
			}
			catch (System.Exception)
			{
				OnFinished ("No data loaded", false);
			}
		}
	}
}
