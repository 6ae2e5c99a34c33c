/*
 * Base class for operations that run through Execute and report their outcome through the Finished
 * event. The event carries a message key, a success flag and an optional title. HandleWebException
 * turns web failures into failed Finished notifications.
 */
using System;
using System.Net;

namespace GalreRa.Logic
{
	public abstract class LogicBase
	{
		public event EventHandler<LogicEventArgs> Finished;
		
		public void HandleWebException(WebException e) {
            // Forbidden responses give "access_denied", while other HTTP errors and connection
            // failures give "no_data_loaded". Any other status, or a protocol error without an
            // HttpWebResponse, raises nothing.
            if (e.Status == WebExceptionStatus.ProtocolError)
            {
                HttpWebResponse response = e.Response as HttpWebResponse;
                if (response == null)
                {
                    return;
                }
                
                switch (response.StatusCode) {
                case HttpStatusCode.Forbidden:
                        OnFinished("access_denied", false);
                        break;
                default:
                        OnFinished("no_data_loaded", false);
                        break;
                    }
                
            } else if (e.Status == WebExceptionStatus.ConnectFailure) {
                OnFinished("no_data_loaded", false);
            }
        }

        public abstract void Execute();
		
		protected void OnFinished(string message, bool success){
			// With no subscribers the result is dropped, so a null delegate is never invoked.
			if (this.Finished == null) {
				return;	
			}
			
			this.Finished (this, new LogicEventArgs () {
                Message = message,
                Success = success,
                Title = string.Empty
            });
		}
		
		protected void OnFinished(string title, string message, bool success)
		{
			if (this.Finished == null) {
				return;	
			}
			
			this.Finished (this, new LogicEventArgs () {
                Message = message,
                Success = success,
                Title = title
            });
		}
	}
	
	/// <summary>
	/// Carries the outcome. Title is empty when the two-argument OnFinished is used.
	/// </summary>
	public class LogicEventArgs : EventArgs
	{
        public string Message { get; set; }

        public bool Success { get; set; }

        public string Title { get; set; }
    }
}
